using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

/// <summary>
/// Sets the scene up for a new run: the saved map's first backdrop, the diamond counter, No Ads, the social
/// platform and, after every fifth finished run, the rate-app prompt. Marks the stratosphere once the stars are up.
/// </summary>
public class _MakeScene : MonoBehaviour {

    public static string map;
    public static bool noAds, isStratosphere, isShopOpen, rateAppOnScene;

    public GameObject backDay1, backWinter1, backNight1, rateApp;
    public Text diamant;

    void Awake() {
        ShipCollision.isLost = false;
        isStratosphere = false;
        map = SavedMap();
        // StartGame looks the backdrop up by its clone name.
        switch (map) {
            case "map2":
                Instantiate(backWinter1);
                break;
            case "map3":
                Instantiate(backNight1);
                break;
            default:
                Instantiate(backDay1);
                break;
        }
        noAds = PlayerPrefs.GetInt("NoADS", 0) == 1;
        // ShipCollision counts diamonds on this text and saves it back.
        diamant.text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
        PlayGamesPlatform.Activate();
        int runs = PlayerPrefs.GetInt("NumberStart", 0);
        rateAppOnScene = runs > 0 && runs % 5 == 0;
        if (rateAppOnScene) {
            Instantiate(rateApp);
        }
    }

    void Update() {
        // The shop can change the saved map between runs.
        map = SavedMap();
        if (!ShipCollision.isLost && !isStratosphere && GameObject.Find("Stars(Clone)") != null) {
            isStratosphere = true;
        }
    }

    static string SavedMap() {
        switch (PlayerPrefs.GetString("Background", "Map1")) {
            case "Map2": return "map2";
            case "Map3": return "map3";
            default: return "map1";
        }
    }
}
