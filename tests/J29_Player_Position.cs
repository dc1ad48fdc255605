/*
 * Checks that Player_Position, on its first frame, moves its object to the start point whose index
 * is the MISSION preference.
 */
using UnityEngine;
using Xunit;

public class J29_Player_Position : World
{
    [Fact]
    public void Player_is_placed_at_the_position_for_the_mission()
    {
        // MISSION 1 picks points[1], the point placed at (4, 2, 7).
        PlayerPrefs.SetInt("MISSION", 1);
        var points = new[] { Obj("Start 0").transform, Obj("Start 1").transform };
        points[1].position = new Vector3(4, 2, 7);
        var player = Obj("Player");
        player.AddComponent<Player_Position>().position = points;
        Host.Step();
        Assert.Equal(new Vector3(4, 2, 7), player.transform.position);
    }
}
