/*
 * Shows the finished run's score, copied from the in-game score text, together with the saved best
 * score for the current map.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : MonoBehaviour {

    // Вывод результатов игры

    public Text score, bestScore;
    public Text scoreText;


    void Start () {
        score.text = scoreText.text;
        string HIscore = string.Empty;
        switch (_MakeScene.map) {
		case "map1":
			HIscore = "HIScore_map1";
			break;
		case "map2":
			HIscore = "HIScore_map2";
			break;
		case "map3":
			HIscore = "HIScore_map3";
			break;
		default:
			HIscore = "";
			break;
		}
        // An unknown map uses an empty key, and GetInt returns 0 for a missing key.
        bestScore.text = PlayerPrefs.GetInt (HIscore).ToString();
	}
}
