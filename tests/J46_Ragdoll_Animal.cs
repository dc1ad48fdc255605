/*
 * On its first step Ragdoll_Animal plays its clip and sets the spine's rigidbody moving; a body
 * that cannot be eaten is gone a little after 10 s. An edible body stays while the player is near
 * and is removed once moved to z = 31. Start_Destroy on an edible body sends Set_HP 10 to the
 * player, adds one to playerChecks on the AIBehaviors and destroys the body in the next step. On
 * an object tagged Player the component removes itself before setting up sound or motion.
 */
using UnityEngine;
using Xunit;

public class J46_Ragdoll_Animal : World
{
    /// <summary>
    /// The child Rigidbody is the one the component pushes; eat_flag chooses between despawning and
    /// being eaten.
    /// </summary>
    static Ragdoll_Animal Body(bool eat)
    {
        var go = Obj("Deer Body");
        Obj("Spine", null, go).AddComponent<Rigidbody>();
        var body = go.AddComponent<Ragdoll_Animal>();
        body.clip = new AudioClip { name = "fall" };
        body.eat_flag = eat;
        return body;
    }

    [Fact]
    public void Body_is_pushed_and_sounds_then_despawns_or_is_eaten()
    {
        var player = Obj("Player", "Player").AddComponent<Receiver>();
        var ai = Obj("Wolf AI");
        ai.AddComponent<AIBehaviors>();
        var body = Body(false);
        Host.Step();
        Assert.True(body.audio.isPlaying);
        Assert.NotEqual(Vector3.zero, body.GetComponentInChildren<Rigidbody>().velocity);
        Host.Step(10);
        Host.Step();
        Assert.True(body == null);

        var edible = Body(true);
        Host.Step();
        // After 61 s the edible body still exists because the player at the origin is close to it.
        Host.Step(61);
        Assert.False(edible == null);   // the player is near
        edible.transform.position = new Vector3(0, 0, 31);
        Host.Step();
        Host.Step();
        Assert.True(edible == null);

        var eaten = Body(true);
        Host.Step();
        eaten.SendMessage("Start_Destroy");
        Assert.Equal("Set_HP:10", player.Got[0]);
        Assert.Equal(1, ai.GetComponent<AIBehaviors>().playerChecks);
        Host.Step();
        Assert.True(eaten == null);

        var own = Body(false);   // on the player itself: removed, not run
        own.tag = "Player";
        var spine = own.GetComponentInChildren<Rigidbody>();
        Host.Step();
        Assert.Null(spine.transform.parent.GetComponent<AudioSource>());
        Assert.Equal(Vector3.zero, spine.velocity);
    }
}
