/*
 * Builds test fixtures for guardian scripts and the scene around them. Build gives an object the
 * components a guardian prefab carries: animation, rigidbody, a sound component with six named
 * clips, a photon view, a damage RPC and a child "Body" with a capsule collider. It adds the
 * guardian type last and fills its public clip fields by reflection. Map creates Player_Info, a
 * tagged player, a camera-shake object, the popup root and a spawner with empty animal lists.
 * Spawning reads the spawner's private respawn_flag so a test can see whether a respawn is under
 * way.
 */
using System.Reflection;
using UnityEngine;

/// <summary>A guardian as its prefab holds it, and the map around it (players' list, spawner, popup root).</summary>
public static class Guardians
{
    public static T Build<T>(GameObject go) where T : MonoBehaviour
    {
        var anim = go.AddComponent<Animation>();
        go.AddComponent<Rigidbody>();
        var sound = go.AddComponent<Effect_Sound>();
        sound._audio = go.GetComponent<AudioSource>();
        // Six clips named "effect 0" to "effect 5" fill the slots the sound component indexes.
        sound.audio_clip = new AudioClip[6];
        for (int i = 0; i < 6; i++) sound.audio_clip[i] = new AudioClip { name = "effect " + i };
        go.AddComponent<PhotonView>();
        go.AddComponent<RPC_Damage>();
        var body = new GameObject("Body");
        body.transform.parent = go.transform;
        body.AddComponent<CapsuleCollider>();
        // Unity runs Awake inside AddComponent, so adding the guardian after its companions lets
        // any lookup it does there find them.
        var guardian = go.AddComponent<T>();
        // Each public AnimationClip field gets a clip registered on the Animation under the
        // field's own name, so playing by that name works. Any AnimationClip[] field gets the five
        // clips "attack0" to "attack4".
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(AnimationClip)) f.SetValue(guardian, Clip(anim, f.Name));
            else if (f.FieldType == typeof(AnimationClip[])) f.SetValue(guardian, new[] { Clip(anim, "attack0"), Clip(anim, "attack1"), Clip(anim, "attack2"), Clip(anim, "attack3"), Clip(anim, "attack4") });
        return guardian;
    }

    static AnimationClip Clip(Animation anim, string name)
    {
        // With a length of one, a played clip ends after one simulated second.
        var clip = new AnimationClip { length = 1 };
        anim.AddClip(clip, name);
        return clip;
    }

    /// <summary>The map: Player_Info, a player 2 ahead of the spawn point at the origin, the spawner, the popup root.</summary>
    public static (Receiver player, Respawn_Animals spawner) Map()
    {
        new GameObject("Player_Info").AddComponent<Player_Info>();
        // A player 2 units along z from the origin spawn point, tagged "Player" and on the
        // "Beauty" layer.
        var player = new GameObject("Player") { tag = "Player", layer = LayerMask.NameToLayer("Beauty") };
        player.transform.position = new Vector3(0, 0, 2);
        player.AddComponent<PhotonView>();
        player.AddComponent<RPC_Damage>();
        new GameObject("Camera Shake") { tag = "CameraShake" };
        new GameObject("Popup Root").AddComponent<HUDRoot_Popup>();
        var spawner = new GameObject("Respawn_Animals").AddComponent<Respawn_Animals>();
        // The chained assignment makes all three lists share one empty array.
        spawner.prey_animals = spawner.predator_animals = spawner.fantasy_animals = new string[0];
        return (player.AddComponent<Receiver>(), spawner);
    }

    public static bool Spawning(Respawn_Animals spawner)
    {
        // Reflection reaches the non-public flag, and GetValue's boxed object is cast back to
        // bool.
        return (bool)typeof(Respawn_Animals).GetField("respawn_flag", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spawner);
    }
}
