/*
 * Ragdoll_Humans starts with its dissolve off and keeps it off while the player is near, even
 * after 31 s. Moved 40 units away, it turns the dissolve on, moves to the Ragdoll_No_Eat layer and
 * counts one player check on the AI; its root is gone within 1.5 s. Start_Destroy sends Set_HP
 * with heal to the player.
 */
using UnityEngine;
using Xunit;

public class J47_Ragdoll_Humans : World
{
    [Fact]
    public void Far_body_dissolves_after_time_and_eaten_heals_the_player()
    {
        var player = Obj("Player", "Player").AddComponent<Receiver>();
        var ai = Obj("Hunter AI").AddComponent<AIBehaviors>();
        var root = Obj("Human");
        var go = Obj("Body", null, root);
        var dissolve = go.AddComponent<ExtraShaders_Dissolve>();
        var body = go.AddComponent<Ragdoll_Humans>();
        Host.Step();
        Assert.False(dissolve.enabled);

        Host.Step(31);
        Assert.False(dissolve.enabled);   // the player is near
        root.transform.position = go.transform.position = new Vector3(0, 0, 40);
        Host.Step();
        Assert.True(dissolve.enabled);
        Assert.Equal("Ragdoll_No_Eat", LayerMask.LayerToName(go.layer));
        Assert.Equal(1, ai.playerChecks);
        // Three steps of 0.5 s are enough for the dissolve to finish and the whole root to be
        // destroyed.
        Host.Step(0.5f, 3);
        Assert.True(root == null);

        var eaten = Obj("Eaten").AddComponent<Ragdoll_Humans>();
        eaten.heal = 25;
        Host.Step();
        eaten.SendMessage("Start_Destroy");
        Assert.Equal("Set_HP:25", player.Got[0]);
    }
}
