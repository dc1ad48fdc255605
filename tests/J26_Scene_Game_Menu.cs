/*
 * Builds a Scene_Game with its UI parts and checks the in-game menu. Button_Menu pauses with a
 * timeScale of 0, and Resume restores 1 and closes the menu. Closing the objective panel shows the
 * objective label with its collider off; 3 s later its position tween and collider turn on.
 * ExitGame opens the exit panel and pauses, and ExitGame_Yes unpauses, sends Move_Scene for the
 * main scene and leaves the online session.
 */
using UnityEngine;
using Xunit;

public class J26_Scene_Game_Menu : World
{
    /// <summary>
    /// Shared with the tutorial tests. The objective label starts with its label and tweens
    /// disabled, so the checks can see them switched on.
    /// </summary>
    public static Scene_Game Game()
    {
        var go = Obj("Scene_Game");
        go.AddComponent<RadarSystem>();
        var game = go.AddComponent<Scene_Game>();
        game.gameUI = Obj("Game UI");
        Obj("Joystick", null, game.gameUI).AddComponent<UIJoystick>();
        game.menu_game = Obj("Menu"); game.objective = Obj("Objective"); game.exitGame = Obj("Exit");
        game.label_objective = Obj("Label Objective");
        game.label_objective.AddComponent<UILabel>().enabled = false;
        game.label_objective.AddComponent<TweenPosition>().enabled = false;
        game.label_objective.AddComponent<TweenScale>().enabled = false;
        game.label_objective.AddComponent<BoxCollider>();
        return game;
    }

    [Fact]
    public void Menu_pauses_objective_tweens_after_3_seconds_and_exit_leaves_online()
    {
        var game = Game();
        var moves = game.gameObject.AddComponent<Receiver>();
        var banner = Obj("AdMob");
        Host.Step();
        Assert.False(game.menu_game.activeSelf);
        game.Button_Menu();
        // Button_Menu stops game time completely.
        Assert.Equal(0, Time.timeScale);
        game.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.menu_game.activeSelf);

        game.Button_Objective();
        Assert.True(game.objective.activeSelf);
        game.Button_Objective_Close();
        Assert.True(game.label_objective.GetComponent<UILabel>().enabled);
        // The label is visible right away, but it cannot be clicked until its timer runs.
        Assert.False(game.label_objective.GetComponent<BoxCollider>().enabled);
        // Advances three seconds, the delay before the tween and collider are enabled.
        Host.Step(1, 3);
        Assert.True(game.label_objective.GetComponent<TweenPosition>().enabled);
        Assert.True(game.label_objective.GetComponent<BoxCollider>().enabled);

        game.ExitGame();
        Assert.True(game.exitGame.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.ExitGame_Yes();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Move_Scene:Life Of Black Tiger Scene Main2", moves.Got[0]);
        // ExitGame_Yes also disconnects from the online session, not only changes scene.
        Assert.False(PhotonNetwork.connected);
    }
}
