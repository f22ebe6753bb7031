/*
 * Handles taps on menu objects and picks the action by the tapped object's name: toggling the
 * settings panel, opening the Play Games leaderboard for the current map, or opening and closing
 * the shop. Each press enlarges the object slightly and plays the shared click sound, and release
 * restores its scale.
 */
using UnityEngine;
using GooglePlayGames;


public class Buttons : MonoBehaviour {

    /// <summary>
    /// Static, so every Buttons instance shares whether the settings panel is shown.
    /// </summary>
    public static bool isOpen = false;

    public GameObject buttons;
    public GameObject shop;
    public GameObject shopPrefab;   

    // Событие нажатия на кнопку. Проверка нажатой кнопки
    void OnMouseDown()
    {
        transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        buttons.GetComponent<AudioSource>().PlayDelayed(0);
        switch (gameObject.name) {
            case "Settings":                
                if (isOpen == false) {
                    buttons.GetComponent<Animation>().Play("FadeIn");
                    isOpen = true;
                } else {
                    buttons.GetComponent<Animation>().Play("FadeOut");
                    isOpen = false;
                }
                break;
            case "Rate":
                // Assumes Social.Active is the Play Games platform; a map name outside the three
                // cases opens nothing.
                switch (_MakeScene.map) {
                    case "map1":
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID_MAP1");
                        break;
                    case "map2":
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID_MAP2");
                        break;
                    case "map3":
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID_MAP3");
                        break;
                }
                break;
			case "Shop":
                shop.SetActive(!shop.activeSelf);
                Instantiate(shopPrefab);
                break;
            case "CloseShop":
                shop.SetActive(!shop.activeSelf);
                // Unity names an instantiated copy after its prefab plus (Clone), so the copy made
                // in the Shop case is found only if the prefab is named Shop.
                Destroy(GameObject.Find("Shop(Clone)"));
                break;
        }
    }
    // Событие отпускания нажатия на кнопку
    void OnMouseUp() {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

}
