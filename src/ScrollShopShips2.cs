/*
 * Lets the player drag the others object sideways with y held at -1. After release, FixedUpdate
 * eases it to the nearest of six stops spaced 2 apart, from 0 down to -10. OnMouseDown stores the
 * grab offset and clears fingerUp, OnMouseDrag moves the object, and OnMouseUp sets fingerUp to
 * start the snapping. The mouse events come from this component's own collider, while the object
 * moved is others.
 */
using UnityEngine;

public class ScrollShopShips2 : MonoBehaviour
{

    public GameObject others;
    private Vector3 offset;
    /// <summary>
    /// Set only by OnMouseUp and cleared by OnMouseDown; it starts false, so the object is left
    /// alone until the first release.
    /// </summary>
    bool fingerUp;
    float lockedYPos = -1;

	/// <summary>
	/// The split points are the odd integers between stops. Releasing at x = -2.5 lands between -3
	/// and -2 and eases toward -2, while -3.5 lands between -4 and -3 and eases toward -4. Movement
	/// is capped at Time.deltaTime * 10 per fixed step, which is 10 units per second.
	/// </summary>
	void FixedUpdate()
	{
        if (fingerUp == true)
        {
            // Positions right of 0 are clamped at once instead of eased.
            if (others.transform.position.x > 0f)
            {
                others.transform.position = new Vector3(0, others.transform.position.y, others.transform.position.z);
            }
            else if (others.transform.position.x > -1f && others.transform.position.x <= 0f)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3( 0, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -1f && others.transform.position.x > -2f)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-2f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -2f && others.transform.position.x > -3)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-2f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -3 && others.transform.position.x > -4)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-4f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -4 && others.transform.position.x > -5)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-4f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -5 && others.transform.position.x > -6)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-6f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -6 && others.transform.position.x > -7)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-6f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -7 && others.transform.position.x > -8)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-8f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -8 && others.transform.position.x > -9)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-8f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -9 && others.transform.position.x > -10)
            {
                others.transform.position = Vector3.MoveTowards(others.transform.position, new Vector3(-10f, others.transform.position.y, others.transform.position.z), Time.deltaTime * 10);
            }
            else if (others.transform.position.x < -10)
            {
                others.transform.position = new Vector3(-10f, others.transform.position.y, others.transform.position.z);
            }

        }
	}


	void OnMouseDown()
	{
        fingerUp = false;
        // The offset between object and pointer in world space keeps the grabbed point under the
        // pointer while dragging.
        offset = others.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
    }

    void OnMouseUp()
    {
        fingerUp = true;
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Pinning y keeps the drag horizontal; x stays unrestricted until release.
        curPosition.y = lockedYPos;
        others.transform.position = curPosition;
    }

}
