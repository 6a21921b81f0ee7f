/*
 * Runs a level. Start reads the car-choice flags set on the selection screen to enable one car
 * model and picks a countdown, then InvokeRepeating calls dec once a second while Update draws the
 * time as minutes and seconds. Trigger hits add 50 per coin object to the static session total,
 * destroy target objects, and on a "com" tag schedule levelcomp, which adds the session coins to
 * the saved total. When the countdown reaches 0, levelfail runs 3 seconds later. Both end screens
 * freeze time, and they and mainmenu clear all five car flags.
 */
using UnityEngine;

using UnityEngine.UI;


public class gameplan : MonoBehaviour
{

    public GameObject lvlcom1;
    public GameObject target1;
    public GameObject target2;
    public GameObject target3;
    public GameObject target4;
    public GameObject target5;
    public GameObject pausepanel,lvlfail,pickup,vegochamp,hummer,pickup4x4,nissan;

    public Text timertext, OnscreenScore;
    /// <summary>
    /// Seconds remaining. The value stays whole because Start sets integers and dec subtracts 1,
    /// which keeps the starttime == 0 test in Update exact.
    /// </summary>
    public float starttime;
    /// <summary>
    /// Set to 1 by an "s1" trigger and back to 0 when the level ends. Being static, it outlives
    /// this object.
    /// </summary>
    public static int speedlow;
    public AudioSource coinsound;
    public Text bonus;
    public GameObject rpbs;
    public static int LC, LF;
    bool failing;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // coins is static, so it is zeroed here to drop any session total left over from an
        // earlier scene.
        coins = 0;
        // In scene 7, OnscreenScore keeps its scene text until the first coin is collected.
        if (Application.loadedLevel != 7)
        {
            OnscreenScore.text = PlayerPrefs.GetInt("coins").ToString();
        }
        starttime = 100;
        // Each car flag sets 300 seconds, but the scene checks below override that for build
        // indices 1 to 7. If several flags are 1, the last matching block decides which model
        // stays active.
        if (PlayerPrefs.GetInt("hummer") == 1)
        {
            pickup.SetActive(false);
            hummer.SetActive(true);
            vegochamp.SetActive(false);
            pickup4x4.SetActive(false);
            nissan.SetActive(false);
            starttime = 300;

        }
        if (PlayerPrefs.GetInt("pickup") == 1)
        {
            pickup.SetActive(true) ;
            hummer.SetActive(false);
            vegochamp.SetActive(false);
            pickup4x4.SetActive(false);
            nissan.SetActive(false);
            starttime = 300;

        }
        if (PlayerPrefs.GetInt("vego") == 1)
        {
            pickup.SetActive(false);
            hummer.SetActive(false);
            vegochamp.SetActive(true);
            pickup4x4.SetActive(false);
            nissan.SetActive(false);
            starttime = 300;


        }
        if (PlayerPrefs.GetInt("pickup4x4") == 1)
        {
            pickup.SetActive(false);
            hummer.SetActive(false);
            vegochamp.SetActive(false);
            pickup4x4.SetActive(true);
            nissan.SetActive(false);
            starttime = 300;

        }
        if (PlayerPrefs.GetInt("nissan") == 1)
        {
            pickup.SetActive(false);
            hummer.SetActive(false);
            vegochamp.SetActive(false);
            pickup4x4.SetActive(false);
            nissan.SetActive(true);
            starttime = 300;

        }
        if (Application.loadedLevel == 2 || Application.loadedLevel == 1)
        {
          
            starttime = 100;

        }
        else if (Application.loadedLevel == 4 || Application.loadedLevel == 3 || Application.loadedLevel == 5)
        {

            starttime = 80;

        }
        if (Application.loadedLevel == 6)
        {

            starttime = 45;

        }
        if (Application.loadedLevel == 7)
        {

            starttime = 300;

        }


        // The first call comes after 1 second, then one every second. Invoke timing follows scaled
        // time, so timeScale 0 on the pause panel also stops the countdown.
        InvokeRepeating("dec", 1, 1);
    }

    private void dec()
    {
        // Stops at 0 so the timer never goes negative.
        if (starttime > 0)
        {
            starttime--;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Example: starttime 80 gives 80 / 60 = 1 and 80 % 60 = 20, so the label reads 1:20. A
        // value of 45 reads 0:45.
        string minutes = ((int)starttime / 60).ToString();
        string seconds = (starttime % 60).ToString("00");
        timertext.text = (minutes + ":" + seconds);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            showpausepanel();
        }
        // After the timer reaches 0, levelfail is scheduled once, 3 seconds later.
        if (starttime == 0 && !failing)
        {
            failing = true;
            Invoke("levelfail", 3);
        }
    }
    /// <summary>
    /// Coins picked up this run. Only levelcomp adds them to the saved "coins", so a failed level,
    /// a restart or a return to the menu does not keep them.
    /// </summary>
    public static int coins = 0;

    public void showpausepanel()
    {
        pausepanel.SetActive(true);
        // This also holds back the pending 3-second end-screen timers, since they run through
        // Invoke.
        Time.timeScale = 0;

        // show ad
        AdsManager.Instance.ShowUnityAdmob();
    }

    public void resume()
    {
        pausepanel.SetActive(false);
        Time.timeScale = 1;
    }
    public void restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void mainmenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel(1);
        // These flag clears still run after LoadLevel, because the scene switch is not immediate.
        PlayerPrefs.SetInt("pickup",0);
        PlayerPrefs.SetInt("vego", 0);
        PlayerPrefs.SetInt("hummer", 0);
        PlayerPrefs.SetInt("pickup4x4", 0);
        PlayerPrefs.SetInt("nissan", 0);
    }

    void levelfail()
    {
        lvlfail.SetActive(true);
        Time.timeScale = 0;
        speedlow = 0;
        PlayerPrefs.SetInt("pickup", 0);
        PlayerPrefs.SetInt("vego", 0);
        PlayerPrefs.SetInt("hummer", 0);
        PlayerPrefs.SetInt("pickup4x4", 0);
        PlayerPrefs.SetInt("nissan", 0);
        AdsManager.Instance.ShowUnityAdmob();


    }

    void levelcomp()
    {
        lvlcom1.SetActive(true);
        Time.timeScale = 0;
        speedlow = 0;
        // Adds the session coins to the saved total that the selection screen uses for prices.
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins);
        PlayerPrefs.SetInt("pickup", 0);
        PlayerPrefs.SetInt("vego", 0);
        PlayerPrefs.SetInt("hummer", 0);
        PlayerPrefs.SetInt("pickup4x4", 0);
        PlayerPrefs.SetInt("nissan", 0);
        AdsManager.Instance.ShowUnityAdmob();
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Coins")
        {
            other.gameObject.SetActive(false);
            coinsound.Play();

            coins+=50;

            // Shows saved plus session coins. Example: 1200 saved and three pickups give 1350.
            OnscreenScore.text = (PlayerPrefs.GetInt("coins") + coins).ToString();
        }
        // levelcom
        if (other.gameObject.tag == "com1")
        {

            // The level completes 3 seconds later. "lock" stores the highest level unlocked, and
            // mainmenu reads it to remove the level locks, so a replayed level never lowers it.
            Invoke("levelcomp", 3);
            PlayerPrefs.SetInt("lock", Mathf.Max(PlayerPrefs.GetInt("lock"), 2));
        }

        if (other.gameObject.tag == "com2")
        {

            Invoke("levelcomp", 3);
            PlayerPrefs.SetInt("lock", Mathf.Max(PlayerPrefs.GetInt("lock"), 3));
        }
        if (other.gameObject.tag == "com3")
        {
            Invoke("levelcomp", 3);
            PlayerPrefs.SetInt("lock", Mathf.Max(PlayerPrefs.GetInt("lock"), 4));
        }
        if (other.gameObject.tag == "com4")
        {
            Invoke("levelcomp", 3);
            PlayerPrefs.SetInt("lock", Mathf.Max(PlayerPrefs.GetInt("lock"), 5));
        }
        if (other.gameObject.tag == "com5")
        {
            Invoke("levelcomp", 3);
            PlayerPrefs.SetInt("lock", Mathf.Max(PlayerPrefs.GetInt("lock"), 6));
        }
        if (other.gameObject.tag == "s1")
        {
            speedlow = 1;
            rpbs.SetActive(true);
            print("Hit cam");
        }

        if (other.gameObject.tag == "target1")
        {
            // This destroys the object assigned to the target1 field, not necessarily the collider
            // that was entered; the same holds for the four branches below.
            Destroy(target1);
        }
        if (other.gameObject.tag == "target2")
        {
            Destroy(target2);
        }
        if (other.gameObject.tag == "target3")
        {
            Destroy(target3);
        }
        if (other.gameObject.tag == "target4")
        {
            Destroy(target4);
        }
        if (other.gameObject.tag == "target5")
        {
            Destroy(target5);
        }
    }//end OnTriggerEnter-->

   
}
