/*
 * Checks Player_Viewjacking, which cycles the main camera through EnemyWolf objects. Each press
 * sends Set_Camera_Target for the next wolf in order and turns the button sprite red. The press
 * after the last wolf returns the camera to the Player with a white sprite. A Murderer-layer
 * Player hides the button's background, and destroying the watched wolf resets the cycle.
 */
using UnityEngine;
using Xunit;

public class J25_Player_Viewjacking : World
{
    [Fact]
    public void Each_press_watches_the_next_enemy_wolf_then_returns_to_the_player()
    {
        var camera = MainCamera();
        var player = Obj("Player", "Player");
        var wolves = new[] { Obj("Wolf A", "EnemyWolf"), Obj("Wolf B", "EnemyWolf") };
        var wolfCamera = Obj("Eye", null, wolves[1]).AddComponent<Camera>();
        var go = Obj("Button Viewjacking");
        var sprite = Obj("Sprite", null, go).AddComponent<UISprite>();
        var button = go.AddComponent<Player_Viewjacking>();
        button.background = Obj("Background");
        button._BoxCollider = go.AddComponent<BoxCollider>();
        Host.Step();

        button.Button_Viewjacking();
        // Wolf B's camera is already off while Wolf A is the one being watched.
        Assert.False(wolfCamera.enabled);
        Assert.Equal(Color.red, sprite.color);
        button.Button_Viewjacking();
        // Two wolves plus the return to the Player make three targets in order.
        button.Button_Viewjacking();
        Assert.Equal(new[] { "Set_Camera_Target:Wolf A", "Set_Camera_Target:Wolf B", "Set_Camera_Target:Player" }, camera.Got);
        Assert.Equal(Color.white, sprite.color);

        player.layer = LayerMask.NameToLayer("Murderer");
        Host.Step();
        Assert.False(button.background.activeSelf);
        player.layer = 0;
        button.Button_Viewjacking();
        // DestroyImmediate removes Wolf A at once, so the next frame sees the watched wolf
        // missing.
        Object.DestroyImmediate(wolves[0]);
        Host.Step();
        Assert.Equal(Color.white, sprite.color);   // the watched wolf is gone: back to the start
        Assert.True(button.background.activeSelf);
    }
}
