/*
 * WolfOnline_Select_Wolf picks a breed, coat, server and selection slot, saves each to PlayerPrefs
 * and lights the matching sprites. On a first run, Ok defaults USER_ID, sends the camera to the
 * tutorial and ignores a second press. Once WOLFONLINE_SELECT_WOLF_FIRST_FLAG is set, a new screen
 * restores the saved server and slot, and Ok goes to the chosen breed's map.
 */
using UnityEngine;
using Xunit;

public class J12_WolfOnline_Select_Wolf : World
{
    static WolfOnline_Select_Wolf Screen()
    {
        var s = Obj("Select Wolf").AddComponent<WolfOnline_Select_Wolf>();
        s.wolf = new[] { Obj("Mountain"), Obj("Snow"), Obj("Wild") };
        s.sprite_Blood = new GameObject[6];
        for (int i = 0; i < 6; i++) s.sprite_Blood[i] = Obj("Blood " + i);
        s.Sprite_Select_Focus = new GameObject[4];
        for (int i = 0; i < 4; i++) s.Sprite_Select_Focus[i] = Obj("Focus " + i);
        s.sprite_server_focus = new[] { Obj("World"), Obj("Local") };
        return s;
    }

    [Fact]
    public void Breed_coat_server_and_ok_to_tutorial_or_the_breeds_map()
    {
        var camera = MainCamera();
        var s = Screen();
        Host.Step();
        // The starting breed isn't fixed, so only its range and the matching visible wolf are
        // checked.
        int blood = PlayerPrefs.GetInt("WOLF_BLOOD");
        Assert.InRange(blood, 0, 2);
        Assert.True(s.wolf[blood].activeSelf);
        Assert.True(s.sprite_server_focus[0].activeSelf);

        s.Select_Snow_Wolf();
        // Choosing Snow stores layer "Player_1" and lights blood sprites 1, 3 and 5.
        Assert.Equal("Player_1", PlayerPrefs.GetString("USER_WOLF_LAYER"));
        Assert.Equal(new[] { false, true, false, true, false, true }, System.Array.ConvertAll(s.sprite_Blood, g => g.activeSelf));
        // Slot 2 is saved under WOLF_SELECTE_1, and only focus sprite 2 is lit.
        s.Button_Wolf_Select_2();
        Assert.Equal(2, PlayerPrefs.GetInt("WOLF_SELECTE_1"));
        Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(s.Sprite_Select_Focus, g => g.activeSelf));
        s.Button_Server_Local();
        Assert.Equal(1, PlayerPrefs.GetInt("SERVER_SELECTED"));

        s.Button_Ok();
        // The repeated Ok adds no second move.
        s.Button_Ok();
        Assert.Equal("Unnamed", PlayerPrefs.GetString("USER_ID"));
        Assert.Equal(new[] { "Move_Scene:WolfOnline_Tutorial" }, camera.Got);

        PlayerPrefs.SetInt("WOLFONLINE_SELECT_WOLF_FIRST_FLAG", 1);
        var again = Screen();
        Host.Step();
        // The second screen restores the local server (1) and slot 2 saved by the first screen.
        Assert.True(again.sprite_server_focus[1].activeSelf);
        Assert.True(again.Sprite_Select_Focus[2].activeSelf);
        again.Select_Wild_Wolf();
        again.Button_Ok();
        Assert.Equal("Move_Scene:WolfOnline_Map_Wild", camera.Got[1]);
    }
}
