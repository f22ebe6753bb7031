using UnityEngine;

/// <summary>
/// Enabled by ShipCollision when the ship touches a diamond: flies the diamond to where the ship was touched and
/// removes it there.
/// </summary>
public class MoveDiamantToShip : MonoBehaviour {

    public float speed = 10f;

    void Update() {
        transform.position = Vector3.MoveTowards(transform.position, ShipCollision.pos, speed * Time.deltaTime);
        if (transform.position == ShipCollision.pos) {
            Destroy(gameObject);
        }
    }
}
