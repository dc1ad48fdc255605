/*
 * Checks Player_Invisible on a Beauty-layer Player. A press sends InvisibleOn once and counts the
 * remaining seconds on the Count label, presses during the countdown are ignored, and the label
 * hides when time runs out. While the Player is on the Murderer layer, the background, collider
 * and label are hidden, and the background returns when the layer goes back.
 */
using UnityEngine;
using Xunit;

public class J23_Player_Invisible : World
{
    [Fact]
    public void Invisibility_counts_down_on_Beauty_and_is_hidden_on_Murderer()
    {
        var player = Obj("Player", "Player");
        player.layer = LayerMask.NameToLayer("Beauty");
        var got = player.AddComponent<Receiver>();
        var go = Obj("Button Invisible");
        var label = Label(go, "Count");
        var button = go.AddComponent<Player_Invisible>();
        button.background = Obj("Background");
        button._BoxCollider = go.AddComponent<BoxCollider>();
        button.enable_time = 60;
        Host.Step();

        button.JumpOn();
        Host.Step(12.7f);
        // With enable_time 60, about 12.7 s elapsed leaves 47.3, shown as 47.
        Assert.Equal("47", label.text);
        button.JumpOn();   // ignored while running
        Assert.Equal(new[] { "InvisibleOn" }, got.Got);
        // Fifty more seconds run well past the 60 s limit.
        Host.Step(50f);
        Assert.False(label.enabled);

        button.JumpOn();
        player.layer = LayerMask.NameToLayer("Murderer");
        Host.Step();
        Assert.False(button.background.activeSelf);
        Assert.False(button._BoxCollider.enabled);
        Assert.False(label.enabled);
        player.layer = LayerMask.NameToLayer("Beauty");
        Host.Step();
        Assert.True(button.background.activeSelf);
        Assert.False(label.enabled);
    }
}
