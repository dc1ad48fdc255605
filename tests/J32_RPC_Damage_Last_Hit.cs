/*
 * Checks the kill reward path of RPC_Damage. A 100-damage hit kills a deer whose RPC_Damage
 * carries 130 exp and 50 points. The hunter gains those points in PlayerPrefs and on the point
 * label, plus a kill, a grade, the leftover exp and a point popup, and the camera turns to the
 * Player. A direct Net_Last_Damage_Hunter RPC then counts an assist, an alive kill and a second
 * kill.
 */
using UnityEngine;
using Xunit;

public class J32_RPC_Damage_Last_Hit : World
{
    [Fact]
    public void The_hunter_gets_points_exp_kill_and_levels_up_and_the_camera_turns_to_him()
    {
        var camera = MainCamera();
        Obj("HUD Root").AddComponent<HUDRoot>();
        var label = Obj("Label Point", "Label_Point").AddComponent<UILabel>();
        var hunter = Obj("Player", "Player");
        hunter.AddComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
        // Matches the deer's health, so a single hit is a last hit.
        hunter.AddComponent<RPC_Damage>().damage = 100;
        Host.Register("Deer Ragdoll", Host.Prefab("Deer Ragdoll"));
        var deer = Animal("Deer");
        deer.AddComponent<Attack_Animals>().ragdoll = Host.Prefab("Deer Ragdoll");
        var reward = deer.AddComponent<RPC_Damage>();
        reward.exp = 130;
        reward.point = 50;
        Host.Step();

        hunter.SendMessage("Send_Damage", deer);
        Assert.Equal(50, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_KILL"));
        Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_GRADE"));   // 130 exp over the 120 that grade 1 needs
        // 130 minus the 120 spent on the grade leaves 10 exp.
        Assert.Equal(10, PlayerPrefs.GetFloat("PLAYER_EX"));
        Assert.Equal("50", label.text);
        Assert.Equal("Set_Camera_Target:Player", camera.Got[0]);
        Assert.NotNull(GameObject.Find("Popup_Label_Point(Clone)"));

        var view = hunter.GetComponent<PhotonView>();
        view.RPC("Net_Last_Damage_Hunter", PhotonNetwork.player, 0f, 0f, "Player", LayerMask.NameToLayer("Beauty"));
        Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_ASSIST"));
        Assert.Equal(1, PlayerPrefs.GetInt("ALIVE_KILL_COUNT"));
        Assert.Equal(2, PlayerPrefs.GetInt("PLAYER_KILL"));
    }
}
