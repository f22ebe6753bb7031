/*
 * Plays the game's main scene on Host, one test per feature. Each test starts the scene, some with
 * saved values given as key and value pairs, then gives taps, drags and waits as text commands and
 * checks objects, saved values and shown texts. Host steps frames of a fixed 0.02 s and Clear
 * reseeds Random, so counts, scores and positions after a given wait come out the same each run.
 * Instantiated objects become scene roots named with a (Clone) suffix, which is why the tests look
 * for such names in Host.Scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, played through the main scene's commands.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartingARunHidesTheMenuStartsMusicBackdropAndSunThenShowsTheSteering()
    {
        Start();
        // The sun's height before the run, compared after 5.4 s of waiting to show that it went
        // down.
        float sunY = Find("Sun").transform.position.y;
        Do("tap Start", "wait 2.2");
        Assert.Contains("ButtonsFadeOut", Find("Menu").GetComponent<Animation>().played);
        Assert.True(Find("MainInterface").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("Start").GetComponent<AudioSource>().volume > 0);
        Assert.True(Find("BackDay1(Clone)").GetComponent<MoveBackground>().enabled);
        Assert.Null(Find("LeftButton"));
        Do("wait 3.2");
        Assert.NotNull(Find("LeftButton"));
        Assert.NotNull(Find("RightButton"));
        Assert.True(Find("Sun").transform.position.y < sunY);
    }

    [Fact]
    public void HoldingRightOrLeftSlidesTheShipThatWayTilted()
    {
        Start();
        Untouchable();
        StartRun();
        Transform ship = MainScene.Ship.transform;
        Do("right", "wait 0.2");
        Assert.True(ship.position.x > 0.5f);
        // Quaternion keeps Euler angles as given, so a tilt to the right reads as a negative z
        // rather than an angle near 360.
        Assert.True(ship.rotation.eulerAngles.z < 0);
        Do("release", "left", "wait 0.6");
        Assert.True(ship.position.x < -0.5f);
        Assert.True(ship.rotation.eulerAngles.z > 0);
    }

    [Fact]
    public void TheSkyRunSpawnsFallingObstaclesAndCountsTenASecond()
    {
        Start();
        Untouchable();
        StartRun();
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 20; i++)
        {
            Do("wait 1");
            // Host.Scene holds only root objects; spawned obstacles are Instantiate clones and so
            // are roots.
            foreach (GameObject go in Host.Scene) seen.Add(go.name);
        }
        // Subset takes the larger set first: all four obstacle kinds must have appeared at least
        // once, and seen may hold other names too.
        Assert.Subset(seen, new HashSet<string> { "balloon(Clone)", "hellicopter(Clone)", "plane(Clone)", "cloudStorm(Clone)" });
        // Twenty seconds at ten a second gives 200; the range allows one either way, depending on
        // the frame where counting starts and stops.
        Assert.InRange(Score, 199, 201);
        // The latest storm or balloon still in the scene; 0.1 s later, five frames of 0.02 s, its
        // y must be lower, so it falls.
        GameObject obstacle = Host.Scene.Last(go => go.name == "cloudStorm(Clone)" || go.name == "balloon(Clone)");
        float y = obstacle.transform.position.y;
        Do("wait 0.1");
        Assert.True(obstacle.transform.position.y < y);
    }

    [Fact]
    public void ADiamondTouchingTheShipCountsOneAndFliesToIt()
    {
        // With 5 diamonds saved, one caught diamond shows 6.
        Start(("DiamantScore", 5));
        StartRun();
        Assert.True(InScene("Diamant(Clone)"));
        GameObject diamond = DropOnShip(Spawner<SpawnDiamant>().diamant);
        Assert.Equal("6", MainScene.Diamonds.text);
        Assert.True(diamond.GetComponent<MoveDiamantToShip>().enabled);
        Do("wait 0.5");
        // Half a second later the diamond is no longer a scene root.
        Assert.DoesNotContain(diamond, Host.Scene);
    }

    [Fact]
    public void AnObstacleEndsTheRunSavesItAndShowsTheGameOverScreen()
    {
        // 2 saved diamonds plus the one caught gives the 3 checked below; about ten points after a
        // second beat the saved best of 3, so the score is saved as the new best.
        Start(("DiamantScore", 2), ("HIScore_map1", 3));
        StartRun();
        Do("wait 1");
        DropOnShip(Spawner<SpawnDiamant>().diamant);
        DropOnShip(Spawner<SpawnEnemy>().cloudStorm);
        Assert.True(ShipCollision.isLost);
        Assert.Contains("explosion", MainScene.Ship.GetComponent<AudioSource>().played);
        Assert.Null(Find("DetectClicks"));
        Assert.NotNull(Find("RepeatButtons"));
        Assert.InRange(Score, 9, 11);
        Assert.Equal(Score, Saved("HIScore_map1"));
        Assert.Equal(3, Saved("DiamantScore"));
        Assert.Equal(1, Saved("NumberStart"));
        // The ship climbs during the second after the loss.
        float shipY = MainScene.Ship.transform.position.y;
        Do("wait 1");
        Assert.True(MainScene.Ship.transform.position.y > shipY);
        Assert.Equal(MainScene.Score.text, Find("FinalScore").GetComponent<Text>().text);
        Assert.Equal(MainScene.Score.text, Find("BestScore").GetComponent<Text>().text);
        // From 2 s to 4.5 s after the loss the ground stays put, and by then the ship is inactive.
        float groundY = Find("Ground3").transform.position.y;
        Do("wait 2.5");
        Assert.Equal(groundY, Find("Ground3").transform.position.y);
        Assert.False(MainScene.Ship.activeSelf);
    }

    [Theory]
    [InlineData("Map1", "map1", "BackDay1(Clone)", "BackDay2(Clone)")]
    [InlineData("Map2", "map2", "BackWinter1(Clone)", "BackWinter2(Clone)")]
    [InlineData("Map3", "map3", "BackNight1(Clone)", "BackNight2(Clone)")]
    public void EachMapsBackdropSinksHandsOverToItsSecondAndEndsInStars(string saved, string map, string first, string second)
    {
        // Each saved Background value picks one map and its two backdrops; only Map1 shows a bird
        // before the run.
        Start(("Background", saved));
        Untouchable();
        Assert.Equal(map, _MakeScene.map);
        float groundY = Find("Ground3").transform.position.y;
        Do("wait 2");
        Assert.Equal(saved == "Map1", Find("Bird(Clone)") != null);
        StartRun();
        Do("wait 5");
        Assert.True(Find("Ground3").transform.position.y < groundY);
        Assert.True(InScene("cloud(Clone)") && InScene("backCloud(Clone)"));
        Assert.True(RunUntil(() => !InScene(first)));
        Assert.True(InScene(second));
        Assert.True(RunUntil(() => InScene("Stars(Clone)")));
        Assert.True(RunUntil(() => !InScene(second)));
    }

    [Fact]
    public void InTheStratosphereAsteroidsAndSpaceObjectsReplaceTheSkyObstacles()
    {
        Start();
        Untouchable();
        StartRun();
        Assert.True(RunUntil(() => _MakeScene.isStratosphere));
        Do("wait 10");
        string[] sky = { "balloon(Clone)", "hellicopter(Clone)", "plane(Clone)", "cloudStorm(Clone)", "backCloud(Clone)" };
        // Ten seconds into the stratosphere no sky obstacle or back cloud may remain among the
        // roots, while objects named from ast must be there.
        Assert.DoesNotContain(Host.Scene, go => sky.Contains(go.name));
        Assert.Contains(Host.Scene, go => go.name.StartsWith("ast"));
        Assert.True(RunUntil(() => Host.Scene.Any(go => go.GetComponent<MoveBlackHole>() != null), 15));
    }

    [Fact]
    public void SettingsOpensAndClosesItsPanelAndRateShowsTheMapsLeaderboard()
    {
        Start(("Background", "Map2"));
        Animation menu = Find("Menu").GetComponent<Animation>();
        Do("tap Settings");
        Assert.True(Buttons.isOpen);
        Assert.Equal("FadeIn", menu.played.Last());
        Do("tap Settings");
        Assert.False(Buttons.isOpen);
        Assert.Equal("FadeOut", menu.played.Last());
        // The text produced while tapping Rate must hold Map2's leaderboard id, since Map2 is the
        // saved background.
        Assert.Contains("YOUR_LEADERBOARD_ID_MAP2", Output(() => Do("tap Rate")));
    }

    [Fact]
    public void SoundMutesAndUnmutesThroughTheMixerAndIsSaved()
    {
        Start();
        AudioMixer mixer = Find("Sound").GetComponent<ButtonsSetting>().masterMix;
        Do("tap Sound");
        Assert.Equal("Off", SavedText("Sound"));
        Assert.True(mixer.GetFloat("masterVolume", out float volume));
        Assert.Equal(-80, volume);
        Assert.Equal("soundOff", Find("Sound").GetComponent<Image>().sprite.name);
        Do("tap Sound");
        Assert.Equal("On", SavedText("Sound"));
        mixer.GetFloat("masterVolume", out volume);
        Assert.Equal(0, volume);
        Assert.Equal("soundOn", Find("Sound").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheShopOpensAtTheSavedShipAndMapAndClosingAppliesTheOwnedChoice()
    {
        // Ship3 and Map2 are saved with the codes SelectShip and SelectOther define, and Ship3 as
        // the chosen ship; the shop opens with the ship strip at x -3 and the map strip at 0.
        Start(("Ship", "Ship3"), ("Ship3", SelectShip.s3code), ("Map2", SelectOther.o2code));
        Do("tap Shop");
        Assert.NotNull(Find("Shop(Clone)"));
        Assert.Null(Find("Menu"));
        Assert.Equal(-3f, Find("Ships").transform.position.x);
        Assert.Equal(0f, Find("Others").transform.position.x);
        // Host.Drag spreads -256 pixels over ten frames, 25.6 to the left each, which lands on
        // Map2; closing the shop then saves it as the background.
        Do("drag Others -256", "tap CloseShop");
        Assert.Null(Find("Shop(Clone)"));
        Assert.NotNull(Find("Menu"));
        Assert.Equal("Map2", SavedText("Background"));
        Assert.True(InScene("BackWinter1(Clone)"));
        Assert.False(InScene("BackDay1(Clone)"));
        Assert.Contains("winter", Find("Scene").GetComponent<AudioSource>().played);
        Assert.Equal("ship3", MainScene.Ship.GetComponent<SpriteRenderer>().sprite.name);
        ShopBackground shop = Host.Scene.Single(go => go.name == "ShopPanel").GetComponent<ShopBackground>();
        Assert.True(shop.i3.activeSelf);
        Assert.False(shop.i1.activeSelf);
    }

    [Fact]
    public void DraggingTheShipStripSelectsAShipAndCostsBuysIt()
    {
        Start(("DiamantScore", 15));
        // A -192 pixel drag, 19.2 a frame over ten frames, lands on Ship2, priced 10; buying it
        // from 15 diamonds leaves 5.
        Do("tap Shop", "drag Ships -192");
        Assert.Equal("Ship2", SelectShip.nname);
        Assert.NotNull(Find("Lock2"));
        Assert.Equal("10", Find("Price").GetComponent<TextMesh>().text);
        Do("tap Costs");
        Assert.Equal(SelectShip.s2code, Saved("Ship2"));
        Assert.Equal(5, Saved("DiamantScore"));
        Assert.Equal("5", MainScene.Diamonds.text);
        Assert.NotNull(Find("Ready"));
        Assert.Null(Find("ShipPrice"));
    }

    [Fact]
    public void DraggingTheMapStripSelectsAMapAndLents2BuysIt()
    {
        // Map2 costs 100 here: 150 saved diamonds drop to 50 after tapping Lents2.
        Start(("DiamantScore", 150));
        Do("tap Shop", "drag Others -256");
        Assert.Equal("Map2", SelectOther.nname);
        Assert.NotNull(Find("MapLock2"));
        Do("tap Lents2");
        Assert.Equal(SelectOther.o2code, Saved("Map2"));
        Assert.Equal(50, Saved("DiamantScore"));
        Assert.NotNull(Find("MapReady"));
    }
}
