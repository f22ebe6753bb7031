/*
 * Scrolls a second background stage: three ground layers and clouds slide down at speeds that ramp
 * up, and slide sideways with the ship for parallax. The work runs every other physics step and
 * holds still while ShipCollision.isLost is set. When the back ground layer passes its limit, a
 * coroutine plays the sun, camera and own animations, spawns stars and destroys this stage.
 */
using UnityEngine;
using System.Collections;

public class MoveBack2 : MonoBehaviour {

    public float gr1_s = 8, gr2_s = 7, gr3_s = 6, cl_s = 5;
    float gr1, gr2, gr3, cl;

    public GameObject stars;
    public GameObject ground1, ground2, ground3, clouds;

    bool g1 = true, g2 = true, g3 = true;
    bool isFadeOut;
    float i = 0.01f;
    GameObject ship;
    /// <summary>
    /// Alternates between 0 and 1 so the scrolling body runs on every second FixedUpdate.
    /// </summary>
    int step;

    void Start ()
    {
        GetComponent<Animation>().Play("DayBack2in");
        ship = GameObject.FindWithTag("Ship");
	}
	

    void FixedUpdate()
    {
        if (step == 1)
        {
            if (ShipCollision.isLost == false)
            {
                // i grows by 0.01 a run from 0.01 to about 1.01, so each speed climbs from nearly
                // zero to full in about 100 runs; with gr1_s at 8, the first run moves ground1 by
                // 0.16.
                if (i <= 1)
                {
                    i += 0.01f;
                    gr1 = gr1_s * i;
                    gr2 = gr2_s * i;
                    gr3 = gr3_s * i;
                    cl = cl_s * i;
                }


                if (g1)
                {
                    if (ground1.transform.position.y >= -8.1f)
                    {
                        // Dividing the ship's x by 30, 33, 36 and 39 makes each later layer shift
                        // less sideways.
                        ground1.transform.position = new Vector3(ship.transform.position.x / 30, ground1.transform.position.y - gr1, ground1.transform.position.z);
                    }
                    else
                    {
                        // Clearing the flag stops later runs from touching the destroyed layer.
                        Destroy(ground1);
                        g1 = false;
                    }
                }
                if (g2)
                {
                    if (ground2.transform.position.y >= -8.2f)
                    {
                        ground2.transform.position = new Vector3(ship.transform.position.x / 33, ground2.transform.position.y - gr2, ground2.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground2);
                        g2 = false;
                    }
                }
                if (g3)
                {
                    if (ground3.transform.position.y >= -8.5f)
                    {
                        ground3.transform.position = new Vector3(ship.transform.position.x / 36, ground3.transform.position.y - gr3, ground3.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground3);
                        g3 = false;
                    }
                }

                clouds.transform.position = new Vector3(ship.transform.position.x / 39, clouds.transform.position.y - cl, clouds.transform.position.z);

                if (g3)
                {
                    // Runs after the move in the same run, so it sees ground3 once it has dropped
                    // past -8.5, before the next run destroys it; localPosition matches the world
                    // value only if the parent sits at the origin.
                    if (ground3.transform.localPosition.y <= -8.5f & isFadeOut == false)
                    {
                        isFadeOut = true;
                        StartCoroutine(changeColor());
                    }
                }
            }
            step = 0;
        }
        else
        {
            step++;
        }

    }

    IEnumerator changeColor()
    {        
        yield return new WaitForSeconds(2);
        GameObject.FindWithTag("Sun").GetComponent<Animation>().Play("SunDay2");
        Camera.main.GetComponent<Animation>().Play("DayBack2Camera");
        gameObject.GetComponent<Animation>().Play("DayBack2");
        Instantiate(stars);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

}
