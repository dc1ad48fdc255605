// The host's part for one screen, the stat screen (Popup_Info): built as its scene would build it, run
// through the engine stand-in's frames, its attack level-up button pressed once.
// Usage: dotnet run --project example [points]   (the point balance, 5000 by default)
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    static readonly string[] Labels = {
        "Label User Kill", "Label User Death", "Label User Assist", "Label User Point",
        "Label Attack Level Point", "Label Defence Level Point", "Label Speed Level Point", "Label Strength Level Point",
        "Label Attack Level", "Label Defence Level", "Label Speed Level", "Label Strength Level", "Label DeviceID" };

    static void Main(string[] args)
    {
        float points = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5000;
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", points);

        var root = new GameObject("UI Root (Popup)");
        root.AddComponent<HUDRoot_Popup>();
        var screen = new GameObject("Popup_Info") { tag = "Popup_Info" };
        screen.transform.parent = root.transform;
        foreach (var name in Labels)
            new GameObject(name).AddComponent<UILabel>().transform.parent = screen.transform;
        screen.AddComponent<AudioSource>();
        var info = screen.AddComponent<Popup_Info>();

        Host.Step(0.02f, 3);
        Print("Before", screen);
        info.Button_Attack();
        Host.Step();
        Print("After attack level up", screen);
    }

    static void Print(string title, GameObject screen)
    {
        Console.WriteLine("== " + title);
        foreach (var name in Labels)
            Console.WriteLine("  " + name.PadRight(28) + screen.transform.Find(name).GetComponent<UILabel>().text);
    }
}
