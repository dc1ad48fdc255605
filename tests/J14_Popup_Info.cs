/*
 * Popup_Info sits under the popup root and fills thirteen child labels with saved stats, points,
 * stat levels with their costs, and the device id. A stat button with enough points deducts the
 * cost, raises the level, sends SetStatus to the player, plays a sound and adds a toast under the
 * root. Without enough points it opens a single notice. While the notice exists, stat buttons and
 * Close do nothing. Closing then destroys the screen, turns the HUD on and shows the banner.
 */
using UnityEngine;
using Xunit;

public class J14_Popup_Info : World
{
    /// <summary>
    /// The screen finds each label as a child by exactly these names.
    /// </summary>
    public static readonly string[] Labels = {
        "Label User Kill", "Label User Death", "Label User Assist", "Label User Point",
        "Label Attack Level Point", "Label Defence Level Point", "Label Speed Level Point", "Label Strength Level Point",
        "Label Attack Level", "Label Defence Level", "Label Speed Level", "Label Strength Level", "Label DeviceID" };

    static Popup_Info Screen()
    {
        // The popup screen is parented under this root, so the root's remaining children are
        // toasts.
        var root = Obj("UI Root");
        root.AddComponent<HUDRoot_Popup>();
        var screen = Obj("Popup_Info", "Popup_Info", root);
        foreach (var name in Labels) Label(screen, name);
        screen.AddComponent<AudioSource>();
        return screen.AddComponent<Popup_Info>();
    }

    static string Text(Popup_Info info, string label) { return info.transform.Find(label).GetComponent<UILabel>().text; }

    [Fact]
    public void Stat_buttons_spend_points_by_the_cost_rule_and_notices_block()
    {
        var camera = MainCamera();
        var player = Obj("Player", "Player");
        var playerReceiver = player.AddComponent<Receiver>();
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", 5000);
        PlayerPrefs.SetInt("PLAYER_KILL", 7);
        Admob.bannerView = new BannerView { visible = false };
        var notice = Host.Prefab("Popup_Notice");
        notice.tag = "Popup_Notice";
        Host.Register("Popup_Notice", notice);
        var info = Screen();
        Host.Step();

        Assert.Equal("7", Text(info, "Label User Kill"));
        Assert.Equal("5000", Text(info, "Label User Point"));
        // Attack at Lv1 costs 1480; 5000 − 1480 = 3520 remains after the upgrade, and Lv2 then
        // costs 1960.
        Assert.Equal("1480", Text(info, "Label Attack Level Point"));
        Assert.Equal("Lv.1", Text(info, "Label Attack Level"));
        Assert.StartsWith("ID ", Text(info, "Label DeviceID"));

        info.Button_Attack();
        Assert.Equal(3520f, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Assert.Equal("Lv.2", Text(info, "Label Attack Level"));
        Assert.Equal("1960", Text(info, "Label Attack Level Point"));
        Assert.Contains("SetStatus", playerReceiver.Got);
        Assert.True(info.audio.isPlaying);
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount - 1);   // the toast, beside the screen

        // 100 points is below the defence cost, so the level stays 0 and a notice opens.
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", 100);
        info.Button_Defence();
        Assert.Equal(0, PlayerPrefs.GetInt("STATUS_LEVEL_1"));
        Assert.NotNull(GameObject.FindWithTag("Popup_Notice"));
        // With the notice open, Speed adds no second notice and Close keeps the screen.
        info.Button_Speed();
        info.Button_Close();
        Assert.Equal(1, GameObject.FindGameObjectsWithTag("Popup_Notice").Length);
        Assert.NotNull(GameObject.Find("Popup_Info"));

        Object.DestroyImmediate(GameObject.FindWithTag("Popup_Notice"));
        // With the notice gone, Close goes through.
        info.Button_Close();
        Assert.Null(GameObject.Find("Popup_Info"));
        Assert.Contains("CharacterHUD_SetOnOff:True", camera.Got);
        Assert.True(Admob.bannerView.visible);
    }
}
