using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Trigger zone for the player's vehicle; it steps through the tpark spots via the static counters
/// x and y, so every instance shares that progress.
/// </summary>
public class ParkingInside : MonoBehaviour
{


    public GameObject[] tpark;
    bool onetimeMoney;
    bool once;

    public static bool startDetection = false;
    public Text putGearText;
    public Text wayPointsText;
    public GameObject Foreground;
    public GameObject background;
    public GameObject plus;

    public GamePlayController gpc;
    public static int parked;
    public static int x;
    public static int y;
    public static int points;
    public static int ways;
    public GameObject wayPointsToPark;
    bool waysOkay;
    // Use this for initialization

    void Awake()
    {
        Foreground.SetActive(false);
        background.SetActive(false);
    }
    void Start()
    {
        // Only points is reset here; x and y are static, and the HUD's AllStaticZero clears them
        // when the level starts or restarts.
        points = 0;


        wayPointsText.text = "";
        startDetection = true;
        onetimeMoney = true;

    }

    // Update is called once per frame
    void Update()
    {
        // The bar fills over a second while the player stays inside; WWait sets startDetection
        // back, so a full bar is rewarded once.
        if (!startDetection)
        {
            Foreground.GetComponent<Image>().fillAmount += Time.deltaTime;
            if (Foreground.GetComponent<Image>().fillAmount >= 1)
                StartCoroutine(WWait());
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log(col.gameObject.name);

            background.gameObject.SetActive(true);
            Foreground.gameObject.SetActive(true);

            // Cleared while the player is inside the zone and set back to true on exit or after a
            // reward.
            startDetection = false;
            parked = 1;

            Foreground.GetComponent<Image>().fillAmount = 0;
            Debug.Log("y is " + y + "point " + points);

        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {

            startDetection = true;
            parked = 0;
            // Leaving the zone resets y to zero, while x keeps its value.
            y = 0;
            Foreground.SetActive(false);
            background.SetActive(false);
            Foreground.GetComponent<Image>().fillAmount = 0;
        }

    }

    /// <summary>
    /// Awards 100 to the saved TotalCash and to points, then shows the plus effect for one second
    /// before moving to the next spot.
    /// </summary>
    IEnumerator WWait()
    {

        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
        points += 100;
        y++;
        startDetection = true;
        yield return new WaitForSeconds(1f);
        plus.gameObject.SetActive(true);
        plus.transform.GetComponent<Animation>().enabled = true;
        yield return new WaitForSeconds(1f);
        plus.gameObject.SetActive(false);
        plus.transform.GetComponent<Animation>().enabled = false;
        SetParking();


    }

    void SetParking()
    {
        Debug.Log(x + " sp x");
        Debug.Log(y + " sp y");
        // y counts spots done; once it equals the number of spots the sequence resets to the first
        // index.
        if (y == tpark.Length)
        {
            Debug.Log("Parked");

            y = 0;
            x = 0;

        }
        else
        {
            {
                tpark[x].gameObject.SetActive(false);
                // Needs x + 1 to be a valid index, so x must stay below tpark.Length - 1 here.
                tpark[x + 1].gameObject.SetActive(true);
                x++;
                Debug.Log(")");
            }
        }
    }

}
