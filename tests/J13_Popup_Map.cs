/*
 * Popup_Map hides the banner ad on start. The button for the loaded map does nothing, the first
 * other map button sends one Move_Scene, and later map buttons are ignored. Close sends the HUD-on
 * message, shows the banner and removes the popup.
 */
using UnityEngine;
using Xunit;

public class J13_Popup_Map : World
{
    [Fact]
    public void Map_buttons_ask_once_skip_the_current_map_and_close_restores_the_hud()
    {
        var camera = MainCamera();
        // With Snow loaded, Button_Snowstorm is the current map and sends nothing.
        Application.loadedLevelName = "WolfOnline_Map_Snow";
        Admob.bannerView = new BannerView();
        var map = Obj("Popup_Map", "Popup_Map").AddComponent<Popup_Map>();
        Host.Step();
        Assert.False(Admob.bannerView.visible);

        map.Button_Snowstorm();
        Assert.Empty(camera.Got);
        map.Button_Wildland();
        map.Button_Home();
        Assert.Equal(new[] { "Move_Scene:WolfOnline_Map_Wild" }, camera.Got);

        map.Button_Close();
        Assert.Equal("CharacterHUD_SetOnOff:True", camera.Got[1]);
        Assert.True(Admob.bannerView.visible);
        Assert.Null(GameObject.FindWithTag("Popup_Map"));
    }
}
