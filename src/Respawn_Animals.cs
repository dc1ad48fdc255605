/*
 * Spawns networked animals at the spawner's child transforms on the Photon master client, in three
 * groups (prey, predator and fantasy), each with its own timer, cap and list of prefab names.
 * Update advances the timers only after start_flag is set and only while respawn_flag is true.
 * start_flag is set either by Create_SceneObject or by Check_Start_Flag once the client has
 * joined. When a timer reaches its period it is zeroed, and the matching Respawn_ method counts
 * live animals by tag or clone name and spawns below the cap. OnPhotonSerializeView carries the
 * three timers between clients.
 */
using UnityEngine;
using System;

using System.Security.Cryptography;

public class Respawn_Animals : MonoBehaviour {

    public bool load_Respawn_Time;
    /// <summary>
    /// Filled in Start with GetComponentsInChildren, which includes this object's own transform at
    /// index 0. Spawn picks use Random.Range(1, Length), so the spawner itself is never chosen as a
    /// spawn point.
    /// </summary>
    Transform[] positions;

    public string[] prey_animals;
    public string[] predator_animals;
    public string[] fantasy_animals;

    public int prey_Animals_MAX_Count = 5;
    public int predator_Animals_MAX_Count = 1;
    public int fantasy_Animals_Max_Count = 1;

    public float respawn_prey_animals_check_time = 30;
    public float respawn_Predator_animals_check_time = 600;
    public float respawn_Fantasy_animals_check_time = 1200;

    /// <summary>
    /// Elapsed seconds toward each group's period, written to and read from the Photon stream.
    /// </summary>
    public float prey_animals_check_time = 0f;
    public float predator_animals_check_time = 0f;
    public float fantasy_animals_check_time = 0f;
    bool start_flag;
    bool respawn_flag = true;

    void Start() {
        EncryptedPlayerPrefs.keys = new string[]{"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5", "KEY_PLACEHOLDER_6",
            "KEY_PLACEHOLDER_7", "KEY_PLACEHOLDER_8", "KEY_PLACEHOLDER_9", "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11", "KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13",
            "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15", "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21"};
        positions = GetComponentsInChildren<Transform>();

        // A stored value above 0 replaces the inspector period in seconds, so 300 gives a
        // 300-second predator cycle; 0 or below keeps the inspector value. Only the predator and
        // fantasy periods are loaded here.
        if (load_Respawn_Time) {
            int count = EncryptedPlayerPrefs.GetInt("RESPAWN_TIME_PREDATOR");
            if (count > 0) {
                respawn_Predator_animals_check_time = count;
            }
            count = EncryptedPlayerPrefs.GetInt("RESPAWN_TIME_FANTASY");
            if (count > 0) {
                respawn_Fantasy_animals_check_time = count;
            }
        }

    }

    /// <summary>
    /// Sent by a guardian: false while it lives stops the timers, true at its death lets them go on.
    /// </summary>
    public void Set_Respawn_Animals(bool flag) {
        respawn_flag = flag;
    }

    public void Create_SceneObject() {
        Debug.Log("Respawn_Animals Create_SceneObject");
        start_flag = true;
    }

    void Update() {
        // Only the master client spawns, as it calls InstantiateSceneObject; other clients get
        // their timer values through OnPhotonSerializeView.
        if (!PhotonNetwork.isMasterClient) {
            return;
        }

        if (!start_flag) {
            Check_Start_Flag();
            return;
        }

        if (!respawn_flag) {
            return;
        }

        // Each timer uses scaled deltaTime and resets to 0 when it reaches its period, dropping
        // any overshoot; within a frame the order is fantasy, predator, prey. Example: period 30,
        // timer 29.98 and delta 0.03 give 30.01, so one prey spawn happens and the timer restarts
        // at 0.
        fantasy_animals_check_time += Time.deltaTime;
        if (fantasy_animals_check_time >= respawn_Fantasy_animals_check_time) {
            fantasy_animals_check_time = 0;
            Respawn_Fantasy_Animals();
        }

        predator_animals_check_time += Time.deltaTime;
        if (predator_animals_check_time >= respawn_Predator_animals_check_time) {
            predator_animals_check_time = 0;
            Respawn_Predator_Animals();
        }

        prey_animals_check_time += Time.deltaTime;
        if (prey_animals_check_time >= respawn_prey_animals_check_time) {
            prey_animals_check_time = 0;
            Respawn_Prey_Animals();
        }
    }

    void Respawn_Prey_Animals() {
        if (prey_animals.Length == 0) {
            return;
        }
        // Prey is the sum of DefenseAnimal and EscapeAnimal tagged objects, and the gap to the cap
        // is filled in one call. For example, cap 5 with 2 alive spawns 3, each with a random
        // prefab and a random point.
        int count = Get_Count_Prey_Animals();
        if (count >= prey_Animals_MAX_Count) {
            return;
        }

        int create_count = prey_Animals_MAX_Count - count;
        for (int i = 0; i < create_count; i++) {
            int prey_number = UnityEngine.Random.Range(0, prey_animals.Length);
            Create_Animals(prey_animals[prey_number], positions[UnityEngine.Random.Range(1, positions.Length)].position);
        }
    }

    void Respawn_Predator_Animals() {
        if (predator_animals.Length == 0) {
            return;
        }
        // Unlike prey, at most one predator spawns per period even if several are missing.
        int count = Get_Count_Predator_Animals();
        if (count >= predator_Animals_MAX_Count) {
            return;
        }
        int predator_number = UnityEngine.Random.Range(0, predator_animals.Length);
        Create_Animals(predator_animals[predator_number], positions[UnityEngine.Random.Range(1, positions.Length)].position);
    }

    void Respawn_Fantasy_Animals() {
        if (fantasy_animals.Length == 0) {
            return;
        }
        if (Get_Count_Fantasy_Animals() >= fantasy_Animals_Max_Count) {
            return;
        }
        int fantasy_number = UnityEngine.Random.Range(0, fantasy_animals.Length);
        Debug.Log("================================Respawn_Fantasy_Animals number: " + fantasy_number);
        
        Create_Animals(fantasy_animals[fantasy_number], positions[UnityEngine.Random.Range(1, positions.Length)].position);
        // On the lava map, a Dragon High spawn also creates one CERBERUS if no object named
        // CERBERUS(Clone), the name Unity gives an instance, exists yet.
        if (Application.loadedLevelName == "WolfOnline_Map_Lava" && fantasy_animals[fantasy_number] == "Dragon High") {
            GameObject cerberus = GameObject.Find("CERBERUS(Clone)");
            if (cerberus == null) {
                PhotonNetwork.InstantiateSceneObject("CERBERUS", positions[UnityEngine.Random.Range(1, positions.Length)].position, transform.rotation, 0, null);
            }
        } else if (Application.loadedLevelName == "WolfOnline_Map_Mountain_Guardian") {
            Debug.Log("======================Respawn_Fantasy_Animals");
            // On the Mountain Guardian map the same fantasy prefab is created a second time at
            // another random point.
            Create_Animals(fantasy_animals[fantasy_number], positions[UnityEngine.Random.Range(1, positions.Length)].position);
        }

        // The warning RPC goes to all clients, this one included, and is sent only when a
        // PhotonView is attached.
        PhotonView view = GetComponent<PhotonView>();
        if (view != null) {
            Debug.Log("send Respawn_Fantasy_Animals Net_Show_Warnning");
            view.RPC("Net_Show_Warnning", PhotonTargets.All, "[WARNING] " + fantasy_animals[fantasy_number]);
        }
    }

    int Get_Count_Predator_Animals() {
        return Get_Count_Animals("AttackAnimal");
    }

    public int Get_Count_Fantasy_Animals() {
        // On the three guardian maps the count is 1 or 0, found by looking up the guardian's clone
        // name, so the cap check there sees only that guardian. On other maps it counts
        // Fantasy_AttackAnimal tags.
        if (Application.loadedLevelName.Equals("WolfOnline_Map_Wild_Guardian")) {
            GameObject wild_guardian = GameObject.Find("Wild Wolf Guardian(Clone)");
            if (wild_guardian != null) {
                return 1;
            }
            return 0;
        }
        else if (Application.loadedLevelName.Equals("WolfOnline_Map_Mountain_Guardian")) {
            GameObject mountain_guardian = GameObject.Find("Mountain Wolf Guardian(Clone)");
            if (mountain_guardian != null) {
                return 1;
            }
            return 0;
        }
        else if (Application.loadedLevelName.Equals("WolfOnline_Map_Snow_Guardian")) {
            GameObject snow_guardian = GameObject.Find("Snow Guardian(Clone)");
            if (snow_guardian != null) {
                return 1;
            }
            return 0;
        }
        return Get_Count_Animals("Fantasy_AttackAnimal");
    }

    int Get_Count_Prey_Animals() {
        return Get_Count_Animals("DefenseAnimal") + Get_Count_Animals("EscapeAnimal");
    }

    int Get_Count_Animals(string tag_name) {
        return GameObject.FindGameObjectsWithTag(tag_name).Length;
    }

    void Create_Animals(string animal_name, Vector3 position) {
        PhotonNetwork.InstantiateSceneObject(animal_name, position, Quaternion.identity, 0, null);
    }

    void Create_Predator_Animals() {

    }

    void Check_Start_Flag() {
        // Starts once the detailed state reads Joined. It then sets the prey timer to its full
        // period if the timer is still 0, and on the Field map does the same for the predator
        // timer, so the first Update after joining spawns at once. The fantasy timer is not
        // preset.
        if (PhotonNetwork.connectionStateDetailed.ToString() == "Joined") {
            start_flag = true;
            if (prey_animals_check_time == 0) {
                prey_animals_check_time = respawn_prey_animals_check_time;
            }
            if (Application.loadedLevelName == "WolfOnline_Map_Field") {
                if (predator_animals_check_time == 0) {
                    predator_animals_check_time = respawn_Predator_animals_check_time;
                }
            }
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
        // The three values are read back in the same order they are written; changing one side
        // without the other mixes up the timers.
        if (stream.isWriting) {
            stream.SendNext(prey_animals_check_time);
            stream.SendNext(predator_animals_check_time);
            stream.SendNext(fantasy_animals_check_time);
        } else {
            prey_animals_check_time = (float) stream.ReceiveNext();
            predator_animals_check_time = (float) stream.ReceiveNext();
            fantasy_animals_check_time = (float) stream.ReceiveNext();
        }
    }

    [RPC]
    void Net_Show_Warnning(string text) {
        Debug.Log("============Net_Show_Warnning");
        // Each client loads Popup_information from Resources, sets its text through Set_Label and
        // passes it with HUDRoot_Popup.go to NGUITools.AddChild_NoCreateObject.
        GameObject msg = Instantiate(Resources.Load("Popup_information"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        msg.SendMessage("Set_Label", text, SendMessageOptions.DontRequireReceiver);
        NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, msg);
    }
}
