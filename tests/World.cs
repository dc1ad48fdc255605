using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of every test: a fresh engine world, English UI, and small builders for scene objects.</summary>
public abstract class World
{
    protected World()
    {
        Host.Reset();
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
    }

    /// <summary>A scene object, optionally tagged and under a parent.</summary>
    protected static GameObject Obj(string name, string tag = null, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>A child object with a UILabel, as NGUI screens hold them.</summary>
    protected static UILabel Label(GameObject parent, string name)
    {
        return Obj(name, null, parent).AddComponent<UILabel>();
    }

    /// <summary>The scene's main camera, with a receiver for the messages sent to the camera controller.</summary>
    protected static Receiver MainCamera()
    {
        var cam = Obj("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        return cam.AddComponent<Receiver>();
    }

    /// <summary>Builds an object inactive, sets it up as the inspector would, then activates it (Awake runs).</summary>
    protected static GameObject Build(string name, Action<GameObject> setup, string tag = null)
    {
        var go = Obj(name, tag);
        go.SetActive(false);
        setup(go);
        go.SetActive(true);
        return go;
    }

    /// <summary>An animal prefab as its scene would hold it: clips on the Animation, a Rigidbody, a source, a view.</summary>
    protected static GameObject Animal(string name, params (string clip, float length)[] clips)
    {
        var go = Obj(name, "AttackAnimal");
        go.layer = LayerMask.NameToLayer("Animal");
        var anim = go.AddComponent<Animation>();
        foreach (var (clip, length) in clips) anim.AddClip(new AnimationClip { length = length }, clip);
        go.AddComponent<Rigidbody>();
        go.AddComponent<AudioSource>();
        go.AddComponent<PhotonView>();
        return go;
    }

    /// <summary>A player that takes hits (view, RPC_Damage, receiver) at a point, in the players' list.</summary>
    protected static Receiver Prey(string name, Vector3 at)
    {
        var go = Obj(name);
        go.transform.position = at;
        go.AddComponent<PhotonView>();
        go.AddComponent<RPC_Damage>();
        Player_Info.users_info.Add(go);
        return go.AddComponent<Receiver>();
    }

    /// <summary>Aims an animal at a target, as its chase does.</summary>
    protected static void Aim(MonoBehaviour animal, Transform target)
    {
        for (var t = animal.GetType(); t != null; t = t.BaseType)
            t.GetField("target", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.SetValue(animal, target);
    }

    /// <summary>An animal at the origin, aimed at a player just in front, checks every player in reach; a second
    /// player stands just behind it.</summary>
    protected static (Receiver front, Receiver behind) Sweep(MonoBehaviour animal, params object[] range)
    {
        animal.transform.position = Vector3.zero;
        var front = Prey("Front", new Vector3(0, 0, 0.5f));
        var behind = Prey("Behind", new Vector3(0, 0, -0.5f));
        Aim(animal, front.transform);
        Call(animal, "Check_Multiple_Attack", range);
        return (front, behind);
    }

    /// <summary>A guardian with no stored HP (100) at the origin: a hit still takes 1, a narrow attack hits only
    /// the player in front, and the attack that the named call starts (if any) faces a target on its left.</summary>
    protected static void Weak_Guardian(MonoBehaviour guardian, string attack, params object[] range)
    {
        Host.Step();
        guardian.SendMessage("Damage", 5);
        Assert.Equal(99f, Field<float>(guardian, "health"));
        var (front, behind) = Sweep(guardian, range);
        Assert.Contains("Damage:1", front.Got);
        Assert.Empty(behind.Got);
        if (attack == null) return;
        Aim(guardian, Prey("Left", new Vector3(-0.5f, 0, 0.3f)).transform);
        Call(guardian, attack);
        Assert.InRange((float)Call(guardian, "Angle"), -0.1f, 0.1f);
    }

    protected static AnimationClip Clip(GameObject go, string name) { return go.GetComponent<Animation>().clips.Find(c => c.name == name); }

    protected static object Call(object target, string method, params object[] args)
    {
        try { return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    protected static T Field<T>(object target, string field)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(field);
    }
}

/// <summary>The test's own receiver for messages to components outside this commit (camera, player controller, ...).</summary>
public class Receiver : MonoBehaviour
{
    public readonly List<string> Got = new List<string>();
    void Note(string name, object value = null) { Got.Add(value == null ? name : name + ":" + value); }

    void Move_Scene(string scene) { Note("Move_Scene", scene); }
    void SetTarget(Transform target) { Note("SetTarget", target.name); }
    void Set_Camera_Target(Transform target) { Note("Set_Camera_Target", target.name); }
    void SetDistance(float distance) { Note("SetDistance", distance); }
    void CharacterHUD_SetOnOff(bool on) { Note("CharacterHUD_SetOnOff", on); }
    void Set_Mission(int mission) { Note("Set_Mission", mission); }
    void SetStatus() { Note("SetStatus"); }
    void Create_Player() { Note("Create_Player"); }
    void AttackON() { Note("AttackON"); }
    void AttackOFF() { Note("AttackOFF"); }
    void Crouch_OFF() { Note("Crouch_OFF"); }
    void JumpOn() { Note("JumpOn"); }
    void InvisibleOn() { Note("InvisibleOn"); }
    void PlayHowl() { Note("PlayHowl"); }
    void Set_HP(float hp) { Note("Set_HP", hp); }
    void Set_Position_Reset(bool flag) { Note("Set_Position_Reset", flag); }
    void Hunt(int type) { Note("Hunt", type); }
    void Net_Show_Hunter(string text) { Note("Net_Show_Hunter", text); }
    void Set_Tresure(int coins) { Note("Set_Tresure", coins); }
    void _TriggerExit() { Note("_TriggerExit"); }
    void Damage(int damage) { Note("Damage", damage); }
    void Search_Target_Animal2(string name) { Note("Search_Target_Animal2", name); }
}
