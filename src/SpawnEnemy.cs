/*
 * Runs obstacle spawning and score counting as two coroutines started from Start. spawn first
 * drops weighted random aircraft and clouds above the view. After _MakeScene.isStratosphere is
 * set, it drops asteroids instead. Its pauses shrink as scoreN grows, and score raises scoreN by
 * one every 0.1 s. score also compares scoreN with the high score saved for the current map,
 * warning shortly before it is reached and celebrating when it is matched.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpawnEnemy : MonoBehaviour {

	public GameObject cloudStorm;
	public GameObject hellicopter;
	public GameObject plane;
	public GameObject balloon;
	public GameObject ast1;
	public GameObject ast2;
	public GameObject ast3;
	public GameObject ast4;
	public GameObject ast5;
	public Text scoreText;
	int scoreN=0;
	SpriteRenderer hellSR;
	int rand;
	Vector3 pos;
	public GameObject newRecordText;
	public GameObject progress,text;
	bool isScriptAsteroidChange;
	// Use this for initialization
	void Start () {
		hellSR = hellicopter.GetComponent<SpriteRenderer> ();
		StartCoroutine (spawn ());
		StartCoroutine (score());
		// Every asteroid object starts with MoveAsteroids on and MoveAsteroids2 off; spawn swaps
		// them once scoreN reaches 750, and each later Instantiate copies whichever is enabled.
		ast1.GetComponent<MoveAsteroids> ().enabled = true;
		ast1.GetComponent<MoveAsteroids2> ().enabled = false;
		ast2.GetComponent<MoveAsteroids> ().enabled = true;
		ast2.GetComponent<MoveAsteroids2> ().enabled = false;
		ast3.GetComponent<MoveAsteroids> ().enabled = true;
		ast3.GetComponent<MoveAsteroids2> ().enabled = false;
		ast4.GetComponent<MoveAsteroids> ().enabled = true;
		ast4.GetComponent<MoveAsteroids2> ().enabled = false;
		ast5.GetComponent<MoveAsteroids> ().enabled = true;
		ast5.GetComponent<MoveAsteroids2> ().enabled = false;

	
	}
	//________________________________________________________________
	IEnumerator spawn(){
		while(!ShipCollision.isLost && !_MakeScene.isStratosphere ) {
			// Values 0-99 map to 0-45 cloudStorm (46 values), 46-65 balloon, 66-85 helicopter, and
			// 86-99 plane (14 values).
			rand = Random.Range(0,100);
			if(rand <= 45){
				pos = new Vector3(Random.Range(-2.5f, 2.5f),9f,+2.5f);
				float scale = Random.Range(0.7f, 0.8f);
				cloudStorm.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(cloudStorm, pos, Quaternion.Euler(0f,0f,0f));
			}else if (rand <= 65){
				pos = new Vector3(Random.Range(-2.5f, 2.5f),9f,+2.5f);
				float scale = Random.Range(0.9f, 1.1f);
				balloon.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(balloon, pos, Quaternion.Euler(0f,0f,0f));
			}
			else if(rand <= 85){
				float value;
				if(Random.value>0.5f){
					value=-2.5f;
				}else{
					value=2.5f;
				}
				pos = new Vector3(value,9f,+2.5f);
				// hellSR belongs to the object being copied, so flipX set here decides the copy's
				// facing; one spawned at x = -2.5 is flipped.
				if(pos.x<-1.1f){
					hellSR.flipX = true;
				}else if(pos.x>1.1f){
					hellSR.flipX = false;
				}else{
					if(Random.value>0.5f){
						hellSR.flipX = true;
					}else{
						hellSR.flipX = false;
					}
				}
				float scale = Random.Range(0.6f, 0.7f);
				hellicopter.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(hellicopter, pos, Quaternion.Euler(0f,0f,0f));
			}else{
				float value;
				if(Random.value>0.5f){
					value=-3f;
				}else{
					value=3f;
				}
				pos = new Vector3(value,9f,+2.5f);
				// A plane entering from the left (x = -3) is turned 180 degrees about y, mirroring
				// it.
				float rotation = value == -3f ? 180f : 0f;

				float scale = Random.Range(0.9f, 1.1f);
				plane.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(plane, pos, Quaternion.Euler(0f,rotation,0f));
			}
			// The pause reuses the same rand as the spawn, and each base time is cut by scoreN/800
			// s. For example, at scoreN 400 a cloudStorm pause is 0.8 - 0.5 = 0.3 s.
			if(rand<=45){
				yield return new WaitForSeconds (0.8f - scoreN/800f);
			}else if(rand <=65){
				yield return new WaitForSeconds (1.2f - scoreN/800f);
			}else if(rand <= 85){
				yield return new WaitForSeconds (1f - scoreN/800f);
			}else{
				yield return new WaitForSeconds (1.5f - scoreN/800f);
			}
		}
		// This 2 s gap runs even when isLost ended the loop; the asteroid loop below is then
		// skipped.
		yield return new WaitForSeconds (2f);
		while(!ShipCollision.isLost && _MakeScene.isStratosphere) {
			// isScriptAsteroidChange makes the component swap happen only once per run.
			if(!isScriptAsteroidChange && scoreN>=750){
				print("change");
				isScriptAsteroidChange = true;
				ast1.GetComponent<MoveAsteroids> ().enabled = false;
				ast1.GetComponent<MoveAsteroids2> ().enabled = true;
				ast2.GetComponent<MoveAsteroids> ().enabled = false;
				ast2.GetComponent<MoveAsteroids2> ().enabled = true;
				ast3.GetComponent<MoveAsteroids> ().enabled = false;
				ast3.GetComponent<MoveAsteroids2> ().enabled = true;
				ast4.GetComponent<MoveAsteroids> ().enabled = false;
				ast4.GetComponent<MoveAsteroids2> ().enabled = true;
				ast5.GetComponent<MoveAsteroids> ().enabled = false;
				ast5.GetComponent<MoveAsteroids2> ().enabled = true;
			}

			// Values 0-25 give ast1, 26-50 ast2, 51-75 ast3, 76-87 ast4, and 88-99 ast5; each copy
			// gets a random z rotation.
			rand = Random.Range(0,100);
			if(rand<=25){
				pos = new Vector3(Random.Range(-2.4f, 2.4f),9f,+2.5f);
				float scale = Random.Range(0.9f, 1.1f);
				ast1.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(ast1, pos, Quaternion.Euler(0f,0f,Random.Range(0f,360f)));
			}else if(rand<=50){
				pos = new Vector3(Random.Range(-2.4f, 2.4f),9f,+2.5f);
				float scale = Random.Range(0.9f, 1.1f);
				ast2.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(ast2, pos, Quaternion.Euler(0f,0f,Random.Range(0f,360f)));
			}else if(rand <=75){
				pos = new Vector3(Random.Range(-2.4f, 2.4f),9f,+2.5f);
				float scale = Random.Range(0.9f, 1.1f);
				ast3.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(ast3, pos, Quaternion.Euler(0f,0f,Random.Range(0f,360f)));
			}else if(rand <=87){
				pos = new Vector3(Random.Range(-2.4f, 2.4f),9f,+2.5f);
				float scale = Random.Range(0.8f, 0.9f);
				ast4.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(ast4, pos, Quaternion.Euler(0f,0f,Random.Range(0f,360f)));
			}else{
				pos = new Vector3(Random.Range(-2.4f, 2.4f),9f,+2.5f);
				float scale = Random.Range(0.8f, 0.9f);
				ast5.transform.localScale = new Vector3(scale, scale, scale);
				Instantiate(ast5, pos, Quaternion.Euler(0f,0f,Random.Range(0f,360f)));
			}
			// scoreN is capped at 800, so time falls from 1 to 0. For example, at 400 it is 0.5,
			// giving a 0.5-1.1 s pause for ast1-3 and 0.9-1.2 s for ast4-5.
			float time = 1f - (scoreN >= 800f ? 800f : scoreN)/800f;

			if(rand<=75){
				yield return new WaitForSeconds(Random.Range(time, time + 0.6f));
			}else{
				yield return new WaitForSeconds(Random.Range(time + 0.4f, time + 0.7f));
			}
		}
	}
	//________________________________________________________________
	IEnumerator score(){
		// Only the three known map names select a saved high-score key.
		string key = string.Empty;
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
		// The high score is read once, so this loop never sees a later change.
		int hiScore = PlayerPrefs.GetInt (key, 0);
		while(!ShipCollision.isLost) {
			scoreN++;
			scoreText.text=scoreN.ToString();

			// At one point per 0.1 s, 18 points is about 1.8 s before the record is matched.
			if(hiScore - scoreN == 18){
				Instantiate(newRecordText);
			}
			// The equality holds at most once per run; if hiScore is 0 it never holds, since
			// scoreN is already 1 here.
			if(hiScore - scoreN == 0){
				progress.GetComponent<Animation>().Play("NewRecord");
				StartCoroutine(hiScorePlayMusic());
			}


			
			yield return new WaitForSeconds (0.1f);

		}
	}
	//________________________________________________________________
	IEnumerator hiScorePlayMusic(){
		AudioSource audioSource = text.GetComponent<AudioSource>();
		// Volume rises 0.02 every 0.1 s, about 5 s from 0 to full, holds 8 s, then fades out the
		// same way before Stop.
		while(audioSource.volume < 1f){ //transition
			audioSource.volume += 0.02f;
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(8f);
		while(audioSource.volume > 0f){ //transition
			audioSource.volume -= 0.02f;
			yield return new WaitForSeconds(0.1f);
		}
		audioSource.Stop();
	}
}
