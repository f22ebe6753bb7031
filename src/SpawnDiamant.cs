/*
 * Spawns a diamant copy at a random x from -2.5 to 2.5 at height 9, then waits 1 to 3 s, repeating
 * until ShipCollision.isLost is set.
 */
using UnityEngine;
using System.Collections;

public class SpawnDiamant : MonoBehaviour {

	public GameObject diamant;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		StartCoroutine (spawn ());
	}
	//________________________________________________________________
	IEnumerator spawn(){
		while(!ShipCollision.isLost) {
			pos = new Vector3(Random.Range(-2.5f, 2.5f),9f,+2.5f);

			Instantiate(diamant, pos, Quaternion.Euler(0f,0f,0f));
			yield return new WaitForSeconds (Random.Range (1f, 3f));
		}
	}

}
