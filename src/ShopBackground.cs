/*
 * While this object is active, it hides buttons and sets _MakeScene.isShopOpen. Escape deactivates
 * it and destroys the "Shop(Clone)" object. On deactivation, the map in SelectOther.nname and the
 * ship in SelectShip.nname are applied and saved only if they are free (Map1, Ship1) or their
 * stored ownership code matches. SetBackground replaces the background instance, music, camera
 * colour, sun or moon, and ground sprites; SetShip swaps the ship sprite and its indicator.
 */
using UnityEngine;

// This class changed background for game and changed ship for game
public class ShopBackground : MonoBehaviour
{
    public GameObject buttons;
    public GameObject ship;
    public GameObject fire;

    public Sprite s1;
    public Sprite s2;
    public Sprite s3;
    public Sprite s4;
    public Sprite s5;
    public Sprite s6;
    public Sprite s7;
    public Sprite s8;

    /// <summary>
    /// SetShip turns all of these off and then enables only the one for the chosen ship.
    /// </summary>
    public GameObject i1;
    public GameObject i2;
    public GameObject i3;
    public GameObject i4;
    public GameObject i5;
    public GameObject i6;
    public GameObject i7;
    public GameObject i8;

    /// <summary>
    /// Instantiate appends "(Clone)" to the prefab name, so these prefabs must be named BackDay1,
    /// BackWinter1 and BackNight1 for SetBackground's Find calls to remove them later.
    /// </summary>
    public GameObject background;
    public GameObject backWinter;
    public GameObject backNight; 
    /// <summary>
    /// Holds the background saved before this close; SetBackground uses it to find the instance to
    /// destroy.
    /// </summary>
    private string nameBack;

    public GameObject ground1;
    public GameObject ground2;
    public GameObject place1;
    public GameObject place2;
    public GameObject place3;
    public GameObject sun;

    /// <summary>
    /// The day sprites, which Map3 also uses with a night tint; the winter set below is used only
    /// for Map2.
    /// </summary>
    public Sprite dp1;
    public Sprite dp2;
    public Sprite dp3;
    public Sprite dg1;
    public Sprite dg2;

    public Sprite wp1;
    public Sprite wp2;
    public Sprite wp3;
    public Sprite wg1;
    public Sprite wg2;

    public Sprite sunSprite;
    public Sprite moonSprite;

    public AudioClip day;
    public AudioClip winter;
    public AudioClip night;
    /// <summary>
    /// Fetched from makeScene in OnEnable; SetBackground needs it, so OnEnable must run before any
    /// background change.
    /// </summary>
    private AudioSource audioSource;
    public GameObject makeScene;


    void Update()
    {
        // SetActive(false) runs OnDisable at once, so the shop choices are applied before the
        // "Shop(Clone)" object is destroyed at the end of the frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameObject.SetActive(false);
            Destroy(GameObject.Find("Shop(Clone)"));
        }
    }

    void OnEnable()
    {
        buttons.SetActive(false);
        audioSource = makeScene.GetComponent<AudioSource>();
        _MakeScene.isShopOpen = true;
    }

    void OnDisable()
    {
        buttons.SetActive(true);
        // The old background must be read before the new one is saved, because SetBackground
        // destroys the old instance through nameBack. For example, saved Map1 with Map3 chosen:
        // BackDay1(Clone) is destroyed and the night scene is built.
        nameBack = PlayerPrefs.GetString("Background", "Map1");
        _MakeScene.isShopOpen = false;

        // A locked map changes nothing. Choosing the current map again still destroys and rebuilds
        // its background and restarts the music.
        switch (SelectOther.nname)
        {
            case "Map1":
                SetBackground(SelectOther.nname);
                PlayerPrefs.SetString("Background", SelectOther.nname);
                PlayerPrefs.Save();
                break;
            case "Map2":
                if (PlayerPrefs.GetInt("Map2", 0) == SelectOther.o2code)
                {
                    SetBackground(SelectOther.nname);
                    PlayerPrefs.SetString("Background", SelectOther.nname);
                    PlayerPrefs.Save();
                }
                break;
            case "Map3":
                if (PlayerPrefs.GetInt("Map3", 0) == SelectOther.o3code)
                {
                    SetBackground(SelectOther.nname);
                    PlayerPrefs.SetString("Background", SelectOther.nname);
                    PlayerPrefs.Save();
                }   
                break;
        }

        // setShip stays false for any name matching no case, including a null nname when no ship
        // has entered the trigger; in that case the current ship is kept.
        bool setShip = false;
        switch (SelectShip.nname) 
        {
            case "Ship1":
                setShip = true;
                break;
            case "Ship2":
                setShip = PlayerPrefs.GetInt("Ship2", 0) == SelectShip.s2code ? true : false;
                break;
            case "Ship3":
                setShip = PlayerPrefs.GetInt("Ship3", 0) == SelectShip.s3code ? true : false;
                break;
            case "Ship4":
                setShip = PlayerPrefs.GetInt("Ship4", 0) == SelectShip.s4code ? true : false;
                break;
            case "Ship5":
                setShip = PlayerPrefs.GetInt("Ship5", 0) == SelectShip.s5code ? true : false;
                break;
            case "Ship6":
                setShip = PlayerPrefs.GetInt("Ship6", 0) == SelectShip.s6code ? true : false;
                break;
            case "Ship7":
                setShip = PlayerPrefs.GetInt("Ship7", 0) == SelectShip.s7code ? true : false;
                break;
            case "Ship8":
                setShip = PlayerPrefs.GetInt("Ship8", 0) == SelectShip.s8code ? true : false;
                break;
        }
        if (setShip)
        {
            SetShip(SelectShip.nname);
        }
    }
        /// <summary>
        /// Removes the instance of the previous background (nameBack), then builds the scene for
        /// backName. Unknown names change nothing.
        /// </summary>
        void SetBackground(string backName)
    {
        switch(nameBack)
        {
            case "Map1":
                Destroy(GameObject.Find("BackDay1(Clone)"));
                break;
            case "Map2":
                Destroy(GameObject.Find("BackWinter1(Clone)"));
                break;
            case "Map3":
                Destroy(GameObject.Find("BackNight1(Clone)"));
                break;
        }

        switch (backName)
        {
            case "Map1":
                sun.GetComponent<SpriteRenderer>().color = new Color(1, 0.925f, 0.329f);
                sun.GetComponent<SpriteRenderer>().sprite = sunSprite;
                sun.GetComponent<Animation>().Play();
                Instantiate(background);
                audioSource.clip = day;
                audioSource.PlayDelayed(0);
                Camera.main.backgroundColor = new Color(0.408f, 0.820f, 0.831f, 1);
                // A variable declared in one switch section is in scope for the whole switch
                // block, which is why the Map2 section assigns white before using it.
                Color white = new Color(1f, 1f, 1f);
                ground1.GetComponent<SpriteRenderer>().sprite = dg1;
                ground2.GetComponent<SpriteRenderer>().sprite = dg2;
                place1.GetComponent<SpriteRenderer>().sprite = dp1;
                place2.GetComponent<SpriteRenderer>().sprite = dp2;
                place3.GetComponent<SpriteRenderer>().sprite = dp3;
                ground1.GetComponent<SpriteRenderer>().color = white;
                ground2.GetComponent<SpriteRenderer>().color = white;
                place1.GetComponent<SpriteRenderer>().color = white;
                place2.GetComponent<SpriteRenderer>().color = white;
                place3.GetComponent<SpriteRenderer>().color = white;
                break;
            case "Map2":
                sun.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
                sun.GetComponent<SpriteRenderer>().sprite = sunSprite;
                sun.GetComponent<Animation>().Play();
                Instantiate(backWinter);
                audioSource.clip = winter;
                audioSource.PlayDelayed(0);
                Camera.main.backgroundColor = new Color(0.408f, 0.820f, 0.831f, 1);
                white = new Color(1f, 1f, 1f);
                ground1.GetComponent<SpriteRenderer>().sprite = wg1;
                ground2.GetComponent<SpriteRenderer>().sprite = wg2;
                place1.GetComponent<SpriteRenderer>().sprite = wp1;
                place2.GetComponent<SpriteRenderer>().sprite = wp2;
                place3.GetComponent<SpriteRenderer>().sprite = wp3;
                ground1.GetComponent<SpriteRenderer>().color = white;
                ground2.GetComponent<SpriteRenderer>().color = white;
                place1.GetComponent<SpriteRenderer>().color = white;
                place2.GetComponent<SpriteRenderer>().color = white;
                place3.GetComponent<SpriteRenderer>().color = white;
                break;
            // Night swaps the sun for the moon sprite and stops its animation. It darkens the
            // camera and reuses the day ground sprites tinted with nightColor.
            case "Map3":
                sun.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                sun.GetComponent<SpriteRenderer>().sprite = moonSprite;
                sun.GetComponent<Animation>().Stop();
                Instantiate(backNight);
                audioSource.clip = night;
                audioSource.PlayDelayed(0);
                Camera.main.backgroundColor = new Color(0.071f, 0.102f, 0.153f, 1);
                Color nightColor = new Color(0.41f, 0.43f, 0.84f);
                ground1.GetComponent<SpriteRenderer>().sprite = dg1;
                ground2.GetComponent<SpriteRenderer>().sprite = dg2;
                place1.GetComponent<SpriteRenderer>().sprite = dp1;
                place2.GetComponent<SpriteRenderer>().sprite = dp2;
                place3.GetComponent<SpriteRenderer>().sprite = dp3;
                ground1.GetComponent<SpriteRenderer>().color = nightColor;
                ground2.GetComponent<SpriteRenderer>().color = nightColor;
                place1.GetComponent<SpriteRenderer>().color = nightColor;
                place2.GetComponent<SpriteRenderer>().color = nightColor;
                place3.GetComponent<SpriteRenderer>().color = nightColor;
                break;

        }
    }

    /// <summary>
    /// Saves SelectShip.nname, which is the same value OnDisable passes in as shipName. It hides
    /// every indicator and then shows the sprite and indicator for that ship.
    /// </summary>
    void SetShip(string shipName)
    {
        PlayerPrefs.SetString("Ship", SelectShip.nname);
        PlayerPrefs.Save();
        i1.SetActive(false);
        i2.SetActive(false);
        i3.SetActive(false);
        i4.SetActive(false);
        i5.SetActive(false);
        i6.SetActive(false);
        i7.SetActive(false);
        i8.SetActive(false);
        switch (shipName)
        {
            case "Ship1":
                ship.GetComponent<SpriteRenderer>().sprite = s1;
                i1.SetActive(true);
                break;
            case "Ship2":
                ship.GetComponent<SpriteRenderer>().sprite = s2;
                i2.SetActive(true);
                break;
            case "Ship3":
                ship.GetComponent<SpriteRenderer>().sprite = s3;
                i3.SetActive(true);
                break;
            case "Ship4":
                ship.GetComponent<SpriteRenderer>().sprite = s4;
                i4.SetActive(true);
                break;
            case "Ship5":
                ship.GetComponent<SpriteRenderer>().sprite = s5;
                i5.SetActive(true);
                break;
            case "Ship6":
                ship.GetComponent<SpriteRenderer>().sprite = s6;
                i6.SetActive(true);
                break;
            case "Ship7":
                ship.GetComponent<SpriteRenderer>().sprite = s7;
                i7.SetActive(true);
                break;
            case "Ship8":
                ship.GetComponent<SpriteRenderer>().sprite = s8;
                i8.SetActive(true);
                break;
        }
    }
}
