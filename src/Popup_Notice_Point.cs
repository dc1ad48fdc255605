/*
 * A shop prompt whose text first says that points are short. Awake sets the localized text, Yes
 * asks the main camera to move to the point shop scene once, and No closes the popup.
 */
using UnityEngine;

public class Popup_Notice_Point : MonoBehaviour
{
	bool move_scene_flag;

	public UILabel label;

	/// <summary>
	/// Unlisted languages get the English text, and a later Set_Label message replaces whatever
	/// Awake wrote here.
	/// </summary>
	void Awake()
	{
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			label.SetText("포인트가 부족합니다. 포인트 구매화면으로 이동하시겠습니까?");
		}
		else if (Application.systemLanguage == SystemLanguage.English)
		{
			label.SetText("You do not have enough points. Would you like to move to the point purchase screen?");
		}
		else if (Application.systemLanguage == SystemLanguage.French)
		{
			label.SetText("Vous n’avez plus de points. Cliquez sur l’onglet achat de points?");
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			label.SetText("Не хватает очка,перейдете на экран для покупки очка?");
		}
		else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			label.SetText("Non hai punti in sufficienza. Vorresti spostare allo schermo di acquisto?");
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			label.SetText("El point esta baja. Desea ir a la pantalla de compra?");
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			label.SetText("Point ist nicht genug. Wollen Sie Points kaufen?");
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			label.SetText("Você não tem pontos suficientes. Gostaria de ir para a tela de comprar pontos?");
		}
		else if (Application.systemLanguage == SystemLanguage.Turkish)
		{
			label.SetText("Puanınız eksik, puan satın almaya geçmek ister misiniz?");
		}
		else if ((Application.systemLanguage == SystemLanguage.ChineseTraditional) || (Application.systemLanguage == SystemLanguage.Chinese))
		{
			label.SetText("啊!點數不夠了，要不要花錢買一些呢？");
		}
		else
		{
			label.SetText("You do not have enough points. Would you like to move to the point purchase screen?");
		}
	}

	public void Button_Yes()
	{
		// Guards against repeated taps sending Move_Scene twice; the flag is not reset anywhere in
		// this class.
		if (move_scene_flag)
		{
			return;
		}

		move_scene_flag = true;
		Camera.main.SendMessage("Move_Scene", "Murderer Online Point Shop", SendMessageOptions.DontRequireReceiver);
	}

	public void Button_No()
	{
		// HUD and ad banner are brought back only when no Popup_Info is open, since that panel's
		// Button_Close restores them itself; in both cases DestroyImmediate removes the prompt at
		// once.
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
