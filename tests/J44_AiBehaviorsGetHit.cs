/*
 * Covers AiBehaviorsGetHit. On its first step it picks a texture named STANDARD_WOLF_ followed by
 * a digit from 0 to 2 and applies it to the child renderer. Each hit lowers health and spawns a
 * blood clone plus a floating text clone that is gone after 1.1 s. Health stops at 0, not below.
 * The final hit spawns the ragdoll with the same texture, sends Hunt with the type to the info
 * object and _TriggerExit to the player, and destroys the wolf.
 */
using UnityEngine;
using Xunit;

public class J44_AiBehaviorsGetHit : World
{
    [Fact]
    public void Hits_show_text_and_blood_and_death_spawns_the_ragdoll_with_the_same_texture()
    {
        // A fixed seed makes the texture pick repeatable.
        Random.seed = 3;
        var info = Obj("Info").AddComponent<Receiver>();
        var player = Obj("Player", "Player").AddComponent<Receiver>();
        var ragdoll = Host.Prefab("Wolf Ragdoll");
        // The ragdoll prefab has its own skin with TextureChange so that the chosen texture can be
        // copied onto it.
        Obj("Skin", null, ragdoll).AddComponent<SkinnedMeshRenderer>().gameObject.AddComponent<TextureChange>();
        var text = Host.Prefab("Floating Text");
        var wolf = Obj("Wolf");
        var skin = Obj("Skin", null, wolf);
        skin.AddComponent<SkinnedMeshRenderer>();
        skin.AddComponent<TextureChange>();
        var hit = wolf.AddComponent<AiBehaviorsGetHit>();
        hit.type = 101;
        hit.health = 5;
        hit.ragdoll = ragdoll;
        hit.FloatingText = text;
        hit.BloodEffect = Host.Prefab("Blood");
        Host.Step();
        Assert.Matches("^STANDARD_WOLF_[0-2]$", hit.texture_name);
        Assert.Equal(hit.texture_name, skin.GetComponent<Renderer>().material.mainTexture.name);

        hit.Damage(3);
        Assert.Equal(2, hit.health);
        Assert.NotNull(GameObject.Find("Floating Text(Clone)"));
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Host.Step(1.1f);
        Assert.Null(GameObject.Find("Floating Text(Clone)"));

        hit.Damage(3);
        Assert.Equal(0, hit.health);
        // A further hit at zero health, followed by one step, leaves the ragdoll in place of the
        // wolf.
        hit.Damage(3);
        Host.Step();
        var body = GameObject.Find("Wolf Ragdoll(Clone)");
        Assert.Equal(hit.texture_name, body.GetComponentInChildren<Renderer>().material.mainTexture.name);
        Assert.Equal(new[] { "Hunt:101" }, info.Got);
        Assert.Equal(new[] { "_TriggerExit" }, player.Got);
        Assert.True(wolf == null);
        Assert.Single(GameObject.FindObjectsOfType(typeof(SkinnedMeshRenderer)));
    }
}
