/*
 * Checks that Player_AttacOnOff forwards its attack and crouch messages to the Player-tagged
 * object, looking that object up only when it has no target.
 */
using UnityEngine;
using Xunit;

public class J21_Player_AttacOnOff : World
{
    [Fact]
    public void Attack_finds_the_Player_when_no_target_and_forwards()
    {
        var button = Obj("Button Attack").AddComponent<Player_AttacOnOff>();
        button.AttackOn();   // no Player yet: nothing to forward to
        var player = Obj("Player", "Player").AddComponent<Receiver>();
        // This call sends nothing, because the expected list holds one Crouch_OFF, so only
        // AttackOn performs the lookup.
        button.Crouch_OFF();
        button.AttackOn();
        button.AttackOff();
        button.Crouch_OFF();
        Assert.Equal(new[] { "AttackON", "AttackOFF", "Crouch_OFF" }, player.Got);
    }
}
