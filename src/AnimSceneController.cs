/*
 * Runs a pre-gameplay scene: on wake it picks day or night lighting from the saved Mode and points
 * the SmoothFollow camera at one of three reference transforms chosen by the saved LevelNo. After
 * Start, a delay chain opens the mission panel and types that level's goal into missionText one
 * letter per tick with a sound, through a self-restarting coroutine that stops once missionOne
 * flags the end. Pressing OK clears the panel, fades a full-screen image in and out through Update
 * and StartFade sharing the isFade flag, and loads the gameplay scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimSceneController : MonoBehaviour
{
    //-------------------- Ambient ------------
    [System.Serializable]
    public class AmbientColors
    {
        
        public ColorDay colorDay;
        public ColorNight colorNight;


        [System.Serializable]
        public class ColorDay
        {
            public float r1;
            public float b1;
            public float g1;
            public float a1;
        }

        [System.Serializable]
        public class ColorNight
        {
            public float r2;
            public float b2;
            public float g2;
            public float a2;
        }

    }

    public AmbientColors ambientColors;
    public GameObject directionalLight;
    public Material daySky;
    public Material nightSky;

   
    public GameObject mainCamera;
    public Transform camRef1;
    public Transform camRef2;
    public Transform camRef3;
  
    public GameObject missionPanel;
    public GameObject fadePanel;
    public GameObject loadingPanel;
    //--------------mission--------------------------
   
    public Text missionText;
    public string mission1;
    
    public AudioClip clip;
    public AudioClip btnPress;

    /// <summary>
    /// Set by missionOne once every letter is shown; MissionCorutine checks it to end its chain,
    /// and StartMissionMessage clears it.
    /// </summary>
    public bool isMissionTyping;
    /// <summary>
    /// True during the fade-in part of StartFade; Update raises the panel alpha while true and
    /// lowers it while false.
    /// </summary>
    public bool isFade;

    int lvlNo;
    /// <summary>
    /// Count of letters already appended to missionText; kept across calls to missionOne and not
    /// reset in this class.
    /// </summary>
    int letterIndex = 0;


    // Use this for initialization
    void Awake() {
        // Mode is written as 0 right before being read, so the day branch below is the one taken
        // in this scene.
        PlayerPrefs.SetInt("Mode", 0);
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            directionalLight.gameObject.SetActive(false);
            RenderSettings.skybox = nightSky;
            RenderSettings.ambientLight = new Color(ambientColors.colorNight.r2, ambientColors.colorNight.g2, ambientColors.colorNight.b2, ambientColors.colorNight.a2);

        }
        else if (PlayerPrefs.GetInt("Mode") == 0)
        {

            directionalLight.gameObject.SetActive(true);
            RenderSettings.skybox = daySky;
            RenderSettings.ambientLight = new Color(ambientColors.colorDay.r1, ambientColors.colorDay.g1, ambientColors.colorDay.b1, ambientColors.colorDay.a1);

        }
        // Levels map to camera references in bands of five: 1-5 camRef1, 6-10 and 16-20 camRef2,
        // 11-15 and 21-25 camRef3; for example level 12 falls in 11-15 and targets camRef3. A
        // level outside 1..25 leaves the camera target unchanged.
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        if (lvlNo > 0 && lvlNo < 6)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef1);

        }
        else if (lvlNo > 5 && lvlNo < 11)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef2);
        }
        else if (lvlNo > 10 && lvlNo < 16)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef3);
        }
        else if (lvlNo > 15 && lvlNo < 21)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef2);
        }
        else if (lvlNo > 20 && lvlNo < 26)
        {
            mainCamera.transform.GetComponent<SmoothFollow>().SetTarget(camRef3);
        }
    }

    void Start () {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        // Resets time scale so the WaitForSeconds and Invoke delays below run in scaled time at
        // normal speed.
        Time.timeScale = 1f;
        StartCoroutine(CamSwitch());
    }

    IEnumerator CamSwitch()
    {
        // The 0.75 s wait plus the 2 s Invoke delay opens the mission panel about 2.75 s after
        // Start.
        yield return new WaitForSeconds(0.75f);       
        Invoke("Starter", 2f);
    }

    /// <summary>
    /// Shows the panel and picks the goal text by level; levels repeat in groups of five (load,
    /// drive, then three unload levels), and from level 19 the texts end with a period. Any level
    /// outside 1..25 shows the panel with no text being typed.
    /// </summary>
    public void Starter()
    {
        missionPanel.SetActive(true);
        missionText.gameObject.SetActive(true);
        if (lvlNo == 1)
        {
            mission1 = "Load all the material on the truck to build the bunkers";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 2)
        {
            mission1 = "Drive the truck to the army base by following the highlighted arrow";
            StartMissionMessage(0.1f, mission1);           
           

        }
        if (lvlNo == 3)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
         }
        if (lvlNo == 4)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
        }
        if (lvlNo == 5)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
        }
        if (lvlNo == 6) {
            mission1 = "Load all the material on the truck to build the bunkers";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 7)
        {
            mission1 = "Drive the truck to the army base by following the highlighted arrow";
            StartMissionMessage(0.1f, mission1);           
           

        }
        if (lvlNo == 8)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);          

        }
        if (lvlNo == 9)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);          

        }
        if (lvlNo == 10)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
            
        }
        if (lvlNo == 11)
        {
            mission1 = "Load all the material on the truck to build the bunkers";
            StartMissionMessage(0.1f, mission1);
        }
        if (lvlNo == 12)
        {
            mission1 = "Drive the truck to the army base by following the highlighted arrow";
            StartMissionMessage(0.1f, mission1);            

        }
        if (lvlNo == 13)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);            

        }
        if (lvlNo == 14)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
            
        }
        if (lvlNo == 15)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
            
        }
        if (lvlNo == 16)
        {
            mission1 = "Load all the material on the truck to build the bunkers";
            StartMissionMessage(0.1f, mission1);
        }
        if (lvlNo == 17)
        {
            mission1 = "Drive the truck to the army base by following the highlighted arrow";
            StartMissionMessage(0.1f, mission1);            

        }
        if (lvlNo == 18)
        {
            mission1 = "Unload the material and build the bunkers";
            StartMissionMessage(0.1f, mission1);
            
        }
        if (lvlNo == 19)
        {
            mission1 = "Unload the material and build the bunkers.";
            StartMissionMessage(0.1f, mission1);           

        }
        if (lvlNo == 20)
        {
            mission1 = "Unload the material and build the bunkers.";
            StartMissionMessage(0.1f, mission1);            
        }
        if (lvlNo == 21)
        {
            mission1 = "Load all the material on the truck to build the bunkers.";
            StartMissionMessage(0.1f, mission1);
        }
        if (lvlNo == 22)
        {
            mission1 = "Drive the truck to the army base by following the highlighted arrow.";
            StartMissionMessage(0.1f, mission1);            

        }
        if (lvlNo == 23)
        {
            mission1 = "Unload the material and build the bunkers.";
            StartMissionMessage(0.1f, mission1);           

        }
        if (lvlNo == 24)
        {
            mission1 = "Unload the material and build the bunkers.";
            StartMissionMessage(0.1f, mission1);            

        }
        if (lvlNo == 25)
        {
            mission1 = "Unload the material and build the bunkers.";
            StartMissionMessage(0.1f, mission1);
           
        }

    }

    /// <summary>
    /// StopAllCoroutines ends every coroutine on this component, including a running typing chain
    /// or StartFade, before a new chain starts at showtime seconds per letter.
    /// </summary>
    public void StartMissionMessage(float showtime, string str)
    {
        StopAllCoroutines();
        isMissionTyping = false;
        StartCoroutine(MissionCorutine(showtime, str));
    }

    /// <summary>
    /// Each run waits t, plays the tick clip, appends one letter, then starts a fresh copy of
    /// itself; the copy sees isMissionTyping and ends the chain. An N-letter goal takes N letter
    /// ticks plus one more tick that only sets the flag, so 50 letters at 0.1 s take about 5.1 s,
    /// with the clip playing on every tick.
    /// </summary>
    IEnumerator MissionCorutine(float t, string str)
    {
        if (!isMissionTyping)
        {
            yield return new WaitForSeconds(t);
            GetComponent<AudioSource>().PlayOneShot(clip);
            missionOne(str);
           
            StartCoroutine(MissionCorutine(t, str));
        }
    }

    public void missionOne(string st)
    {

        // The bound comes from st but the letter from mission1; Starter passes mission1 itself, so
        // both are the same string.
        if (letterIndex < st.Length)
        {
            missionText.text = missionText.text + mission1[letterIndex];
            letterIndex++;
        }
        else
        {
            isMissionTyping = true;
        }
    }



    /// <summary>
    /// Order matters: StopAllCoroutines runs before OnFade, so the fade coroutine started
    /// afterwards is not cancelled; then the loading panel is shown and the Game_Play scene is
    /// loaded by name.
    /// </summary>
    public void OnButtonOK()
    {
        GetComponent<AudioSource>().PlayOneShot(btnPress);
        Time.timeScale = 1f;
        StopAllCoroutines();
        missionText.text = string.Empty;
        missionPanel.SetActive(false);
        missionText.gameObject.SetActive(false);
        OnFade();
        loadingPanel.SetActive(true);
        Application.LoadLevel("Game_Play");           
       
    }

    // Update is called once per frame
    void Update () {
        // Alpha changes by a fixed step per frame, so fade speed depends on frame rate: from 0,
        // fade-in reaches 1 after 14 frames (14 × 0.075 = 1.05), and fade-out from 1 takes 20
        // frames at 0.05.
        if (isFade)
        {
            if (fadePanel.transform.GetComponent<Image>().color.a < 1f)
            {
                fadePanel.transform.GetComponent<Image>().color += new Color(0, 0, 0, 0.075f) ;
            }
            

        }
        else
        {
            if (fadePanel.transform.GetComponent<Image>().color.a > 0f)
            {
                fadePanel.transform.GetComponent<Image>().color -= new Color(0, 0, 0, 0.05f);
            }
        }
    }

    public void OnFade()
    {
        StartCoroutine(StartFade());
       
    }

    /// <summary>
    /// Fades in for 0.55 s, fades out for 0.9 s, then hides the panel; at 60 fps the 0.55 s covers
    /// about 33 frames, more than the 14 needed to reach full alpha.
    /// </summary>
    IEnumerator StartFade()
    {
        fadePanel.gameObject.SetActive(true);
        isFade = true;
        yield return new WaitForSeconds(0.55f);
        isFade = false;
        yield return new WaitForSeconds(0.9f);
        fadePanel.gameObject.SetActive(false);

    }
}
