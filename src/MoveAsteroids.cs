using UnityEngine;

public class MoveAsteroids : MonoBehaviour {

    float spin;
    float t = 0.1f;

    void Start () {
        spin = Random.Range(-3f, 3f);
    }
	
	void Update () {
        
        transform.Rotate (new Vector3 (0, 0, spin));
        // Once ShipCollision.isLost is true, t climbs 0.02 a frame from 0.1, easing the fall
        // from 0.04 per frame to zero over about 45 frames.
        if (ShipCollision.isLost == false) {                      // isLost - это простая меткая, сообщающая об столкновении
            transform.position += new Vector3(0, -4.5f * Time.deltaTime, 0);
        } else {
            t += 0.02f;
            transform.position += new Vector3(0, Mathf.Lerp(-0.04f, 0, t), 0);
        }
        if (transform.position.y < -8)
        {
            Destroy(gameObject);
        }
    }
}
