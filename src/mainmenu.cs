/*
 * Controls the main menu. Start restores the sound state from the "isVolume" pref and hides level
 * lock icons according to the "lock" pref that gameplan raises when a level is completed. The two
 * sound buttons swap with each other and save the new state. The quit dialog is opened by exit,
 * showquit or Escape and closed by no or a second Escape, with isQuit tracking whether it is open.
 * The remaining buttons load scenes by name and reset Time.timeScale.
 */
using UnityEngine;


public class mainmenu : MonoBehaviour
{
    /// <summary>
    /// Starts true, and the first of nextlevel to nextlevel3 to run sets it false. Being static, it
    /// stays false for the rest of the process.
    /// </summary>
    private static bool FtAd=true;
   public GameObject quitdialog, soundOn, soundOff,lock2,lock3,lock4,lock5,lock6;
    private bool isQuit;
    // Use this for initialization
    void Start()
    {
        
        Time.timeScale = 1;

        PlayerPrefs.GetString("isVolume");

        // If "isVolume" was never saved, it matches neither value, so the buttons and volume keep
        // their scene defaults.
        if (PlayerPrefs.GetString("isVolume") == "off")
        {
            soundOn.SetActive(false);
            soundOff.SetActive(true);
            AudioListener.volume = 0;
        }
        if (PlayerPrefs.GetString("isVolume") == "on")
        {
            soundOn.SetActive(true);
            soundOff.SetActive(false);
            AudioListener.volume = 1;
        }


        isQuit = false;

        // Each step hides one more icon. Example: "lock" 4 hides lock2 to lock4 and leaves lock5
        // and lock6; a value below 2 or above 6 hides none.
        if (PlayerPrefs.GetInt("lock") == 2)
        {
            lock2.SetActive(false);
            
        }
        else if (PlayerPrefs.GetInt("lock") == 3)
        {
            lock2.SetActive(false);
            lock3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lock") == 4)
        {
            lock2.SetActive(false);
            lock3.SetActive(false);
            lock4.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lock") == 5)
        {
            lock2.SetActive(false);
            lock3.SetActive(false);
            lock4.SetActive(false);
            lock5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("lock") == 6)
        {
            lock2.SetActive(false);
            lock3.SetActive(false);
            lock4.SetActive(false);
            lock5.SetActive(false);
            lock6.SetActive(false);

        }
    }
    /// <summary>
    /// Named for the button currently showing: pressing the on button turns sound off, saves "off"
    /// and swaps to the off button.
    /// </summary>
    public void soundOnButtonMethod()
    {
        PlayerPrefs.GetString("isVolume");
        PlayerPrefs.SetString("isVolume", "off");
        AudioListener.volume = 0;
        soundOn.SetActive(false);
        soundOff.SetActive(true);
    }
    public void soundOffButtonMethod()
    {
        PlayerPrefs.GetString("isVolume");
        PlayerPrefs.SetString("isVolume", "on");
        AudioListener.volume = 1;
        soundOn.SetActive(true);
        soundOff.SetActive(false);
    }

    void Update()
    {
        // Escape opens the dialog and, pressed again, closes it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isQuit = !isQuit;

            if (isQuit)
            {
                quitdialog.SetActive(true);
                // The sound buttons are hidden while the dialog is up and restored from the
                // current volume when it closes.
                soundOn.gameObject.SetActive(false);
                soundOff.gameObject.SetActive(false);

                // call ads on unity admob
                AdsManager.Instance.ShowUnityAdmob();
            }
            else
            {
                quitdialog.SetActive(false);
                isQuit = false;
                soundOn.gameObject.SetActive(AudioListener.volume > 0);
                soundOff.gameObject.SetActive(AudioListener.volume == 0);
                Time.timeScale = 1;
            }
        }
    }

   

    public void start()
    {
    }

    public void lvlselect()
    {
    }

    public void play()
    {
        Time.timeScale = 1;
        Application.LoadLevel("level1");
    }
    public void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
    public void exit()
    {
        quitdialog.SetActive(true);
        soundOn.gameObject.SetActive(false);
        soundOff.gameObject.SetActive(false);
        // call ads on unity admob
        AdsManager.Instance.ShowUnityAdmob();
    }
    public void settings()
    {
    }

    public void showquit()
    {
        // Setting isQuit here means the next Escape closes the dialog instead of reopening it.
        isQuit = true;
        quitdialog.SetActive(true);
    }

    public void yes()
    {
       
        Application.Quit();
        
    }
    public void no()
    {
        // Same close path as the Escape branch in Update, so both leave isQuit false and the sound
        // button matching AudioListener.volume.
        quitdialog.SetActive(false);
        isQuit = false;
        soundOn.gameObject.SetActive(AudioListener.volume > 0);
        soundOff.gameObject.SetActive(AudioListener.volume == 0);
        Time.timeScale = 1;
    }

    public void showhelp()
    {
    }

    public void menu()
    {
        Application.LoadLevel("mainmenu");
        Time.timeScale = 1;
    }

    public void nextlevel()
    {
        // AudioListener.pause is global, so it is cleared before the level loads.
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel("level1");
        Time.timeScale = 1;
        if (FtAd)
        {
        
            FtAd = false;
        }
    }
    public void nextlevel1()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel("level2");
        if (FtAd)
        {
           

            FtAd = false;
        }
    }
    public void nextlevel2()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel("level3");
        if (FtAd)
        {
            

            FtAd = false;
        }
    }
    public void nextlevel3()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel("level4");
        if (FtAd)
        {
          

            FtAd = false;
        }
    }
    /// <summary>
    /// Unlike the other nextlevel methods, this one leaves FtAd unchanged.
    /// </summary>
    public void nextlevel4()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel("level5");
     
    }
}
