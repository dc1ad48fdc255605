/*
 * Picks between two game modes, stored as an int preference, and moves to other scenes. Set_Init
 * reads the stored mode, shows the matching pair of mode buttons and sends the main camera a
 * SetTarget message. Each mode button writes its value and then calls Set_Init, so the screen
 * always follows the stored value. Navigation sends Move_Scene messages to the main camera, and
 * none of these buttons has a press guard.
 */
using UnityEngine;

[System.Serializable]
public class Murderer_Online_Mode : MonoBehaviour
{
	public GameObject[] button_murderer;
	public GameObject[] button_rumble;
	public Transform[] camera_target;
	private int game_mode = 0;

	public virtual void  Start()
	{
		EncryptedPlayerPrefs.keys = new string[]{"KEY_PLACEHOLDER_1","KEY_PLACEHOLDER_2","KEY_PLACEHOLDER_3","KEY_PLACEHOLDER_4","KEY_PLACEHOLDER_5","KEY_PLACEHOLDER_6","KEY_PLACEHOLDER_7","KEY_PLACEHOLDER_8","KEY_PLACEHOLDER_9","KEY_PLACEHOLDER_10","KEY_PLACEHOLDER_11","KEY_PLACEHOLDER_12","KEY_PLACEHOLDER_13","KEY_PLACEHOLDER_14","KEY_PLACEHOLDER_15","KEY_PLACEHOLDER_16","KEY_PLACEHOLDER_17","KEY_PLACEHOLDER_18","KEY_PLACEHOLDER_19","KEY_PLACEHOLDER_20","KEY_PLACEHOLDER_21"};
		Set_Init();
	}

	public virtual void  Set_Init()
	{
		// Value 0 is murder mode. Only 1 is written otherwise, but any value other than 0 takes
		// the else branch.
		game_mode = EncryptedPlayerPrefs.GetInt("MURDER_ONLINE_GAME_MODE");
		if (game_mode == 0) {
			// In mode 0, button_murderer[0] and button_rumble[1] are shown. The other mode shows
			// the opposite pair.
			button_murderer[0].SetActive(true);
			button_murderer[1].SetActive(false);
			button_rumble[0].SetActive(false);
			button_rumble[1].SetActive(true);
			// camera_target[0] is used for mode 0 and camera_target[1] otherwise.
			// DontRequireReceiver avoids an error if nothing handles SetTarget.
			Camera.mainCamera.SendMessage("SetTarget",camera_target[0].transform,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			button_murderer[0].SetActive(false);
			button_murderer[1].SetActive(true);
			button_rumble[0].SetActive(true);
			button_rumble[1].SetActive(false);
			Camera.mainCamera.SendMessage("SetTarget",camera_target[1].transform,SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void  Button_Next()
	{
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Characters",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void  Button_Back()
	{
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Main",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void  Button_Murder_Mode()
	{
		EncryptedPlayerPrefs.SetInt("MURDER_ONLINE_GAME_MODE",0);
		Set_Init();
	}

	public virtual void  Button_Murderer_Rumble_Mode()
	{
		Debug.Log("Button_Murderer_Rumble_Mode=================");
		EncryptedPlayerPrefs.SetInt("MURDER_ONLINE_GAME_MODE",1);
		Set_Init();
    }

	public virtual void  Button_Point_Shop()
	{
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Point Shop",SendMessageOptions.DontRequireReceiver);
    }

	public virtual void  OnApplicationPause( bool pauseStatus  )
	{
		Debug.Log("OnApplicationPause: " + pauseStatus);
		if (pauseStatus == false) {
			// This is the same resume handling as the main screen and reads the same sound key.
			var onoff_flag = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_SOUND");
			if (onoff_flag == 0) {
				AudioListener.pause = false;
			}
			else
			{
				AudioListener.pause = true;
			}
		}
	}
}
