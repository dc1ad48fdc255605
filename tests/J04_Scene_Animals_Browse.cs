/*
 * Browses Scene_Animals over two lists. The escape list runs from 19 to 25, and
 * Button_Animals_Left on 19 wraps to 25. The attack list ends at 18, and Left on 0 wraps to 18.
 * The screen spawns a preview of the current animal and sets the camera distance. Its buttons
 * follow ownership: escape animals play freely, animal 18 stays locked until END_FLAG, and animal
 * 5 shows buy and Facebook until animal_05 holds 2.
 */
using UnityEngine;
using Xunit;

public class J04_Scene_Animals_Browse : World
{
    [Fact]
    public void Escape_and_attack_lists_wrap_keep_positions_and_show_buttons_by_ownership()
    {
        var camera = MainCamera();
        PlayerPrefs.SetInt("GAME_TYPE", 2);
        PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 0);
        // 40 lies beyond the attack list's last index, 18, and reads 0 once that list gets the
        // focus.
        PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", 40);
        PlayerPrefs.SetInt("NETWORK", 1);
        var preview = Host.Prefab("Animal 19");
        // The preview is registered under the name the screen loads, so its instance appears as
        // "Animal 19(Clone)".
        Host.Register("Animal 19", preview);
        var screen = Scene_Animals_Screen.Build();
        Host.Step();
        Assert.Equal(19, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR"));
        Assert.Contains("SetDistance:1", camera.Got);
        Assert.NotNull(GameObject.Find("Animal 19(Clone)"));
        Assert.True(screen.button_play.activeSelf);   // the escape animals are free

        screen.Button_Animals_Left();
        Assert.Equal(25, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ESCAPE"));
        // The old preview is gone only after a step, so its removal is deferred to the frame.
        Host.Step();
        Assert.Null(GameObject.Find("Animal 19(Clone)"));
        screen.Button_Animals_Right();
        Assert.Equal(19, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ESCAPE"));

        screen.Button_Attack_Animals();
        Assert.Equal(0, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK"));
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_ANIMALS_FOCUS"));
        screen.Button_Animals_Left();
        Assert.Equal(18, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK"));
        Assert.True(screen.button_lock.activeSelf);   // black tiger: END_FLAG not set
        Assert.True(screen.label_blackTiger.activeSelf);
        PlayerPrefs.SetInt("END_FLAG", 1);
        // Leaving 18 and coming back makes the interface read END_FLAG again.
        screen.Button_Animals_Right();
        screen.Button_Animals_Left();
        Assert.False(screen.button_lock.activeSelf);
        Assert.True(screen.button_play.activeSelf);

        for (int i = 0; i < 6; i++) screen.Button_Animals_Right();   // 18 wraps to 0, then on to 5
        Assert.True(screen.button_buy.activeSelf);
        Assert.True(screen.button_facebook.activeSelf);
        // A value of 2 marks the animal as owned, the same value a completed purchase writes in
        // J06.
        PlayerPrefs.SetInt("animal_05", 2);
        screen.Set_Interface();
        Assert.False(screen.button_buy.activeSelf);
    }
}
