// Stand-in for the Photon PUN networking library, written from this project's callers: a one-player room
// on this machine with no network. The client starts connected, joined and master; Disconnect leaves,
// and the client stays disconnecting until the frame ends, then OnDisconnectedFromPhoton is sent;
// ConnectToMaster is refused while disconnecting, else records the address and joins the local room
// again. RPCs run the [RPC] methods on the view's object when the target includes this client. Nothing
// calls OnPhotonSerializeView (there is no other client): a PhotonStream only queues the values written to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public sealed class RPC : Attribute { }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }
public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }
public enum PeerState { Uninitialized, PeerCreated, Connecting, Connected, Queued, Authenticated, JoinedLobby, DisconnectingFromMasterserver, ConnectingToGameserver, ConnectedToGameserver, Joining, Joined, Leaving, Disconnecting, Disconnected, ConnectedToMaster }

public class PhotonPlayer
{
    public readonly int ID;
    public string name = "";
    public bool isLocal;
    public PhotonPlayer(bool isLocal, int actorID, string name) { this.isLocal = isLocal; ID = actorID; this.name = name; }

    public static PhotonPlayer Find(int ID) { return PhotonNetwork.playerList.FirstOrDefault(p => p.ID == ID); }
    public override string ToString() { return "#" + ID + " '" + name + "'"; }
}

public class RoomInfo
{
    public int playerCount;
}

public class PhotonMessageInfo { }

public class PhotonStream
{
    readonly List<object> data;
    int readIndex;
    public readonly bool isWriting;

    public PhotonStream(bool write, object[] incomingData)
    {
        isWriting = write;
        data = incomingData == null ? new List<object>() : incomingData.ToList();
    }

    public void SendNext(object obj) { data.Add(obj); }
    public object ReceiveNext() { return data[readIndex++]; }
    public object[] ToArray() { return data.ToArray(); }
}

public static class PhotonNetwork
{
    static bool joined = true, disconnecting;

    public static PhotonPlayer player = new PhotonPlayer(true, 1, "");
    public static string ServerAddress = "";

    internal static void Reset()
    {
        joined = true;
        disconnecting = false;
        ServerAddress = "";
        player = new PhotonPlayer(true, 1, "");
        PhotonView.views.Clear();
    }

    public static bool connected { get { return joined; } }
    /// <summary>
    /// Always false here, unlike PUN, where it is true while a connection is being set up.
    /// </summary>
    public static bool connecting { get { return false; } }
    public static ConnectionState connectionState { get { return joined ? ConnectionState.Connected : disconnecting ? ConnectionState.Disconnecting : ConnectionState.Disconnected; } }
    public static PeerState connectionStateDetailed { get { return joined ? PeerState.Joined : PeerState.Disconnected; } }
    public static bool isMasterClient { get { return joined; } }
    public static PhotonPlayer masterClient { get { return joined ? player : null; } }
    public static PhotonPlayer[] playerList { get { return joined ? new[] { player } : new PhotonPlayer[0]; } }

    public static void Disconnect()
    {
        Debug.Log("PhotonNetwork.Disconnect");
        if (!joined) return;
        joined = false;
        disconnecting = true;
        Host.After(0, () => { disconnecting = false; Host.SendToAll("OnDisconnectedFromPhoton", Messages.NoValue); });
    }

    public static bool ConnectToMaster(string masterServerAddress, int port, string appID, string gameVersion)
    {
        if (disconnecting) { Debug.Log("ConnectToMaster refused: still disconnecting"); return false; }
        ServerAddress = masterServerAddress + ":" + port;
        joined = true;
        return true;
    }

    /// <summary>
    /// Always empty here; PUN lists the rooms it has received from the lobby.
    /// </summary>
    public static RoomInfo[] GetRoomList() { return new RoomInfo[0]; }

    /// <summary>
    /// Only this client gets the object, and group is ignored; PUN also sends the instantiation to
    /// the other clients in the room.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        return Spawn(prefabName, position, rotation, player.ID);
    }

    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
    {
        // The data argument is ignored here, so the view carries no instantiation data, unlike
        // PUN.
        return Spawn(prefabName, position, rotation, 0);
    }

    static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, int ownerId)
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefabName, typeof(GameObject)), position, rotation);
        var view = go.GetComponent<PhotonView>() ?? go.AddComponent<PhotonView>();
        view.ownerId = ownerId;
        return go;
    }

    public static void Destroy(GameObject targetGo) { UnityEngine.Object.Destroy(targetGo); }
}

/// <summary>PUN's view: ownerId 0 is a scene view (the master's); viewID and ownerId can be set.</summary>
public class PhotonView : MonoBehaviour
{
    internal static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    static int lastViewID = 1000;
    int id;

    public int ownerId;

    void Awake()
    {
        if (id == 0 || Find(id) != null) viewID = ++lastViewID;
        else views[id] = this;
    }

    public int viewID
    {
        get { return id; }
        set { views.Remove(id); id = value; if (value != 0) views[value] = this; }
    }

    public bool isSceneView { get { return ownerId == 0; } }
    public bool isMine { get { return ownerId == PhotonNetwork.player.ID || (isSceneView && PhotonNetwork.isMasterClient); } }
    public PhotonPlayer owner { get { return PhotonPlayer.Find(ownerId); } }

    public static PhotonView Find(int viewID)
    {
        return views.TryGetValue(viewID, out var view) && view != null ? view : null;
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        // AllViaServer and AllBufferedViaServer run at once here, as All does; in PUN they reach
        // this client only after a trip through the server. Buffered calls are not kept for later
        // players either.
        if (PhotonNetwork.connected && target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered) Run(methodName, parameters);
    }

    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
    {
        if (targetPlayer == null) { Debug.LogError("RPC " + methodName + ": no target player"); return; }
        if (targetPlayer.isLocal && PhotonNetwork.connected) Run(methodName, parameters);
    }

    void Run(string methodName, object[] parameters)
    {
        foreach (var mb in gameObject.components.OfType<MonoBehaviour>().ToList())
            for (var t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.IsDefined(typeof(RPC), true) && m.GetParameters().Length == parameters.Length);
                if (method == null) continue;
                try { method.Invoke(mb, parameters); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                break;
            }
    }
}
