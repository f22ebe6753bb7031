/*
 * Balloon hazard that falls and drifts sideways at a speed picked in Start, and pops in place once
 * the shared ShipCollision.isLost flag is set. The pop shows the boom object and makes the sprite
 * fully transparent.
 */
using UnityEngine;

public class MoveBaloon : MonoBehaviour {

	public GameObject boom;

	private float t = 0.1f;

	private float drift;
	private bool boomActive = false;

	private void Start(){
		float direction;
		// Left of -1.5 drifts right, from -1.5 up to 1.5 drifts left, and from 1.5 upward the side
		// is random.
		if(gameObject.transform.position.x < -1.5f){
			direction = 1f;
		}else if(gameObject.transform.position.x < 1.5f){
			direction = -1f;
		}else{
			direction = Random.value>0.5f?1f:-1f;
		}
		drift = 0.4f*direction;
	}

	private void Update () {
		if (!ShipCollision.isLost) {
			transform.position += new Vector3(drift*Time.deltaTime,-5f*Time.deltaTime,0f);
		}else{
			// t starts at 0.1, so the first lost frame gives Lerp(-0.05, 0, 0.12) = -0.044, and
			// the drop reaches 0 once t hits 1.
			t+=0.02f;
			transform.position += new Vector3(drift*Time.deltaTime,Mathf.Lerp(-0.05f,0f,t),0f);
			if(!boomActive){
				boom.SetActive(true);
				gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0);
				boomActive = true;
			}
		}
		if(transform.position.y < -8f){
			Destroy(gameObject);
		}
		// The collider is turned off past x ±2.3.
		if(transform.position.x < -2.3f || transform.position.x > 2.3f){
			if(gameObject.GetComponent<PolygonCollider2D>().enabled){
				gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			}
		}
	}
}
