/*
 * Spins an asteroid and moves it down and sideways, slowing its fall to a stop once the ship is
 * lost, and destroys it below y = -8.
 */
using UnityEngine;

public class MoveAsteroids2 : MonoBehaviour {

	float spin;
	float velocity;
	float t = 0.1f;

	void Start () {
		spin = Random.Range (-3f, 3f);
		// Drift runs opposite to the spin at half its size, so a spin of 2 gives -1 unit per
		// second.
		velocity = -spin * 0.5f;
	}
	
	void Update () {
		transform.Rotate (new Vector3 (0, 0, spin));
		if (ShipCollision.isLost == false) {                      // isLost - это простая меткая, сообщающая об столкновении
			transform.position += new Vector3 (velocity * Time.deltaTime, -4.5f * Time.deltaTime, 0);
		} else {
			t += 0.02f;
			transform.position += new Vector3 (velocity * Time.deltaTime, Mathf.Lerp (-0.04f, 0, t), 0);
		}
		if (transform.position.y < -8) {
			Destroy (gameObject);
		}
	}
}
