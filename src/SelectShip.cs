/*
 * A trigger-driven ship shop. When a ship collider enters this object's trigger, the ship is
 * enlarged and its name is stored in the static nname. CostOk then shows either the ready marker
 * (owned) or the price with that ship's lock marker. Ownership of ShipN is kept in PlayerPrefs as
 * the code sNcode under key "ShipN", and Ship1 is always treated as owned. The same component runs
 * on objects named "Costs" (buy with "DiamantScore" diamonds) and "Lents" (rewarded ad, then a
 * reduced diamond cost). After any unlock, setShopShip refreshes the diamond counters and the ship
 * tints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

// This class implemented Select New Ship and Adds for it
public class SelectShip : MonoBehaviour
{
    /// <summary>
    /// Its Animation plays on every trigger entry; it is shown while the ship in view is locked and
    /// hidden once that ship is owned.
    /// </summary>
    public GameObject lents;
    /// <summary>
    /// Holds the TextMesh with the price; OnMouseUp parses this text back as the cost, so it must
    /// contain only an integer.
    /// </summary>
    public GameObject _text;
    public GameObject diams;
    public GameObject ready;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    /// <summary>
    /// Static, so it is shared by every SelectShip instance and read by ShopBackground when the
    /// shop closes; it holds the name of the last collider that entered the trigger.
    /// </summary>
    public static string nname;
    /// <summary>
    /// Per instance, starting at 0; it keeps its last value when the entering collider's name
    /// matches none of the cases.
    /// </summary>
    private int shipNumber;
    private Vector3 startPos;
    /// <summary>
    /// Keeps its previous value when nname matches no case in the purchase switches.
    /// </summary>
    private int shipCode;
    public GameObject ship2;
    public GameObject ship3;
    public GameObject ship4;
    public GameObject ship5;
    public GameObject ship6;
    public GameObject ship7;
    public GameObject ship8;
    public GameObject diam;
    /// <summary>
    /// Shown for the 1.5 s wait before an ad starts.
    /// </summary>
    public GameObject showMe;

    /// <summary>
    /// The value stored under "ShipN" that marks ShipN as owned; any other stored value, including
    /// the default 0, means locked. ShopBackground compares against these same fields.
    /// </summary>
    public static int s2code = 3152;
    public static int s3code = 7583;
    public static int s4code = 5312;
    public static int s5code = 9023;
    public static int s6code = 7842;
    public static int s7code = 9562;
    public static int s8code = 1345;

    void Start()
    {
        setShopShip();
    }

    /// <summary>
    /// Runs when a ship enters this object's trigger. It maps the collider name to a number and
    /// lets CostOk pick which markers to show.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        lents.GetComponent<Animation>().Play();
        nname = col.name;
        // Scaling by 1.5 here is undone by the division in OnTriggerExit, so the two must stay
        // paired; two entries without an exit would compound to 2.25×.
        col.transform.localScale *= 1.5f;
        switch (nname)
        {
            case "Ship1":
                shipNumber = 1;
                break;
            case "Ship2":
                shipNumber = 2;
                break;
            case "Ship3":
                shipNumber = 3;
                break;
            case "Ship4":
                shipNumber = 4;
                break;
            case "Ship5":
                shipNumber = 5;
                break;
            case "Ship6":
                shipNumber = 6;
                break;
            case "Ship7":
                shipNumber = 7;
                break;
            case "Ship8":
                shipNumber = 8;
                break;
        }
        CostOk(shipNumber);
    }

    void OnTriggerExit(Collider col)
    {
        col.transform.localScale /= 1.5f;

    }

    /// <summary>
    /// Reads every ship's stored code and hides all lock markers, then sets up the markers for ship
    /// i. Prices shown are 10, 20, 30, 50, 100, 250 and 400 for Ship2 to Ship8. For an i outside
    /// 1..8, all lock markers stay hidden and ready/lents are left as they were.
    /// </summary>
    void CostOk(int i) 
    {
        int costs2 = PlayerPrefs.GetInt("Ship2", 0);
        int costs3 = PlayerPrefs.GetInt("Ship3", 0);
        int costs4 = PlayerPrefs.GetInt("Ship4", 0);
        int costs5 = PlayerPrefs.GetInt("Ship5", 0);
        int costs6 = PlayerPrefs.GetInt("Ship6", 0);
        int costs7 = PlayerPrefs.GetInt("Ship7", 0);
        int costs8 = PlayerPrefs.GetInt("Ship8", 0);

        l2.SetActive(false);
        l3.SetActive(false);
        l4.SetActive(false);
        l5.SetActive(false);
        l6.SetActive(false);
        l7.SetActive(false);
        l8.SetActive(false);

        TextMesh time = _text.GetComponent<TextMesh>();

        switch (i)
        {
            // Ship1 is free, so it goes straight to ready.
            case 1:
                lents.SetActive(false);
                ready.SetActive(true);
                break;
            case 2:
                if (costs2 == s2code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else
                {
                    l2.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    // The price is written as text here and read back by int.Parse in OnMouseUp.
                    time.text = "10";
                }
                break;
            case 3:
                if (costs3 == s3code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else 
                {
                    l3.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    time.text = "20";
                }
                break;
            case 4:
                if (costs4 == s4code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else 
                {
                    l4.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    time.text = "30";
                }
                break;
            case 5:
                if (costs5 == s5code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else 
                {
                    l5.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    time.text = "50";
                }
                break;
            case 6:
                if (costs6 == s6code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else 
                {
                    l6.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    time.text = "100";
                }
                break;
            case 7:
                if (costs7 == s7code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else
                {
                    l7.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    time.text = "250";
                }
                break;
            case 8:
                if (costs8 == s8code)
                {
                    ready.SetActive(true);
                    lents.SetActive(false);
                }
                else
                {
                    l8.SetActive(true);
                    ready.SetActive(false);
                    lents.SetActive(true);
                    time.text = "400";
                }
                break;

        }
    }

    /// <summary>
    /// Records the press position so OnMouseUp can tell a tap from a drag.
    /// </summary>
    void OnMouseDown()
    {
        startPos = Input.mousePosition;
    }

    void OnMouseUp()
    { 
        // Only horizontal drift is checked. For example, a press at x=100 released at x=104 counts
        // as a tap, while a release at x=110 does nothing.
        if(Mathf.Abs(Input.mousePosition.x - startPos.x) <= 5)
        {
            // The same script sits on several objects, so behaviour is chosen by this object's
            // name.
            switch (gameObject.name)
            {
                case "Costs":
                    int scoreDiams = PlayerPrefs.GetInt("DiamantScore", 0);
                    // The cost is parsed from the price text set by CostOk, e.g. "30" for Ship4;
                    // int.Parse throws a FormatException if the text is not an integer.
                    int cost = int.Parse(_text.GetComponent<TextMesh>().text);
                    // An equal balance is enough: 30 diamonds buy a price of 30 and leave 0.
                    if (scoreDiams >= cost)
                    {
                        switch (nname)
                        {
                            case "Ship2":
                                shipCode = s2code; 
                                break;
                            case "Ship3":
                                shipCode = s3code;
                                break;
                            case "Ship4":
                                shipCode = s4code;
                                break;
                            case "Ship5":
                                shipCode = s5code;
                                break;
                            case "Ship6":
                                shipCode = s6code;
                                break;
                            case "Ship7":
                                shipCode = s7code;
                                break;
                            case "Ship8":
                                shipCode = s8code;
                                break;
                        }
                        // Stores the ownership code and deducts the price, then Save writes both
                        // to disk before the UI is refreshed.
                        PlayerPrefs.SetInt(nname, shipCode);
                        PlayerPrefs.SetInt("DiamantScore", scoreDiams - cost);
                        PlayerPrefs.Save();
                        // Uses this instance's shipNumber, which only OnTriggerEnter on this same
                        // instance sets. The lents/ready lines after it set the owned state either
                        // way.
                        CostOk(shipNumber);
                        lents.SetActive(false);
                        ready.SetActive(true);
                        setShopShip();
                    }
                    else diams.GetComponent<Animation>().Play();
                    break;
                case "Lents":
                    // The tap does nothing unless Unity Ads reports the "rewardedVideo" placement
                    // as ready.
                    if (Advertisement.IsReady("rewardedVideo"))
                    {
                        StartCoroutine(AddsShow());
                    }
                    break;

            }
        }
    }

    /// <summary>
    /// Shows showMe for 1.5 s, then starts the ad with AdCallbackHandler as its result callback.
    /// showMe is hidden as soon as Show returns.
    /// </summary>
    IEnumerator AddsShow()
    {
        showMe.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        ShowOptions options = new ShowOptions { resultCallback = AdCallbackHandler };
        Advertisement.Show("rewardedVideo", options);
        showMe.SetActive(false);

    }

    /// <summary>
    /// Only a finished ad unlocks the ship, and it still deducts diamonds, at a lower cost than the
    /// displayed price. For example, Ship4 shows 30 but costs 20 here, and Ship2 costs 0. A skipped
    /// or failed ad only logs.
    /// </summary>
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished");
                int scoreDiams = PlayerPrefs.GetInt("DiamantScore", 0);
                // cost stays 0 for Ship1 or an unmatched name, and shipCode then keeps its
                // previous value.
                int cost = 0;
                switch (nname)
                {
                    case "Ship2":
                        shipCode = s2code;
                        cost = 0;
                        break;
                    case "Ship3":
                        shipCode = s3code;
                        cost = 10;
                        break;
                    case "Ship4":
                        shipCode = s4code;
                        cost = 20;
                        break;
                    case "Ship5":
                        shipCode = s5code;
                        cost = 35;
                        break;
                    case "Ship6":
                        shipCode = s6code;
                        cost = 75;
                        break;
                    case "Ship7":
                        shipCode = s7code;
                        cost = 200;
                        break;
                    case "Ship8":
                        shipCode = s8code;
                        cost = 350;
                        break;
                }
                // If even the reduced cost is not covered, nothing is unlocked and the diams
                // animation plays.
                if (scoreDiams >= cost)
                {
                    PlayerPrefs.SetInt(nname, shipCode);
                    PlayerPrefs.SetInt("DiamantScore", scoreDiams - cost);
                    PlayerPrefs.Save();
                    CostOk(shipNumber);
                    lents.SetActive(false);
                    ready.SetActive(true);
                    setShopShip();
                }
                else
                    diams.GetComponent<Animation>().Play();
                    
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;

            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;

        }
    }

    /// <summary>
    /// Both diamond counters are set from "DiamantScore". GameObject.Find must locate an active
    /// object named "diamant" with a UI Text, or this line throws.
    /// </summary>
    void setShopShip()
    {
        diam.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();
        GameObject.Find("diamant").GetComponent<Text>().text = PlayerPrefs.GetInt("DiamantScore", 0).ToString();

        Color white = new Color(1, 1, 1);
        Color dark = new Color(0.4f, 0.4f, 0.4f);

        // Owned ships are drawn untinted and locked ones are dimmed to 40% grey; Ship1's sprite is
        // not touched.
        ship2.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship2", 0) == s2code ? white : dark;
        ship3.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship3", 0) == s3code ? white : dark;
        ship4.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship4", 0) == s4code ? white : dark;
        ship5.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship5", 0) == s5code ? white : dark;
        ship6.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship6", 0) == s6code ? white : dark;
        ship7.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship7", 0) == s7code ? white : dark;
        ship8.GetComponent<SpriteRenderer>().color = PlayerPrefs.GetInt("Ship8", 0) == s8code ? white : dark;
    }
}
