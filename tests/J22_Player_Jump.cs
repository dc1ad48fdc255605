/*
 * Checks that Player_Jump sends JumpOn to the Player it finds when it has no target, and that a
 * SetTarget message redirects later jumps. Each receiver must get exactly one JumpOn.
 */
using UnityEngine;
using Xunit;

public class J22_Player_Jump : World
{
    [Fact]
    public void Jump_finds_the_Player_when_no_target_and_forwards()
    {
        var button = Obj("Button Jump").AddComponent<Player_Jump>();
        button.JumpOn();   // no Player yet: nothing to forward to
        var player = Obj("Player", "Player").AddComponent<Receiver>();
        button.JumpOn();
        var other = Obj("Other").AddComponent<Receiver>();
        button.SendMessage("SetTarget", other.gameObject);
        button.JumpOn();
        Assert.Equal(new[] { "JumpOn" }, player.Got);
        Assert.Equal(new[] { "JumpOn" }, other.Got);
    }
}
