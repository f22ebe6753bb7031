/*
 * Spawns decorative objects from prefabs above the view through two coroutines that Start launches
 * together. One coroutine drops a short burst of front clouds and then ends. The other spawns
 * back-layer clouds while neither ShipCollision.isLost nor _MakeScene.isStratosphere is set. Once
 * isStratosphere is set, it switches to spawning one randomly chosen space object per cycle. Both
 * coroutines write the shared pos field, which is only a scratch value set just before each
 * Instantiate.
 */
using UnityEngine;
using System.Collections;

public class SpawnCloud : MonoBehaviour {

	public GameObject cloud;
	public GameObject cloud2;
	public GameObject BlackHole;
	public GameObject Comet;
	public GameObject Jupiter;
	public GameObject Saturn;
	public GameObject Galaxy1;
	public GameObject Galaxy2;
	public GameObject Nebula1;
	public GameObject Nebula2;
	public GameObject Nebula3;
	public GameObject Nebula4;
	public GameObject Nebula5;
	public GameObject Nebula6;

	int rand;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		StartCoroutine (spawn ());
		StartCoroutine (spawnBackCloud ());
	}
	//________________________________________________________________
	IEnumerator spawn(){
		// i runs from 0 to 6 inclusive, so exactly seven clouds are made, each followed by a 0.1
		// to 0.9 s pause.
		for(int i=0;i<=6;i++){
			pos = new Vector3 (Random.Range (-3f, 3f), +6f, +2.5f);
			float scale = Random.Range (0.7f, 0.9f);
			// The scale is written onto the referenced cloud object itself, so the copy that
			// Instantiate makes takes this random size.
			cloud.transform.localScale = new Vector3 (scale, scale, scale);
			Instantiate (cloud, pos, Quaternion.Euler(0f,0f,0f));
			yield return new WaitForSeconds (Random.Range (0.1f, 0.9f));
		}
	}
	//________________________________________________________________
	IEnumerator spawnBackCloud(){
		// The flags are checked only between spawns, so a change is noticed up to 1.5 s late.
		while (!ShipCollision.isLost && !_MakeScene.isStratosphere) {
			pos = new Vector3 (Random.Range (-3f, 3f), +6f, +3.5f);
			float scale = Random.Range (0.8f, 1f);
			cloud2.transform.localScale = new Vector3 (scale, scale, scale);
			Instantiate (cloud2, pos, Quaternion.Euler(0f,0f,0f));

			yield return new WaitForSeconds (Random.Range (0.5f, 1.5f));
		}
		// This loop is reached only after the first one ends; if isLost ended the first loop, this
		// one is skipped and the coroutine finishes.
		while (!ShipCollision.isLost && _MakeScene.isStratosphere) {
			// Each cycle waits 6 s here and 6 s at the end, so picks come 12 s apart.
			yield return new WaitForSeconds (6f);
			// The int overload returns 0 to 99: 0-10 BlackHole, then blocks of ten up to 70
			// (Nebula1), then blocks of five up to 95 (Nebula6); 96-99 spawns nothing. For
			// example, 73 gives Nebula2.
			rand = Random.Range (0, 100);
			if (rand <= 10f) {
				pos = new Vector3 (Random.Range (-2.3f, 2.3f), 6f, +7f);

				Instantiate (BlackHole, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 20f) {
				float value;
				// The comet starts at x = -4 or x = 4 with equal chance, rather than at a random x
				// like the other objects.
				if (Random.value>0.5f) {
					value = -4f;
				} else {
					value = 4f;
				}

				pos = new Vector3 (value, 6f, +7f);

				Instantiate (Comet, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 30f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Jupiter, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 40f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Saturn, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 50f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Galaxy1, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 60f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Galaxy2, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 70f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Nebula1, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 75f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Nebula2, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 80f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Nebula3, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 85f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Nebula4, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 90f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Nebula5, pos, Quaternion.Euler (0f, 0f, 0f));
			} else if (rand <= 95f) {
				pos = new Vector3 (Random.Range (-2f, 2f), 6f, +7f);

				Instantiate (Nebula6, pos, Quaternion.Euler (0f, 0f, 0f));
			}
			yield return new WaitForSeconds (6f);
		}
	}
}
