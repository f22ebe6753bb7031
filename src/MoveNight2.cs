/*
 * Scrolls a second night stage: three ground layers slide down at ramping speeds and follow the
 * ship's x for parallax, every second physics step and only while ShipCollision.isLost is false.
 * Start plays the DayBack2in animation. When ground3 reaches -7.4, a coroutine waits two seconds,
 * plays the SunWinter2 sun animation, spawns stars and destroys the stage three seconds later.
 */
using UnityEngine;
using System.Collections;

public class MoveNight2 : MonoBehaviour {

    public float gr1_s = 8, gr2_s = 7, gr3_s = 6;
    float gr1, gr2, gr3;

    public GameObject stars;
    public GameObject ground1, ground2, ground3;

    bool g1 = true, g2 = true, g3 = true;
    bool isFadeOut;
    float i = 0.01f;
    GameObject ship;
    /// <summary>
    /// Counts 0, 1, 0, 1 so only every other FixedUpdate does the scrolling.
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
                if (i <= 1)
                {
                    // After about 100 runs i passes 1, and the speeds stop growing at roughly each
                    // gr_s value times 1.01.
                    i += 0.01f;
                    gr1 = gr1_s * i;
                    gr2 = gr2_s * i;
                    gr3 = gr3_s * i;
                }


                if (g1)
                {
                    if (ground1.transform.position.y >= -6.9f)
                    {
                        // x follows the ship's x divided by 30, 33 and 36, so a ship at x = 3 puts
                        // ground1 at 0.1.
                        ground1.transform.position = new Vector3(ship.transform.position.x / 30, ground1.transform.position.y - gr1, ground1.transform.position.z);
                    }
                    else
                    {
                        // Once destroyed, a layer is skipped through its cleared flag.
                        Destroy(ground1);
                        g1 = false;
                    }
                }
                if (g2)
                {
                    if (ground2.transform.position.y >= -7.4f)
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
                    if (ground3.transform.position.y >= -7.4f)
                    {
                        ground3.transform.position = new Vector3(ship.transform.position.x / 36, ground3.transform.position.y - gr3, ground3.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground3);
                        g3 = false;
                    }
                }

                if (g3)
                {
                    // Uses localPosition, which matches the world value only when the parent is at
                    // the origin; the check runs after the move, so ground3 is seen past -7.4
                    // before its next run destroys it.
                    if (ground3.transform.localPosition.y <= -7.4f & isFadeOut == false)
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
        GameObject.FindWithTag("Sun").GetComponent<Animation>().Play("SunWinter2");
        Instantiate(stars);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

}
