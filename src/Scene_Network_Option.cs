/*
 * Runs the network options screen. It connects to the Photon master server saved in PlayerPrefs,
 * or to a default region, and lets the player switch region and language. It shows the connection
 * state with a player count that OnReceivedRoomListUpdate keeps in user_count. Region buttons save
 * the region index and host, then ReConnection_Server disconnects and connects again.
 * OnDisconnectedFromPhoton repeats the connect if the last attempt was refused.
 */
using UnityEngine;

public class Scene_Network_Option : MonoBehaviour {

    public UIToggle[] toggle;
    public UILabel label;
    public UIPopupList popupList;

    int user_count;
    public string appID = "YOUR_PHOTON_APP_ID";
    private string appVersion = "1.0";
    int port = 5055;
    bool reconnect_flag;

    void Awake()
    {
        int select_master_server = PlayerPrefs.GetInt("MASTER_SERVER");
        // MASTER_SERVER is 0 to 3 from the region buttons, or 0 when never saved. It indexes
        // toggle, which needs an entry for each stored value.
        toggle[select_master_server].startsActive = true;
        Debug.Log("select_master_server: " + select_master_server);
        string server = PlayerPrefs.GetString("MASTER_SERVER_ADDRESS");
        if (string.IsNullOrEmpty(server)) {
            server = "app-us.exitgamescloud.com";
        }
        Debug.Log("server: " + server);
        PhotonNetwork.ConnectToMaster(server, port, appID, appVersion);

        popupList.items.Add(SystemLanguage.English.ToString());
        popupList.items.Add(SystemLanguage.French.ToString());
        popupList.items.Add(SystemLanguage.German.ToString());
        popupList.items.Add(SystemLanguage.Russian.ToString());
        popupList.items.Add(SystemLanguage.Spanish.ToString());
        popupList.items.Add(SystemLanguage.Turkish.ToString());
        popupList.items.Add(SystemLanguage.Korean.ToString());

        string language =PlayerPrefs.GetString("LANGUAGE");
        Debug.Log("language: " + language);
        // A saved language preselects the popup; it is the popup value string stored by
        // Button_Select_Languge.
        if (!string.IsNullOrEmpty(language)) {
            popupList.value = language;
        }
    }

    public void Button_Select_Languge() {
        Debug.Log("Button_Select_Languge: " + popupList.value);
        PlayerPrefs.SetString("LANGUAGE", popupList.value);
    }

    void OnGUI()
    {
        // Neither connected nor connecting reads as Disconnected. While connected the player total
        // is shown; otherwise the raw connection state is.
        if (!PhotonNetwork.connected && !PhotonNetwork.connecting) {
            label.text = "Connection status: Disconnected";
        }
        else if (PhotonNetwork.connected) {
            label.text = "Connection Total User: " + user_count;
        } else {
          label.text = "Connection status: " + PhotonNetwork.connectionState;
        }
    }

    void ReConnection_Server() {
        PhotonNetwork.Disconnect();
        // Reconnects using the address saved just before, so each region button must write the
        // address before calling this. While the client is still disconnecting the connect is
        // refused, and it is made again once the disconnect completes.
        reconnect_flag = !PhotonNetwork.ConnectToMaster(PlayerPrefs.GetString("MASTER_SERVER_ADDRESS"), port, appID, appVersion);
    }

    void OnDisconnectedFromPhoton() {
        // Retries only when the last ConnectToMaster call in ReConnection_Server returned false.
        if (reconnect_flag) {
            ReConnection_Server();
        }
    }

    public void Button_US() {
        PlayerPrefs.SetInt("MASTER_SERVER", 0);
        PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-us.exitgamescloud.com");
        ReConnection_Server();
    }

    public void Button_EU() {
        PlayerPrefs.SetInt("MASTER_SERVER", 1);
        PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-eu.exitgamescloud.com");
        ReConnection_Server();
    }

    public void Button_Asia() {
        PlayerPrefs.SetInt("MASTER_SERVER", 2);
        PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-asia.exitgamescloud.com");
        ReConnection_Server();
    }

    public void Button_Japan() {
        PlayerPrefs.SetInt("MASTER_SERVER", 3);
        PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-jp.exitgamescloud.com");
        ReConnection_Server();
    }

	public void Button_Back(){
		PhotonNetwork.Disconnect();
        SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
	}

    void OnReceivedRoomListUpdate()
    {

        Debug.Log("We received a room list update, total rooms now: " + PhotonNetwork.GetRoomList().Length);

        // Recounts from zero on each update by summing every room's playerCount; for example,
        // rooms with 3 and 2 players give 5.
        user_count = 0;
        foreach (RoomInfo e in PhotonNetwork.GetRoomList()) {
            user_count += e.playerCount;
        }
    }

    void OnApplicationQuit()
    {
        // Quitting or pausing the app drops the connection when it is connected.
        if (PhotonNetwork.connected) {
            PhotonNetwork.Disconnect();
        }
    }

    void OnApplicationPause()
    {
        if (PhotonNetwork.connected) {
            PhotonNetwork.Disconnect();
        }
    }
}
