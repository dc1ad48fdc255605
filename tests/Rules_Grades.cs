/*
 * Calls RPC_Damage's grade rules directly: the grade text and the level-up loop that runs on its
 * first step.
 */
using UnityEngine;
using Xunit;

/// <summary>The grade rules that J32-J34 rest on: grade text and the level-up cap.</summary>
public class Rules_Grades : World
{
    [Fact]
    public void Grade_text_repeats_the_level_by_its_place_in_the_group_of_five()
    {
        var rpc = Obj("Player").AddComponent<RPC_Damage>();
        // Grade 0 gives an empty string. Otherwise the level is (grade - 1) / 5 + 1, repeated
        // (grade - 1) % 5 + 1 times: 6 gives one Lv02, 10 gives five Lv02, and 12 gives two Lv03.
        Assert.Equal("", rpc.Set_LevelUP_Text());
        rpc.player_grade = 6;
        Assert.Equal("Lv02", rpc.Set_LevelUP_Text());
        rpc.player_grade = 10;
        Assert.Equal("Lv02Lv02Lv02Lv02Lv02", rpc.Set_LevelUP_Text());
        // With EFFECT_WOLF_FIRE at 2, the text gains the prefix Fighter.
        PlayerPrefs.SetInt("EFFECT_WOLF_FIRE", 2);
        rpc.player_grade = 12;
        Assert.Equal("FighterLv03Lv03", rpc.Set_LevelUP_Text());
    }

    [Fact]
    public void Level_up_stops_at_grade_75_and_keeps_the_rest_of_the_exp()
    {
        PlayerPrefs.SetInt("PLAYER_GRADE", 74);
        PlayerPrefs.SetFloat("PLAYER_EX", 10000000);
        var rpc = Obj("Player", "Player").AddComponent<RPC_Damage>();
        Host.Step();
        // From 74 the loop climbs to 75 and stops there, although much exp is left; only 3 ×
        // (4·75³ + 5·75² + 25·75 + 6) is taken.
        Assert.Equal(75, PlayerPrefs.GetInt("PLAYER_GRADE"));
        Assert.Equal(10000000 - 3 * (4 * 75 * 75 * 75 + 5 * 75 * 75 + 25 * 75 + 6), PlayerPrefs.GetFloat("PLAYER_EX"));
    }
}
