/*
 * Checks Player_Howl and its call RPC with this client as the only player. Button_Howl makes the
 * Player howl and calls each OurWolf on the Player's layer, which turns on its owner's Call
 * Receiver; after about 10 s Call Sender is active again. Once a call has arrived, the next howl
 * moves the Player to the caller's position, resets its position and spawns the receiver effect. A
 * Ragdoll-layer Player ignores calls.
 */
using UnityEngine;
using Xunit;

public class J24_Player_Howl : World
{
    [Fact]
    public void Howl_calls_same_layer_wolves_and_a_call_teleports_to_the_caller()
    {
        var player = Obj("Player", "Player");
        player.layer = LayerMask.NameToLayer("Beauty");
        var got = player.AddComponent<Receiver>();
        var wolf = Obj("Wolf", "OurWolf");
        wolf.layer = player.layer;
        // Same layer as the Player, so this wolf is called.
        wolf.AddComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;   // its owner is this client
        Obj("Stranger", "OurWolf").AddComponent<PhotonView>().ownerId = 2;   // another layer: not called
        var go = Obj("Button Howl");
        var sender = Obj("Call Sender", null, go);
        var receiver = Obj("Call Receiver", null, go);
        go.AddComponent<PhotonView>();
        var howl = go.AddComponent<Player_Howl>();
        Host.Step();

        howl.Button_Howl();
        Assert.Equal("PlayHowl", got.Got[0]);
        Assert.True(receiver.activeSelf);   // the call reached the wolf's owner, this client
        Host.Step(10.1f);
        Assert.True(sender.activeSelf);
        Assert.False(receiver.activeSelf);

        go.GetComponent<PhotonView>().RPC("Net_Call_ON", PhotonTargets.All, new Vector3(10, 0, 0));
        howl.Button_Howl();
        // The RPC position (10, 0, 0) raised by 1.3 on y gives (10, 1.3, 0).
        Assert.Equal(new Vector3(10, 1.3f, 0), player.transform.position);
        Assert.Contains("Set_Position_Reset:True", got.Got);
        Assert.NotNull(GameObject.Find("Call_Receiver_Effect(Clone)"));

        player.layer = LayerMask.NameToLayer("Ragdoll");
        go.GetComponent<PhotonView>().RPC("Net_Call_ON", PhotonTargets.All, Vector3.zero);
        Assert.False(receiver.activeSelf);
    }
}
