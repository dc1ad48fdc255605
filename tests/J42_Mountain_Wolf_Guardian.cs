/*
 * The mountain wolf guardian arrives falling with negative y velocity. Once landed it is in status
 * 2, has hit the player once for 1 and has left a tornado clone. Damage is capped as for the other
 * guardians. Five seconds after death its child capsule collider is off while the spawner is still
 * stopped; three seconds later the spawner resumes and the guardian is gone.
 */
using UnityEngine;
using Xunit;

public class J42_Mountain_Wolf_Guardian : World
{
    [Fact]
    public void Lands_with_a_shockwave_caps_hits_and_its_death_resumes_the_spawner()
    {
        PlayerPrefs.SetInt("MOUNTAIN_WOLF_GUARDIAN_HP", 1000);
        PlayerPrefs.SetInt("WOLF_BLOOD", 1);
        var (player, spawner) = Guardians.Map();
        var g = Guardians.Build<Attack_Animals_Mountain_Wolf_Guardian>(Obj("Mountain Wolf Guardian(Clone)"));
        g.tornadoEffect = Host.Prefab("Tornado");
        g.isControll = true;
        Host.Step();
        Assert.False(Guardians.Spawning(spawner));
        Assert.True(g.rigidbody.velocity.y < 0);   // the slam
        // Nine steps of 0.5 s, 4.5 s in all, cover the fall and the landing.
        Host.Step(0.5f, 9);
        Assert.Equal(2, g.status);   // landed, now roaring
        Assert.Equal(new[] { "Damage:1" }, player.Got);
        Assert.NotNull(GameObject.Find("Tornado(Clone)"));

        g.Damage(250);
        Assert.Equal(998, g.health);
        g.health = 1;
        g.Damage(5);
        Host.Step();
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);
        Host.Step(1, 5);
        Assert.False(g.GetComponentInChildren<CapsuleCollider>().enabled);
        Assert.False(Guardians.Spawning(spawner));
        Host.Step(1, 3);
        Assert.True(Guardians.Spawning(spawner));
        Assert.True(g == null);

        PlayerPrefs.SetInt("MOUNTAIN_WOLF_GUARDIAN_HP", 0);
        // With no stored HP the shared weak checks run; the attack that Chase_Target starts must
        // face the target on the left, and 45 is the range argument passed to the sweep.
        Weak_Guardian(Guardians.Build<Attack_Animals_Mountain_Wolf_Guardian>(Obj("Mountain Wolf Guardian(Clone)")), "Chase_Target", 45);
    }
}
