using UnityEngine;

public class MoveBaloon : MonoBehaviour {

	public GameObject boom;

	private float t = 0.1f;

	private float i;
	private bool boomActive = false;

	private void Start(){
		float v;
		// Balloons on the left drift right and central ones drift left. Those on the right pick a
		// random side. All drift at 0.4 units per second.
		if(gameObject.transform.position.x < -1.5f){
			v = 1f;
		}else if(gameObject.transform.position.x < 1.5f){
			v = -1f;
		}else{
			v = Random.value>0.5f?1f:-1f;
		}
		i = 0.4f*v;
	}

	private void Update () {
		if (!ShipCollision.isLost) {
			transform.position += new Vector3(i*Time.deltaTime,-5f*Time.deltaTime,0f);
		}else{
			t+=0.02f;
			// t starts at 0.1, so the fall slows to zero after 45 frames.
			transform.position += new Vector3(i*Time.deltaTime,Mathf.Lerp(-0.05f,0f,t),0f);
			if(!boomActive){
				boom.SetActive(true);
				gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0);
				boomActive = true;
			}
		}
		if(transform.position.y < -8f){
			Destroy(gameObject);
		}
		// Balloons past ±2.3 stop colliding.
		if(transform.position.x < -2.3f || transform.position.x > 2.3f){
			if(gameObject.GetComponent<PolygonCollider2D>().enabled){
				gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			}
		}
	}
}
