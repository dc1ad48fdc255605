/*
 * Checks Gold_Time. Only the owning client sends Set_Tresure to its own object on an interval,
 * with an amount that grows by one per send up to goin_max_add.
 */
using UnityEngine;
using Xunit;

public class J35_Gold_Time : World
{
    [Fact]
    public void Owner_sends_its_growing_reward_every_coin_time_capped()
    {
        var player = Obj("Player");
        player.AddComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
        var got = player.AddComponent<Receiver>();
        var gold = player.AddComponent<Gold_Time>();
        gold.goin_max_add = 3;
        // Fifty seconds in 5 s steps: the first four sends read 1, 2, 3, then stay at the cap of
        // 3.
        Host.Step(5, 10);
        Assert.Equal(new[] { "Set_Tresure:1", "Set_Tresure:2", "Set_Tresure:3", "Set_Tresure:3" }, got.Got.GetRange(0, 4));

        var remote = Obj("Other");
        // Owner id 2 is another client, so this copy must never send.
        remote.AddComponent<PhotonView>().ownerId = 2;
        var none = remote.AddComponent<Receiver>();
        remote.AddComponent<Gold_Time>();
        Host.Step(5, 4);
        Assert.Empty(none.Got);
    }
}
