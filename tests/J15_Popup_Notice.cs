/*
 * Popup_Notice and Popup_Notice_Point set their default text when built, and Set_Label replaces
 * it. Yes sends one Move_Scene to the point shop and ignores repeats. No destroys the popup. It
 * also sends the HUD-on message and shows the banner, but only when no Popup_Info object exists.
 */
using UnityEngine;
using Xunit;

public class J15_Popup_Notice : World
{
    [Fact]
    public void Notices_show_default_text_yes_asks_for_the_shop_once_no_restores_unless_stats_are_open()
    {
        var camera = MainCamera();
        Admob.bannerView = new BannerView { visible = false };
        // The third argument tags the object "Popup_Notice", which the final FindWithTag depends
        // on.
        var notice = Build("Popup_Notice", g => g.AddComponent<Popup_Notice>().label = Label(g, "Label"), "Popup_Notice").GetComponent<Popup_Notice>();
        var point = Build("Popup_Notice_Point", g => g.AddComponent<Popup_Notice_Point>().label = Label(g, "Label")).GetComponent<Popup_Notice_Point>();
        Assert.Equal("Would you like to move to the point purchase screen?", notice.label.text);
        Assert.Equal("You do not have enough points. Would you like to move to the point purchase screen?", point.label.text);
        point.SendMessage("Set_Label", "Short of points");
        Assert.Equal("Short of points", point.label.text);

        notice.Button_Yes();
        notice.Button_Yes();
        Assert.Equal(new[] { "Move_Scene:Murderer Online Point Shop" }, camera.Got);

        var stats = Obj("Popup_Info", "Popup_Info");
        // An open Popup_Info keeps No from restoring the HUD; only the point notice is destroyed.
        point.Button_No();
        Assert.Single(camera.Got);
        Assert.Null(GameObject.Find("Popup_Notice_Point"));
        Object.DestroyImmediate(stats);
        // With the stats screen removed, No sends CharacterHUD_SetOnOff:True and shows the banner
        // again.
        notice.Button_No();
        Assert.Equal("CharacterHUD_SetOnOff:True", camera.Got[1]);
        Assert.True(Admob.bannerView.visible);
        Assert.Null(GameObject.FindWithTag("Popup_Notice"));
    }
}
