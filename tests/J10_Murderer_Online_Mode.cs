/*
 * Murderer_Online_Mode starts in murderer mode. Each mode button saves 0 or 1 as
 * MURDER_ONLINE_GAME_MODE, shows the matching on/off halves of both button pairs and sends
 * SetTarget for that mode's camera target. Next, Back and Point Shop each send one Move_Scene to
 * the camera.
 */
using UnityEngine;
using Xunit;

public class J10_Murderer_Online_Mode : World
{
    [Fact]
    public void Mode_buttons_store_the_mode_swap_looks_and_aim_the_camera()
    {
        var camera = MainCamera();
        var mode = Obj("Mode").AddComponent<Murderer_Online_Mode>();
        mode.button_murderer = new[] { Obj("Murderer On"), Obj("Murderer Off") };
        mode.button_rumble = new[] { Obj("Rumble On"), Obj("Rumble Off") };
        mode.camera_target = new[] { Obj("Target Murderer").transform, Obj("Target Rumble").transform };
        Host.Step();
        Assert.True(mode.button_murderer[0].activeSelf);
        Assert.False(mode.button_rumble[0].activeSelf);
        Assert.Equal("SetTarget:Target Murderer", camera.Got[0]);

        mode.Button_Murderer_Rumble_Mode();
        Assert.Equal(1, PlayerPrefs.GetInt("MURDER_ONLINE_GAME_MODE"));
        Assert.True(mode.button_rumble[0].activeSelf);
        Assert.True(mode.button_murderer[1].activeSelf);
        Assert.Equal("SetTarget:Target Rumble", camera.Got[1]);
        mode.Button_Murder_Mode();
        Assert.Equal(0, PlayerPrefs.GetInt("MURDER_ONLINE_GAME_MODE"));

        mode.Button_Next();
        mode.Button_Back();
        mode.Button_Point_Shop();
        // The first three messages are the SetTargets from Start, rumble and murder mode. The next
        // three are the scene moves.
        Assert.Equal(new[] { "Move_Scene:Murderer Online Characters", "Move_Scene:Murderer Online Main", "Move_Scene:Murderer Online Point Shop" }, camera.Got.GetRange(3, 3));
    }
}
