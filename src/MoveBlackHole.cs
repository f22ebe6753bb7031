/*
 * Black hole that sinks 0.015 per physics step and shifts sideways by ship x / 25 around its
 * starting x.
 */
using UnityEngine;

public class MoveBlackHole : MonoBehaviour {

	private GameObject ship;
	private float x;

	private void Start(){
		ship = GameObject.FindWithTag("Ship");
		x = transform.position.x;
	}

	private void FixedUpdate () {
		if (!ShipCollision.isLost) {
			transform.position = new Vector3(x + ship.transform.position.x/25f, transform.position.y-0.015f, transform.position.z);
		}
		// It is removed below y -8 even after the game is lost.
		if(transform.position.y < -8f){
			Destroy(gameObject);
		}
	}
}
