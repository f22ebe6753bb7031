/*
 * Scrolls the first background stage: a birds spawner, three ground layers and clouds slide down
 * at ramping speeds, with the layers tracking the ship's x for parallax. This happens every other
 * physics step and only while ShipCollision.isLost is false. Each part except the clouds is
 * destroyed below its limit and its flag cleared. When ground3 reaches -7, a coroutine plays the
 * sun, camera and own animations, then after three seconds creates back2 and destroys this stage.
 */
using UnityEngine;
using System.Collections;

public class MoveBackground : MonoBehaviour {

    public float gr1_s = 8, gr2_s = 7, gr3_s = 6, cl_s = 5;
    float gr1, gr2, gr3, cl;

    public GameObject back2;

    public GameObject ground1, ground2, ground3, clouds, birdsSpawn;
    bool g1 = true, g2 = true, g3 = true;
    bool isFadeOut, b = true;
    float i = 0.01f;
    GameObject ship;
    /// <summary>
    /// Toggles between 0 and 1 so the body runs on every second physics step.
    /// </summary>
    int step;

    void Start () {
        ship = GameObject.FindWithTag("Ship");
    }
	
    void FixedUpdate() {
        
        if (step == 1) {
            if (ShipCollision.isLost == false) {
                // Starting from i = 0.01, the ramp takes about 100 runs to reach full speed.
                if (i <= 1) {
                    i += 0.01f;
                    gr1 = gr1_s * i;
                    gr2 = gr2_s * i;
                    gr3 = gr3_s * i;
                    cl = cl_s * i;
                }

                if (b) {
                    if (birdsSpawn.transform.position.y >= -4f) {
                        // The spawner falls 20 times as fast as ground1, with x held at 0: at i =
                        // 0.02 and gr1_s 8 that is 3.2 units a run.
                        birdsSpawn.transform.position = new Vector3 (0, birdsSpawn.transform.position.y - gr1 * 20, birdsSpawn.transform.position.z);
                    } else {
                        Destroy (birdsSpawn);
                        b = false;
                    }
                }

                if (g1) {
                    if (ground1.transform.position.y >= -6) {
                        ground1.transform.position = new Vector3 (ship.transform.position.x / 25, ground1.transform.position.y - gr1, ground1.transform.position.z);
                    } else {
                        // Clearing the flag keeps later runs from reading the destroyed layer.
                        Destroy (ground1);
                        g1 = false;
                    }
                }
                if (g2) {
                    if (ground2.transform.position.y >= -6.7f) {
                        ground2.transform.position = new Vector3 (ship.transform.position.x / 28, ground2.transform.position.y - gr2, ground2.transform.position.z);
                    } else {
                        Destroy (ground2);
                        g2 = false;
                    }
                }
                if (g3) {
                    if (ground3.transform.position.y >= -7.2f) {
                        ground3.transform.position = new Vector3 (ship.transform.position.x / 31, ground3.transform.position.y - gr3, ground3.transform.position.z);
                    } else {
                        Destroy (ground3);
                        g3 = false;
                    }
                }

                clouds.transform.position = new Vector3(ship.transform.position.x / 34, clouds.transform.position.y - cl, clouds.transform.position.z);

                if (g3)
                {
                    // ground3 is still moved while at or above -7.2, so this can fire at -7 while
                    // the layer is still moving; isFadeOut keeps the coroutine from starting
                    // twice.
                    if (ground3.transform.position.y <= -7f & isFadeOut == false)
                    {
                        isFadeOut = true;
                        StartCoroutine(changeColor());
                    }
                }
            }
            step = 0;
        } else {
            step++;
        }
    }

    IEnumerator changeColor () {
		GameObject.FindWithTag ("Sun").GetComponent<Animation> ().Play ("SunDay1");
		Camera.main.GetComponent<Animation> ().Play ("DayBack1Camera");
		gameObject.GetComponent<Animation> ().Play ();
		yield return new WaitForSeconds (3f);
		Instantiate (back2);
		Destroy (gameObject);
	}

}
