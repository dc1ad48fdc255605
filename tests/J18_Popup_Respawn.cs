/*
 * Drives Popup_Respawn through the two branches chosen by the REVIVE_TICKET count in PlayerPrefs.
 * With tickets, the popup shows the count out of 10, labels its button OK and hides the review
 * button. Yes then spends one ticket, retags the Ragdoll-layer Player as Ragdoll, sends
 * Create_Player to Master_Join and removes the popup. With no tickets, the button reads RECHARGE
 * and the review button shows and opens one link. Yes then starts the UnityAds component.
 */
using UnityEngine;
using Xunit;

public class J18_Popup_Respawn : World
{
    /// <summary>
    /// A new popup is built for each branch because a successful Yes destroys the old one. The
    /// child paths match the ones Text reads.
    /// </summary>
    static Popup_Respawn Popup()
    {
        var popup = Obj("Popup_Respawn");
        Label(popup, "Label Content");
        Label(Obj("Button YES", null, popup), "Label");
        var respawn = popup.AddComponent<Popup_Respawn>();
        respawn.button_review = Obj("Button Review");
        return respawn;
    }

    static string Text(Popup_Respawn p, string path) { return p.transform.Find(path).GetComponent<UILabel>().text; }

    [Fact]
    public void A_ticket_revives_through_Master_Join_and_none_offers_the_revive_ad()
    {
        PlayerPrefs.SetInt("REVIVE_TICKET", 3);
        var joins = Obj("Master_Join").AddComponent<Receiver>();
        var carcass = Obj("Player", "Player");
        carcass.layer = LayerMask.NameToLayer("Ragdoll");
        var popup = Popup();
        Host.Step();
        Assert.Contains("Revival Order Sheet 3/10", Text(popup, "Label Content"));
        Assert.Equal("OK", Text(popup, "Button YES/Label"));
        Assert.False(popup.button_review.activeSelf);
        popup.Button_Yes();
        // Three tickets before the revive leave two after it.
        Assert.Equal(2, PlayerPrefs.GetInt("REVIVE_TICKET"));
        Assert.Equal("Ragdoll", carcass.tag);
        Assert.Equal(new[] { "Create_Player" }, joins.Got);
        Assert.Null(GameObject.Find("Popup_Respawn"));

        PlayerPrefs.SetInt("REVIVE_TICKET", 0);
        var ads = Obj("UnityAds", "UnityAds").AddComponent<UnityAds>();
        popup = Popup();
        Host.Step();
        Assert.Equal("RECHARGE", Text(popup, "Button YES/Label"));
        Assert.True(popup.button_review.activeSelf);
        popup.Button_Review();
        Assert.Single(Host.OpenedUrls);
        popup.Button_Yes();
        Assert.True(Field<bool>(ads, "start_flag"));
    }
}
