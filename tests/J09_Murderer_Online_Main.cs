/*
 * Murderer_Online_Main sets the Facebook label text and the sound toggle on creation. The sound
 * button stores MURDERER_ONLINE_SOUND, swaps the on/off icons and pauses the AudioListener, and
 * resuming the app applies the stored setting again. A navigation button plays the door sound and
 * sends one Move_Scene to the camera after a delay of one to two seconds. Presses made while the
 * door moves are ignored. SNS composes a mail, and three link buttons open URLs.
 */
using UnityEngine;
using Xunit;

public class J09_Murderer_Online_Main : World
{
    [Fact]
    public void Sound_toggle_door_navigation_mail_and_urls()
    {
        var camera = MainCamera();
        var go = Build("Main", g =>
        {
            var m = g.AddComponent<Murderer_Online_Main>();
            m.door = Obj("Door");
            // The door starts at 90 degrees of yaw, the pose the navigation swing starts from.
            m.door.transform.rotation = Quaternion.Euler(0, 90, 0);
            m.door_audio = m.door.AddComponent<AudioSource>();
            m.label_facebook = Obj("Label Facebook").AddComponent<UILabel>();
            m.sound_on_off = new[] { Obj("Sound On"), Obj("Sound Off") };
        });
        var main = go.GetComponent<Murderer_Online_Main>();
        Assert.Equal("You can receive game information if you add us on Facebook", main.label_facebook.text);
        Assert.True(main.sound_on_off[0].activeSelf);

        main.Button_Sound();
        Assert.Equal(1, PlayerPrefs.GetInt("MURDERER_ONLINE_SOUND"));
        Assert.True(main.sound_on_off[1].activeSelf);
        Assert.True(AudioListener.pause);
        AudioListener.pause = false;
        // Resuming with the sound stored as off pauses the listener again.
        Host.Pause(false);
        Assert.True(AudioListener.pause);

        // Only Hunting takes effect; Option and Point Shop arrive while the door swings and are
        // dropped.
        main.Button_Hunting();
        main.Button_Option();
        main.Button_Point_Shop();
        Assert.True(main.door_audio.isPlaying);
        // One second of ten 0.1 s steps is not enough for the move; the next second delivers it.
        Host.Step(0.1f, 10);
        Assert.Empty(camera.Got);
        Host.Step(0.1f, 10);
        Assert.Equal("Move_Scene:Murderer Online Mode", Assert.Single(camera.Got));
        Host.Step(0.1f, 10);
        Assert.Single(camera.Got);
        Assert.DoesNotContain("Move_Scene:Murderer Online Option", camera.Got);

        main.Button_SNS();
        // Element 1 of the first mail is its body text.
        Assert.StartsWith("Murderer Online Download URL", EtceteraAndroid.Mails[0][1]);
        main.Button_Facebook();
        main.Button_BestGames();
        main.Button_Privacy();
        Assert.Equal(3, Host.OpenedUrls.Count);
    }
}
