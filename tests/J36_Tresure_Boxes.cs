/*
 * Checks Tresure_Boxes, which spawns TRESURE_CREATE_COUNT chest prefabs at distinct child points
 * 60 s after start and tells the Player to look for a chest. Waves repeat on the
 * TRESURE_CREATE_TIME interval, and old chests are removed before each wave. A Player on the
 * Murderer layer gets neither a wave nor a message.
 */
using UnityEngine;
using Xunit;

public class J36_Tresure_Boxes : World
{
    [Fact]
    public void Chests_appear_60_s_after_start_at_distinct_points_and_skip_the_Murderer()
    {
        var chest = Host.Prefab("Chest");
        chest.tag = "Tresure Box";
        PlayerPrefs.SetInt("TRESURE_CREATE_COUNT", 2);
        PlayerPrefs.SetFloat("TRESURE_CREATE_TIME", 100);
        var player = Obj("Player", "Player");
        var got = player.AddComponent<Receiver>();
        var boxes = Build("Boxes", g =>
        {
            for (int i = 1; i <= 2; i++) Obj("Point " + i, null, g).transform.position = new Vector3(i, 0, 0);
            g.AddComponent<Tresure_Boxes>().tresure = chest;
        }).GetComponent<Tresure_Boxes>();
        // Fifty seconds are still before the first wave.
        Host.Step(10, 5);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Tresure Box"));
        // Twenty more seconds pass the 60 s start.
        Host.Step(10, 2);
        var chests = GameObject.FindGameObjectsWithTag("Tresure Box");
        Assert.Equal(2, chests.Length);
        Assert.NotEqual(chests[0].transform.position, chests[1].transform.position);
        Assert.Equal("Net_Show_Hunter:Find a treasure chest!", got.Got[0]);

        // One hundred seconds later, a second wave replaces the first, again with two chests.
        Host.Step(10, 10);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Tresure Box").Length);   // old ones removed first
        player.layer = LayerMask.NameToLayer("Murderer");
        Object.DestroyImmediate(GameObject.FindWithTag("Tresure Box"));
        Host.Step(10, 10);
        Assert.Single(GameObject.FindGameObjectsWithTag("Tresure Box"));
        // One notice per wave for the two waves before the Murderer change.
        Assert.Equal(2, got.Got.Count);
    }
}
