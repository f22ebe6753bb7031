/*
 * Cloud with a random alpha between 0.5 and 1 and a random flip. It falls 11 units per second and
 * is destroyed after 3.5 seconds.
 */
using UnityEngine;

public class MoveCloud : MonoBehaviour {

	private void Start () {
		SpriteRenderer s = GetComponent<SpriteRenderer>();
		s.color = new Color(s.color.r, s.color.g, s.color.b, Random.Range(0.5f, 1f));
		s.flipX = Random.value > 0.5f;
		Destroy(gameObject, 3.5f);
	}
	
	private void Update () {
		if (!ShipCollision.isLost) {
			transform.position += new Vector3(0f, -11f * Time.deltaTime, 0f);
		}
	}
}
