/*
 * Drives the car selection screen through the host's commands and checks which badges, arrows and
 * buttons it shows. Each test writes the save with PlayerPrefs, starts the menu and presses
 * buttons with send. Every command runs at least one frame before the checks, so a changed save
 * shows after a wait 0. As checked here, car n costs n × 1000 coins.
 */
using UnityEngine;
using Xunit;

/// <summary>The car selection and shop screen (camrot).</summary>
public class carscreen : play
{
    [Fact]
    public void browsing_steps_through_the_cars_with_arrows_badges_and_buttons()
    {
        // The save lives in the test's own file, so coins set before start are there when the menu
        // is built.
        PlayerPrefs.SetInt("coins", 900);
        start();
        send("freemodecar");
        Assert.True(shown("targetpoint") && shown("play") && shown("nextend"));
        Assert.False(shown("previousend") || shown("buy"));
        Assert.Equal("900", text("reward"));

        send("rotatecam");
        Assert.True(shown("targetpoint1") && shown("lock1") && shown("coinlock1") && shown("previousend"));
        Assert.False(shown("targetpoint") || shown("buy") || shown("play"));

        // 1000 coins is the first car's price, so after one frame its coin badge gives way to the
        // buy button.
        PlayerPrefs.SetInt("coins", 1000);
        send("wait 0");
        Assert.True(shown("buy") && shown("lock1"));
        Assert.False(shown("coinlock1"));

        // Three more steps reach car 4, the last, where the next arrow is hidden; rotatecam2 steps
        // back one car.
        send("rotatecam", "rotatecam", "rotatecam");
        Assert.True(shown("targetpoint4") && shown("previousend"));
        Assert.False(shown("nextend"));
        send("rotatecam2");
        Assert.True(shown("targetpoint3") && shown("nextend"));

        send("freemodecarback");
        Assert.True(shown("livecam") && shown("mainbg"));
        Assert.False(shown("carselecbtns"));
        send("freemodecar");
        Assert.True(shown("targetpoint"));
    }

    [Fact]
    public void each_car_shows_its_own_lock_and_coin_badge_until_its_price_then_buy_and_play_once_owned()
    {
        start();
        send("freemodecar");
        for (int car = 1; car <= 4; car++)
        {
            send("rotatecam");
            // Each car is tried one coin short of its price and then at it: for car 2, 1999 coins
            // show coinlock2 and 2000 coins show buy.
            foreach (int coins in new[] { car * 1000 - 1, car * 1000 })
            {
                PlayerPrefs.SetInt("coins", coins);
                send("wait 0");
                bool enough = coins == car * 1000;
                for (int i = 1; i <= 4; i++)
                {
                    Assert.Equal(i == car, shown("lock" + i));
                    Assert.Equal(i == car && !enough, shown("coinlock" + i));
                }
                Assert.Equal(enough, shown("buy"));
                Assert.False(shown("play"));
            }
            // Ownership is saved as bought plus the car's number, holding that number, as bought3
            // = 3 below.
            PlayerPrefs.SetInt("bought" + car, car);
            send("wait 0");
            for (int i = 1; i <= 4; i++) Assert.False(shown("lock" + i) || shown("coinlock" + i));
            Assert.True(shown("play"));
            Assert.False(shown("buy"));
        }
    }

    [Fact]
    public void buycar_takes_the_price_and_the_car_stays_owned()
    {
        PlayerPrefs.SetInt("coins", 2500);
        start();
        // Car 2 costs 2000, so 2500 coins leave 500.
        send("freemodecar", "rotatecam", "rotatecam", "buycar");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.True(shown("play"));
        Assert.False(shown("lock2") || shown("buy"));

        // Starting again on the same save checks that the purchase outlived the restart.
        start();
        send("freemodecar", "rotatecam", "rotatecam");
        Assert.True(shown("play"));
        Assert.False(shown("lock2"));

        PlayerPrefs.SetInt("coins", 3200);
        // Car 3 costs 3000, so 3200 coins leave 200.
        send("rotatecam", "buycar");
        Assert.Equal(200, PlayerPrefs.GetInt("coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("bought3"));
    }

    [Fact]
    public void vid_does_nothing_in_the_player()
    {
        start();
        send("freemodecar", "rotatecam", "vid");
        Assert.Equal(0, PlayerPrefs.GetInt("bought1"));
        Assert.True(shown("lock1"));
    }

    [Fact]
    public void level1_drives_the_chosen_car_in_scene_7_and_restart2_reloads_it()
    {
        PlayerPrefs.SetInt("bought1", 1);
        start();
        send("freemodecar", "rotatecam", "level1");
        Assert.Equal(7, Application.loadedLevel);
        Assert.True(shown("pickup"));
        Assert.False(shown("hummer"));

        start();
        send("freemodecar", "restart2");
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void level_buttons_load_their_scenes_and_scenes_outside_the_build_are_not_loaded()
    {
        for (int i = 1; i <= 6; i++)
        {
            start();
            // The reference is taken before the press. The load clears Engine.objects and builds
            // new objects, so a lookup afterwards would find the fresh, hidden one.
            GameObject loading = obj("loadingscreen");
            send("level" + i + "1");
            Assert.True(loading.activeSelf);
            Assert.Equal(i + 1, Application.loadedLevel);
        }
        for (int i = 2; i <= 10; i++)
        {
            start();
            string printed = send("level" + i);
            // Only indexes 1 to 7 are in the build settings. For level8 and up, Engine.Load prints
            // the message and the menu, scene 1, stays loaded.
            Assert.Equal(i <= 7 ? i : 1, Application.loadedLevel);
            Assert.Equal(i > 7, printed.Contains("scene " + i + " couldn't be loaded: it is not in the build settings"));
        }
    }

    [Fact]
    public void pause_on_the_car_screen_stops_time_until_resume_and_restart_reloads()
    {
        start();
        send("freemodecar", "showpausepanel");
        Assert.True(shown("pausepanel"));
        // With timeScale 0, Engine.Frame adds no scaled time, since deltaTime is seconds times
        // timeScale.
        Assert.Equal(0, Time.timeScale);
        send("resume");
        Assert.False(shown("pausepanel"));
        Assert.Equal(1, Time.timeScale);

        send("showpausepanel", "restart");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(shown("pausepanel") || shown("carselecbtns"));
        Assert.Equal(1, Time.timeScale);
    }
}
