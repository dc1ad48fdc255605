/*
 * Covers Ragdoll_Animals for the local owner. The carcass takes the Player tag, plays its sound,
 * turns the camera's character HUD off and after five seconds opens one respawn popup.
 * Net_Set_Hunter with a view ID joins the hunter's HingeJoint to the CatchPoint rigidbody and
 * moves that point to Ragdoll_No_Eat; while it is held the 30 s despawn waits.
 * OnPhotonSerializeView writes position and hunter, which a remote copy reads back. Net_Set_Hunter
 * with -1 releases the joint, and the timer then runs out.
 */
using UnityEngine;
using Xunit;

public class J48_Ragdoll_Animals : World
{
    /// <summary>
    /// Builds a carcass owned by the given player ID; the Neck child with a CatchPoint is the
    /// rigidbody a hunter's joint grabs.
    /// </summary>
    static Ragdoll_Animals Carcass(int owner)
    {
        var go = Obj("Wolf Carcass");
        go.AddComponent<Rigidbody>();
        go.AddComponent<AudioSource>();
        go.AddComponent<PhotonView>().ownerId = owner;
        Obj("Neck", null, go).AddComponent<Rigidbody>().gameObject.AddComponent<CatchPoint>();
        return go.AddComponent<Ragdoll_Animals>();
    }

    [Fact]
    public void Owner_carcass_becomes_the_Player_offers_respawn_is_held_by_a_hunter_and_syncs()
    {
        Obj("Popup Root").AddComponent<HUDRoot_Popup>();
        Obj("Popup Map", "Popup_Map");
        var camera = MainCamera();
        var hunter = Obj("Hunter");
        var hinge = Obj("Jaw", null, hunter).AddComponent<HingeJoint>();
        hunter.AddComponent<PhotonView>();
        // Owned by the local player, so the owner-only steps run for this one.
        var mine = Carcass(PhotonNetwork.player.ID);
        mine.destroy_time = 30;
        var skin = Obj("Skin", null, mine.gameObject).AddComponent<ExtraShaders_Dissolve>();
        Host.Step();
        mine.Set_ExtraShaders_Dissolve(false);
        Assert.False(skin.enabled);
        Assert.Equal("Player", mine.tag);
        Assert.True(mine.audio.isPlaying);
        Assert.Equal("CharacterHUD_SetOnOff:False", camera.Got[0]);   // HUD off while a popup is open
        Host.Step(1, 5);
        Assert.Equal(1, HUDRoot_Popup.go.transform.childCount);   // the respawn popup

        var view = mine.GetComponent<PhotonView>();
        view.RPC("Net_Set_Hunter", PhotonTargets.All, hunter.GetComponent<PhotonView>().viewID);
        var neck = mine.GetComponentInChildren<CatchPoint>();
        Assert.Equal(neck.GetComponent<Rigidbody>(), hinge.connectedBody);
        Assert.Equal("Ragdoll_No_Eat", LayerMask.LayerToName(neck.gameObject.layer));
        // 40 s is past the destroy_time of 30, yet the held carcass stays.
        Host.Step(1, 40);
        Assert.False(mine == null);   // held: the despawn timer waits

        var writer = new PhotonStream(true, null);
        mine.transform.position = new Vector3(3, 0, 0);
        mine.OnPhotonSerializeView(writer, null);
        // A carcass owned by player 2 plays the receiving side.
        var copy = Carcass(2);
        Host.Step();
        // Reading the stream moves the copy to the writer's position and resolves the same hunter
        // object.
        copy.OnPhotonSerializeView(new PhotonStream(false, writer.ToArray()), null);
        Assert.Equal(new Vector3(3, 0, 0), copy.transform.position);
        Assert.Equal(hunter, copy.hunter);

        view.RPC("Net_Set_Hunter", PhotonTargets.All, -1);
        Assert.Null(hinge.connectedBody);
        // Once released, 31 s and one more step let the 30 s timer run out.
        Host.Step(1, 31);
        Host.Step();
        Assert.True(mine == null);
    }
}
