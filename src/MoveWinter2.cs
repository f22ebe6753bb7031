/*
 * Winter background that slides three ground layers and a cloud layer downward, following the ship
 * sideways. Each layer moves less per unit of ship x, for parallax. Speeds ramp up gradually. Once
 * ground3 sinks far enough, a coroutine runs the sun, camera and background animations, spawns
 * stars and then removes this object.
 */
using UnityEngine;
using System.Collections;

public class MoveWinter2 : MonoBehaviour {

	public float gr1_s = 8;
	public float gr2_s = 7;
	public float gr3_s = 6;
	public float cl_s = 5;

	public GameObject stars;

	public GameObject ground1;
	public GameObject ground2;
	public GameObject ground3;
	public GameObject clouds;

	private float gr1;
	private float gr2;
	private float gr3;
	private float cl;

	private bool g1 = true;
	private bool g2 = true;
	private bool g3 = true;

	/// <summary>
	/// Speed multiplier. Each active step adds 0.01 until it passes 1, so the first step gives
	/// ground1 a speed of 8 × 0.02 = 0.16.
	/// </summary>
	private float i = 0.01f;

	private bool isFadeOut = false;

	private GameObject ship;

	/// <summary>
	/// Cycles 0 and 1 so that movement happens on every second FixedUpdate call.
	/// </summary>
	private int step = 0;
	
	private void Start(){
		gameObject.GetComponent<Animation>().Play("DayBack2in");
		ship = GameObject.FindWithTag("Ship");
	}

	private void FixedUpdate () {
		if (step == 1) {
			if (!ShipCollision.isLost) {
				if (i <= 1f) {
					i += 0.01f;
					gr1 = gr1_s * i;
					gr2 = gr2_s * i;
					gr3 = gr3_s * i;
					cl = cl_s * i;
				}

				// The g flags stop any later access to a ground object after it is destroyed.
				if(g1){
					if(ground1.transform.position.y >= -6.5f){
						ground1.transform.position = new Vector3(ship.transform.position.x/30f, ground1.transform.position.y-gr1, ground1.transform.position.z);
					}else{
						Destroy(ground1);
						g1 = false;
					}
				}
				if(g2){
					if(ground2.transform.position.y >= -7.1f){
						ground2.transform.position = new Vector3(ship.transform.position.x/33f, ground2.transform.position.y-gr2, ground2.transform.position.z);
					}else{
						Destroy(ground2);
						g2 = false;
					}
				}
				if(g3){
					if(ground3.transform.position.y >= -7.1f){
						ground3.transform.position = new Vector3(ship.transform.position.x/36f, ground3.transform.position.y-gr3, ground3.transform.position.z);
					}else{
						Destroy(ground3);
						g3 = false;
					}
				}
				clouds.transform.position = new Vector3(ship.transform.position.x/39f, clouds.transform.position.y-cl, clouds.transform.position.z);
				if(g3){
					// isFadeOut limits the coroutine to one start. The check uses local y, while
					// destruction uses world y.
					if(ground3.transform.localPosition.y <= -7 && !isFadeOut){
						isFadeOut = true;
						StartCoroutine(changeColor());
					}
				}
			}
			step = 0;
		} else {
			step ++;
		}
	}

	private IEnumerator changeColor(){
		// After 2 seconds the animations run. After 3 more seconds the background destroys itself.
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag("Sun").GetComponent<Animation>().Play("SunWinter2");
		Camera.main.GetComponent<Animation>().Play("WinterBack2Camera");
		gameObject.GetComponent<Animation>().Play("WinterBack2");
		Instantiate(stars);
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
}
