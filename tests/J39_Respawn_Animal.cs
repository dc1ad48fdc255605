/*
 * Checks the animal spawner from start to finish. A spawner built around a prefab creates one
 * animal on its first step and creates a replacement some time after the live one is destroyed. It
 * stops once its creation count reaches the cap, and creates nothing while the info object's
 * game_end_flag is set. A spawner with a cap of one is itself gone after two steps.
 */
using UnityEngine;
using Xunit;

public class J39_Respawn_Animal : World
{
    /// <summary>
    /// Gives the spawner its prefab, switches creation on and sets the cap; every spawner in this
    /// test reuses the same wolf prefab.
    /// </summary>
    static Respawn_Animal Spawner(GameObject animal, int max)
    {
        var r = Obj("Spawner").AddComponent<Respawn_Animal>();
        r.animal = animal;
        r.create_flag = true;
        r.create_count_max = max;
        return r;
    }

    [Fact]
    public void Spawns_on_start_respawns_when_gone_up_to_the_cap_and_stops_at_game_end()
    {
        var info = Obj("Info", "Info").AddComponent<NewInfo>();
        info.purpose_number = 23;
        var asks = info.gameObject.AddComponent<Receiver>();
        var wolf = Host.Prefab("Wolf");
        wolf.tag = "AttackAnimal";
        Spawner(wolf, 2);
        Host.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("AttackAnimal"));
        // The Receiver on the info object records each message the spawner sends it; three are
        // expected after the first step.
        Assert.Equal(3, asks.Got.Count);

        Object.DestroyImmediate(GameObject.FindWithTag("AttackAnimal"));
        // Ten seconds after the destroy nothing has come back yet, but ten seconds later one
        // animal exists, so the respawn wait lies between 10 s and 20 s.
        Host.Step(10);
        Assert.Empty(GameObject.FindGameObjectsWithTag("AttackAnimal"));
        Host.Step(10);
        Assert.Single(GameObject.FindGameObjectsWithTag("AttackAnimal"));
        Object.DestroyImmediate(GameObject.FindWithTag("AttackAnimal"));
        Host.Step(20);
        Assert.Empty(GameObject.FindGameObjectsWithTag("AttackAnimal"));   // the cap of 2 is reached

        Spawner(wolf, 99);
        // With game_end_flag set before its first step, even a spawner capped at 99 produces no
        // animal over the next twenty seconds.
        info.game_end_flag = true;
        Host.Step();
        Object.DestroyImmediate(GameObject.FindWithTag("AttackAnimal"));
        Host.Step(20);
        Assert.Empty(GameObject.FindGameObjectsWithTag("AttackAnimal"));

        var single = Spawner(wolf, 1);
        Host.Step();
        Host.Step();
        Assert.True(single == null);
    }
}
