/*
 * Builds the J11 character screen with game mode 1 and a stored killer pick of 2. After one frame,
 * the victim buttons should be hidden, the mode pref reset to 0 and the lock shown; Next should
 * then store the first killer and change scene.
 */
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
        var c = J11_Murderer_Online_Characters.Screen();
        var victims = c.button_murderee[0].transform.parent.gameObject;
        // One frame must pass before the screen's changes to these prefs and objects can be
        // checked.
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
