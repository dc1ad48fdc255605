/*
 * Scene_Network_Option sets itself up before the first step. It maps MASTER_SERVER to the checked
 * toggle and Photon's server address, and fills the language popup with seven items set to the
 * stored LANGUAGE. A region button saves its index and reconnects to that region. The language
 * button saves the popup's value. Back disconnects and moves to the main scene. Pausing or
 * quitting the app drops the connection.
 */
using UnityEngine;
using Xunit;

public class J08_Scene_Network_Option : World
{
    [Fact]
    public void Region_and_language_are_saved_and_the_connection_follows()
    {
        // Index 2 selects toggle 2 and the US address, and index 1 (saved by Button_EU) selects
        // the EU address.
        PlayerPrefs.SetInt("MASTER_SERVER", 2);
        PlayerPrefs.SetString("LANGUAGE", "Korean");
        var go = Build("Option", g =>
        {
            var o = g.AddComponent<Scene_Network_Option>();
            o.toggle = new UIToggle[4];
            for (int i = 0; i < 4; i++) o.toggle[i] = Obj("Toggle " + i).AddComponent<UIToggle>();
            o.label = Obj("Label").AddComponent<UILabel>();
            o.popupList = Obj("Languages").AddComponent<UIPopupList>();
        });
        var option = go.GetComponent<Scene_Network_Option>();
        var moves = go.AddComponent<Receiver>();
        Assert.True(option.toggle[2].startsActive);
        Assert.Equal("app-us.exitgamescloud.com:5055", PhotonNetwork.ServerAddress);
        Assert.Equal(7, option.popupList.items.Count);
        Assert.Equal("Korean", option.popupList.value);
        Host.Step();
        // Once connected after the first step, the label shows the user count.
        Assert.Equal("Connection Total User: 0", option.label.text);

        option.Button_EU();
        Host.Step();   // the connect waits for the disconnect to complete
        Assert.True(PhotonNetwork.connected);
        Assert.Equal(1, PlayerPrefs.GetInt("MASTER_SERVER"));
        Assert.Equal("app-eu.exitgamescloud.com:5055", PhotonNetwork.ServerAddress);
        option.popupList.value = "French";
        option.Button_Select_Languge();
        Assert.Equal("French", PlayerPrefs.GetString("LANGUAGE"));

        option.Button_Back();
        Host.Step();
        // After Back, the label reports the disconnected status instead of a count.
        Assert.Equal("Connection status: Disconnected", option.label.text);
        Assert.Equal("Move_Scene:Life Of Black Tiger Scene Main2", moves.Got[0]);
        // Japan connects; pausing must then leave Photon disconnected, and quitting does the same
        // after US.
        option.Button_Japan();
        Host.Pause(true);
        Assert.False(PhotonNetwork.connected);
        option.Button_US();
        Host.Quit();
        Assert.False(PhotonNetwork.connected);
    }
}
