/*
 * Checks three setup components. MeleeWeaponTrail_OnOff turns the trail's emission off as soon as
 * it is added. Physics_IgnoreLayerCollision makes the Wall layer ignore BG on its first step.
 * Test_PhotonNetwork_playerList prints the player count and each player's name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class J55_Setup_Scripts : World
{
    [Fact]
    public void Trail_off_on_wake_layer_collision_ignored_and_player_list_logged()
    {
        var sword = Obj("Sword");
        var trail = sword.AddComponent<MeleeWeaponTrail>();
        sword.AddComponent<MeleeWeaponTrail_OnOff>();
        Assert.False(trail.Emit);

        var wall = Obj("Wall");
        wall.layer = LayerMask.NameToLayer("Wall");
        wall.AddComponent<Physics_IgnoreLayerCollision>();
        Host.Step();
        Assert.True(Physics.GetIgnoreLayerCollision(wall.layer, LayerMask.NameToLayer("BG")));

        PhotonNetwork.player.name = "Hunter";
        Obj("Test").AddComponent<Test_PhotonNetwork_playerList>();
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        // Console output is redirected only for this step and restored in finally, so a failing
        // step cannot leave later tests writing into the buffer.
        try { Host.Step(); } finally { Console.SetOut(console); }
        Assert.Contains("PhotonNetwork.playerList 1", log.ToString());
        Assert.Contains("PhotonNetwork.playerList Hunter", log.ToString());
    }
}
