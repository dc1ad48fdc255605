/*
 * Scene_Open_Hunt_Animals cycles over three animals with wrapping arrows. It writes the index
 * under both OPEN_HUNT_ANIMAL_CUR and OPEN_HUNT_ANIMALS and aims the main camera at the current
 * animal with SetTarget. Next and Back move to fixed scenes.
 */
using UnityEngine;
using Xunit;

public class J03_Scene_Open_Hunt_Animals : World
{
    [Fact]
    public void Arrows_wrap_save_both_keys_and_aim_the_camera()
    {
        var camera = MainCamera();
        var go = Build("Scene", g => g.AddComponent<Scene_Open_Hunt_Animals>().animals = new[] { Obj("Wolf").transform, Obj("Bear").transform, Obj("Deer").transform });
        var moves = go.AddComponent<Receiver>();
        var screen = go.GetComponent<Scene_Open_Hunt_Animals>();
        Host.Step();
        Assert.Equal("SetTarget:Wolf", camera.Got[0]);

        // Left from index 0 wraps to the last index, 2, which is Deer.
        screen.Button_Left();
        Assert.Equal(2, PlayerPrefs.GetInt("OPEN_HUNT_ANIMAL_CUR"));
        Assert.Equal(2, PlayerPrefs.GetInt("OPEN_HUNT_ANIMALS"));
        Assert.Equal("SetTarget:Deer", camera.Got[1]);
        // Right from index 2 wraps back to 0.
        screen.Button_Right();
        Assert.Equal(0, PlayerPrefs.GetInt("OPEN_HUNT_ANIMALS"));

        screen.Button_Next();
        screen.Button_Back();
        Assert.Equal(new[] { "Move_Scene:Scene Animals", "Move_Scene:Main" }, moves.Got);
    }
}
