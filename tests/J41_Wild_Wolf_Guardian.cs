/*
 * Runs the wild wolf guardian through its fight. On its first step the map's spawner stops, and
 * within 300 steps of 0.02 s a nearby player receives a hit of 1. Damage to it is capped. At death
 * it takes the Ragdoll tag, opens one popup and adds one point. Between three and six seconds
 * after death the spawner resumes and the guardian is destroyed.
 */
using UnityEngine;
using Xunit;

public class J41_Wild_Wolf_Guardian : World
{
    static Attack_Animals_Wild_Wolf_Guardian Guardian()
    {
        var g = Guardians.Build<Attack_Animals_Wild_Wolf_Guardian>(Obj("Wild Wolf Guardian(Clone)"));
        g.dissolve = g.gameObject.AddComponent<ExtraShaders_Dissolve>();
        g.isControll = true;
        return g;
    }

    [Fact]
    public void Head_butts_a_near_player_caps_hits_and_its_death_resumes_the_spawner()
    {
        PlayerPrefs.SetInt("WILD_WOLF_GUARDIAN_HP", 1000);
        var (player, spawner) = Guardians.Map();
        var g = Guardian();
        Host.Step();
        Assert.False(Guardians.Spawning(spawner));
        Host.Step(0.02f, 300);
        Assert.Contains("Damage:1", player.Got);

        // With 1000 stored HP, a hit of 250 removes only 2.
        g.Damage(250);
        Assert.Equal(998, g.health);
        g.health = 1;
        g.Damage(5);
        Host.Step();
        Assert.Equal("Ragdoll", g.tag);
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);
        Assert.Equal(1, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        // Three seconds after death the spawner is still stopped and the body remains; after three
        // more seconds both have changed.
        Host.Step(1, 3);
        Assert.True(Guardians.Spawning(spawner) == false && g != null);
        Host.Step(1, 3);
        Assert.True(Guardians.Spawning(spawner));
        Assert.True(g == null);

        PlayerPrefs.SetInt("WOLF_BLOOD", 2);   // the player's own breed: no popup
        PlayerPrefs.SetInt("WILD_WOLF_GUARDIAN_HP", 0);
        var own = Guardian();
        // A null attack limits the shared weak-guardian checks to the damage floor and the narrow
        // hit.
        Weak_Guardian(own, null);
        own.health = 1;
        own.Damage(5);
        Host.Step();
        Assert.Equal(-99, own.status);
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);
    }
}
