using UnityEngine;

/// <summary>
/// Enabled by ShipCollision at the crash: the ship flies up out of the picture.
/// </summary>
public class MoveShipUp : MonoBehaviour {

    public float speed = 3f;

    void Update() {
        transform.position += new Vector3(0, speed * Time.deltaTime, 0);
    }
}
