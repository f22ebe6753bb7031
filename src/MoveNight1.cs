/*
 * Scrolls a night background stage: a lightness object, three ground layers and clouds slide down
 * at speeds that ramp up from near zero, with the layers' x following the ship's for parallax. The
 * work runs every second physics step and holds still while ShipCollision.isLost is true. Each
 * part except the clouds is destroyed when it drops below its limit. When ground3 reaches -8, the
 * coroutine plays this object's default animation, waits three seconds, spawns back2 and destroys
 * this stage.
 */
using UnityEngine;
using System.Collections;

public class MoveNight1 : MonoBehaviour {

    public float gr1_s = 8, gr2_s = 7, gr3_s = 6, cl_s = 5;
    float gr1, gr2, gr3, cl;

    public GameObject back2;

    public GameObject ground1, ground2, ground3, clouds, lightness;
    bool g1 = true, g2 = true, g3 = true;
    bool isFadeOut, l = true;
    float i = 0.01f;
    GameObject ship;
    /// <summary>
    /// Alternates between 0 and 1 so only every other FixedUpdate does the scrolling.
    /// </summary>
    int step;

    void Start ()
    {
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
                    // i rises by 0.01 a run and stops near 1.01, so gr1 goes from 0.16 (gr1_s 8, i
                    // 0.02) to about 8.08.
                    i += 0.01f;
                    gr1 = gr1_s * i;
                    gr2 = gr2_s * i;
                    gr3 = gr3_s * i;
                    cl = cl_s * i;
                }

                if (l)
                {
                    if (lightness.transform.position.y >= -4f)
                    {
                        // Moves 20 times as fast as ground1 with x fixed at 0, and is removed
                        // below -4.
                        lightness.transform.position = new Vector3(0, lightness.transform.position.y - gr1 * 20, lightness.transform.position.z);
                    }
                    else
                    {
                        Destroy(lightness);
                        l = false;
                    }
                }

                if (g1)
                {
                    if (ground1.transform.position.y >= -7.5f)
                    {
                        // The ship's x is divided by 25, 28, 31 and 34, so ground1 shifts most and
                        // the clouds least.
                        ground1.transform.position = new Vector3(ship.transform.position.x / 25, ground1.transform.position.y - gr1, ground1.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground1);
                        g1 = false;
                    }
                }
                if (g2)
                {
                    if (ground2.transform.position.y >= -7.5f)
                    {
                        ground2.transform.position = new Vector3(ship.transform.position.x / 28, ground2.transform.position.y - gr2, ground2.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground2);
                        g2 = false;
                    }
                }
                if (g3)
                {
                    if (ground3.transform.position.y >= -8f)
                    {
                        ground3.transform.position = new Vector3(ship.transform.position.x / 31, ground3.transform.position.y - gr3, ground3.transform.position.z);
                    }
                    else
                    {
                        Destroy(ground3);
                        g3 = false;
                    }
                }

                clouds.transform.position = new Vector3(ship.transform.position.x / 34, clouds.transform.position.y - cl, clouds.transform.position.z);

                if (g3)
                {
                    // ground3 keeps moving while at or above -8, so this fires in the run that
                    // takes it to -8 or below, before a later run destroys it; isFadeOut makes the
                    // coroutine start only once.
                    if (ground3.transform.position.y <= -8f & isFadeOut == false)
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
        gameObject.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(3);
        Instantiate(back2);
        Destroy(gameObject);
    }

}
