/*
 * Ragdoll_AddForce sets a child rigidbody's velocity to (0, 100, 100) when the local player owns
 * the view; a remote body is left still. Ragdoll_Fish makes its layer ignore the Ragdoll layer. A
 * trigger with an object named WaterBlue spawns the splash at the fish's x and z with y = 0.8,
 * while other colliders spawn nothing.
 */
using UnityEngine;
using Xunit;

public class J49_Ragdoll_AddForce_Fish : World
{
    [Fact]
    public void Owner_pushes_the_body_and_a_fish_splashes_on_the_water()
    {
        var mine = Obj("Body");
        mine.AddComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
        var body = Obj("Spine", null, mine).AddComponent<Rigidbody>();
        mine.AddComponent<Ragdoll_AddForce>();
        var remote = Obj("Remote Body");
        remote.AddComponent<PhotonView>().ownerId = 2;
        var still = remote.AddComponent<Rigidbody>();
        remote.AddComponent<Ragdoll_AddForce>();
        Host.Step();
        Assert.Equal(new Vector3(0, 100, 100), body.velocity);
        Assert.Equal(Vector3.zero, still.velocity);

        var fish = Obj("Fish");
        fish.transform.position = new Vector3(1, -3, 2);
        fish.AddComponent<Ragdoll_Fish>().particle = Host.Prefab("Splash");
        Host.Step();
        Assert.True(Physics.GetIgnoreLayerCollision(fish.layer, LayerMask.NameToLayer("Ragdoll")));
        Host.TriggerEnter(fish, Obj("Rock").AddComponent<BoxCollider>());
        Assert.Null(GameObject.Find("Splash(Clone)"));
        Host.TriggerEnter(fish, Obj("WaterBlue").AddComponent<BoxCollider>());
        // The fish at (1, -3, 2) gives a splash at (1, 0.8, 2): x and z are kept and y is fixed.
        Assert.Equal(new Vector3(1, 0.8f, 2), GameObject.Find("Splash(Clone)").transform.position);
    }
}
