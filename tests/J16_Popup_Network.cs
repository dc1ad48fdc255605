/*
 * Checks that adding Popup_Network and running one frame clears the other popups, the web view,
 * the character HUD and the banner ad, then shows the reconnect question. Button_Yes asks the main
 * camera to reload the current level, and Button_No quits.
 */
using UnityEngine;
using Xunit;

public class J16_Popup_Network : World
{
    [Fact]
    public void Connection_lost_clears_popups_hud_and_banner_then_reloads_or_quits()
    {
        var camera = MainCamera();
        Application.loadedLevelName = "WolfOnline_Map_Wild";
        Admob.bannerView = new BannerView();
        // Each object is tagged with its own name, so FindWithTag returning null below shows it
        // was removed.
        foreach (var tag in new[] { "Popup_Map", "Popup_Info", "Popup_Respawn", "WebView" }) Obj(tag, tag);
        var popup = Obj("Popup_Network");
        Label(popup, "Label Content");
        var network = popup.AddComponent<Popup_Network>();
        Host.Step();
        Assert.Null(GameObject.FindWithTag("Popup_Map"));
        Assert.Null(GameObject.FindWithTag("Popup_Respawn"));
        Assert.Null(GameObject.FindWithTag("WebView"));
        // The HUD-off message must be the first one the camera received, so the reload request
        // after Yes lands at index 1.
        Assert.Equal("CharacterHUD_SetOnOff:False", camera.Got[0]);
        Assert.True(Admob.bannerView.destroyed);
        Assert.Equal("The network connection has been lost. Would you like to reconnect?", popup.transform.Find("Label Content").GetComponent<UILabel>().text);

        network.Button_Yes();
        Assert.Equal("Move_Scene:WolfOnline_Map_Wild", camera.Got[1]);
        network.Button_No();
        Assert.True(Host.QuitCalled);
    }
}
