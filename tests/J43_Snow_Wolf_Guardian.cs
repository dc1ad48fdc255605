/*
 * The snow wolf guardian sets isControll on itself in its first step and stops the spawner; after
 * 61 s three guardians exist, at least one with other_self_flag set. A copy keeps its 1000 health
 * under a hit. When the original dies the copy is destroyed in the same step and one popup opens.
 * Nine seconds later the spawner resumes and the original is gone.
 */
using UnityEngine;
using Xunit;

public class J43_Snow_Wolf_Guardian : World
{
    [Fact]
    public void Spawns_copies_that_ignore_hits_and_vanish_with_the_original()
    {
        PlayerPrefs.SetInt("SNOW_WOLF_GUARDIAN_HP", 1000);
        var (_, spawner) = Guardians.Map();
        // The copies are instantiated from this registered prefab, so it is built as a guardian
        // too.
        Host.Register("Snow Guardian", Guardians.Build<Attack_Animals_Snow_Wolf_Guardian>(Host.Prefab("Snow Guardian")).gameObject);
        var g = Guardians.Build<Attack_Animals_Snow_Wolf_Guardian>(Obj("Snow Guardian(Clone)"));
        g.transform.position = new Vector3(0, 0, 50);
        Host.Step();
        Assert.True(g.isControll);
        Assert.False(Guardians.Spawning(spawner));

        Host.Step(1, 61);
        var copies = Object.FindObjectsOfType(typeof(Attack_Animals_Snow_Wolf_Guardian)) as Attack_Animals_Snow_Wolf_Guardian[];
        Assert.Equal(3, copies.Length);
        var copy = System.Array.Find(copies, c => c.other_self_flag);
        copy.Damage(5);
        Assert.Equal(1000, copy.health);

        g.Damage(250);
        Assert.Equal(998, g.health);
        g.health = 1;
        g.Damage(5);
        Host.Step();
        Assert.True(copy == null);
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);
        Host.Step(1, 9);
        Assert.True(Guardians.Spawning(spawner));
        Assert.True(g == null);

        PlayerPrefs.SetInt("SNOW_WOLF_GUARDIAN_HP", 0);
        // With no stored HP the shared weak checks run, and the attack that Attack_Normal starts
        // must face the target on the left.
        Weak_Guardian(Guardians.Build<Attack_Animals_Snow_Wolf_Guardian>(Obj("Snow Guardian(Clone)")), "Attack_Normal", 45);
    }
}
