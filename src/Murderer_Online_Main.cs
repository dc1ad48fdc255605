/*
 * Runs a menu screen that leads into other scenes. Awake sets the key list used by
 * EncryptedPlayerPrefs, shows a label in the device language and applies the stored sound setting.
 * The hunting button plays a door sound and starts a door swing that Update advances each frame;
 * when the swing ends, the main camera is sent a Move_Scene message. The shared key_flag lets only
 * the first press among the hunting, point shop and option buttons take effect. Sound is one
 * stored int: one button toggles it, and it is applied again when the app resumes.
 */
using UnityEngine;

[System.Serializable]
public class Murderer_Online_Main : MonoBehaviour
{
	public GameObject door;
	/// <summary>
	/// True while the door swing runs. Door_Open clears it when the swing ends.
	/// </summary>
	private bool door_flag;
	public AudioSource door_audio;
	/// <summary>
	/// Set by the first navigation press and never cleared here, so later presses do nothing while
	/// this component lives.
	/// </summary>
	private bool key_flag;
	public UILabel label_facebook;
	public GameObject[] sound_on_off;
	public UILabel label_deviceID;

	public virtual void Awake()
	{
		// This is set before Set_Sound below reads the stored sound value.
		EncryptedPlayerPrefs.keys = new string[]{"KEY_PLACEHOLDER_1","KEY_PLACEHOLDER_2","KEY_PLACEHOLDER_3","KEY_PLACEHOLDER_4","KEY_PLACEHOLDER_5","KEY_PLACEHOLDER_6","KEY_PLACEHOLDER_7","KEY_PLACEHOLDER_8","KEY_PLACEHOLDER_9","KEY_PLACEHOLDER_10","KEY_PLACEHOLDER_11","KEY_PLACEHOLDER_12","KEY_PLACEHOLDER_13","KEY_PLACEHOLDER_14","KEY_PLACEHOLDER_15","KEY_PLACEHOLDER_16","KEY_PLACEHOLDER_17","KEY_PLACEHOLDER_18","KEY_PLACEHOLDER_19","KEY_PLACEHOLDER_20","KEY_PLACEHOLDER_21"};
		Set_Label_Facebook();
		Set_Sound();
	}

	public virtual void  Update()
	{
		Door_Open();
	}

	public virtual void  Set_Door_Open()
	{
		door_audio.Play();
		door_flag = true;
	}

	public virtual void  Door_Open()
	{
		if (!door_flag) {
			return;
		}
		// Turns the door about world up by 30 degrees per second in the negative direction. At 60
		// fps that is 0.5 degrees a frame.
		door.transform.Rotate(-Vector3.up * Time.deltaTime * 30, Space.World);
		// rotation.y is the quaternion's y component, not an angle. The swing stops once it is 0.3
		// or less, and it stops on the first frame if it already starts there.
		if (!(door.transform.rotation.y > 0.3f)) {
			// door_flag is cleared before the message is sent, so the scene request goes out only
			// once.
			door_flag = false;
			Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Mode",SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void  Button_Hunting()
	{
		if (key_flag) {
			return;
		}
		key_flag = true;
		Set_Door_Open();
	}

	public virtual void  Button_Facebook()
	{
		Application.OpenURL("https://www.facebook.com/samplestudiopage");
	}

	public virtual void  Button_SNS()
	{
		if (Application.systemLanguage == SystemLanguage.Korean) {
			EtceteraAndroid.showEmailComposer("","살인자 온라인 다운로드 URL https://play.google.com/store/apps/details?id=com.SampleStudio.MurdererOnline","다운로드 URL https://play.google.com/store/apps/details?id=com.SampleStudio.MurdererOnline",true);
		} else {
			EtceteraAndroid.showEmailComposer("","Murderer Online Download URL https://play.google.com/store/apps/details?id=com.SampleStudio.MurdererOnline","Download URL https://play.google.com/store/apps/details?id=com.SampleStudio.MurdererOnline",true);
		}
	}

	public virtual void  Button_BestGames()
	{
		Application.OpenURL("market://search?q=pub:SampleStudio");
	}

	public virtual void  Button_Privacy()
	{
		Application.OpenURL("http://www.samplestudio.example/PRIVACYPOLICY.html");
	}

	public virtual void  Button_Sound()
	{
		// Value 0 means sound on. The toggle maps 0 to 1 and any other value to 0.
		var _onoff_flag = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_SOUND");
		if (_onoff_flag == 0) {
			_onoff_flag = 1;
		}
		else
		{
			_onoff_flag = 0;
		}
		EncryptedPlayerPrefs.SetInt("MURDERER_ONLINE_SOUND",_onoff_flag);
		Set_Sound();
	}

	public virtual void  Set_Sound()
	{
		// With 0, the first indicator is shown and audio is unpaused. Any other value shows the
		// second indicator and pauses all audio. sound_on_off needs at least two entries.
		var onoff_flag = EncryptedPlayerPrefs.GetInt("MURDERER_ONLINE_SOUND");
		if (onoff_flag == 0) {
			sound_on_off[0].SetActive(true);
			sound_on_off[1].SetActive(false);
			AudioListener.pause = false;
		}
		else
		{
			sound_on_off[0].SetActive(false);
			sound_on_off[1].SetActive(true);
			AudioListener.pause = true;
		}
    }

	public virtual void  Button_Point_Shop()
	{
		if (key_flag) {
			return;
		}
		key_flag = true;
		// Unlike the hunting button, this plays no door animation and asks for the scene change at
		// once.
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Point Shop",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void  Set_Label_Facebook()
	{
		// Chinese and ChineseTraditional share one text. Any language not listed gets the English
		// text.
		if (Application.systemLanguage == SystemLanguage.Korean) {
			label_facebook.SetText("페이스북 친구추가 하시면 게임정보를 받을 수 있습니다.");
		}
		else
		if (Application.systemLanguage == SystemLanguage.English) {
			label_facebook.SetText("You can receive game information if you add us on Facebook");
		}
		else
		if (Application.systemLanguage == SystemLanguage.French) {
			label_facebook.SetText("Ajouter des amis sur Facebook, recevoir des informations sur le jeu.");
		}
		else
		if (Application.systemLanguage == SystemLanguage.Russian) {
			label_facebook.SetText("Если вы добавите в друзья фейсбука,сможете получить информацию об игре.");
		}
		else
		if (Application.systemLanguage == SystemLanguage.Italian) {
			label_facebook.SetText("Puoi ricevere informazione sul gioco aggiungendoci su Facebook.");
		}
		else
		if (Application.systemLanguage == SystemLanguage.Spanish) {
			label_facebook.SetText("Cuando se agrega un amigo de facebook usted recibe informacion del juego");
		}
		else
		if (Application.systemLanguage == SystemLanguage.German) {
			label_facebook.SetText("Auf Facebook können Sie mehre Informationen haben.");
		}
		else
		if (Application.systemLanguage == SystemLanguage.Portuguese) {
			label_facebook.SetText("Você pode receber informações do jogo se você nos adicionar no Facebook");
		}
		else
		if (Application.systemLanguage == SystemLanguage.Turkish) {
			label_facebook.SetText("Facebook arkadaşlarınızı eklerseniz oyun bilgilerini alabilirsiniz");
		}
		else
		if (Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese) {
			label_facebook.SetText("歡迎到我們的臉書觀看所有的遊戲資訊哦");
		}
		else{
			label_facebook.SetText("You can receive game information if you add us on Facebook");
		}
	}

	public virtual void  OnApplicationPause( bool pauseStatus  )
	{
		// The stored sound setting is applied only on resume (pauseStatus false), so a muted
		// player stays muted. The indicators are not touched.
		if (pauseStatus == false) {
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

	public virtual void  Button_Option()
	{
		if (key_flag) {
			return;
		}
		key_flag = true;
		Camera.mainCamera.SendMessage("Move_Scene","Murderer Online Option",SendMessageOptions.DontRequireReceiver);
	}
}
