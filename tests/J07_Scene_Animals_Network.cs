/*
 * Button_Next on the attack list writes USER_ID as "Unnamed" when none is set and keeps an id
 * already stored. It saves the chosen animal as PLAYER_ANIMAL and asks for the network test scene.
 */
using UnityEngine;
using Xunit;

public class J07_Scene_Animals_Network : World
{
    [Fact]
    public void Next_defaults_the_user_id_stores_the_animal_and_asks_for_the_network_scene()
    {
        MainCamera();
        PlayerPrefs.SetInt("GAME_TYPE", 2);
        PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 1);
        PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", 1);
        var screen = Scene_Animals_Screen.Build();
        var moves = screen.gameObject.AddComponent<Receiver>();
        Host.Step();
        screen.Button_Next();
        Assert.Equal("Unnamed", PlayerPrefs.GetString("USER_ID"));
        Assert.Equal("Animal 1 Player", PlayerPrefs.GetString("PLAYER_ANIMAL"));
        Assert.Contains("Move_Scene:Life Of Black Tiger Scene Network Test", moves.Got);

        PlayerPrefs.SetString("USER_ID", "Hunter");
        screen.Button_Animals_Left();
        screen.Button_Next();
        Assert.Equal("Hunter", PlayerPrefs.GetString("USER_ID"));
        // For animal 0 the stored name gains a leading digit from 0 to 4, so only that range is
        // checked.
        Assert.Matches("^[0-4]Animal 0 Player$", PlayerPrefs.GetString("PLAYER_ANIMAL"));
    }
}
