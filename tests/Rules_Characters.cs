using UnityEngine;
using Xunit;

/// <summary>The role rules J11 rests on: rumble mode forces the killer role, and an unbought pick plays the first killer.</summary>
public class Rules_Characters : World
{
    [Fact]
    public void Rumble_mode_forces_the_killer_role_and_an_unbought_pick_falls_back_to_the_first()
    {
        var camera = MainCamera();
        PlayerPrefs.SetInt("MURDER_ONLINE_GAME_MODE", 1);
        PlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE", 1);
        PlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE_0_CUR", 2);
        var c = Obj("Characters").AddComponent<Murderer_Online_Characters>();
        c.characters = new[] { Obj("Murderers"), Obj("Murderees") };
        c.camera_target_Murderers = new[] { Obj("Female").transform, Obj("Butcher").transform, Obj("Girl").transform };
        c.murderer_need_ponts = new float[] { 0, 300, 900 };
        c.label_need_point = Obj("Need").AddComponent<UILabel>();
        c.button_next = Obj("Next"); c.button_lock = Obj("Lock"); c.button_buy = Obj("Buy");
        c.button_murderer = new[] { Obj("M On"), Obj("M Off") };
        var victims = Obj("Victim Buttons");
        c.button_murderee = new[] { Obj("V On", null, victims), Obj("V Off", null, victims) };
        Host.Step();
        Assert.False(victims.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE"));
        Assert.True(c.button_lock.activeSelf);
        Assert.Equal("SetTarget:Girl", camera.Got[0]);

        c.Button_Next();
        Assert.Equal("Player_Murderer_Female", PlayerPrefs.GetString("PLAYER_CREATE_MURDERER"));
        Assert.Equal("Move_Scene:Murderer Online Test3", camera.Got[1]);
    }
}
