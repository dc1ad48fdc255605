/*
 * Checks what Scene_Main writes to PlayerPrefs on its first frame under a Korean UI culture, and
 * that a second launch keeps values already stored. Each of the four mode buttons stores its index
 * as GAME_TYPE and sends a Move_Scene message, which the Receiver on the same object records. The
 * two store buttons open fixed URLs.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class J01_Scene_Main : World
{
    [Fact]
    public void Start_writes_defaults_and_mode_buttons_store_the_game_type()
    {
        // The culture is set before Start runs, and under ko-KR Start stores SYSTEMLANGUAGE as 1.
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        var main = Obj("Scene Main");
        var moves = main.AddComponent<Receiver>();
        main.AddComponent<Scene_Main>();
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_ANIMALS_FOCUS"));
        Assert.Equal(18, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK"));
        Assert.Equal(1, PlayerPrefs.GetInt("SYSTEMLANGUAGE"));

        // a later launch keeps what the user picked
        PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 0);
        PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", 7);
        // This second Scene_Main lives on a new object, so its messages never reach the moves
        // receiver.
        Obj("Scene Main").AddComponent<Scene_Main>();
        Host.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("SELECT_ANIMALS_FOCUS"));
        Assert.Equal(7, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK"));

        string[] buttons = { "Button_LifeStory", "Button_Open_Mission", "Button_Open_Hunt_Animals", "Button_Animals_Status" };
        string[] scenes = { "Scene Mission", "Scene Open Mission", "Scene Open Hunt Animals", "Scene Animals" };
        // Got[type] lines up with the button index only because Start sent moves nothing, so the
        // first button's message sits at 0.
        for (int type = 0; type < 4; type++)
        {
            main.SendMessage(buttons[type]);
            Assert.Equal(type, PlayerPrefs.GetInt("GAME_TYPE"));
            Assert.Equal("Move_Scene:" + scenes[type], moves.Got[type]);
        }

        main.SendMessage("Button_More");
        main.SendMessage("Button_Apple");
        Assert.Equal(new[] { "itms-apps://itunes.com/apps/selvilio", "itms-apps://itunes.com/apps/LifeOfWolf2014" }, Host.OpenedUrls);
    }
}
