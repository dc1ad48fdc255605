/*
 * Checks HUDText_Parent_Check across an owned label and a remote copy. On its first frame, the
 * copy attaches under the HUDRoot. The owner, given a parent by Set_Parent, writes its grade text
 * and HUD label list to the stream. The copy reads them, shows the grade and makes its
 * UIFollowTarget follow the parent's Pivot child. Destroying the parent destroys the owned label
 * but not the copy.
 */
using UnityEngine;
using Xunit;

public class J30_HUDText_Parent_Check : World
{
    /// <summary>
    /// Each HUDText list is named after its own object, so the copy's value shows it came from the
    /// owner.
    /// </summary>
    static HUDText_Parent_Check Label(string name, int owner, string grade)
    {
        var go = Obj(name);
        go.AddComponent<PhotonView>().ownerId = owner;
        go.AddComponent<HUDText>().mList_Label = "list of " + name;
        var check = go.AddComponent<HUDText_Parent_Check>();
        check.grade_label = Label(go, "Grade");
        check.grade_label.text = grade;
        return check;
    }

    [Fact]
    public void Owner_writes_and_the_remote_copy_attaches_reads_and_follows_the_Pivot()
    {
        var root = Obj("HUD Root");
        root.AddComponent<HUDRoot>();
        var parent = Obj("Player");
        var pivot = Obj("Pivot", null, parent);
        parent.AddComponent<PhotonView>();
        var owner = Label("Owner", PhotonNetwork.player.ID, "Lv03");
        // Owner id 2 is another client, so this label is a remote copy.
        var copy = Label("Copy", 2, "");
        Host.Step();
        Assert.Equal(root.transform, copy.transform.parent);
        owner.SendMessage("Set_Parent", parent);

        var stream = new PhotonStream(true, null);
        Call(owner, "OnPhotonSerializeView", stream, null);
        Call(copy, "OnPhotonSerializeView", new PhotonStream(false, stream.ToArray()), null);
        Assert.Equal("Lv03", copy.grade_label.text);
        Assert.Equal(pivot.transform, copy.GetComponent<UIFollowTarget>().target);
        Assert.Equal("list of Owner", copy.GetComponent<HUDText>().Get_mList_Label());

        Object.DestroyImmediate(parent);
        Host.Step();
        Assert.True(owner == null);
        Assert.False(copy == null);
    }
}
