/*
 * Popup_Infomation sets its label's text and colour by message and destroys itself after a few
 * seconds of scaled time; while timeScale is 0 it waits. Popup_Label_Point finds the object tagged
 * Label_Point on its first step and makes it the tween's destination. It takes its text through
 * Set_Text, and _Destroy removes it by the next step.
 */
using UnityEngine;
using Xunit;

public class J54_Popup_Infomation : World
{
    [Fact]
    public void Toast_shows_text_and_colour_and_removes_itself_and_the_point_label_flies()
    {
        var toast = Obj("Popup_information");
        toast.AddComponent<Popup_Infomation>().label = Label(toast, "Label");
        toast.SendMessage("Set_Label", "SKILL LEVEL UP");
        toast.SendMessage("Set_Color", Color.yellow);
        Assert.Equal("SKILL LEVEL UP", toast.GetComponent<Popup_Infomation>().label.text);
        Assert.Equal(Color.yellow, toast.GetComponent<Popup_Infomation>().label.color);
        // Four seconds at normal speed and then three paused: the toast outlives the pause and is
        // gone one second after time resumes, so its life lies between 4 s and 5 s.
        Host.Step(1, 4);
        Time.timeScale = 0;
        Host.Step(1, 3);
        Assert.False(toast == null);   // paused: the toast holds
        Time.timeScale = 1;
        Host.Step(1);
        Assert.True(toast == null);

        var target = Obj("Label Point", "Label_Point");
        var go = Obj("Popup_Label_Point");
        var point = go.AddComponent<Popup_Label_Point>();
        point.label = Label(go, "Label");
        point._TweenTransform = go.AddComponent<TweenTransform>();
        Host.Step();
        Assert.Equal(target.transform, point._TweenTransform.to);
        go.SendMessage("Set_Text", "50");
        Assert.Equal("50", point.label.text);
        point._Destroy();
        Host.Step();
        Assert.True(go == null);
    }
}
