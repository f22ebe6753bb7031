/*
 * At scene start, reads the saved ship and background choices from PlayerPrefs and moves the Ships
 * and Other objects horizontally to match, keeping their y and z.
 */
using UnityEngine;

// This class set Boat and Background Location when Shop is closed
public class SetShopOffset : MonoBehaviour
{
    public GameObject Ships;
    public GameObject Other;

    void Start()
    {
        // Each ship after Ship1 moves the row 1.5 units further left: ShipN sets x = -(N-1)×1.5,
        // so Ship5 gives -6.0. Ship1, the default, or an unknown name leaves Ships where the scene
        // placed it.
        switch (PlayerPrefs.GetString("Ship", "Ship1"))
        {
            case "Ship2":
                Ships.transform.position = new Vector3(-1.5f, Ships.transform.position.y, Ships.transform.position.z);
                break;
            case "Ship3":
                Ships.transform.position = new Vector3(-3.0f, Ships.transform.position.y, Ships.transform.position.z);
                break;
            case "Ship4":
                Ships.transform.position = new Vector3(-4.5f, Ships.transform.position.y, Ships.transform.position.z);
                break;
            case "Ship5":
                Ships.transform.position = new Vector3(-6.0f, Ships.transform.position.y, Ships.transform.position.z);
                break;
            case "Ship6":
                Ships.transform.position = new Vector3(-7.5f, Ships.transform.position.y, Ships.transform.position.z);
                break;
            case "Ship7":
                Ships.transform.position = new Vector3(-9.0f, Ships.transform.position.y, Ships.transform.position.z);
                break;
            case "Ship8":
                Ships.transform.position = new Vector3(-10.5f, Ships.transform.position.y, Ships.transform.position.z);
                break;
        }

        // Maps step by 2 units: Map2 sets x = -2 and Map3 sets x = -4. Map1 or any other value
        // leaves Other untouched.
        switch (PlayerPrefs.GetString("Background", "Map1"))
        {
            case "Map2":
                Other.transform.position = new Vector3(-2f, Other.transform.position.y, Other.transform.position.z);
                break;
            case "Map3":
                Other.transform.position = new Vector3(-4.0f, Other.transform.position.y, Other.transform.position.z);
                break;
        }

    }
}
