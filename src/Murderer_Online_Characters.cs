/*
 * Runs a character selection screen with two sides, murderer (mode 0) and murderee (mode 1), and
 * keeps its state in EncryptedPlayerPrefs: the chosen side, the current index for each side and a
 * bought flag for each character. Start reads the game mode and then calls Set_Init, which
 * rebuilds the view from the stored state. Set_Init ends by calling Set_Button_Next_N_Lock, which
 * decides whether the current character can be used or must be bought. The left and right buttons
 * cycle the index and save it, and Buy spends points and writes the bought flag. Most buttons do
 * nothing while the notice popup created by Button_Buy is held.
 */
using UnityEngine;

[System.Serializable]
public class Murderer_Online_Characters : MonoBehaviour {

	public GameObject[] characters;

	public Transform[] camera_target_Murderers;
	/// <summary>
	/// Indexed with characters_cur, the same index used for camera_target_Murderers, so it needs at
	/// least as many entries.
	/// </summary>
	public float[] murderer_need_ponts;

	public UILabel label_need_point;

	public Transform[] camera_target_Murderee;

	int characters_mode = 0;
	int characters_cur = 0;

	public GameObject button_next;
	public GameObject button_lock;

	public GameObject button_buy;

	/// <summary>
	/// Set only by Button_Buy. Unity's overloaded == treats a destroyed object as null, so the
	/// input guards release once the popup is destroyed.
	/// </summary>
	GameObject _Popup_Notice_Point = null;


	public GameObject[] button_murderer;
	public GameObject[] button_murderee;

	public UILabel label_player_point;

	int game_mode = 0;

	// Use this for initialization
	public virtual void Start () {
		// Assigned before any EncryptedPlayerPrefs read below, since every stored value on this
		// screen goes through it.
		EncryptedPlayerPrefs.keys = new string[] {	
			"KEY_PLACEHOLDER_01",
			"KEY_PLACEHOLDER_02",
			"KEY_PLACEHOLDER_03",
			"KEY_PLACEHOLDER_04",
			"KEY_PLACEHOLDER_05",
			
			"KEY_PLACEHOLDER_06",
			"KEY_PLACEHOLDER_07",
			"KEY_PLACEHOLDER_08",
			"KEY_PLACEHOLDER_09",
			"KEY_PLACEHOLDER_10",
			"KEY_PLACEHOLDER_11",
			"KEY_PLACEHOLDER_12",
			"KEY_PLACEHOLDER_13",
			"KEY_PLACEHOLDER_14",
			"KEY_PLACEHOLDER_15",
			"KEY_PLACEHOLDER_16",
			"KEY_PLACEHOLDER_17",
			"KEY_PLACEHOLDER_18",
			"KEY_PLACEHOLDER_19",
			"KEY_PLACEHOLDER_20",
			"KEY_PLACEHOLDER_21"
			};	


		game_mode = EncryptedPlayerPrefs.GetInt("MURDER_ONLINE_GAME_MODE");
		// In game mode 1 the murderee tab's parent is hidden and the stored side is forced to
		// murderer, so Set_Init always opens on mode 0.
		if(game_mode == 1)
		{
			button_murderee[0].transform.parent.gameObject.SetActive(false);
			EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE", 0);
		}

		Set_Init();
	}

	public virtual void Set_Init()
	{
		characters_mode = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE");
		// Each side keeps its own index, for example under the key
		// "MURDERER_ONLINE_CHARACTERS_MODE_1_CUR" for mode 1, so switching sides restores each
		// side's last pick.
		characters_cur = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + characters_mode + "_CUR");

		if(characters_mode == 0)
		{
			characters[0].SetActive(true);
			characters[1].SetActive(false);

			Camera.mainCamera.SendMessage("SetTarget",camera_target_Murderers[characters_cur].transform, SendMessageOptions.DontRequireReceiver);

			// The selected side shows element 0 of its own button pair, and the other side shows
			// element 1.
			button_murderer[0].SetActive(true);
			button_murderer[1].SetActive(false);

			button_murderee[0].SetActive(false);
			button_murderee[1].SetActive(true);

			// Set_Button_Next_N_Lock, called at the end of this method, overwrites this label
			// based on the bought flag.
			label_need_point.SetText("NEED: " + murderer_need_ponts[characters_cur]);
		}
		else
		{
			characters[0].SetActive(false);
			characters[1].SetActive(true);

			Camera.mainCamera.SendMessage("SetTarget",camera_target_Murderee[characters_cur].transform, SendMessageOptions.DontRequireReceiver);

			button_murderer[0].SetActive(false);
			button_murderer[1].SetActive(true);

			button_murderee[0].SetActive(true);
			button_murderee[1].SetActive(false);

			label_need_point.SetText("");
		}

		Set_Button_Next_N_Lock();
	}

	public virtual void Set_Button_Next_N_Lock()
	{
		int buy_flag	= EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + characters_mode + "_BUY_" + characters_cur);
		// The first character of each side and every murderee character count as owned. Example:
		// in mode 0 with index 3 and no BUY_3 flag, Next is hidden, Lock and Buy are shown, and
		// the label reads "NEED: " followed by murderer_need_ponts[3].
		if(characters_cur <= 0 || characters_mode == 1) buy_flag = 1;

		if(buy_flag >= 1)
		{
			button_next.SetActive(true);
			button_lock.SetActive(false);

			button_buy.SetActive(false);

			label_need_point.SetText("");
		}
		else
		{
			button_next.SetActive(false);
			button_lock.SetActive(true);

			button_buy.SetActive(true);

			label_need_point.SetText("NEED: " + murderer_need_ponts[characters_cur]);
		}
	}

	//--------------------------------
	public virtual void Button_Next ()
	{
		if(_Popup_Notice_Point != null) return;
	
		// Reads the mode 0 index from prefs rather than characters_cur, so even from the murderee
		// side this uses the stored murderer pick. Example: stored index 2 with BUY_2 unset falls
		// back to 0 and writes "Player_Murderer_Female".
		int characters_cur_2 = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + 0 + "_CUR");
		int buy_flag_2 = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + 0 + "_BUY_" + characters_cur_2);
		if(buy_flag_2 <= 0) characters_cur_2 = 0;

		// An index above 7 writes nothing, which leaves any previously stored value in place.
		if(characters_cur_2 == 0) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer_Female");
		else if(characters_cur_2 == 1) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer_Butcher");
		else if(characters_cur_2 == 2) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer_Girl");
		else if(characters_cur_2 == 3) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer_Grim_Reaper");
		else if(characters_cur_2 == 4) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer_Maid");
		else if(characters_cur_2 == 5) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer");
		else if(characters_cur_2 == 6) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Muerderer_Man");
		else if(characters_cur_2 == 7) EncryptedPlayerPrefs.SetString("PLAYER_CREATE_MURDERER", "Player_Murderer_Dog");

		// Game mode 0 loads "Murderer Online Test2", and any other mode loads "Murderer Online
		// Test3".
		if(game_mode == 0) Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Test2", SendMessageOptions.DontRequireReceiver);
		else Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Test3", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Back ()
	{
		if(_Popup_Notice_Point != null) return;
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Mode", SendMessageOptions.DontRequireReceiver);
	}
	
	//-------------------------------
	public virtual void Button_Left ()
	{
		if(_Popup_Notice_Point != null) return;
		
		if(characters_mode == 0)
		{
			characters_cur--;
			// Wraps around: going left from index 0 moves to the last target of the current side.
			if(characters_cur < 0) characters_cur = camera_target_Murderers.Length-1;

			Camera.mainCamera.SendMessage("SetTarget",camera_target_Murderers[characters_cur].transform, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			characters_cur--;
			if(characters_cur < 0) characters_cur = camera_target_Murderee.Length-1;
			
			Camera.mainCamera.SendMessage("SetTarget",camera_target_Murderee[characters_cur].transform, SendMessageOptions.DontRequireReceiver);
		}

		// Saved right away so that Set_Init and Button_Next read the new index.
		EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + characters_mode + "_CUR", characters_cur);


		Set_Button_Next_N_Lock();
	}

	public virtual void Button_Right ()
	{
		if(_Popup_Notice_Point != null) return;

		if(characters_mode == 0)
		{
			characters_cur++;
			if(characters_cur >= camera_target_Murderers.Length) characters_cur = 0;
			
			Camera.mainCamera.SendMessage("SetTarget",camera_target_Murderers[characters_cur].transform, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			characters_cur++;
			if(characters_cur >= camera_target_Murderee.Length) characters_cur = 0;
			
			Camera.mainCamera.SendMessage("SetTarget",camera_target_Murderee[characters_cur].transform, SendMessageOptions.DontRequireReceiver);
		}
		
		EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + characters_mode + "_CUR", characters_cur);
		
		Set_Button_Next_N_Lock();
	}

	//--------------------------------
	public virtual void Button_Murderer()
	{
		if(_Popup_Notice_Point != null) return;

		// Writes the side first, because Set_Init reads it back from prefs rather than from the
		// field.
		EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE", 0);

		Set_Init();
	}

	public virtual void Button_Murderee()
	{
		if(_Popup_Notice_Point != null) return;

		EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE", 1);

		Set_Init();
	}
	
	//-------------------------------
	public virtual void Button_Buy ()
	{
		// Example: with 500 points and a price of 300, the stored and displayed balance becomes
		// 200 and BUY flag is set, so Set_Button_Next_N_Lock unlocks Next.
		float player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
		float buy_point = murderer_need_ponts[characters_cur];

		if(player_point >= buy_point)
		{
			float result = player_point - buy_point;
			label_player_point.SetText("" + result);
			EncryptedPlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", result);

			EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_CHARACTERS_MODE_" + characters_mode + "_BUY_" + characters_cur, 1);

			Set_Button_Next_N_Lock();
		}
		else
		{
			// A popup is created only when none tagged "Popup_Notice_Point" exists. The instance
			// is kept in _Popup_Notice_Point, which blocks the other buttons.
			GameObject popup_Notice_Point = GameObject.FindWithTag("Popup_Notice_Point");
			if(popup_Notice_Point == null)
			{
				_Popup_Notice_Point = Instantiate(Resources.Load("Popup_Notice_Point",typeof(GameObject))) as GameObject;
				NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go,_Popup_Notice_Point);
			}
		}
	}


	//------------------------------------------
	public virtual void OnApplicationPause(bool pauseStatus) 
	{
		Debug.Log("OnApplicationPause: " + pauseStatus);
		// Only the resume case is handled. A stored sound value of 0 unpauses the audio, and any
		// other value keeps it paused.
		if(pauseStatus == false)
		{
			int sound	= EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_SOUND");
			if(sound == 0) AudioListener.pause = false;
			else AudioListener.pause = true;
		}
	}

	public virtual void Button_Point_Shop ()
	{
		// Asks the main camera's Move_Scene receiver to load the point shop scene.
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Point Shop", SendMessageOptions.DontRequireReceiver);
	}
}
