/*
 * Checks what RPC_Damage loads from PlayerPrefs on its first frame: the point label text, the
 * grade from stored exp, the grade text on the Player's name plate, its exp and point rewards
 * scaled by the multipliers, and ALIVE_KILL_COUNT reset to 0. An object named Dragon High(Clone)
 * gets boss rewards set from the stored values.
 */
using UnityEngine;
using Xunit;

public class J33_RPC_Damage_Start : World
{
    [Fact]
    public void Player_loads_its_data_labels_and_bonuses_and_bosses_their_rewards()
    {
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", 1234.5f);
        PlayerPrefs.SetFloat("PLAYER_EX", 130);
        PlayerPrefs.SetInt("GRADE_MULTIPLY_EXP", 2);
        PlayerPrefs.SetInt("EXP_MULTIPLY", 2);
        PlayerPrefs.SetInt("POINT_MULTIPLY", 3);
        PlayerPrefs.SetInt("EFFECT_WOLF_FIRE", 2);
        PlayerPrefs.SetInt("DRAGON_POINT", 300);
        PlayerPrefs.SetInt("ALIVE_KILL_COUNT", 4);
        var label = Obj("Label Point", "Label_Point").AddComponent<UILabel>();
        var player = Obj("Player", "Player");
        var chat = Obj("Name Plate", null, player).AddComponent<ChatParticipant>();
        chat.hudText_Grade = Obj("Grade").AddComponent<UILabel>();
        var rpc = player.AddComponent<RPC_Damage>();
        var dragon = Obj("Dragon High(Clone)").AddComponent<RPC_Damage>();
        Host.Step();

        Assert.Equal("1234.5", label.text);
        // 130 stored exp is enough for grade 1.
        Assert.Equal(1, rpc.player_grade);
        Assert.Equal("FighterLv01", chat.hudText_Grade.text);
        Assert.Equal(6, rpc.exp);     // (1 + grade 1 x 2) x 2
        Assert.Equal(3, rpc.point);   // 1 x 3
        // Was 4 before the first frame.
        Assert.Equal(0, PlayerPrefs.GetInt("ALIVE_KILL_COUNT"));
        Assert.Equal(900, dragon.point);
        Assert.Equal(2, dragon.exp);
    }
}
