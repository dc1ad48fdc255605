/*
 * On OnLevelWasLoaded, SS_DemoGUI sets a frame rate target of 10000 and keeps the screen awake.
 * Return hides its interface. Escape starts a fade: after 0.2 s no level has loaded, but after 0.8
 * s SS_Menu has loaded, the object is gone and sleep is back to the system setting.
 */
using UnityEngine;
using Xunit;

public class J53_SS_DemoGUI : World
{
    /// <summary>
    /// A subclass that lets the test read the inherited visible flag.
    /// </summary>
    class DemoGUI : SS_DemoGUI
    {
        public bool Visible { get { return visible; } }
    }

    [Fact]
    public void Level_load_sets_the_screen_escape_fades_to_the_menu_and_return_toggles_the_ui()
    {
        var demo = Obj("Demo").AddComponent<DemoGUI>();
        demo.SendMessage("OnLevelWasLoaded", 1);
        Assert.Equal(10000, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Host.Step();

        Host.PressKey(KeyCode.Return);
        Host.Step();
        Assert.False(demo.Visible);
        Host.PressKey(KeyCode.Escape);
        Host.Step(0.2f);
        Assert.Empty(Host.LoadedLevels);
        Host.Step(0.2f, 3);   // fade of 0.5 s
        Assert.Equal(new[] { "SS_Menu" }, Host.LoadedLevels);
        Assert.True(demo == null);
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
    }
}
