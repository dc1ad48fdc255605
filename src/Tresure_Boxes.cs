/*
 * Every interval, this deletes each object tagged "Tresure Box" and spawns new treasure prefabs at
 * randomly chosen child transforms of this object. Start sets up the shared EncryptedPlayerPrefs
 * key table, lets saved settings override the interval and chest count, and caches the child
 * transforms. Update then adds frame time to a timer, runs a spawn cycle when the timer reaches
 * the interval, and messages the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tresure_Boxes : MonoBehaviour
{
		public GameObject tresure;
		private Transform[] chest;
		public float create_time = 30.0f;
		public float check_time;
		public int chest_count = 3;
		public int respawn_chest_count;

	void Start ()
	{
		// The shared static key table gets 21 entries here so that the GetFloat and GetInt calls
		// below can read from it.
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys [0] = "KEY_PLACEHOLDER_1";
		EncryptedPlayerPrefs.keys [1] = "KEY_PLACEHOLDER_2";
		EncryptedPlayerPrefs.keys [2] = "KEY_PLACEHOLDER_3";
		EncryptedPlayerPrefs.keys [3] = "KEY_PLACEHOLDER_4";
		EncryptedPlayerPrefs.keys [4] = "KEY_PLACEHOLDER_5";
		EncryptedPlayerPrefs.keys [5] = "KEY_PLACEHOLDER_6";
		EncryptedPlayerPrefs.keys [6] = "KEY_PLACEHOLDER_7";
		EncryptedPlayerPrefs.keys [7] = "KEY_PLACEHOLDER_8";
		EncryptedPlayerPrefs.keys [8] = "KEY_PLACEHOLDER_9";
		EncryptedPlayerPrefs.keys [9] = "KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys [10] = "KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys [11] = "KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys [12] = "KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys [13] = "KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys [14] = "KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys [15] = "KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys [16] = "KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys [17] = "KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys [18] = "KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys [19] = "KEY_PLACEHOLDER_20";
		EncryptedPlayerPrefs.keys [20] = "KEY_PLACEHOLDER_21";

		float tresure_change_time = EncryptedPlayerPrefs.GetFloat ("TRESURE_CREATE_TIME");
		// Only a positive saved value replaces the interval set in the Inspector; the same rule
		// applies to the chest count below.
		if (tresure_change_time > 0) {
			this.create_time = tresure_change_time;
		}
		// The timer starts 60 seconds short of the interval, so the first spawn always comes 60
		// seconds after Start. For example, with create_time 30 it starts at -30, fires after 60
		// s, then every 30 s.
		this.check_time = create_time - 60.0f;

		int tresure_create_count = EncryptedPlayerPrefs.GetInt ("TRESURE_CREATE_COUNT");
		if (tresure_create_count > 0) {
			this.chest_count = tresure_create_count;
		}
	   
	    // GetComponentsInChildren also returns this object's own Transform as entry 0, which the
	    // spawn loop skips.
	    chest = GetComponentsInChildren<Transform> ();
	}
	
	void Update ()
	{
		check_time += Time.deltaTime;
		if (check_time >= create_time) {
			// The timer resets before the Murderer check, so a skipped cycle still waits a full
			// interval.
			check_time = 0.0f;
			GameObject player = GameObject.FindWithTag ("Player");
			if (player && player.layer == LayerMask.NameToLayer ("Murderer")) {
				return;
			}

			GameObject[] tresure_boxes = GameObject.FindGameObjectsWithTag ("Tresure Box");
			Debug.Log ("tresure.Length: " + tresure_boxes.Length);
			foreach (GameObject tresure_box in tresure_boxes) {
				Object.DestroyImmediate (tresure_box);
			}

			// Picks are made from a copy, so removing each used point prevents duplicates within
			// one cycle and leaves the cached array unchanged. The range starts at 1 to skip entry
			// 0, so chest must hold more than chest_count entries.
			List<Transform> chest_list = new List<Transform> (chest);
			for (int i = 0; i < chest_count; i++) {
				int n = Random.Range (1, chest_list.Count);
				Create_Tresure (chest_list [n]);
				chest_list.Remove (chest_list [n]);
			}

			if (player) {
				// The message text depends on the device's system language.
				if (Application.systemLanguage == SystemLanguage.Korean) {
					player.SendMessage ("Net_Show_Hunter", "보물상자가 나타났읍니다. 살인자를 피해서 보물상자를 찾으세요.", SendMessageOptions.DontRequireReceiver);
				} else {
					player.SendMessage ("Net_Show_Hunter", "Find a treasure chest!", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	void Create_Tresure (Transform _trans)
	{
		Instantiate (tresure, _trans.position, _trans.rotation);
	}
}
