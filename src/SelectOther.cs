/*
 * Drives a selection screen where an item entering this object's trigger becomes the current
 * choice, and the matching panel is shown. OnTriggerEnter stores the collider's name in the static
 * nname, enlarges the collider by 1.25 (OnTriggerExit undoes this), maps the name to shipNumber
 * and calls CostOk. CostOk shows either the ready object for an unlocked map or the matching
 * locked panel. A tap on the object named Lents2 then spends DiamantScore from PlayerPrefs to
 * unlock Map2 or Map3, or starts a PurchaseManager consumable purchase for a diamond pack, which
 * the event handler credits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class SelectOther : MonoBehaviour {

    /// <summary>
    /// Stored under the keys Map2 and Map3 when those maps are bought; CostOk treats a map as
    /// unlocked only when the stored value equals its code.
    /// </summary>
    public static int o2code = 3152;
    public static int o3code = 7583;
    public GameObject ready, l2, l3, l4, l5, l6, lents, diams, diam;
    /// <summary>
    /// Static, so the tap handler and the purchase callback read the last name set by any
    /// SelectOther's OnTriggerEnter.
    /// </summary>
    public static string nname;

    int shipNumber;

    /// <summary>
    /// Pointer position at press, compared in OnMouseUp to tell a tap from a drag.
    /// </summary>
    Vector3 startPos;
    int shipCode;

    // Use this for initialization
    void Start()
    {
        Canvas canvas = l6.GetComponent<Canvas>();

        canvas.renderMode = RenderMode.WorldSpace;
        canvas.worldCamera = Camera.main;
    }

    void OnTriggerEnter(Collider col)
    {
        lents.GetComponent<Animation>().Play();

        nname = col.name;
        // OnTriggerExit divides by the same factor, so every enter must pair with an exit to
        // restore the original size.
        col.transform.localScale = col.transform.localScale * 1.25f;
        // A name matching no case leaves shipNumber unchanged, so CostOk shows the previous choice
        // again; before any match it is 0, which no case handles.
        switch (col.name)
        {
            case "Map1": shipNumber = 1; break;
            case "Map2": shipNumber = 2; break;
            case "Map3": shipNumber = 3; break;
            case "Diam1000": shipNumber = 4; break;
            case "Diam2000": shipNumber = 5; break;
            case "Promo": shipNumber = 6; break;
        }

        // All panels are hidden first so CostOk leaves at most one of them visible.
        l2.SetActive(false);
        l3.SetActive(false);
        l4.SetActive(false);
        l5.SetActive(false);
        l6.SetActive(false);

        CostOk(shipNumber);
    }

    void OnTriggerExit(Collider col)
    {
        col.transform.localScale = col.transform.localScale / 1.25f;
    }
    void CostOk(int i)
    {
        diam.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
        GameObject.Find("diamant").GetComponent<Text>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();

        // Missing keys read as 0, which never equals o2code or o3code, so these maps start locked.
        int d = PlayerPrefs.GetInt("Map2", 0);
        int e = PlayerPrefs.GetInt("Map3", 0);

        switch (i)
        {
            // Map1 needs no purchase and is always ready.
            case 1:
                ready.SetActive(true);
                lents.SetActive(false);
                break;
            case 2:
                if (d == SelectOther.o2code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else
                {
                    l2.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                }
                break;
            case 3:
                if (e == SelectOther.o3code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else
                {
                    l3.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                }
                break;
            // Diamond packs always show their panel and lents, never ready.
            case 4:
                l4.SetActive(true);
                lents.SetActive(true);
                ready.SetActive(false);
                break;
            case 5:
                l5.SetActive(true);
                lents.SetActive(true);
                ready.SetActive(false);
                break;
            case 6:
                l6.SetActive(true);
                lents.SetActive(false);
                ready.SetActive(false);
                break;
        }

    }

    void OnMouseDown()
    {
        startPos = Input.mousePosition;
    }

    void OnMouseUp()
    {
        // Horizontal movement of at most 5 pixels counts as a tap.
        if (Mathf.Abs(Input.mousePosition.x - startPos.x) <= 5 && gameObject.name == "Lents2")
        {
            int ss = PlayerPrefs.GetInt("DiamantScore", 0);

            // With 120 diamonds, Map2 at cost 100 unlocks and leaves 20, while Map3 at cost 250
            // fails and plays the diams animation.
            int cost = 0;
            switch (nname)
            {
                case "Map2": cost = 100; break;
                case "Map3": cost = 250; break;
            }

            if (ss >= cost)
            {
                // Any other name keeps cost 0 and passes the check above, so it reaches the else
                // branch here.
                if (nname == "Map2" || nname == "Map3")
                {
                    switch (nname)
                    {
                        case "Map2": shipCode = SelectOther.o2code; break;
                        case "Map3": shipCode = SelectOther.o3code; break;
                    }

                    // Writing the code marks the map unlocked for later CostOk calls; Save flushes
                    // both keys to disk.
                    PlayerPrefs.SetInt(nname, shipCode);
                    PlayerPrefs.SetInt("DiamantScore", (ss - cost));
                    PlayerPrefs.Save();
                    CostOk(shipNumber);
                    lents.SetActive(false);
                    ready.SetActive(true);
                }
                else diams.GetComponent<Animation>().Play();
            }
            else
            {
                diams.GetComponent<Animation>().Play();
            }

            switch (nname)
            {
                case "Diam1000":
                    // Removing before adding keeps exactly one subscription, so repeated taps
                    // cannot credit a single purchase twice.
                    PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
                    PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
                    GameObject.Find("Scene").GetComponent<PurchaseManager>().BuyConsumable(0);
                    break;
                case "Diam2000":
                    PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
                    PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
                    GameObject.Find("Scene").GetComponent<PurchaseManager>().BuyConsumable(1);
                    break;
            }
        }
    }

    /// <summary>
    /// Credits 1000 or 2000 diamonds according to nname at callback time, refreshes both score
    /// displays, then unsubscribes so the next purchase needs a new tap.
    /// </summary>
    void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args)
    {
        print("Купил!");
        int scor = PlayerPrefs.GetInt("DiamantScore");
        switch (nname)
        {
            case "Diam1000":
                PlayerPrefs.SetInt("DiamantScore", scor + 1000);
                PlayerPrefs.Save();
                CostOk(shipNumber);
                diam.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
                GameObject.Find("diamant").GetComponent<Text>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
                break;
            case "Diam2000":
                PlayerPrefs.SetInt("DiamantScore", scor + 2000);
                PlayerPrefs.Save();
                CostOk(shipNumber);
                diam.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
                GameObject.Find("diamant").GetComponent<Text>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
                break;
        }
        PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
    }

    // A declined purchase leaves the handler subscribed; the closed shop's copy must not credit a later one.
    void OnDestroy()
    {
        PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
    }
}
