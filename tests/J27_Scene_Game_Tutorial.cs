/*
 * Extends the Scene_Game from the menu tests with tutorial labels, textures, an attack button and
 * two tutorial objects, then drives the tutorial by messages. Enabled_Attack is ignored until
 * Enabled_Texture_Zoom has moved the step to 2, and after that it advances to 3. Step 3 waits on a
 * timer before moving on, and label texts follow the LANGUAGE preference. Tutorial_Skip ends the
 * tutorial: it sets step 4, enables the radar, hides the labels, shows the attack button and first
 * tutorial object, clears the move texture and removes the skip button.
 */
using UnityEngine;
using Xunit;

public class J27_Scene_Game_Tutorial : World
{
    static Scene_Game Tutorial()
    {
        var game = J26_Scene_Game_Menu.Game();
        game.tutorial_label = new GameObject[12];
        for (int i = 0; i < 12; i++) (game.tutorial_label[i] = Obj("Tutorial " + i)).AddComponent<UILabel>();
        game.texture_Move = Obj("Move").AddComponent<GUITexture>();
        game.texture_Zoom = Obj("Zoom").AddComponent<GUITexture>();
        game.button_Attack = Obj("Button Attack");
        game.button_Attack.SetActive(false);
        game.tutorial = new[] { Obj("Step A"), Obj("Step B") };
        game.tutorial[0].SetActive(false);
        return game;
    }

    /// <summary>
    /// Reads the private tutorial_step field directly.
    /// </summary>
    static int Step(Scene_Game game) { return Field<int>(game, "tutorial_step"); }

    [Fact]
    public void Attack_step_then_timed_steps_with_text_by_language_and_skip()
    {
        MainCamera();
        // LANGUAGE 1 selects the text set whose labels 0 and 10 are checked below.
        PlayerPrefs.SetInt("LANGUAGE", 1);
        var game = Tutorial();
        Host.Step();
        game.SendMessage("Enabled_Attack");
        Assert.Equal(-1, Step(game));   // not before the zoom step
        game.SendMessage("Enabled_Texture_Zoom", true);
        Assert.Equal(2, Step(game));
        game.SendMessage("Enabled_Attack");
        Assert.Equal(3, Step(game));
        Assert.Equal("EAT!", game.tutorial_label[10].GetComponent<UILabel>().text);
        Assert.StartsWith("【画面", game.tutorial_label[0].GetComponent<UILabel>().text);
        Assert.True(game.tutorial_label[3].GetComponent<UILabel>().enabled);
        // A repeated Enabled_Attack during step 3 does not advance the step by itself.
        game.SendMessage("Enabled_Attack");
        Host.Step(1, 5);   // 4 s since the step's first tick
        Assert.Equal(3, Step(game));
        // Two more seconds pass the step's timer and reach step 5, which shows label 4 and the
        // objective label.
        Host.Step(1, 2);
        Assert.Equal(5, Step(game));
        Assert.True(game.tutorial_label[4].GetComponent<UILabel>().enabled);
        Assert.True(game.label_objective.activeSelf);

        var skip = Obj("Button Skip");
        game.Tutorial_Skip();
        Host.Step();
        Assert.Equal(4, Step(game));
        Assert.True(game.GetComponent<RadarSystem>().enabled);
        Assert.False(game.tutorial_label[0].activeSelf);
        Assert.True(game.button_Attack.activeSelf && game.tutorial[0].activeSelf);
        Assert.Equal(0, game.texture_Move.color.a);
        // Unity's overloaded == reports a destroyed object as null, so the skip button was
        // destroyed.
        Assert.True(skip == null);
    }
}
