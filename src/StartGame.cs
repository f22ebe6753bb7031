/*
 * Clicking this object runs moveBackground, a timed start sequence. It fades out the start text
 * and buttons, plays the interface animations and sounds, and shows the pause buttons. After 2.1 s
 * it starts the music fade-in, pauses the scene's music, and enables the background mover named by
 * the saved "Background" preference. After 3.2 s more it activates detectClicks.
 */
using UnityEngine;
using System.Collections;

public class StartGame : MonoBehaviour {

	public GameObject buttons;
	public GameObject text;
	public GameObject mainInterface;
	public GameObject fireofShips;
	public GameObject detectClicks;
	public GameObject progress;

	public GameObject sun;
	public GameObject pauseButtons;

	//________________________________________________________________
	void OnMouseDown(){
		StartCoroutine (moveBackground());
	}
	//________________________________________________________________
	IEnumerator moveBackground(){
		text.GetComponent<Animation> ().Play("FadeOutTextStart");
		// When the buttons panel is open, the coroutine waits for its clip length, so
		// ButtonsFadeOut starts only after FadeOut finishes.
		if(Buttons.isOpen){
			buttons.GetComponent<Animation> ().Play ("FadeOut");
			Buttons.isOpen = false;
			yield return new WaitForSeconds (buttons.GetComponent<Animation> ().clip.length);
		}
		buttons.GetComponent<Animation> ().Play ("ButtonsFadeOut");
		mainInterface.GetComponent<Animation> ().Play ("StageReadyToStart");
		mainInterface.GetComponent<AudioSource> ().Play ();
		fireofShips.GetComponent<AudioSource> ().PlayDelayed(1.5f);
		progress.GetComponent<Animation> ().Play ("ProgressFadeOut");
		pauseButtons.SetActive (true);
		pauseButtons.GetComponent<Animation> ().Play ("PauseKeyAnim");

		if(_MakeScene.rateAppOnScene){
			Destroy(GameObject.Find("RateApp(Clone)"));
		}

		yield return new WaitForSeconds (2.1f);

		StartCoroutine (volumeMusicFadeIn ());
		
		//music
		GameObject.FindWithTag ("Scene").GetComponent<AudioSource>().Pause();
		// The preference defaults to "Map1"; any other unmatched value enables no background
		// mover.
		string nameBack = PlayerPrefs.GetString("Background", "Map1");
		switch(nameBack){
		case "Map1":
			GameObject.Find("BackDay1(Clone)").GetComponent<MoveBackground>().enabled=true;
			break;
		case "Map2":
			GameObject.Find("BackWinter1(Clone)").GetComponent<MoveWinter1>().enabled=true;
			break;
		case "Map3":
			GameObject.Find("BackNight1(Clone)").GetComponent<MoveNight1>().enabled=true;
			break;
		}
		//moveSun
		sun.GetComponent<MoveSun> ().enabled = true;

		yield return new WaitForSeconds (3.2f);
		detectClicks.SetActive (true);

	}
	//________________________________________________________________
	IEnumerator volumeMusicFadeIn(){
		AudioSource audioSource = gameObject.GetComponent<AudioSource> ();
		text.GetComponent<AudioSource> ().Play();
		audioSource.Play();
		// Volume rises 0.02 every 0.1 s, about 5 s from silence; if it is already at 1, the loop
		// is skipped.
		while(audioSource.volume < 1f){ //transition
			audioSource.volume += 0.02f;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
