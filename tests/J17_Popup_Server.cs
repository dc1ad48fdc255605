/*
 * Checks that Popup_Server, on its first frame, hides the object named Buttons and shows the
 * update notice, and that Button_Yes opens exactly one store address.
 */
using UnityEngine;
using Xunit;

public class J17_Popup_Server : World
{
    [Fact]
    public void New_version_notice_hides_the_buttons_and_yes_opens_the_store()
    {
        // Buttons is a top-level object, not a child of the popup.
        var buttons = Obj("Buttons");
        var popup = Obj("Popup_Server");
        var label = Label(popup, "Label Content");
        var server = popup.AddComponent<Popup_Server>();
        Host.Step();
        Assert.False(buttons.activeSelf);
        Assert.Equal("A new version is available now. Please update your application.", label.text);
        server.Button_Yes();
        Assert.Equal(new[] { "market://details?id=com.lanmeVan.MurdererOnline" }, Host.OpenedUrls);
    }
}
