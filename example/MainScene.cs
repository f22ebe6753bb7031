// The main scene, built in code: the part a Unity scene file and the editor play. Every object and prefab the
// scripts reference, with the names and tags they look up and their public fields wired. Sprites and clips are
// blank placeholders named after their role. Speeds are set so that a run reaches the stars in a minute or two.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Build creates the whole scene in one pass. It makes plain objects first and registers prefabs
/// through Prefab, then points each script's public fields at objects made earlier in the same
/// call. The four properties below are filled during Build and stay null until it has run.
/// </summary>
public static class MainScene
{
    // Backdrop layers sink by these per move (every second physics step), so a backdrop passes in about 25 s.
    const float Ground1Speed = 0.016f, Ground2Speed = 0.014f, Ground3Speed = 0.011f, CloudsSpeed = 0.008f;

    /// <summary>
    /// These four are set only inside Build and are read afterwards by other code, such as Play's
    /// commands, without rebuilding the scene.
    /// </summary>
    public static GameObject Ship { get; private set; }
    public static GameObject Controls { get; private set; }
    public static Text Score { get; private set; }
    public static Text Diamonds { get; private set; }

    public static void Build()
    {
        // z -10 puts the camera in front of every object built here, whose z values run from 0 to
        // 10. The tag must stay MainCamera because Camera.main finds the camera by that tag.
        GameObject camera = Make("Main Camera", null, 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().backgroundColor = new Color(0.408f, 0.820f, 0.831f);
        camera.AddComponent<Animation>();

        // Prefabs the backdrops hand on.
        GameObject stars = Prefab(Art(Make("Stars", null, 0, 0, 9), "stars"));
        // The bird is built and given BirdMove before it is registered, so the registered object
        // already carries its mover.
        GameObject bird = Art(Make("Bird", null, 0, 0), "bird");
        bird.AddComponent<BirdMove>();
        Prefab(bird);

        // Backdrop returns the root and fills the out array in the order the layer names are
        // given, so day2[0] is Ground1 and day2[3] is Clouds; the indices below depend on that
        // order.
        GameObject backDay2 = Backdrop("BackDay2", out GameObject[] day2, "Ground1", "Ground2", "Ground3", "Clouds");
        MoveBack2 moveDay2 = backDay2.AddComponent<MoveBack2>();
        moveDay2.gr1_s = Ground1Speed; moveDay2.gr2_s = Ground2Speed; moveDay2.gr3_s = Ground3Speed; moveDay2.cl_s = CloudsSpeed;
        moveDay2.stars = stars;
        moveDay2.ground1 = day2[0]; moveDay2.ground2 = day2[1]; moveDay2.ground3 = day2[2]; moveDay2.clouds = day2[3];

        // Each first-stage backdrop takes a fifth layer (BirdsSpawn, Snow or Lightness) and a
        // mover that holds its second stage in back2. The second stages hold the stars prefab
        // instead.
        GameObject backDay1 = Backdrop("BackDay1", out GameObject[] day1, "Ground1", "Ground2", "Ground3", "Clouds", "BirdsSpawn");
        MoveBackground moveDay1 = backDay1.AddComponent<MoveBackground>();
        // A disabled MonoBehaviour gets no Update calls, so this mover, like the winter and night
        // ones below, does nothing until some script enables it.
        moveDay1.enabled = false;
        moveDay1.gr1_s = Ground1Speed; moveDay1.gr2_s = Ground2Speed; moveDay1.gr3_s = Ground3Speed; moveDay1.cl_s = CloudsSpeed;
        moveDay1.back2 = backDay2;
        moveDay1.ground1 = day1[0]; moveDay1.ground2 = day1[1]; moveDay1.ground3 = day1[2]; moveDay1.clouds = day1[3];
        moveDay1.birdsSpawn = day1[4];
        // BirdSpawn lives on the BirdsSpawn layer itself and gets the registered bird as its
        // prefab.
        day1[4].AddComponent<BirdSpawn>().birdPrefab = bird;

        GameObject backWinter2 = Backdrop("BackWinter2", out GameObject[] winter2, "Ground1", "Ground2", "Ground3", "Clouds");
        MoveWinter2 moveWinter2 = backWinter2.AddComponent<MoveWinter2>();
        moveWinter2.gr1_s = Ground1Speed; moveWinter2.gr2_s = Ground2Speed; moveWinter2.gr3_s = Ground3Speed; moveWinter2.cl_s = CloudsSpeed;
        moveWinter2.stars = stars;
        moveWinter2.ground1 = winter2[0]; moveWinter2.ground2 = winter2[1]; moveWinter2.ground3 = winter2[2]; moveWinter2.clouds = winter2[3];

        GameObject backWinter1 = Backdrop("BackWinter1", out GameObject[] winter1, "Ground1", "Ground2", "Ground3", "Clouds", "Snow");
        MoveWinter1 moveWinter1 = backWinter1.AddComponent<MoveWinter1>();
        moveWinter1.enabled = false;
        moveWinter1.gr1_s = Ground1Speed; moveWinter1.gr2_s = Ground2Speed; moveWinter1.gr3_s = Ground3Speed; moveWinter1.cl_s = CloudsSpeed;
        moveWinter1.back2 = backWinter2;
        moveWinter1.ground1 = winter1[0]; moveWinter1.ground2 = winter1[1]; moveWinter1.ground3 = winter1[2]; moveWinter1.clouds = winter1[3];
        moveWinter1.snow = winter1[4];

        // Night's second stage is built from only three layers, so night2 has indices 0 to 2 and
        // its mover gets no clouds or cl_s.
        GameObject backNight2 = Backdrop("BackNight2", out GameObject[] night2, "Ground1", "Ground2", "Ground3");
        MoveNight2 moveNight2 = backNight2.AddComponent<MoveNight2>();
        moveNight2.gr1_s = Ground1Speed; moveNight2.gr2_s = Ground2Speed; moveNight2.gr3_s = Ground3Speed;
        moveNight2.stars = stars;
        moveNight2.ground1 = night2[0]; moveNight2.ground2 = night2[1]; moveNight2.ground3 = night2[2];

        GameObject backNight1 = Backdrop("BackNight1", out GameObject[] night1, "Ground1", "Ground2", "Ground3", "Clouds", "Lightness");
        MoveNight1 moveNight1 = backNight1.AddComponent<MoveNight1>();
        moveNight1.enabled = false;
        moveNight1.gr1_s = Ground1Speed; moveNight1.gr2_s = Ground2Speed; moveNight1.gr3_s = Ground3Speed; moveNight1.cl_s = CloudsSpeed;
        moveNight1.back2 = backNight2;
        moveNight1.ground1 = night1[0]; moveNight1.ground2 = night1[1]; moveNight1.ground3 = night1[2]; moveNight1.clouds = night1[3];
        moveNight1.lightness = night1[4];

        // Registered as a prefab; Unity names instances of it RateApp(Clone), the name Play looks
        // for. The original goes to _MakeScene at the end of Build.
        GameObject rateApp = Make("RateApp", null, 0, 1);
        rateApp.AddComponent<TextMesh>().text = "Rate the game";
        Prefab(rateApp);

        // The interface.
        Diamonds = Label("diamant", Make("HUD", null, 2, 4.5f), "0");
        // MainInterface holds the engine sound and the Score label. That one Score Text is also
        // given to ShipCollision, SpawnEnemy and GameOverScreen, so all of them share one counter.
        GameObject mainInterface = Make("MainInterface", null, 0, 0);
        mainInterface.AddComponent<Animation>();
        Sound(mainInterface, "engine", 1);
        Score = Label("Score", mainInterface, "0");
        GameObject progress = Make("Progress", null, 0, 4.5f);
        progress.AddComponent<Animation>();
        // The pause and repeat buttons start inactive. ShipCollision and StartGame receive them.
        GameObject pauseButtons = Make("PauseButtons", null, -2, 4.5f, false);
        pauseButtons.AddComponent<Animation>();
        GameObject repeatButtons = Make("RepeatButtons", null, 0, 0, false);
        // GameOver is a child of RepeatButtons, so it stays hidden while its parent is inactive.
        // Its FinalScore and BestScore labels carry the names Play.Show looks up.
        GameOverScreen gameOver = Make("GameOver", repeatButtons, 0, 1).AddComponent<GameOverScreen>();
        gameOver.score = Label("FinalScore", gameOver.gameObject, "0");
        gameOver.bestScore = Label("BestScore", gameOver.gameObject, "0");
        gameOver.scoreText = Score;

        // The sun is tagged Sun and gets MoveSun disabled. Its sprite is later handed to
        // ShopBackground as sunSprite, beside the moon sprite.
        GameObject sun = Art(Make("Sun", null, 1.5f, 3, 9), "sun");
        sun.tag = "Sun";
        sun.GetComponent<SpriteRenderer>().color = new Color(1, 0.925f, 0.329f);
        sun.AddComponent<Animation>();
        sun.AddComponent<MoveSun>().enabled = false;
        // The land and place objects start with day sprites. ShopBackground receives these same
        // sprite objects as dp1 to dg2, beside the winter sprites wp1 to wg2.
        GameObject land1 = Art(Make("Land1", null, 0, -4.5f, 5), "dayGround1");
        GameObject land2 = Art(Make("Land2", null, 0, -4, 6), "dayGround2");
        GameObject place1 = Art(Make("Place1", null, -1.5f, -3.5f, 4), "dayPlace1");
        GameObject place2 = Art(Make("Place2", null, 0, -3.5f, 4), "dayPlace2");
        GameObject place3 = Art(Make("Place3", null, 1.5f, -3.5f, 4), "dayPlace3");

        // The ship sits at y -3 near the bottom with a 0.6 by 0.9 box. Its tag and its ship1
        // sprite, which becomes s1 in the shop, are both used further down.
        Ship = Art(Make("Ship", null, 0, -3), "ship1");
        Ship.tag = "Ship";
        Ship.AddComponent<BoxCollider2D>().size = new Vector3(0.6f, 0.9f);
        Ship.AddComponent<AudioSource>();
        Ship.AddComponent<Animation>();
        // Fire is a child placed 0.6 below the ship, so it moves with it. The same object goes to
        // StartGame and ShopBackground.
        GameObject fire = Make("Fire", Ship, 0, -0.6f);
        Sound(fire, "fire", 1);
        ShipCollision collision = Ship.AddComponent<ShipCollision>();
        // The explosion child is created inactive and stays hidden until some script turns it on;
        // ShipCollision holds it as boom.
        collision.boom = Art(Make("Explosion", Ship, 0, 0, 0, false), "explosion");
        collision.diamantText = Diamonds;
        collision.scoreText = Score;
        collision.repeatButtons = repeatButtons;
        collision.pauseButtons = pauseButtons;
        collision.diamantAudio = Clip("diamond");
        collision.explosion = Clip("explosion");
        Ship.AddComponent<MoveShipUp>().enabled = false;

        // The intro's end turns on the steering and the spawners together.
        Controls = Make("DetectClicks", null, 0, 0, false);
        // Both fields point at the DetectClicks object, not at the MainInterface object built
        // above. StartGame's detectClicks is the same object.
        collision.mainInterface = Controls;
        collision.detectClicks = Controls;
        ButtonControll steering = Controls.AddComponent<ButtonControll>();
        steering.ship = Ship;
        // The steering buttons start inactive and sit at the bottom corners, x -2 and 2.
        steering.bLeft = Make("LeftButton", null, -2, -4.5f, false);
        steering.bRight = Make("RightButton", null, 2, -4.5f, false);

        SpawnEnemy enemies = Controls.AddComponent<SpawnEnemy>();
        enemies.scoreText = Score;
        enemies.progress = progress;
        // Each Obstacle is a registered prefab waiting at y 9, above the camera's view
        // (orthographic size 5 shows y -5 to 5). Its collider size sets its hit area, and the
        // mover added next gives it motion.
        enemies.cloudStorm = Obstacle("cloudStorm", 1.2f, 0.7f);
        enemies.cloudStorm.AddComponent<MoveCloud>();
        enemies.balloon = Obstacle("balloon", 0.6f, 0.8f);
        // Only the balloon gets a polygon collider (see Obstacle). It also gets an inactive Boom
        // child, which its MoveBaloon holds.
        enemies.balloon.AddComponent<MoveBaloon>().boom = Art(Make("Boom", enemies.balloon, 0, 0, 0, false), "boom");
        enemies.hellicopter = Obstacle("hellicopter", 1f, 0.6f);
        enemies.hellicopter.AddComponent<MoveAsteroids2>();
        enemies.plane = Obstacle("plane", 1.2f, 0.5f);
        enemies.plane.AddComponent<MoveAsteroids2>();
        GameObject[] asteroids = new GameObject[5];
        // i 0 to 2 give ast1 to ast3 at 0.7 by 0.7, and i 3 and 4 give ast4 and ast5 at 1 by 1.
        // Each carries both movers, with MoveAsteroids2 disabled.
        for (int i = 0; i < 5; i++)
        {
            asteroids[i] = Obstacle("ast" + (i + 1), i < 3 ? 0.7f : 1f, i < 3 ? 0.7f : 1f);
            asteroids[i].AddComponent<MoveAsteroids>();
            asteroids[i].AddComponent<MoveAsteroids2>().enabled = false;
        }
        enemies.ast1 = asteroids[0]; enemies.ast2 = asteroids[1]; enemies.ast3 = asteroids[2];
        enemies.ast4 = asteroids[3]; enemies.ast5 = asteroids[4];
        // Another registered prefab; its instances are the NewRecord(Clone) that Play lists.
        GameObject newRecord = Make("NewRecord", null, 0, 2);
        newRecord.AddComponent<TextMesh>().text = "New record!";
        enemies.newRecordText = Prefab(newRecord);

        // The diamond is built as an obstacle too, so it shares the y 9 start and a box collider.
        // MoveDiamantToShip starts disabled.
        GameObject diamant = Obstacle("Diamant", 0.4f, 0.4f);
        diamant.AddComponent<MoveAsteroids>();
        diamant.AddComponent<MoveDiamantToShip>().enabled = false;
        Controls.AddComponent<SpawnDiamant>().diamant = diamant;

        SpawnCloud clouds = Controls.AddComponent<SpawnCloud>();
        // cloud and backCloud ask for the same sprite name, but Art makes a new Sprite on every
        // call, so they hold separate sprite objects.
        clouds.cloud = Prefab(Art(Make("cloud", null, 0, 0), "cloud"));
        clouds.cloud.AddComponent<MoveCloud>();
        clouds.cloud2 = Prefab(Art(Make("backCloud", null, 0, 0), "cloud"));
        clouds.cloud2.AddComponent<MoveCloud>();
        // The twelve space objects are made the same way; only the name and the sprite named after
        // it differ.
        clouds.BlackHole = SpaceObject("BlackHole");
        clouds.Comet = SpaceObject("Comet");
        clouds.Jupiter = SpaceObject("Jupiter");
        clouds.Saturn = SpaceObject("Saturn");
        clouds.Galaxy1 = SpaceObject("Galaxy1");
        clouds.Galaxy2 = SpaceObject("Galaxy2");
        clouds.Nebula1 = SpaceObject("Nebula1");
        clouds.Nebula2 = SpaceObject("Nebula2");
        clouds.Nebula3 = SpaceObject("Nebula3");
        clouds.Nebula4 = SpaceObject("Nebula4");
        clouds.Nebula5 = SpaceObject("Nebula5");
        clouds.Nebula6 = SpaceObject("Nebula6");

        // The menu: Settings opens the panel that holds Control and Sound.
        GameObject menu = Make("Menu", null, 0, 2);
        // The FadeOut clip, 0.5 s long, is what a Play() call without a name plays on the menu.
        menu.AddComponent<Animation>().clip = new AnimationClip { name = "FadeOut", length = 0.5f };
        Sound(menu, "click", 1);
        GameObject shopPanel = Make("ShopPanel", null, 0, 0, false);
        // The shop is built and registered before the buttons, so the three menu buttons and
        // CloseShop all get the same shop prefab.
        GameObject shop = BuildShop();
        // MenuButton places Settings at x -1.5, Shop at x 1.5 and Rate at 0, all as children of
        // the menu.
        foreach (string name in new[] { "Settings", "Rate", "Shop" })
            MenuButton(name, menu, menu, shopPanel, shop);
        // One mixer named Master is shared by both setting buttons, so a change made through
        // either reaches the same mixer.
        AudioMixer mixer = new AudioMixer { name = "Master" };
        foreach (string name in new[] { "Control", "Sound" })
        {
            // Control goes to x -1 and Sound to x 1, below the three menu buttons. Each starts
            // with its own sprite and gets the same set of alternative sprites.
            GameObject button = Make(name, menu, name == "Control" ? -1 : 1, -1);
            button.AddComponent<Image>().sprite = Art(name == "Control" ? "control" : "soundOn");
            ButtonsSetting setting = button.AddComponent<ButtonsSetting>();
            setting.noads = Art("noAds");
            setting.soundOn = Art("soundOn");
            setting.soundOff = Art("soundOff");
            setting.masterMix = mixer;
        }

        // gameMusic on Start and recordMusic on TapToStart are added at volume 0, unlike the other
        // sounds at 1.
        GameObject start = Make("Start", null, 0, 0);
        Sound(start, "gameMusic", 0);
        StartGame startGame = start.AddComponent<StartGame>();
        startGame.buttons = menu;
        startGame.text = Make("TapToStart", null, 0, -1);
        startGame.text.AddComponent<Animation>();
        Sound(startGame.text, "recordMusic", 0);
        startGame.mainInterface = mainInterface;
        startGame.fireofShips = fire;
        startGame.detectClicks = Controls;
        startGame.progress = progress;
        startGame.sun = sun;
        startGame.pauseButtons = pauseButtons;
        // SpawnEnemy and StartGame share the TapToStart object.
        enemies.text = startGame.text;

        // The shop panel applies the chosen ship and map when it closes.
        MenuButton("CloseShop", shopPanel, menu, shopPanel, shop);
        // ShopBackground lives on the shop panel and gets every object whose look depends on the
        // chosen ship or map.
        ShopBackground shopBackground = shopPanel.AddComponent<ShopBackground>();
        shopBackground.buttons = menu;
        shopBackground.ship = Ship;
        shopBackground.fire = fire;
        // s1 is the ship's current sprite object itself, so restoring s1 puts back exactly the
        // sprite the ship started with.
        shopBackground.s1 = Ship.GetComponent<SpriteRenderer>().sprite;
        shopBackground.s2 = Art("ship2"); shopBackground.s3 = Art("ship3"); shopBackground.s4 = Art("ship4");
        shopBackground.s5 = Art("ship5"); shopBackground.s6 = Art("ship6"); shopBackground.s7 = Art("ship7");
        shopBackground.s8 = Art("ship8");
        GameObject[] indicators = new GameObject[8];
        // Indicators are spaced 0.75 apart starting at x -2.6, so Indicator8 sits at 2.65. Only
        // the first starts active.
        for (int i = 0; i < 8; i++) indicators[i] = Make("Indicator" + (i + 1), shopPanel, -2.6f + 0.75f * i, 4, i == 0);
        shopBackground.i1 = indicators[0]; shopBackground.i2 = indicators[1]; shopBackground.i3 = indicators[2];
        shopBackground.i4 = indicators[3]; shopBackground.i5 = indicators[4]; shopBackground.i6 = indicators[5];
        shopBackground.i7 = indicators[6]; shopBackground.i8 = indicators[7];
        shopBackground.background = backDay1;
        shopBackground.backWinter = backWinter1;
        shopBackground.backNight = backNight1;
        shopBackground.ground1 = land1; shopBackground.ground2 = land2;
        shopBackground.place1 = place1; shopBackground.place2 = place2; shopBackground.place3 = place3;
        shopBackground.sun = sun;
        shopBackground.dp1 = place1.GetComponent<SpriteRenderer>().sprite;
        shopBackground.dp2 = place2.GetComponent<SpriteRenderer>().sprite;
        shopBackground.dp3 = place3.GetComponent<SpriteRenderer>().sprite;
        shopBackground.dg1 = land1.GetComponent<SpriteRenderer>().sprite;
        shopBackground.dg2 = land2.GetComponent<SpriteRenderer>().sprite;
        shopBackground.wp1 = Art("winterPlace1"); shopBackground.wp2 = Art("winterPlace2"); shopBackground.wp3 = Art("winterPlace3");
        shopBackground.wg1 = Art("winterGround1"); shopBackground.wg2 = Art("winterGround2");
        shopBackground.sunSprite = sun.GetComponent<SpriteRenderer>().sprite;
        shopBackground.moonSprite = Art("moon");
        shopBackground.day = Clip("day");
        shopBackground.winter = Clip("winter");
        shopBackground.night = Clip("night");

        // The Scene object is tagged Scene and holds the menu music, the store and _MakeScene.
        // ShopBackground gets it as makeScene.
        GameObject scene = Make("Scene", null, 0, 0);
        scene.tag = "Scene";
        shopBackground.makeScene = scene;
        Sound(scene, "menuMusic", 1);
        PurchaseManager store = scene.AddComponent<PurchaseManager>();
        // The order matters: PurchaseManager treats C_PRODUCTS index 0 as 1000 diamonds and 1 as
        // 2000, and NC_PRODUCTS index 0 as No Ads.
        store.C_PRODUCTS = new[] { "diamonds_1000", "diamonds_2000" };
        store.NC_PRODUCTS = new[] { "no_ads" };
        // _MakeScene gets the three first-stage backdrops, the rate prompt and the same Diamonds
        // label that ShipCollision writes.
        _MakeScene makeScene = scene.AddComponent<_MakeScene>();
        makeScene.backDay1 = backDay1;
        makeScene.backWinter1 = backWinter1;
        makeScene.backNight1 = backNight1;
        makeScene.rateApp = rateApp;
        makeScene.diamant = Diamonds;
    }

    /// <summary>The Shop prefab: a strip of ships over its selector, a strip of maps and packs over its selector,
    /// and the price, lock and ready panels each selector shows.</summary>
    static GameObject BuildShop()
    {
        // The ships strip sits at y 3 and the other items at y -1. Each strip gets the scroller
        // that moves it, and SetShopOffset holds both strips.
        GameObject shop = Make("Shop", null, 0, 0);
        GameObject ships = Make("Ships", shop, 0, 3);
        ships.AddComponent<ScrollShopShips>().ships = ships;
        GameObject[] shipItems = new GameObject[8];
        // Ship items are 1.5 apart, so Ship1 is at x 0 and Ship8 at 10.5. Ship2 to Ship8 are
        // handed to the selectors below.
        for (int i = 0; i < 8; i++) shipItems[i] = ShopItem("Ship" + (i + 1), ships, 1.5f * i);
        GameObject others = Make("Others", shop, 0, -1);
        others.AddComponent<ScrollShopShips2>().others = others;
        string[] otherNames = { "Map1", "Map2", "Map3", "Diam1000", "Diam2000", "Promo" };
        // The six other items are 2 apart, from Map1 at x 0 to Promo at x 10.
        for (int i = 0; i < otherNames.Length; i++) ShopItem(otherNames[i], others, 2f * i);
        SetShopOffset offset = shop.AddComponent<SetShopOffset>();
        offset.Ships = ships;
        offset.Other = others;

        // NotEnough and ShopDiamonds are shared by both selector groups below.
        GameObject notEnough = Make("NotEnough", shop, 0, 4.2f);
        notEnough.AddComponent<Animation>();
        GameObject shopDiamonds = Make("ShopDiamonds", shop, 2, 4.2f);
        shopDiamonds.AddComponent<TextMesh>();

        // The price panel starts hidden and holds the Price text and the Costs and Lents buttons.
        GameObject shipPrice = Make("ShipPrice", shop, 0, 1.6f, false);
        shipPrice.AddComponent<Animation>();
        GameObject price = Make("Price", shipPrice, 0, 0.4f);
        price.AddComponent<TextMesh>();
        GameObject ready = Make("Ready", shop, 0, 1.6f, false);
        GameObject[] locks = new GameObject[7];
        // locks[0] is Lock2, matching l2, up to locks[6] as Lock8; ship one has no lock.
        for (int i = 0; i < 7; i++) locks[i] = Make("Lock" + (i + 2), shop, 0, 2.2f, false);
        GameObject adOverlay = Make("AdOverlay", shop, 0, 0, false);
        GameObject shipSelector = Make("ShipSelector", shop, 0, 3);
        shipSelector.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        // The selector and the two price-panel buttons each get their own SelectShip with
        // identical fields, so any of them acts on the same panels and locks.
        foreach (GameObject holder in new[] { shipSelector, Make("Costs", shipPrice, -0.8f, 0), Make("Lents", shipPrice, 0.8f, 0) })
        {
            SelectShip select = holder.AddComponent<SelectShip>();
            select.lents = shipPrice;
            select._text = price;
            select.diams = notEnough;
            select.ready = ready;
            select.l2 = locks[0]; select.l3 = locks[1]; select.l4 = locks[2]; select.l5 = locks[3];
            select.l6 = locks[4]; select.l7 = locks[5]; select.l8 = locks[6];
            select.ship2 = shipItems[1]; select.ship3 = shipItems[2]; select.ship4 = shipItems[3];
            select.ship5 = shipItems[4]; select.ship6 = shipItems[5]; select.ship7 = shipItems[6];
            select.ship8 = shipItems[7];
            select.diam = shopDiamonds;
            select.showMe = adOverlay;
        }

        // The map price, ready and promo panels share y -2.4 and start hidden. The map locks and
        // offers share y -1.6.
        GameObject mapPrice = Make("MapPrice", shop, 0, -2.4f, false);
        mapPrice.AddComponent<Animation>();
        GameObject mapReady = Make("MapReady", shop, 0, -2.4f, false);
        GameObject promo = Make("PromoPanel", shop, 0, -2.4f, false);
        promo.AddComponent<Canvas>();
        GameObject otherSelector = Make("OtherSelector", shop, 0, -1);
        otherSelector.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        GameObject mapLock2 = Make("MapLock2", shop, 0, -1.6f, false), mapLock3 = Make("MapLock3", shop, 0, -1.6f, false);
        GameObject offer1000 = Make("Offer1000", shop, 0, -1.6f, false), offer2000 = Make("Offer2000", shop, 0, -1.6f, false);
        // Two SelectOther copies, on the selector and on the Lents2 button, get one identical set
        // of fields.
        foreach (GameObject holder in new[] { otherSelector, Make("Lents2", mapPrice, 0, 0) })
        {
            SelectOther select = holder.AddComponent<SelectOther>();
            select.ready = mapReady;
            select.l2 = mapLock2;
            select.l3 = mapLock3;
            select.l4 = offer1000;
            select.l5 = offer2000;
            select.l6 = promo;
            select.lents = mapPrice;
            select.diams = notEnough;
            select.diam = shopDiamonds;
        }
        // The shop is registered as a prefab only after every child and field has been set.
        return Prefab(shop);
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are relative to the parent, or to the
    /// world for a root object. The active flag is applied last.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A bool as the fifth argument selects this overload, since bool does not convert to float; z
    /// is then 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, bool active)
    {
        return Make(name, parent, x, y, 0, active);
    }

    /// <summary>
    /// Returns the object it was given, so the call can wrap Make and Art in one expression.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        Host.Prefab(go);
        return go;
    }

    /// <summary>
    /// Makes a new Sprite on every call, even for a repeated name such as soundOn.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite(name);
    }

    static GameObject Art(GameObject go, string sprite)
    {
        go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        return go;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Each call adds another AudioSource with its own clip, so the volume set here belongs to that
    /// one source.
    /// </summary>
    static void Sound(GameObject go, string clip, float volume)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        source.volume = volume;
    }

    /// <summary>
    /// The label sits at the parent's origin and starts with the given text.
    /// </summary>
    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent, 0, 0).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void MenuButton(string name, GameObject parent, GameObject menu, GameObject shopPanel, GameObject shop)
    {
        // x is -1.5 for Settings, 1.5 for Shop and 0 for any other name, such as Rate or
        // CloseShop. Every button gets the same three references.
        Buttons button = Make(name, parent, name == "Settings" ? -1.5f : name == "Shop" ? 1.5f : 0, 0).AddComponent<Buttons>();
        button.buttons = menu;
        button.shop = shopPanel;
        button.shopPrefab = shop;
    }

    static GameObject Backdrop(string name, out GameObject[] layers, params string[] layerNames)
    {
        // Backdrops sit at z 10, behind everything else built here.
        GameObject back = Make(name, null, 0, 0, 10);
        back.AddComponent<Animation>();
        layers = new GameObject[layerNames.Length];
        // The first three layers stack at y -3, -2 and -1, and any later one goes to y 2. The
        // sprite name is the layer name in lower case, so Ground1 gives ground1.
        for (int i = 0; i < layerNames.Length; i++)
            layers[i] = Art(Make(layerNames[i], back, 0, i < 3 ? -3 + i : 2), layerNames[i].ToLower());
        return Prefab(back);
    }

    /// <summary>A falling prefab that meets the ship.</summary>
    static GameObject Obstacle(string name, float width, float height)
    {
        // The sprite is named after the object. The balloon gets a polygon collider and every
        // other name a box; the cast gives the conditional one type, so size can be set on either.
        GameObject go = Art(Make(name, null, 0, 9), name);
        (name == "balloon" ? (Collider2D)go.AddComponent<PolygonCollider2D>() : go.AddComponent<BoxCollider2D>()).size = new Vector3(width, height);
        return Prefab(go);
    }

    /// <summary>A space object drifting down behind the ship.</summary>
    static GameObject SpaceObject(string name)
    {
        // Space objects start at y 6 and z 7, between the backdrops at z 10 and the ship at z 0.
        GameObject go = Art(Make(name, null, 0, 6, 7), name);
        go.AddComponent<MoveBlackHole>();
        return Prefab(go);
    }

    static GameObject ShopItem(string name, GameObject strip, float x)
    {
        // Shop items get a 3D box collider and are not registered as prefabs; they exist only
        // inside the shop prefab.
        GameObject item = Art(Make(name, strip, x, 0), name);
        item.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
        return item;
    }
}
