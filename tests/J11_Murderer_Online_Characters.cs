/*
 * Murderer_Online_Characters browses two lists: murderers, whose unlock costs come from
 * murderer_need_ponts, and victims. The index is saved per list as
 * MURDERER_ONLINE_CHARACTERS_MODE_n_CUR. A locked character shows the lock and its NEED label.
 * Buying with too few points opens at most one point notice, and arrows are blocked while it
 * exists. A purchase deducts the cost and shows Next. Next saves the murderer prefab name and
 * moves scene.
 */
using UnityEngine;
using Xunit;

public class J11_Murderer_Online_Characters : World
{
    /// <summary>The character screen as its scene holds it; the victim buttons share one parent.</summary>
    public static Murderer_Online_Characters Screen()
    {
        // Both victim buttons get the same parent, "Victim Buttons", so the screen can toggle them
        // as a group.
        var c = Obj("Characters").AddComponent<Murderer_Online_Characters>();
        c.characters = new[] { Obj("Murderers"), Obj("Murderees") };
        c.camera_target_Murderers = new[] { Obj("Female").transform, Obj("Butcher").transform, Obj("Girl").transform };
        // Murderer 0 is free, while 1 and 2 cost 300 and 900.
        c.murderer_need_ponts = new float[] { 0, 300, 900 };
        c.camera_target_Murderee = new[] { Obj("Victim 0").transform, Obj("Victim 1").transform };
        c.label_need_point = Obj("Need").AddComponent<UILabel>();
        c.label_player_point = Obj("Points").AddComponent<UILabel>();
        c.button_next = Obj("Next"); c.button_lock = Obj("Lock"); c.button_buy = Obj("Buy");
        c.button_murderer = new[] { Obj("M On"), Obj("M Off") };
        var victims = Obj("Victim Buttons");
        c.button_murderee = new[] { Obj("V On", null, victims), Obj("V Off", null, victims) };
        return c;
    }

    [Fact]
    public void Browse_lock_buy_or_point_notice_and_next_by_game_mode()
    {
        var camera = MainCamera();
        var notice = Host.Prefab("Popup_Notice_Point");
        notice.tag = "Popup_Notice_Point";
        Host.Register("Popup_Notice_Point", notice);
        var c = Screen();
        // The points are set before the first step so Start reads 100.
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", 100);
        Host.Step();
        Assert.True(c.button_next.activeSelf);

        c.Button_Right();
        Assert.True(c.button_lock.activeSelf);
        Assert.Equal("NEED: 300", c.label_need_point.text);
        c.Button_Buy();
        // The second press finds the existing notice and adds none.
        c.Button_Buy();
        Assert.Equal(1, GameObject.FindGameObjectsWithTag("Popup_Notice_Point").Length);
        c.Button_Right();   // blocked while the notice is open
        Assert.Equal(1, PlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE_0_CUR"));

        Object.DestroyImmediate(GameObject.FindWithTag("Popup_Notice_Point"));
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", 500);
        c.Button_Buy();
        // 500 − 300 = 200 points remain after unlocking the butcher.
        Assert.Equal(200, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Assert.Equal("200", c.label_player_point.text);
        Assert.True(c.button_next.activeSelf);
        c.Button_Next();
        Assert.Equal("Player_Murderer_Butcher", PlayerPrefs.GetString("PLAYER_CREATE_MURDERER"));
        Assert.Equal("Move_Scene:Murderer Online Test2", camera.Got[camera.Got.Count - 1]);

        c.Button_Murderee();
        Assert.True(c.characters[1].activeSelf);
        // In the two-victim list, Left from 0 wraps to 1 and aims at "Victim 1".
        c.Button_Left();
        Assert.Equal(1, PlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE_1_CUR"));
        Assert.Equal("SetTarget:Victim 1", camera.Got[camera.Got.Count - 1]);
    }
}
