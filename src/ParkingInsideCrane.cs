/*
 * Moves a crane level through a chain of spots: each spot's trigger snaps the arriving crane into
 * a pick or drop pose and hands control to the hook, and a second later the next spot in tpark is
 * shown. The static x (active spot index) and y (spots reached) are shared by every instance. When
 * y reaches tpark.Length, AddCash and then goWin award 100 cash and call Win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingInsideCrane : MonoBehaviour
{


    public GameObject[] tpark;
    bool onetimeMoney;
    bool once;
    public Transform parkRefPick;
    public Transform parkRefDrop;
    public GamePlayController gpc;
    public static int x = 0;
    public static int y;
    public GameObject carControl;
    public GameObject hookBtn;
    public GameObject plus;

    void Awake()
    {

    }
    void Start()
    {
        gpc = GameObject.FindWithTag("GameController2").transform.GetComponent<GamePlayController>();
        onetimeMoney = true;

    }

    // Update is called once per frame
    void Update()
    {
        print(PlayerPrefs.GetInt("TotalCash"));

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Crane")
        {
            Debug.Log(col.gameObject.name);
            // Disabling this spot's collider keeps the crane from triggering it again, and turning
            // off its renderers and those of its first two children hides the marker.
            GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<VehicleControl>().CarAccelForward(0);
            GetComponent<MeshRenderer>().enabled = false;
            transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
            transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
            // Even y snaps the crane to parkRefPick and odd y to parkRefDrop, so the spots
            // alternate pick and drop; for y above 11 the crane stays where it entered.
            if (y == 0 || y == 2 || y == 4 || y == 6 || y == 8 || y == 10)
            {
                col.transform.position = parkRefPick.position;
                col.transform.rotation = parkRefPick.rotation;
            }
            else if (y == 1 || y == 3 || y == 5 || y == 7 || y == 9 || y == 11)
            {
                col.transform.position = parkRefDrop.position;
                col.transform.rotation = parkRefDrop.rotation;
            }
            carControl.SetActive(false);
            GameObject.FindWithTag("MainCamera").transform.GetComponent<VehicleCamera>().CameraSwitch(1);
            StartCoroutine(WWait());

            Debug.Log("y is " + y);

        }
    }

    IEnumerator WWait()
    {
        // y is counted before the wait, so SetParking sees the spot just reached; with four spots,
        // y becomes 1, 2 and 3 (moving x to 3), then 4, which ends the chain.
        y++;
        yield return new WaitForSeconds(1f);
        GameObject.FindWithTag("HookBtn").transform.GetComponent<Button>().interactable = true;
        plus.gameObject.SetActive(false);
        plus.transform.GetComponent<Animation>().enabled = false;
        SetParking();


    }

    void AddCash()
    {
        y = 0;
        {

            plus.gameObject.SetActive(true);
            plus.transform.GetComponent<Animation>().enabled = true;
            Invoke("goWin", 1.5f);
        }
    }

    void goWin()
    {
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
        plus.gameObject.SetActive(false);
        plus.transform.GetComponent<Animation>().enabled = false;
        gpc.Win();
    }

    void SetParking()
    {
        Debug.Log(x + " sp x");
        Debug.Log(y + " sp y");
        if (y == tpark.Length)
        {
            Debug.Log("Parked");
            y = tpark.Length;
            x = 0;
            tpark[x].gameObject.SetActive(false);
            // AddCash runs 8 seconds later, clears y and shows the plus effect, and goWin pays out
            // 1.5 seconds after that.
            Invoke("AddCash", 8f);

        }
        else
        {
            tpark[x].gameObject.SetActive(false);
            tpark[x + 1].gameObject.SetActive(true);
            x++;
            Debug.Log(")");
        }
    }
}
