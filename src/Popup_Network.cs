/*
 * Shown when the network connection is lost. Start clears the other popups found by tag, closes
 * any web view, hides the character HUD and destroys the ad banner, then puts a localized
 * reconnect question on the label. Yes reloads the current scene through the camera's Move_Scene
 * message, and No quits the application.
 */
using UnityEngine;

public class Popup_Network : MonoBehaviour 
{
	UILabel label;

	void Start () 
	{
		// Each name is a tag, and each call removes at most one object, because Destroy_Popup uses
		// FindWithTag.
		Destroy_Popup("Popup_Map");
		Destroy_Popup("Popup_Info");
		Destroy_Popup("Popup_Notice");
		Destroy_Popup("Popup_Respawn");
		Destroy_Popup("Popup_Notice_Point");
		Destroy_Popup("Popup_Notice_Point");
		Destroy_Popup("Popup_information");
		Destroy_Popup("Popup_Home");
		Destroy_Popup("Popup_Exit");

		// The web view is told to Close before Destroy removes it at the end of the frame, so it
		// receives the message while still alive.
		GameObject webView = GameObject.FindWithTag("WebView");

		if (webView)
		{
			webView.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
			Destroy(webView);
		}

		Camera.main.SendMessage("CharacterHUD_SetOnOff", false, SendMessageOptions.DontRequireReceiver);

		// The banner is destroyed here rather than hidden, unlike the other popups, which only
		// call Show or Hide.
		if (Admob.bannerView != null)
		{
			Admob.bannerView.Destroy();
		}

		label = transform.Find("Label Content").GetComponent<UILabel>();

		// Unlisted languages fall back to English, and both Chinese variants share one string.
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			label.SetText("네트워크 연결이 끊어졌습니다. 다시 연결하시겠습니까?");
		}
		else if (Application.systemLanguage == SystemLanguage.English)
		{
			label.SetText("The network connection has been lost. Would you like to reconnect?");
		}
		else if (Application.systemLanguage == SystemLanguage.French)
		{
			label.SetText("Vous avez perdu votre connexion réseau. Souhaitez-vous vous connecter à nouveau?");
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			label.SetText("Сеть отключена.Ещё раз подключите?");
		}
		else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			label.SetText("La connessione del network è stata persa. Vorresti riconnettere?");
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			label.SetText("Se desconecto la red. Desea volver a conectar?");
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			label.SetText("Verbindung ausgesetzt. Wollen Sie wider verbinden?");
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			label.SetText("A conexão de rede foi perdida. Você gostaria de se reconectar?");
		}
		else if (Application.systemLanguage == SystemLanguage.Turkish)
		{
			label.SetText("Ağ bağlantısı kesildi. Yeniden bağlanmak ister misiniz?");
		}
		else if ((Application.systemLanguage == SystemLanguage.ChineseTraditional) || (Application.systemLanguage == SystemLanguage.Chinese))
		{
			label.SetText("失去網路訊號，你希望重新連線嗎?");
		}
		else
		{
			label.SetText("The network connection has been lost. Would you like to reconnect?");
		}
	}

	void Destroy_Popup(string popup_name)
	{
		GameObject gameobject = GameObject.FindWithTag(popup_name);

		if (gameobject != null)
		{
			DestroyImmediate(gameobject);
		}
	}

	public void Button_Yes()
	{
		// Reconnecting means reloading the scene that is already loaded.
		Camera.mainCamera.SendMessage("Move_Scene", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
	}

	public void Button_No()
	{
		Application.Quit();
	}
}
