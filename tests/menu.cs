/*
 * Checks the main menu and its camera: sound and lock choices read back from the save, the quit
 * dialog, scene loads by button and the screen panels. start builds the menu from scratch on the
 * test's save file, so a value seen after a second start came from the save.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The main menu (mainmenu) and the menu camera and screens (rotcam).</summary>
public class menu : play
{
    [Fact]
    public void sound_choice_is_saved_and_restored_when_the_menu_starts_again()
    {
        start();
        send("soundOnButtonMethod");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(shown("soundOff"));
        Assert.False(shown("soundOn"));

        // Engine.Start sets the volume back to 1, so the 0 seen here is restored from the save.
        start();
        Assert.Equal(0, AudioListener.volume);
        Assert.False(shown("soundOn"));

        send("soundOffButtonMethod");
        start();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(shown("soundOn"));
        Assert.False(shown("soundOff"));
    }

    [Fact]
    public void saved_lock_hides_the_level_locks_up_to_it_and_other_values_hide_none()
    {
        foreach (var (saved, opened) in new[] { (3, 2), (6, 5), (7, 0), (0, 0) })
        {
            PlayerPrefs.SetInt("lock", saved);
            start();
            // Lock i is hidden when i is at most saved − 1. Saved 3 hides lock2 and lock3, and 7
            // and 0 hide none.
            for (int i = 2; i <= 6; i++) Assert.Equal(i > opened + 1, shown("lock" + i));
        }
    }

    [Fact]
    public void escape_and_exit_open_the_quit_dialog_with_an_ad_no_closes_it_and_yes_quits()
    {
        start();
        Assert.Contains("ad shown", send("key Escape"));
        Assert.True(shown("quitdialog"));
        Assert.False(shown("soundOn"));
        Assert.False(shown("soundOff"));

        // Keys last one frame, so a second Escape is a new press, and it closes the dialog.
        send("key Escape");
        Assert.False(shown("quitdialog"));
        Assert.True(shown("soundOn"));
        Assert.False(shown("soundOff"));

        send("key Escape", "no");
        Assert.False(shown("quitdialog"));
        Assert.True(shown("soundOn"));

        Assert.Contains("ad shown", send("exit"));
        Assert.True(shown("quitdialog"));
        send("yes");
        // Engine.quit ends the read loop in Main.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void buttons_load_scenes_by_name_and_moregames_opens_the_store()
    {
        start();
        foreach (var (button, scene) in new[] { ("play", 2), ("nextlevel", 2), ("nextlevel1", 3), ("nextlevel2", 4), ("nextlevel3", 5), ("nextlevel4", 6), ("menu", 1) })
        {
            // Each load is asked for in the button's call and done in the frame that follows,
            // within the same send.
            send(button);
            Assert.Equal(scene, Application.loadedLevel);
        }
        Assert.Contains("open https://play.google.com/store/apps/dev?id=DEVELOPER_ID", send("moregames"));
    }

    [Fact]
    public void camera_faces_its_target_and_circles_it_at_20_degrees_a_second_showing_the_saved_coins()
    {
        PlayerPrefs.SetInt("coins", 1234);
        start();
        Transform cam = obj("livecam").transform, target = obj("target").transform;
        Vector3 before = cam.position - target.position;

        // 4.5 seconds is 144 frames. At 20 degrees a second the camera turns 90 degrees about the
        // target, keeping its distance and facing it.
        send("wait 4.5");
        Vector3 after = cam.position - target.position;
        double turned = (Math.Atan2(after.x, after.z) - Math.Atan2(before.x, before.z)) * 180 / Math.PI;
        Assert.Equal(90, turned, 1);
        Assert.Equal(Vector3.Dot(before, before), Vector3.Dot(after, after), 2);
        Assert.Equal(1, Vector3.Dot(cam.forward, (target.position - cam.position).normalized), 3);
        Assert.Equal("1234", text("scorecoins"));
    }

    [Fact]
    public void screen_buttons_show_and_hide_their_panels()
    {
        start();
        send("selectionscreen");
        Assert.True(shown("mainbg"));
        Assert.False(shown("livecam") || shown("play"));

        send("backbtn2");
        Assert.True(shown("livecam") && shown("play"));
        Assert.False(shown("mainbg") || shown("cam2"));

        send("levelselection");
        Assert.True(shown("level"));
        Assert.False(shown("play"));
        send("backbtn");
        Assert.False(shown("level"));

        // freemodecar swaps the circling camera for cam2 and the car screen.
        send("freemodecar");
        Assert.True(shown("carselecbtns") && shown("cam2"));
        Assert.False(shown("livecam") || shown("mainbg"));
    }
}
