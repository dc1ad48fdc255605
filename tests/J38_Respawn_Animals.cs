/*
 * Checks Respawn_Animals, which spawns prey, predator and fantasy animals at its child points from
 * registered prefabs when this client is master. The first test follows the waves: three prey once
 * the room is joined, a predator after its 10 s check, and a fantasy animal with a warning popup
 * after the check time loaded from RESPAWN_TIME_FANTASY. It also checks a pause while
 * Set_Respawn_Animals is false and the fantasy timer passed to a copy through the stream. The
 * second test covers Lava, which adds a CERBERUS, and guardian maps, where the fantasy count
 * depends on the loaded level.
 */
using UnityEngine;
using Xunit;

public class J38_Respawn_Animals : World
{
    /// <summary>
    /// Registers each prefab under its name with the tag that Count reads. Sets a prey cap of 3 and
    /// check times of 10 s for predators and 20 s for fantasy animals; load_Respawn_Time lets the
    /// fantasy time come from PlayerPrefs.
    /// </summary>
    static Respawn_Animals Spawner()
    {
        Obj("UI Root (Popup)").AddComponent<HUDRoot_Popup>();
        foreach (var (name, tag) in new[] { ("Deer", "EscapeAnimal"), ("Bear", "AttackAnimal"), ("Dragon High", "Fantasy_AttackAnimal") })
        {
            var prefab = Host.Prefab(name);
            prefab.tag = tag;
            Host.Register(name, prefab);
        }
        var go = Build("Respawn_Animals", g =>
        {
            Obj("Point 1", null, g).transform.position = new Vector3(5, 0, 0);
            Obj("Point 2", null, g).transform.position = new Vector3(9, 0, 0);
            var r = g.AddComponent<Respawn_Animals>();
            r.prey_animals = new[] { "Deer" };
            r.predator_animals = new[] { "Bear" };
            r.fantasy_animals = new[] { "Dragon High" };
            r.prey_Animals_MAX_Count = 3;
            r.respawn_Predator_animals_check_time = 10;
            r.respawn_Fantasy_animals_check_time = 20;
            r.load_Respawn_Time = true;
        });
        go.AddComponent<PhotonView>();
        return go.GetComponent<Respawn_Animals>();
    }

    static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    [Fact]
    public void Master_spawns_waves_up_to_the_caps_and_pauses_while_a_guardian_lives()
    {
        PlayerPrefs.SetInt("RESPAWN_TIME_FANTASY", 15);
        var spawner = Spawner();
        Host.Step(1);
        Assert.Equal(0, Count("EscapeAnimal"));   // the first frame only sees the room joined
        Host.Step(1);
        Assert.Equal(3, Count("EscapeAnimal"));
        // RESPAWN_TIME_FANTASY 15 replaces the configured 20.
        Assert.Equal(15, spawner.respawn_Fantasy_animals_check_time);

        // Eleven seconds in, the 10 s predator check has run once.
        Host.Step(1, 9);
        Assert.Equal(1, Count("AttackAnimal"));
        // Twenty-one seconds in, the 15 s fantasy check has run, and the predator count stays at
        // one.
        Host.Step(1, 10);
        Assert.Equal(1, Count("AttackAnimal"));
        Assert.Equal(1, Count("Fantasy_AttackAnimal"));
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);   // the warning popup

        spawner.gameObject.SendMessage("Set_Respawn_Animals", false);
        Object.DestroyImmediate(GameObject.FindWithTag("EscapeAnimal"));
        Host.Step(1, 40);
        // While respawning is off, 40 s pass without replacing the destroyed prey.
        Assert.Equal(2, Count("EscapeAnimal"));
        spawner.gameObject.SendMessage("Set_Respawn_Animals", true);
        Host.Step(1, 30);
        // Once respawning is back on, the prey refill to the cap of 3.
        Assert.Equal(3, Count("EscapeAnimal"));

        var writer = new PhotonStream(true, null);
        Call(spawner, "OnPhotonSerializeView", writer, null);
        var copy = Obj("Copy").AddComponent<Respawn_Animals>();
        Call(copy, "OnPhotonSerializeView", new PhotonStream(false, writer.ToArray()), null);
        // The master writes fantasy_animals_check_time into the stream, and the copy reads back
        // the same value.
        Assert.Equal(spawner.fantasy_animals_check_time, copy.fantasy_animals_check_time);
    }

    [Fact]
    public void Guardian_maps_count_guardians_by_name_and_lava_brings_one_cerberus()
    {
        Application.loadedLevelName = "WolfOnline_Map_Lava";
        Host.Register("CERBERUS", Host.Prefab("CERBERUS"));
        var spawner = Spawner();
        Host.Step(1, 41);
        // Only one object carries the fantasy tag, so the CERBERUS is spawned in addition to it.
        Assert.Single(GameObject.FindGameObjectsWithTag("Fantasy_AttackAnimal"));
        Assert.NotNull(GameObject.Find("CERBERUS(Clone)"));

        Application.loadedLevelName = "WolfOnline_Map_Mountain_Guardian";
        spawner.fantasy_animals = new[] { "Mountain Wolf Guardian" };
        Host.Register("Mountain Wolf Guardian", Host.Prefab("Mountain Wolf Guardian"));
        Host.Step(1, 20);
        // Two guardian clones exist, yet the Mountain guardian map counts 1 and another guardian
        // map counts 0, so the count follows the loaded level name.
        Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Mountain Wolf Guardian(Clone)").Length);
        Assert.Equal(1, spawner.Get_Count_Fantasy_Animals());
        Application.loadedLevelName = "WolfOnline_Map_Wild_Guardian";
        Assert.Equal(0, spawner.Get_Count_Fantasy_Animals());
    }
}
