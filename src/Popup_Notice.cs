/*
 * Asks whether to open the point shop. Awake puts a localized question on the label, Yes sends
 * Move_Scene for the shop scene to the main camera, and No closes the popup.
 */
using UnityEngine;

public class Popup_Notice : MonoBehaviour
{
	bool move_scene_flag;

	public UILabel label;

	/// <summary>
	/// Awake runs during instantiation, so a Set_Label message sent by the creator afterwards
	/// overwrites this default text; label must be assigned, or SetText throws.
	/// </summary>
	void Awake()
	{
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			label.SetText("포인트 구매화면으로 이동하시겠습니까?");
		}
		else if (Application.systemLanguage == SystemLanguage.English)
		{
			label.SetText("Would you like to move to the point purchase screen?");
		}
		else if (Application.systemLanguage == SystemLanguage.French)
		{
			label.SetText("Cliquez sur l’onglet achat de points?");
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			label.SetText("перейдете на экран для покупки очка?");
		}
		else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			label.SetText("Vorresti spostare allo schermo di acquisto?");
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			label.SetText("Desea ir a la pantalla de compra?");
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			label.SetText("Wollen Sie Points kaufen?");
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			label.SetText("Gostaria de ir para a tela de comprar pontos?");
		}
		else if (Application.systemLanguage == SystemLanguage.Turkish)
		{
			label.SetText("puan satın almaya geçmek ister misiniz?");
		}
		else if ((Application.systemLanguage == SystemLanguage.ChineseTraditional) || (Application.systemLanguage == SystemLanguage.Chinese))
		{
			label.SetText("要不要花錢買一些呢？");
		}
		else
		{
			label.SetText("Would you like to move to the point purchase screen?");
		}
	}

	/// <summary>
	/// The flag blocks a second Move_Scene from repeated taps and is not reset anywhere in this
	/// class.
	/// </summary>
	public void Button_Yes()
	{
		if (move_scene_flag)
		{
			return;
		}
		
		move_scene_flag = true;
		Camera.main.SendMessage("Move_Scene", "Murderer Online Point Shop", SendMessageOptions.DontRequireReceiver);
	}

	public void Button_No()
	{
		// HUD and banner are restored only when no object tagged Popup_Info exists, because
		// Popup_Info's Button_Close restores them itself when that panel closes.
		GameObject popup_Info = GameObject.FindWithTag("Popup_Info");

		if (popup_Info == null)
		{
			Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);

			if (Admob.bannerView != null)
			{
				Admob.bannerView.Show();
			}
		}

		DestroyImmediate(gameObject);
	}

	void Set_Label(string _text)
	{
		label.text = _text;
	}
}
