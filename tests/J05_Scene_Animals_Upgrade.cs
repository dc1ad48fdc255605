/*
 * Upgrades animal 0's stats on the attack list while holding 20000 points. The status label shows
 * the next level's cost. Attack costs 14800 at Lv1 and 19600 at Lv2. After a successful upgrade
 * the points and the level are saved and result label 1 shows. While it shows, other stat buttons
 * are ignored. It hides after three seconds, and then the labels refresh. A failed upgrade shows
 * result label 0 and spends nothing.
 */
using UnityEngine;
using Xunit;

public class J05_Scene_Animals_Upgrade : World
{
    /// <summary>
    /// Reads the UILabel text on status label i, where 0 is attack and 3 is the points the player
    /// holds.
    /// </summary>
    static string Text(Scene_Animals s, int i) { return s.label_animal_status[i].GetComponent<UILabel>().text; }

    [Fact]
    public void Upgrade_spends_points_by_the_cost_rule_and_the_result_hides_after_3_seconds()
    {
        MainCamera();
        PlayerPrefs.SetInt("GAME_TYPE", 3);
        PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 1);
        PlayerPrefs.SetInt("POINTS_TOTAL", 20000);
        var screen = Scene_Animals_Screen.Build();
        Host.Step();
        Assert.True(screen.button_upgrade.activeSelf);
        screen.Button_Next();
        Assert.True(screen.obj_animal_status.activeSelf);
        Assert.Equal("[ffcc00]ATTACK[-]     [ffaa00]Lv1[-]   [ff0022]14800 point[-]", Text(screen, 0));

        screen.Button_Attack();
        // 20000 − 14800 = 5200 points remain.
        Assert.Equal(5200, PlayerPrefs.GetInt("POINTS_TOTAL"));
        Assert.Equal(1, PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL 00"));
        Assert.True(screen.label_levelupResult[1].activeSelf);
        screen.Button_Defence();   // ignored while the result shows
        // Three one-second steps run out the result's display time.
        Host.Step(1, 3);
        Assert.False(screen.obj_levelup.activeSelf);
        Assert.Equal("[ffcc00]ATTACK[-]     [ffaa00]Lv2[-]   [ff0022]19600 point[-]", Text(screen, 0));
        Assert.Equal("[ddffbb]Your : 5200 point[-]", Text(screen, 3));

        screen.Button_Move();
        Assert.True(screen.label_levelupResult[0].activeSelf);   // 12800 needed, 5200 held
        // Closing the failure result hides the panel and leaves the points untouched.
        screen.Button_LevelUp_Close();
        Assert.False(screen.obj_levelup.activeSelf);
        Assert.Equal(5200, PlayerPrefs.GetInt("POINTS_TOTAL"));
    }
}
