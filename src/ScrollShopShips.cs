/*
 * Lets the player drag the ships object sideways with the mouse or a touch. After release, it
 * eases the object to the nearest of eight stops spaced 1.5 apart, from 0 down to -10.5.
 * OnMouseDown records the grab offset and clears fingerUp, OnMouseDrag moves the object with y
 * held at lockedYPos, and OnMouseUp sets fingerUp so FixedUpdate starts snapping. The mouse
 * callbacks fire for this component's own collider, while the position that changes is the one of
 * ships.
 */
using UnityEngine;

public class ScrollShopShips : MonoBehaviour
{

    /// <summary>
    /// The object that is dragged and snapped; it can be a different GameObject from the one whose
    /// collider receives the mouse events.
    /// </summary>
    public GameObject ships;
    private Vector3 offset;
    /// <summary>
    /// False from press until release, and false at start, so no snapping runs before the first
    /// release.
    /// </summary>
    bool fingerUp;
    float lockedYPos = 3;

	/// <summary>
	/// Each range ends halfway between two stops and picks the nearer stop. Releasing at x = -2.0
	/// falls between -1.5 and -2.25 and eases toward -1.5, while -2.3 eases toward -3. MoveTowards
	/// caps each step at Time.deltaTime * 10, so inside FixedUpdate the object travels 10 units per
	/// second, 0.2 per step with a 0.02 s fixed step. It stops exactly on the target without
	/// overshooting.
	/// </summary>
	void FixedUpdate()
	{
        if (fingerUp == true)
        {
            // Past the right end, x jumps straight to 0 instead of easing.
            if (ships.transform.position.x > 0f)
            {
                ships.transform.position = new Vector3(0, ships.transform.position.y, ships.transform.position.z);
            }
            else if (ships.transform.position.x > -0.75f && ships.transform.position.x <= 0f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3( 0, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -0.75f && ships.transform.position.x > -1.5f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-1.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -1.5f && ships.transform.position.x > -2.25f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-1.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -2.25f && ships.transform.position.x > -3)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-3f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -3 && ships.transform.position.x > -3.75f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-3f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -3.75f && ships.transform.position.x > -4.5f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-4.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -4.5f && ships.transform.position.x > -5.25f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-4.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -5.25f && ships.transform.position.x > -6)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-6f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -6f && ships.transform.position.x > -6.75f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-6f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -6.75f && ships.transform.position.x > -7.5f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-7.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -7.5f && ships.transform.position.x > -8.25f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-7.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -8.25f && ships.transform.position.x > -9)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-9f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -9f && ships.transform.position.x > -9.75f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-9f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -9.75f && ships.transform.position.x > -10.5f)
            {
                ships.transform.position = Vector3.MoveTowards(ships.transform.position, new Vector3(-10.5f, ships.transform.position.y, ships.transform.position.z), Time.deltaTime * 10);
            }
            else if (ships.transform.position.x < -10.5f)
            {
                // Past the left end, x jumps straight to the last stop instead of easing.
                ships.transform.position = new Vector3(-10.5f, ships.transform.position.y, ships.transform.position.z);
            }

        }
	}


	void OnMouseDown()
	{
        fingerUp = false;
        // The gap between object and pointer is kept in world space, so the point where the object
        // was grabbed stays under the pointer during the drag instead of the object's centre
        // jumping to it.
        offset = ships.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        print("Offset " + offset);
    }

    void OnMouseUp()
    {
        fingerUp = true;
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        // These print calls write to the console on every drag event.
        print("CurScreenPoint " + curScreenPoint);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        print("curPosition " + curPosition);
        // Overwriting y pins the object to one row, so the drag only scrolls horizontally; x
        // itself is not limited until release.
        curPosition.y = lockedYPos;
        ships.transform.position = curPosition;
    }

}
