/*
 * Checks GoldCoins, which spawns chest_count coin prefabs at its one child point and sends the
 * Player a Net_Show_Hunter notice. While the Player is on the Murderer layer, no new coins appear.
 */
using UnityEngine;
using Xunit;

public class J37_GoldCoins : World
{
    [Fact]
    public void Coins_appear_every_create_time_at_one_point_and_skip_the_Murderer()
    {
        var coin = Host.Prefab("Coin");
        coin.tag = "Coin";
        var player = Obj("Player", "Player");
        var got = player.AddComponent<Receiver>();
        Build("Coins", g =>
        {
            Obj("Point", null, g).transform.position = new Vector3(3, 0, 0);
            var c = g.AddComponent<GoldCoins>();
            c.tresure = coin;
            c.chest_count = 4;
        });
        // Twenty seconds are still before the first batch.
        Host.Step(10, 2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Coin"));
        // Ten more seconds bring the first batch, with all four coins at the single point.
        Host.Step(10);
        var coins = GameObject.FindGameObjectsWithTag("Coin");
        Assert.Equal(4, coins.Length);
        Assert.Equal(new Vector3(3, 0, 0), coins[3].transform.position);
        Assert.StartsWith("Net_Show_Hunter:", got.Got[0]);

        player.layer = LayerMask.NameToLayer("Murderer");
        Host.Step(10, 3);
        // Still the first four coins: no batch was added while the Player is the Murderer.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Coin").Length);
    }
}
