/*
 * Checks RPC_Damage.Send_Damage on an animal spawned as a scene object. Hitting a child of the
 * animal reaches its root, and while this client owns the animal, health drops by the sender's
 * damage. Once another client owns it, local health stays unchanged.
 */
using UnityEngine;
using Xunit;

public class J31_RPC_Damage_Hit : World
{
    [Fact]
    public void Send_Damage_reaches_the_owner_of_the_target_and_its_Damage()
    {
        var player = Obj("Player", "Player");
        player.AddComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
        player.AddComponent<RPC_Damage>().damage = 30;
        var prefab = Host.Prefab("Deer");
        prefab.AddComponent<Animation>();
        prefab.AddComponent<Attack_Animals>();
        prefab.AddComponent<RPC_Damage>();
        Obj("Body", null, prefab);
        Host.Register("Deer", prefab);
        var deer = PhotonNetwork.InstantiateSceneObject("Deer", Vector3.zero, Quaternion.identity, 0, null);
        Host.Step();

        // The Body child is passed instead of the deer, so the hit must be resolved up to the
        // animal.
        player.SendMessage("Send_Damage", deer.transform.Find("Body").gameObject);
        // 70 after 30 damage means the deer started at 100.
        Assert.Equal(70, deer.GetComponent<Attack_Animals>().health);

        deer.GetComponent<PhotonView>().ownerId = 2;   // now another client's animal: the RPC leaves this machine
        player.SendMessage("Send_Damage", deer);
        Assert.Equal(70, deer.GetComponent<Attack_Animals>().health);
    }
}
