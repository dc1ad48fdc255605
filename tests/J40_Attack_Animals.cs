/*
 * Follows one attack animal through its states: idle, wandering towards the nearer of two players,
 * chasing, striking, then dying into a ragdoll prefab. The status values 2 and 3 are read after
 * fixed frame counts. A hit on one animal clears passive_flag on another. Two hits of 60 against
 * 100 health end in status -99, with a ragdoll clone in place of the animal. A separate bear with
 * multiple_Attack has its sweep checked against one player in front and one behind.
 */
using UnityEngine;
using Xunit;

public class J40_Attack_Animals : World
{
    [Fact]
    public void Animal_wanders_chases_the_nearest_player_hits_and_dies_into_a_ragdoll()
    {
        Obj("Player_Info").AddComponent<Player_Info>();
        var player = Obj("Player", "Player");
        player.layer = LayerMask.NameToLayer("Beauty");
        player.transform.position = new Vector3(0, 0, 2);
        var hits = player.AddComponent<Receiver>();
        player.AddComponent<RPC_Damage>();
        player.AddComponent<PhotonView>();
        var far = Obj("Player", "Player");
        far.transform.position = new Vector3(0, 0, 20);
        Host.Register("Deer Ragdoll", Host.Prefab("Deer Ragdoll"));

        var go = Animal("Deer", ("idle", 1), ("walk", 1), ("run", 1), ("attack", 1.2f));
        var deer = go.AddComponent<Attack_Animals>();
        go.AddComponent<RPC_Damage>().damage = 4;
        deer.idleAnimation = Clip(go, "idle"); deer.walkAnimation = Clip(go, "walk");
        deer.runAnimation = Clip(go, "run"); deer.attackAnimation = Clip(go, "attack");
        deer.ragdoll = Host.Prefab("Deer Ragdoll");
        deer.isControll = true;
        // A second deer with only an idle clip, marked passive, shows that a hit on the first deer
        // wakes the rest.
        var kin = Animal("Deer", ("idle", 1)).AddComponent<Attack_Animals>();
        kin.passive_flag = true;

        // 160 steps of 0.02 s make 3.2 s, just past the 3 s idle.
        Host.Step(0.02f, 160);   // idle 3 s, then wander finds the nearer player
        Assert.Equal(2, deer.status);
        // 80 more steps (1.6 s) put it in status 3 and move it along +z towards the player at z =
        // 2.
        Host.Step(0.02f, 80);
        Assert.Equal(3, deer.status);
        Assert.True(go.transform.position.z > 0.4f);

        // 450 steps make 9 s: the 8 s wait plus half of the 1.2 s attack clip (0.6 s), when
        // RPC_Damage's 4 reaches the player's Receiver as "Damage:4".
        Host.Step(0.02f, 450);   // attack_time 8 s, then the swing lands halfway through the clip
        Assert.Contains("Damage:4", hits.Got);
        Assert.True(go.audio.isPlaying);

        // 100 health less 60 leaves 40; the second hit of 60 takes it below zero.
        deer.Damage(60);
        Assert.False(kin.passive_flag);
        Assert.Equal(40, deer.health);
        deer.Damage(60);
        Assert.Equal(-99, deer.status);
        Host.Step();
        Assert.NotNull(GameObject.Find("Deer Ragdoll(Clone)"));
        Assert.True(go == null);

        var bear = Animal("Bear");   // a sweep hits only the players inside its arc
        bear.AddComponent<Attack_Animals>().multiple_Attack = true;
        bear.AddComponent<RPC_Damage>().damage = 4;
        // One step lets the bear's own start-up run before the sweep is called.
        Host.Step();
        var (front, behind) = Sweep(bear.GetComponent<Attack_Animals>());
        Assert.Equal(new[] { "Damage:4" }, front.Got);
        Assert.Empty(behind.Got);
    }
}
