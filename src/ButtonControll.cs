/*
 * Moves the ship sideways while a left or right button is held, ramping velocity up and back down
 * and tilting the ship by it. Enabling shows both buttons and caches the ship's transform, and the
 * public handlers set the flags that FixedUpdate reads.
 */
using UnityEngine;

public class ButtonControll : MonoBehaviour {

	public GameObject ship;
	private Transform shipTransform;
	public GameObject bLeft;
	public GameObject bRight;
	private bool pressLeft, pressRight;
	private float velocity;
	private float velSpeed = 0.02f;

	void OnEnable() {
		shipTransform = ship.transform;
		bLeft.SetActive (true);
		bRight.SetActive (true);
	}

	void OnDisable() {
		bLeft.SetActive (false);
		bRight.SetActive (false);
	}

	void FixedUpdate () {

		if (pressLeft) {
			// Speed changes 0.02 a step and stops growing once past -0.09, so from rest it runs
			// -0.02, -0.04, -0.06, -0.08, -0.10.
			if (shipTransform.position.x > -2.3f) {
				if (velocity > -0.09f)
					velocity -= velSpeed;
			} else {
				if (velocity != 0) {
					velocity += velSpeed;
				}
			}
			shipTransform.position += new Vector3 (velocity, 0, 0);
		} else if(pressRight) {
			if (shipTransform.position.x < 2.3f) {
				if (velocity < 0.09f) {
					velocity += velSpeed;
				}
			} else {
				if (velocity != 0) {
					velocity -= velSpeed;
				}
			}
			shipTransform.position += new Vector3 (velocity, 0, 0);

		} else {
			if (velocity != 0) {
				if (velocity > 0)
					velocity -= velSpeed;
				else
					velocity += velSpeed;
				shipTransform.position += new Vector3 (velocity, 0, 0);
			}
		
		}
		// Tilt is 70 degrees per unit of velocity, so a velocity of -0.1 gives about 7 degrees.
		shipTransform.rotation = Quaternion.Euler (0, 0, -velocity * 70);
	}


	public void MouseDownLeft () {
		pressLeft = true;
	}

	public void MouseDownRight () {
		pressRight = true;
	}

	public void MouseUp () {
		pressLeft = false;
		pressRight = false;
	}

}
