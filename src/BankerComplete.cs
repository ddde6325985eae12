/*
 * Shows progress markers for five groups of five levels: in Start it reads the saved LevelNo and
 * hides lvl1 to lvl5, then every frame Update turns on the one lvlNN object for the current group
 * and the lvlN objects for groups already passed.
 */
using UnityEngine;

public class BankerComplete : MonoBehaviour
{
    public GameObject lvl1;
    public GameObject lvl01;
    public GameObject lvl2;
    public GameObject lvl02;
    public GameObject lvl3;
    public GameObject lvl03;
    public GameObject lvl4;
    public GameObject lvl04;
    public GameObject lvl5;
    public GameObject lvl05;

    int lvlNo;


    void Awake () { 

		
	}
	
	void Start () {
        
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        lvl1.SetActive(false);
        lvl2.SetActive(false);
        lvl3.SetActive(false);
        lvl4.SetActive(false);
        lvl5.SetActive(false);
    }

    void Update()
    {
        // The four calls after this block run for every level, not just 1-5; later blocks then
        // switch on the current group's object. For a level outside 1..25, lvl01 keeps its scene
        // state and the other four stay off.
        if (lvlNo == 1 || lvlNo == 2 || lvlNo == 3 || lvlNo == 4 || lvlNo == 5)
        {
            lvl01.SetActive(true);
        }
            lvl02.SetActive(false);
            lvl03.SetActive(false);
            lvl04.SetActive(false);
            lvl05.SetActive(false);
        
        if (lvlNo == 6 || lvlNo == 7 || lvlNo == 8 || lvlNo == 9 || lvlNo == 10)
        {
            lvl01.SetActive(false);
            lvl02.SetActive(true);
            lvl03.SetActive(false);
            lvl04.SetActive(false);
            lvl05.SetActive(false);
        }

        if (lvlNo == 11 || lvlNo == 12 || lvlNo == 13 || lvlNo == 14 || lvlNo == 15)
        {
            lvl01.SetActive(false);
            lvl02.SetActive(false);
            lvl03.SetActive(true);
            lvl04.SetActive(false);
            lvl05.SetActive(false);
        }

        if (lvlNo == 16 || lvlNo == 17 || lvlNo == 18 || lvlNo == 19 || lvlNo == 20)
        {
            lvl01.SetActive(false);
            lvl02.SetActive(false);
            lvl03.SetActive(false);
            lvl04.SetActive(true);
            lvl05.SetActive(false);
        }
        
        if (lvlNo == 21 || lvlNo == 22 || lvlNo == 23 || lvlNo == 24 || lvlNo == 25)
        {
            lvl01.SetActive(false);
            lvl02.SetActive(false);
            lvl03.SetActive(false);
            lvl04.SetActive(false);
            lvl05.SetActive(true);
        }

        // Checks are cumulative: level 17 passes the >5, >10 and >15 tests, so lvl1 to lvl3 are on
        // and lvl04 is the current marker. lvl5 is only hidden in Start.
        if (lvlNo > 5)
        {
            lvl1.SetActive(true);
        }
        if (lvlNo > 10)
        {
            lvl1.SetActive(true);
            lvl2.SetActive(true);
        }
        if (lvlNo > 15)
        {
            lvl1.SetActive(true);
            lvl2.SetActive(true);
            lvl3.SetActive(true);
        }
        if (lvlNo > 20)
        {
            lvl1.SetActive(true);
            lvl2.SetActive(true);
            lvl3.SetActive(true);
            lvl4.SetActive(true);
        }



    }
}
