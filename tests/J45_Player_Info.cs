/*
 * As master, Player_Info rebuilds its static lists every search_time seconds from tagged objects.
 * users_info gets the players, the enemy wolf and the murderer. player_beauty gets the
 * Beauty-layer ones, player_murderer the Murderer-layer one, and player_beauty_controller their
 * controllers. A Player on the Ragdoll layer is left out of every list. After the disconnect no
 * search runs, so a destroyed object stays listed.
 */
using UnityEngine;
using Xunit;

public class J45_Player_Info : World
{
    static GameObject Player(string tag, string layer, float respawn)
    {
        var go = Obj(tag, tag);
        go.layer = LayerMask.NameToLayer(layer);
        go.AddComponent<ThirdPersonController>().respawn_time = respawn;
        return go;
    }

    [Fact]
    public void Master_rebuilds_the_player_lists_every_search_time()
    {
        Obj("Player_Info").AddComponent<Player_Info>().search_time = 1;
        var player = Player("Player", "Beauty", 5);
        var wolf = Player("EnemyWolf", "Beauty", 9);
        var murderer = Player("Beauty", "Murderer", 1);
        var carcass = Player("Player", "Ragdoll", 1);

        // 0.5 s is under the 1 s search_time, so no list has been built yet.
        Host.Step(0.5f);
        Assert.DoesNotContain(player, Player_Info.users_info);

        // At 1.1 s the first search has run.
        Host.Step(0.6f);
        Assert.Equal(new[] { player, murderer, wolf }, Player_Info.users_info);
        Assert.Equal(new[] { player, wolf }, Player_Info.player_beauty);
        Assert.Equal(new[] { murderer }, Player_Info.player_murderer);
        Assert.Equal(new[] { wolf.GetComponent<ThirdPersonController>(), player.GetComponent<ThirdPersonController>() }, Player_Info.player_beauty_controller);

        Object.DestroyImmediate(wolf);
        PhotonNetwork.Disconnect();
        Host.Step(1.1f);
        Assert.Contains(wolf, Player_Info.users_info);   // only the master searches
    }
}
