/*
 * Drives the car-selection and pause screens. The arrow buttons move carIndex through rotatecam
 * and rotatecam2, and each frame Update turns that index, the saved "coins" and the "boughtN"
 * prefs into which car marker, lock, coin badge, buy button and play button are visible. Buying
 * through buycar, or through vid in the editor, writes "boughtN", so the next Update shows that
 * car as owned. Start clears the five car-choice flags, and level1 sets the flag for the car on
 * show before loading scene 7, where gameplan.Start reads it to enable the matching car model. The
 * remaining methods pause, resume or load scenes by build index, setting Time.timeScale back to 1
 * along the way.
 */
using UnityEngine;

using UnityEngine.UI;


/// <summary>
/// Car-selection screen controller. carIndex is the index of the car on show, 0 to 4, and Update
/// redraws every lock, price badge and button from it and from saved prefs each frame.
/// </summary>
public class camrot : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until some instance has started, and it holds whichever
    /// instance started last.
    /// </summary>
    public static camrot instance;

    /// <summary>
    /// Markers for cars 0 to 4 in order. Update keeps only the one matching carIndex active, and
    /// Start hides all five until the first frame.
    /// </summary>
    public GameObject targetpoint;
    public GameObject targetpoint1;
    public GameObject targetpoint2;
    public GameObject targetpoint3;
    public GameObject targetpoint4;

    /// <summary>
    /// Starts at 0 and is reset to 0 by freemodecarback. rotatecam and rotatecam2 move it by one.
    /// For a value outside 0 to 4, Update only shows both arrow buttons and leaves every other
    /// object as it was.
    /// </summary>
    private int carIndex = 0;
    int permanentRlock=1;
    /// <summary>
    /// Label for the saved coin total, rewritten by Update every frame.
    /// </summary>
    public Text reward;

    public GameObject nextend; public GameObject previousend; public GameObject video;
    public GameObject buy; public GameObject coinlock1; public GameObject coinlock2;
    /// <summary>
    /// lockN and coinlockN belong to car N, for N from 1 to 4. The lock shows while the car is
    /// unbought, and the coin badge shows only while the player also cannot afford it.
    /// </summary>
    public GameObject coinlock3; public GameObject coinlock4, lock1, lock2, lock3, lock4, play, livecam, carselecbtns, mainbg;
    public GameObject loadingscreen;
    public GameObject pausepanel, NoVideo;
    // Use this for initialization
    void Start()
    {
        lock1.SetActive(false); 
        lock2.SetActive(false);
        lock3.SetActive(false);
        lock4.SetActive(false);
        // Clearing all five car-choice flags here means gameplan.Start later sees only the flag
        // that level1 sets for the car picked on this visit.
        PlayerPrefs.SetInt("pickup", 0);
        PlayerPrefs.SetInt("hummer", 0);
        loadingscreen.SetActive(false);
        PlayerPrefs.SetInt("vego", 0);
        PlayerPrefs.SetInt("nissan", 0);
        PlayerPrefs.SetInt("pickup4x4", 0);
        targetpoint.SetActive(false);
        targetpoint1.SetActive(false);
        targetpoint2.SetActive(false);
        targetpoint3.SetActive(false);
        targetpoint4.SetActive(false);
        instance = this;
        
        PlayerPrefs.SetString("reward", "false");

        play.SetActive(true);
        if (permanentRlock == 0)
        {
            lock2.SetActive(false);
            buy.SetActive(false);
        }
    }


    /// <summary>
    /// Every branch loads scene 7. When carIndex is outside 0 to 4, nothing happens.
    /// </summary>
    public void restart2()
    {
        if (carIndex == 0)
        {
            Time.timeScale = 1;
            Application.LoadLevel(7);
        }
        if (carIndex == 1)
        {
            Time.timeScale = 1;
            Application.LoadLevel(7);
        }
        if (carIndex == 2)
        {
            Application.LoadLevel(7);
            Time.timeScale = 1;
        }
        if (carIndex == 3)
        {
            Application.LoadLevel(7);
            Time.timeScale = 1;
        }
        if (carIndex == 4)
        {
            Application.LoadLevel(7);
            Time.timeScale = 1;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
        // Read again every frame, so a purchase made through buycar shows in the label on the next
        // frame.
        reward.text = PlayerPrefs.GetInt("coins").ToString();
        

        // Both arrows are turned on first, then hidden again at the ends: previousend at car 0 and
        // nextend at car 4.
        nextend.SetActive(true);
        previousend.SetActive(true);

        // Car 0 has no purchase check. It is always playable, so play is shown and all four coin
        // badges are hidden.
        if (carIndex == 0)
        {
            lock1.SetActive(false);
            targetpoint.SetActive(true);
            targetpoint1.SetActive(false);
            targetpoint2.SetActive(false);
            targetpoint3.SetActive(false);
            targetpoint4.SetActive(false);
            previousend.SetActive(false);
        video.SetActive(false);
            buy.SetActive(false);

            play.SetActive(true);
          
            coinlock1.SetActive(false);
            coinlock2.SetActive(false);
            coinlock3.SetActive(false);
            coinlock4.SetActive(false);
        }
        if (carIndex == 1)
        {
            targetpoint.SetActive(false);
            targetpoint1.SetActive(true);
            targetpoint2.SetActive(false);
            targetpoint3.SetActive(false);
            targetpoint4.SetActive(false);
            play.SetActive(false);
            buy.SetActive(false);
        

            // Car N counts as owned when "boughtN" equals N, the value buycar writes. An unset key
            // reads as 0, so each car starts locked. Example: with 1200 coins, car 1 shows lock1
            // and buy; with 800 coins it shows lock1 and coinlock1, and buy stays hidden.
            if (PlayerPrefs.GetInt("bought1") != 1)
            {



                {
                    lock1.SetActive(true);
                    lock2.SetActive(false);
                    lock3.SetActive(false);
                    lock4.SetActive(false);

                    coinlock1.SetActive(true);
                    coinlock2.SetActive(false);
                    coinlock3.SetActive(false);
                    coinlock4.SetActive(false);
                    play.SetActive(false);
                    // 1000 is the price buycar deducts for car 1. The same pairing holds for 2000,
                    // 3000 and 4000 on cars 2, 3 and 4.
                    if (PlayerPrefs.GetInt("coins") >= 1000)
                    {
                        coinlock1.SetActive(false);
                        buy.SetActive(true);
                        play.SetActive(false);

                        print("coins are more than 2500");
                    }
                   
                }

            }

            else

            {
                // Owned: play replaces buy, and every lock and coin badge is cleared so nothing
                // left over from another car shows.
                play.SetActive(true);
                lock1.SetActive(false);
                buy.SetActive(false);
                coinlock1.SetActive(false);
                video.SetActive(false);
                lock2.SetActive(false);
                lock3.SetActive(false);
                lock4.SetActive(false);
                coinlock2.SetActive(false);
                coinlock3.SetActive(false);
                coinlock4.SetActive(false);
            }

        }
        if (carIndex == 2)
        {
            targetpoint.SetActive(false);
            targetpoint1.SetActive(false);
            targetpoint2.SetActive(true);
            targetpoint3.SetActive(false);
            targetpoint4.SetActive(false);
            video.SetActive(false);
            buy.SetActive(false);
            play.SetActive(false);

            // Same pattern as car 1, with key "bought2", value 2 and price 2000. Example: 2500
            // coins shows lock2 with buy, and buying leaves 500.
            if (PlayerPrefs.GetInt("bought2") != 2)
            {
              {
                    lock1.SetActive(false);
                    lock3.SetActive(false);
                    lock4.SetActive(false);

                    lock2.SetActive(true);
                    coinlock2.SetActive(true);
                    coinlock1.SetActive(false);
                    coinlock3.SetActive(false);
                    coinlock4.SetActive(false);



                    if (PlayerPrefs.GetInt("coins") >= 2000)
                    {
                        lock2.SetActive(true);
                        coinlock2.SetActive(false);
                        buy.SetActive(true);
                        play.SetActive(false);

                        print("coins are more than 2500");
                    }
                }

            }
            else

            {
                play.SetActive(true);
                lock2.SetActive(false);
                buy.SetActive(false);
                coinlock2.SetActive(false);
                coinlock3.SetActive(false);
                video.SetActive(false);
                lock1.SetActive(false);
                lock3.SetActive(false);
                lock4.SetActive(false);
                
              coinlock1.SetActive(false);
              coinlock4.SetActive(false);




            }
        }
        if (carIndex == 3)
        {
            targetpoint.SetActive(false);
            targetpoint1.SetActive(false);
            targetpoint2.SetActive(false);
            targetpoint3.SetActive(true);
            targetpoint4.SetActive(false);
            video.SetActive(false);
            buy.SetActive(false);
            play.SetActive(false);
            if (PlayerPrefs.GetInt("bought3") != 3)
            {
                
                    lock2.SetActive(false);
                    lock4.SetActive(false);

                    lock3.SetActive(true);
                    coinlock3.SetActive(true);
                    coinlock1.SetActive(false);
                    coinlock2.SetActive(false);
                    coinlock4.SetActive(false);


                    // The threshold 3000 matches the amount buycar deducts for car 3.
                    if (PlayerPrefs.GetInt("coins") >= 3000)
                    {
                        lock3.SetActive(true);
                        coinlock3.SetActive(false);
                        buy.SetActive(true);
                        play.SetActive(false);

                        print("coins are more than 3000");
                    }

                }
            
            else

            {
                play.SetActive(true);
                lock3.SetActive(false);
                buy.SetActive(false);
                coinlock3.SetActive(false);
                coinlock4.SetActive(false);
                
                lock1.SetActive(false);
                lock2.SetActive(false);
                lock4.SetActive(false);
                coinlock1.SetActive(false);
                coinlock2.SetActive(false);


            }
        }
        if (carIndex == 4)
        {
            targetpoint.SetActive(false);
            targetpoint1.SetActive(false);
            targetpoint2.SetActive(false);
            targetpoint3.SetActive(false);
            targetpoint4.SetActive(true);
            // Hiding nextend at the last car is the only upper limit on carIndex, because
            // rotatecam itself does not check it.
            nextend.SetActive(false);
            buy.SetActive(false);
            video.SetActive(false);
            play.SetActive(false);
            if (PlayerPrefs.GetInt("bought4") != 4)
            {

                lock1.SetActive(false);
                lock3.SetActive(false);
                lock2.SetActive(false);
                lock4.SetActive(true);
                coinlock4.SetActive(true);
                coinlock1.SetActive(false);
                coinlock2.SetActive(false);
                coinlock3.SetActive(false);




                // The threshold 4000 matches the amount buycar deducts for car 4.
                if (PlayerPrefs.GetInt("coins") >= 4000)
                {
                    coinlock4.SetActive(false);

                    buy.SetActive(true);
                    play.SetActive(false);

                    print("coins are more than 4000");
                }
            }

            else

            {
                play.SetActive(true);
                lock4.SetActive(false);
                buy.SetActive(false);
                coinlock4.SetActive(false);
                coinlock3.SetActive(false);
                
                
                lock1.SetActive(false);
                lock2.SetActive(false);
                lock3.SetActive(false);
                coinlock1.SetActive(false);
                coinlock2.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Returns to the live camera view and the main background, hides the car-selection buttons,
    /// and resets carIndex so the selection reopens on car 0.
    /// </summary>
    public void freemodecarback()
    {
 
        livecam.SetActive(true);
        carselecbtns.SetActive(false);
        mainbg.SetActive(true);

        carIndex = 0;
    }

    /// <summary>
    /// There is no lower bound. The disabled previousend button is the only thing that stops carIndex
    /// going below 0.
    /// </summary>
    public void rotatecam2()
    {
        carIndex -= 1;
        
    }

    public void rotatecam()
    {
        // The prints below are log output only. Update picks up the new index on the next frame.
        carIndex += 1;
       
        if (carIndex == 1)
        {
            print("First car");
        }

        if (carIndex == 2)
        {
            print("second car ");
        }
        if (carIndex == 3)
        {
            print("Third car ");
        }
       
    }

    /// <summary>
    /// Deducts the car's price from the saved coins and stores "boughtN" as N, the value that
    /// Update's owned check compares against. Update only shows buy once the coins reach that
    /// price.
    /// </summary>
    public void buycar()
    {
        if (carIndex == 1)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1000);
            lock1.SetActive(false);
            PlayerPrefs.SetInt("bought1", 1);
        }
        if (carIndex == 2)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 2000);
            lock2.SetActive(false);
            PlayerPrefs.SetInt("bought2", 2);
        }
        if (carIndex == 3)
        {
            if (PlayerPrefs.GetInt("coins") >= 3000)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 3000);
            }
            lock3.SetActive(false);
            PlayerPrefs.SetInt("bought3", 3);
        }
        if (carIndex == 4)
        {
            if (PlayerPrefs.GetInt("coins") >= 4000)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 4000);
            }
            lock4.SetActive(false);
            PlayerPrefs.SetInt("bought4", 4);
        }
    }

    public void vid()
    {
        // Runs only inside the editor. It marks the car on show as bought with the same "bought"
        // plus index scheme, spending no coins. Example: carIndex 3 writes "bought3" = 3.
        if (Application.isEditor)
        {
            PlayerPrefs.SetInt("bought" + carIndex, carIndex);
            buy.SetActive(false);
            print("Key: bought" + carIndex + "   Value: " + carIndex);
        }
    }
    void videoTxtOff()
    {
        NoVideo.SetActive(false);
    }
    public void showpausepanel()
    {
        pausepanel.SetActive(true);
        // Time.timeScale is global, so this freezes scaled time for everything until resume or a
        // level method sets it back to 1.
        Time.timeScale = 0;
    }

    public void resume()
    {
        pausepanel.SetActive(false);
        Time.timeScale = 1;

    }
    public void restart()
    {
        // timeScale survives the reload, so it is reset first. Otherwise a restart from the pause
        // panel would load a frozen scene.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// level11 to level61 show loadingscreen and then load build indices 2 to 7 in order.
    /// </summary>
    public void level11()
    {
     

        loadingscreen.SetActive(true);

        Application.LoadLevel(2);
    
    }

    /// <summary>
    /// Car 0 sets hummer, 1 pickup, 2 nissan, 3 vego and 4 pickup4x4, then scene 7 loads.
    /// gameplan.Start enables the model whose flag is 1.
    /// </summary>
    public void level1()
    {
        if (carIndex == 0)
        {
            PlayerPrefs.SetInt("hummer", 1);
            Application.LoadLevel(7);
        }

        
        if (carIndex == 1)
        {
            PlayerPrefs.SetInt("pickup", 1);
           

            Application.LoadLevel(7);
            
        }
        if (carIndex == 2)
        {
            PlayerPrefs.SetInt("nissan", 1);
            Application.LoadLevel(7);
            
        }
        if (carIndex == 3)
        {
            PlayerPrefs.SetInt("vego", 1);
            Application.LoadLevel(7);

            
        }
        if (carIndex == 4)
        {
            PlayerPrefs.SetInt("pickup4x4", 1);
            Application.LoadLevel(7);
        }
 
    }
    public void level21()
    {
      

        loadingscreen.SetActive(true);

        Application.LoadLevel(3);
        // This line still runs, because the scene switch requested on the line before does not
        // happen immediately.
        Time.timeScale = 1;
    }
    public void level31()
    {
      

        loadingscreen.SetActive(true);

        Application.LoadLevel(4);
        Time.timeScale = 1;
    }
    public void level41()
    {

        loadingscreen.SetActive(true);

        Application.LoadLevel(5);
        Time.timeScale = 1;
    }
    public void level51()
    {

        loadingscreen.SetActive(true);

        Application.LoadLevel(6);
        Time.timeScale = 1;
    }


    public void level61()
    {
     

        loadingscreen.SetActive(true);

        Application.LoadLevel(7);
        Time.timeScale = 1;
    }
    /// <summary>
    /// level2 to level10 load the build index in their name directly, with no loading screen.
    /// </summary>
    public void level2()
    {
        Application.LoadLevel(2);
        Time.timeScale =1 ;
    }

    public void level3()
    {
        Application.LoadLevel(3);
        Time.timeScale = 1;
    }
    public void level4()
    {
        Application.LoadLevel(4);
        Time.timeScale = 1;
    }
    public void level5()
    {
        Application.LoadLevel(5);
        Time.timeScale = 1;
    }
    public void level6()
    {
        Application.LoadLevel(6);
        Time.timeScale = 1;
    }
    public void level7()
    {
        Application.LoadLevel(7);
        Time.timeScale = 1;
    }
    public void level8()
    {
        Application.LoadLevel(8);
        Time.timeScale = 1;
    }
    public void level9()
    {
        Application.LoadLevel(9);
        Time.timeScale = 1;
    }
    public void level10()
    {
        Application.LoadLevel(10);
        Time.timeScale = 1;
    }
}
