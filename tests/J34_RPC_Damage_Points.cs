/*
 * Checks how points reach the Player's RPC_Damage. Set_Tresure adds to
 * MURDERER_ONLINE_PLAYER_POINT, and Set_Death_Point subtracts but stops at zero. A Wild Wolf
 * Guardian's death info grants its points and exp, raises the grade and adds point labels under
 * the HUD root. Net_Show_Hunter puts one popup under the popup root.
 */
using UnityEngine;
using Xunit;

public class J34_RPC_Damage_Points : World
{
    [Fact]
    public void Treasure_death_and_guardian_points_reach_the_player()
    {
        Obj("HUD Root").AddComponent<HUDRoot>();
        Obj("Popup Root").AddComponent<HUDRoot_Popup>();
        var label = Obj("Label Point", "Label_Point").AddComponent<UILabel>();
        var player = Obj("Player", "Player");
        player.AddComponent<RPC_Damage>();
        var guardian = Obj("Wild Wolf Guardian(Clone)").AddComponent<RPC_Damage>();
        guardian.exp = 130;
        guardian.point = 500;
        Host.Step();

        player.SendMessage("Set_Tresure", 7);
        Assert.Equal(7, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        player.SendMessage("Set_Death_Point", -20f);
        // 7 - 20 would be -13, but the total stops at 0.
        Assert.Equal(0, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Assert.Equal("0", label.text);

        guardian.SendMessage("Send_Wild_Guardian_Death_Info");
        // From 0, the guardian's 500 points give 500.
        Assert.Equal(500, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_GRADE"));
        Assert.Equal("500", label.text);
        Assert.Equal(3, HUDRoot.go.transform.childCount);   // three point labels
        guardian.SendMessage("Send_Wild_Guardian_Death_Info");   // 10 left + 130, short of the next level
        Assert.Equal(140, PlayerPrefs.GetFloat("PLAYER_EX"));

        player.SendMessage("Net_Show_Hunter", "Find a treasure chest!");
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);
    }
}
