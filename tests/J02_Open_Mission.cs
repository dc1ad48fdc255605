/*
 * Open_Mission's Start clamps OPEN_MISSION to the unlocked MISSION value and sends Set_Mission. It
 * hides the right arrow at the highest unlocked mission and the left arrow at 0. Each arrow press
 * steps by one, saves the new value and sends Set_Mission again.
 */
using UnityEngine;
using Xunit;

public class J02_Open_Mission : World
{
    [Fact]
    public void Start_clamps_to_the_unlocked_mission_and_arrows_step_and_save()
    {
        PlayerPrefs.SetInt("MISSION", 2);
        // A stored 7 above the unlocked 2 is clamped down to 2.
        PlayerPrefs.SetInt("OPEN_MISSION", 7);
        var go = Build("Open Mission", g =>
        {
            var m = g.AddComponent<Open_Mission>();
            m.button_left = Obj("Left"); m.button_right = Obj("Right");
        });
        var got = go.AddComponent<Receiver>();
        var mission = go.GetComponent<Open_Mission>();
        Host.Step();
        Assert.Equal(2, PlayerPrefs.GetInt("OPEN_MISSION"));
        Assert.Equal("Set_Mission:2", got.Got[0]);
        Assert.False(mission.button_right.activeSelf);
        Assert.True(mission.button_left.activeSelf);

        mission.MissionButton_Left();
        mission.MissionButton_Left();
        Assert.Equal(0, PlayerPrefs.GetInt("OPEN_MISSION"));
        Assert.False(mission.button_left.activeSelf);
        Assert.True(mission.button_right.activeSelf);
        mission.MissionButton_Right();
        Assert.Equal(1, PlayerPrefs.GetInt("OPEN_MISSION"));
        // Index 3 holds this press: Start's message is at 0 and the two left presses are at 1 and
        // 2.
        Assert.Equal("Set_Mission:1", got.Got[3]);
    }
}
