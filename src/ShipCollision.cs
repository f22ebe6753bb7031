/*
 * Handles the ship's trigger contacts by the name of the object it touches: enemies and asteroids
 * end the run, and diamonds are counted. Ending the run sets the static isLost flag, which makes
 * later contacts do nothing, and starts repeatGame. repeatGame stops spawning and saves the
 * per-map best score, the diamond total and a play count to PlayerPrefs. It then shows the repeat
 * buttons, shows an ad on some losses, and hides the ship 3.5 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class ShipCollision : MonoBehaviour
{

    public GameObject boom, mainInterface,
                      detectClicks;
    /// <summary>
    /// Static, so every instance shares it; this class only ever sets it to true.
    /// </summary>
    public static bool isLost = false;
    public Text diamantText, scoreText;
    public static  Vector3 pos;
	public GameObject repeatButtons, pauseButtons;
    public AudioClip diamantAudio, explosion;
    private AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        // Cached from this GameObject; the trigger handler plays both clips through it.
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        GameObject objCollision = col.gameObject;
        string objName = objCollision.name;

        print("Хуяк");
        if (isLost == false)
        {

            if (objName == "balloon(Clone)" ||
                objName == "hellicopter(Clone)"  ||
                objName == "plane(Clone)" ||
                objName == "cloudStorm(Clone)")
            {
                audioSource.PlayOneShot(explosion);
                isLost = true;
                StartCoroutine(repeatGame());

            }

            if (objName == "ast1(Clone)" ||
                objName == "ast2(Clone)" ||
                objName == "ast3(Clone)" ||
                objName == "ast4(Clone)" ||
                objName == "ast5(Clone)")
            {

				audioSource.PlayOneShot(explosion);

                isLost = true;
                StartCoroutine(repeatGame());

			}


            if (objName == "Diamant(Clone)")
            {

			    audioSource.PlayOneShot(diamantAudio);
                // The counter is kept in the UI text itself, so "4" becomes "5"; text that is not
                // an integer makes int.Parse throw.
                diamantText.text = ( int.Parse(diamantText.text) + 1).ToString();
                // The ship position goes into the static pos before the diamond's
                // MoveDiamantToShip component is turned on.
                pos = transform.position;
                objCollision.GetComponent<MoveDiamantToShip>().enabled = true;
            }
        }

    }


	IEnumerator repeatGame()
	{
        Camera.main.GetComponent<Animation>().Play();
        gameObject.GetComponent<Animation>().Play();

        gameObject.GetComponent<MoveShipUp>().enabled = true;

        mainInterface.GetComponent<SpawnEnemy>().enabled = false;
        detectClicks.SetActive(false);
        _MakeScene.isStratosphere = false;



        int score = int.Parse(scoreText.text);
        string key = string.Empty;
        // Each map keeps its own best score under its own key.
        switch (_MakeScene.map)
        {
            case "map1":
                key = "HIScore_map1";
                break;
            case "map2":
                key = "HIScore_map2";
                break;
            case "map3":
                key = "HIScore_map3";
                break;
        }

        if (score > PlayerPrefs.GetInt(key))
        {
            PlayerPrefs.SetInt(key, score);
        }

        PlayerPrefs.SetInt("DiamantScore", int.Parse(diamantText.text) );
        PlayerPrefs.SetInt("NumberStart", PlayerPrefs.GetInt("NumberStart") + 1);
        PlayerPrefs.Save();

        repeatButtons.SetActive(true);
        pauseButtons.SetActive(false);

        // NumberStart has already been raised for this loss, and it is raised once more when an ad
        // shows. From an unset count, the checks see 1, 2, 3 (ad, then 4), 5, 6 (ad, then 7), 8,
        // 9, so ads come on the third loss and then on every second loss.
        if (PlayerPrefs.GetInt("NumberStart", 0) % 3 == 0 && !_MakeScene.noAds && Advertisement.IsReady())
        {
            StartCoroutine(AddsShow());
            PlayerPrefs.SetInt("NumberStart", PlayerPrefs.GetInt("NumberStart") + 1);
            PlayerPrefs.Save();
        }


        yield return new WaitForSeconds(3.5f);

        // The 3.5 s wait lets the camera and ship animations play before the ship is deactivated.
        gameObject.SetActive(false);
	}

    IEnumerator AddsShow()
    {
        // Only calls Advertisement.Show and then waits 0.1 s.
        Advertisement.Show();
        yield return new WaitForSeconds(0.1f);
    }

}
