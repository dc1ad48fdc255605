/*
 * AnimationManager works with SwitchAnim arrows. The first step lays the right button out at 80%
 * of screen width and 10% of height, 5% of width square. Each right click adds one to the
 * Animator's animer integer and each left click takes one off. The left arrow hides at 0 and the
 * right one at 15, where each shows the other again. The help button toggles the animation list's
 * GUITexture.
 */
using UnityEngine;
using Xunit;

public class J52_AnimationManager : World
{
    [Fact]
    public void Arrows_step_the_animation_hide_at_the_ends_and_help_toggles_the_list()
    {
        var model = Obj("CrocodileAnimations");
        var animator = model.AddComponent<Animator>();
        model.AddComponent<AnimationManager>().targetModel = model;
        GameObject Button(string name) { var b = Obj(name); b.AddComponent<GUITexture>(); return b; }
        var left = Button("leftButton");
        var right = Button("rightButton");
        var list = Button("animationList");
        var help = Button("helpbutton");
        left.AddComponent<SwitchAnim>();
        right.AddComponent<SwitchAnim>();
        help.AddComponent<Helpbutton>();
        Host.Step();
        Assert.Equal(new Rect(Screen.width * 0.8f, Screen.height * 0.1f, Screen.width * 0.05f, Screen.width * 0.05f), right.guiTexture.pixelInset);

        Host.MouseDown(right);
        Assert.Equal(1, animator.GetInteger("animer"));
        Host.MouseDown(left);
        Assert.Equal(0, animator.GetInteger("animer"));
        Assert.False(left.guiTexture.enabled);
        // From 0, fifteen right clicks reach 15, the upper end.
        for (int i = 0; i < 15; i++) Host.MouseDown(right);
        Assert.Equal(15, animator.GetInteger("animer"));
        Assert.False(right.guiTexture.enabled);
        Assert.True(left.guiTexture.enabled);

        Host.MouseDown(help);
        Assert.False(list.guiTexture.enabled);
        Host.MouseDown(help);
        Assert.True(list.guiTexture.enabled);
    }
}
