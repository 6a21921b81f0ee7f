/*
 * Plays levels through the host's commands and checks the timer, coins, finish, pause and
 * triggers. hit TAG sends OnTriggerEnter to the car's scripts with the shown object of that tag,
 * or with a new object of that tag when none is shown. wait runs frames of 1/32 second, which move
 * only scaled time.
 */
using UnityEngine;
using Xunit;

/// <summary>Level play (gameplan, setactive).</summary>
public class levels : play
{
    [Fact]
    public void timer_starts_at_the_scenes_time_and_the_level_fails_3_seconds_after_0()
    {
        PlayerPrefs.SetInt("nissan", 1);
        start();
        send("level6");
        Assert.True(shown("nissan"));
        Assert.Equal("0:45", text("timertext"));
        // 1.5 seconds is 48 frames.
        send("wait 1.5");
        Assert.Equal("0:44", text("timertext"));

        send("wait 44");
        Assert.Equal("0:00", text("timertext"));
        // 2.5 seconds after 0:00 the fail panel is not yet shown; 0.1 more rounds to 3 frames and
        // brings it, with an ad.
        send("wait 2.5");
        Assert.False(shown("lvlfail"));
        Assert.Contains("ad shown", send("wait 0.1"));
        Assert.True(shown("lvlfail"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("nissan"));

        send("key Escape");
        // Escape lasts one frame, since Engine.Frame clears the keys; the test checks that no
        // second ad follows.
        Assert.DoesNotContain("ad shown", send("resume", "wait 3.5"));
    }

    [Fact]
    public void each_scene_has_its_own_start_time()
    {
        foreach (var (scene, time) in new[] { (2, "1:40"), (3, "1:20"), (5, "1:20"), (6, "0:45"), (7, "5:00") })
        {
            start();
            send("level" + scene);
            Assert.Equal(time, text("timertext"));
        }
    }

    [Fact]
    public void coins_hide_play_their_sound_and_add_50_to_the_score_shown()
    {
        PlayerPrefs.SetInt("coins", 100);
        start();
        send("level2");
        Assert.Contains("coinsound plays", send("hit Coins"));
        Assert.False(shown("Coins"));
        // The second hit finds no shown Coins object, so the host makes a new one. Each hit adds
        // 50, so the screen shows 100 + 50 + 50 = 200 while the saved coins stay 100.
        send("hit Coins");
        Assert.Equal("200", text("OnscreenScore"));
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void finish_saves_the_lock_then_completes_with_the_runs_coins_and_goes_on()
    {
        PlayerPrefs.SetInt("coins", 100);
        start();
        send("level2", "hit Coins", "hit com1");
        Assert.Equal(2, PlayerPrefs.GetInt("lock"));
        // 2.9 seconds rounds to 93 frames and 0.2 to 6, so the panel comes at about 3 seconds.
        send("wait 2.9");
        Assert.False(shown("lvlcom1"));
        Assert.Contains("ad shown", send("wait 0.2"));
        Assert.True(shown("lvlcom1"));
        Assert.Equal(0, Time.timeScale);
        // The saved 100 plus the one coin's 50.
        Assert.Equal(150, PlayerPrefs.GetInt("coins"));

        send("nextlevel1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        for (int i = 2; i <= 5; i++)
        {
            send("hit com" + i);
            Assert.Equal(i + 1, PlayerPrefs.GetInt("lock"));
        }
        // The saved lock stays 6 when an earlier finish is hit again.
        send("hit com1");
        Assert.Equal(6, PlayerPrefs.GetInt("lock"));
    }

    [Fact]
    public void pause_in_a_level_shows_its_panel_and_an_ad_and_mainmenu_clears_the_car_choice()
    {
        start();
        send("level2");
        Assert.Contains("ad shown", send("key Escape"));
        Assert.True(shown("pausepanel"));
        // Pausing sets timeScale to 0, so five seconds of frames leave the timer at 1:40.
        send("wait 5");
        Assert.Equal("1:40", text("timertext"));
        send("resume");
        Assert.False(shown("pausepanel"));
        Assert.Equal(1, Time.timeScale);

        Assert.Contains("ad shown", send("showpausepanel"));
        send("restart");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(shown("pausepanel"));

        PlayerPrefs.SetInt("hummer", 1);
        send("mainmenu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("hummer"));
    }

    [Fact]
    public void s1_slows_the_car_and_targets_are_destroyed()
    {
        // speedlow is static and outlives a restart, so the test sets it first.
        gameplan.speedlow = 0;
        start();
        send("level2");
        Assert.Contains("Hit cam", send("hit s1"));
        Assert.Equal(1, gameplan.speedlow);
        Assert.True(shown("rpbs"));

        send("hit target3");
        // Object.Destroy removes the object from Engine.objects, so obj finds nothing.
        Assert.Null(obj("target3"));
        Assert.NotNull(obj("target2"));
    }

    [Fact]
    public void setactive_shows_the_water_again_every_frame()
    {
        start();
        send("level2");
        obj("water").SetActive(false);
        send("wait 0");
        Assert.True(shown("water"));
    }
}
