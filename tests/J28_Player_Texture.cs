/*
 * Checks Player_Texture, which about once a second compares the Player's distance to the main
 * camera with a show distance and switches its skinned and mesh renderers. The show distance lies
 * between 59 and 61 here.
 */
using UnityEngine;
using Xunit;

public class J28_Player_Texture : World
{
    [Fact]
    public void Renderers_hide_beyond_show_distance_checked_once_a_second()
    {
        MainCamera();
        var player = Obj("Player");
        var skin = Obj("Body", null, player).AddComponent<SkinnedMeshRenderer>();
        var mesh = Obj("Weapon", null, player).AddComponent<MeshRenderer>();
        player.AddComponent<Player_Texture>();
        Host.Step();
        player.transform.position = new Vector3(0, 0, 61);
        // After only 0.5 s no check has run yet, so the body is still drawn.
        Host.Step(0.5f);
        Assert.True(skin.enabled);
        // The extra 0.6 s crosses the one-second check, which hides both renderers at 61.
        Host.Step(0.6f);
        Assert.False(skin.enabled || mesh.enabled);
        player.transform.position = new Vector3(0, 0, 59);
        Host.Step(1.1f);
        Assert.True(skin.enabled && mesh.enabled);
    }
}
