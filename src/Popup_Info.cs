/*
 * Shows the player's stats panel: kill, death and assist counts, spendable points, and a level and
 * next-level cost for four stats (0 attack, 1 defence, 2 speed, 3 strength), all read from
 * EncryptedPlayerPrefs. Start caches the labels and must run before any button, since
 * Set_LevelUP_Point writes through those cached fields. Each stat button goes through SetLevelup,
 * which prices the step with Level_NeedPoint and then either spends points and raises the stored
 * level or spawns a notice popup. While an object tagged Popup_Notice is in the scene, the stat
 * buttons and Button_Close do nothing, so the notice must be dismissed first.
 */
using UnityEngine;

public class Popup_Info : MonoBehaviour {
	
	UILabel label_User_Point;
	UILabel label_Attack_Point;
	UILabel label_Defence_Point;
	UILabel label_Speed_Point;
	UILabel label_Strength_Point;
	UILabel label_Attack_Level;
	UILabel label_Defence_Level;
	UILabel label_Speed_Level;
	UILabel label_Strength_Level;
	UILabel label_deviceID;
	
	void Start () {
		
		// Replaces the static key table shared by every EncryptedPlayerPrefs caller with these 21
		// entries, and fills it before any of the reads further down in Start.
		EncryptedPlayerPrefs.keys = new string[21];
		
		EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_01";
		EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_02";
		EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_03";
		EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_04";
		EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_05";
		
		EncryptedPlayerPrefs.keys[5] = "KEY_PLACEHOLDER_06";
		EncryptedPlayerPrefs.keys[6] = "KEY_PLACEHOLDER_07";
		EncryptedPlayerPrefs.keys[7] = "KEY_PLACEHOLDER_08";
		EncryptedPlayerPrefs.keys[8] = "KEY_PLACEHOLDER_09";
		EncryptedPlayerPrefs.keys[9] = "KEY_PLACEHOLDER_10";


		EncryptedPlayerPrefs.keys[10] = "KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[11] = "KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[12] = "KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[13] = "KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[14] = "KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[15] = "KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys[16] = "KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[17] = "KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[18] = "KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[19] = "KEY_PLACEHOLDER_20";
		EncryptedPlayerPrefs.keys[20] = "KEY_PLACEHOLDER_21";
	
		// The kill, death and assist labels are written once here and are not refreshed by a
		// level-up, so they stay locals.
		UILabel label_Kill = transform.Find("Label User Kill").GetComponent<UILabel>();
		label_Kill.text = EncryptedPlayerPrefs.GetInt("PLAYER_KILL").ToString();
		
		UILabel label_Kill_Death = transform.Find("Label User Death").GetComponent<UILabel>();
		label_Kill_Death.text = EncryptedPlayerPrefs.GetInt("PLAYER_DEATH").ToString();
		
		UILabel label_Kill_Assist = transform.Find("Label User Assist").GetComponent<UILabel>();
		label_Kill_Assist.text = EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST").ToString();
		
		
		// These labels are cached because Set_LevelUP_Point rewrites them after every successful
		// level-up; a missing child name makes Find return null and the GetComponent call throw.
		label_User_Point = transform.Find("Label User Point").GetComponent<UILabel>();
		label_Attack_Point = transform.Find("Label Attack Level Point").GetComponent<UILabel>();
		label_Defence_Point = transform.Find("Label Defence Level Point").GetComponent<UILabel>();
		label_Speed_Point = transform.Find("Label Speed Level Point").GetComponent<UILabel>();
		label_Strength_Point= transform.Find("Label Strength Level Point").GetComponent<UILabel>();
		label_Attack_Level = transform.Find("Label Attack Level").GetComponent<UILabel>();
		label_Defence_Level = transform.Find("Label Defence Level").GetComponent<UILabel>();
		label_Speed_Level = transform.Find("Label Speed Level").GetComponent<UILabel>();
		label_Strength_Level= transform.Find("Label Strength Level").GetComponent<UILabel>();
		label_deviceID = transform.Find("Label DeviceID").GetComponent<UILabel>();
		label_deviceID.SetText("ID " + SystemInfo.deviceUniqueIdentifier);
		
		// Fills the point and level labels from the fields cached just above; calling it before
		// they are assigned would hit null labels.
		Set_LevelUP_Point();
	}
	
	/// <summary>
	/// Each stat button maps to its type index for SetLevelup and is ignored while a notice popup
	/// exists, so a second notice is not stacked on one that has not been answered.
	/// </summary>
	public void Button_Attack () {
		Debug.Log("Button_Attack==============");
		if(Check_Notice ()) {
			return;
		}
		
		SetLevelup(0);
	}
	
	public void Button_Defence () {
		if(Check_Notice ()) {
			return;
		}
		
		SetLevelup(1);
	}
	public void Button_Speed () {
		if(Check_Notice ()) {
			return;
		}
		
		SetLevelup(2);
	}
	public void Button_Strength () {
		if(Check_Notice ()) {
			return;
		}
		
		SetLevelup(3);
	}
	
	/// <summary>
	/// True when an active object tagged Popup_Notice is present, since FindWithTag only finds
	/// active objects.
	/// </summary>
	bool Check_Notice () {
		GameObject popup_Notice = GameObject.FindWithTag ("Popup_Notice");
		
		if(popup_Notice == null) {
			return false;
		} else {
			return true;
		}
	}
	
	/// <summary>
	/// Same test for the level-up message popup, so repeated level-ups do not stack copies of it;
	/// the level-up itself still goes through.
	/// </summary>
	bool Check_Information () {
		GameObject popup_Infomation = GameObject.FindWithTag ("Popup_Infomation");
		
		if(popup_Infomation == null) {
			return false;
		} else {
			return true;
		}
	}
	
	/// <summary>
	/// type is the stat index 0 to 3 and selects both the cost formula and the STATUS_LEVEL_ key.
	/// Points are stored as a float and compared with the int cost, so a balance of 1479.5 fails a
	/// 1480 cost.
	/// </summary>
	void SetLevelup (int type) {
		int need_point = Level_NeedPoint(type);
		float player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
		Debug.Log("=====================point: " + player_point);
		
		
		if(player_point >= need_point) {
			// Deducts the points first, then increments the level, then redraws the labels so the
			// shown cost reflects the new level. The Player is told to reapply its stats through
			// SetStatus, which is skipped silently when no Player is tagged or nothing receives
			// it.
			EncryptedPlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", player_point - need_point);
			EncryptedPlayerPrefs.SetInt("STATUS_LEVEL_" + type, EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_" + type) + 1);
			
			Set_LevelUP_Point();
			
			GameObject player = GameObject.FindWithTag ("Player");
			
			if (player) {
				player.SendMessage ("SetStatus",  SendMessageOptions.DontRequireReceiver);
			}
			
			// The popup is parented under HUDRoot_Popup.go after the Set_Color and Set_Label
			// messages, and the sound plays only when a new message popup was created.
			if(Check_Information() == false) {
                GameObject popup_Infomation = Instantiate(Resources.Load("Popup_information"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				popup_Infomation.SendMessage("Set_Color", Color.yellow, SendMessageOptions.DontRequireReceiver);
				popup_Infomation.SendMessage("Set_Label", "SKILL LEVEL UP", SendMessageOptions.DontRequireReceiver);
				
				NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, popup_Infomation);
				
				audio.Play();
			}
		} else {
			// Text is chosen from the system language. Chinese and ChineseTraditional share one
			// string, and any unlisted language falls back to the English text.
			string notice_text = string.Empty;
			if(Application.systemLanguage == SystemLanguage.Korean) {
				notice_text = "포인트가 부족합니다. 포인트 구매화면으로 이동하시겠습니까?";
			} else if(Application.systemLanguage == SystemLanguage.English) {
				notice_text = "You do not have enough points. Would you like to move to the point purchase screen?";
			} else if(Application.systemLanguage == SystemLanguage.French) {
				notice_text = "Vous n’avez plus de points. Cliquez sur l’onglet achat de points?";
			} else if(Application.systemLanguage == SystemLanguage.Russian) {
				notice_text = "Не хватает очка,перейдете на экран для покупки очка?";
			} else if(Application.systemLanguage == SystemLanguage.Italian) {
				notice_text = "Non hai punti in sufficienza. Vorresti spostare allo schermo di acquisto?";
			} else if(Application.systemLanguage == SystemLanguage.Spanish) {
				notice_text = "El point esta baja. Desea ir a la pantalla de compra?";
			} else if(Application.systemLanguage == SystemLanguage.German) {
				notice_text = "Point ist nicht genug. Wollen Sie Points kaufen?";
			} else if(Application.systemLanguage == SystemLanguage.Portuguese) {
				notice_text = "Você não tem pontos suficientes. Gostaria de ir para a tela de comprar pontos?";
			} else if(Application.systemLanguage == SystemLanguage.Turkish) {
				notice_text = "Puanınız eksik, puan satın almaya geçmek ister misiniz?";
			} else if((Application.systemLanguage == SystemLanguage.ChineseTraditional)
				|| (Application.systemLanguage == SystemLanguage.Chinese)) {
				notice_text = "啊!點數不夠了，要不要花錢買一些呢？";
			} else {
				notice_text = "You do not have enough points. Would you like to move to the point purchase screen?";
			}
			
			// Unlike the success branch, this spawns a notice every time points are short; after
			// that, the stat buttons stay blocked by Check_Notice until the notice closes.
			GameObject popup_Notice = Instantiate(Resources.Load("Popup_Notice"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			popup_Notice.SendMessage("Set_Label", notice_text, SendMessageOptions.DontRequireReceiver);
			
			NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, popup_Notice);
		}
	}
	
	void Set_LevelUP_Point () {
		// Shows the balance with at most two decimals: 1234.567 shows as 1234.57 and 1480 as 1480.
		label_User_Point.text = string.Format("{0:0.##}", EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
		
		label_Attack_Point.text = Level_NeedPoint(0).ToString();
		label_Defence_Point.text = Level_NeedPoint(1).ToString();
		label_Speed_Point.text = Level_NeedPoint(2).ToString();
		label_Strength_Point.text = Level_NeedPoint(3).ToString();
		
		// Stored levels count from zero, so a stored 0 is displayed as Lv.1.
		label_Attack_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_0") + 1);
		label_Defence_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_1") + 1);
		label_Speed_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_2") + 1);
		label_Strength_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_3") + 1);
	}
	
	/// <summary>
	/// Cost is 1000 plus the truncated value of 1000 × (level + 1) × (0.48 − 0.1 × type), so it
	/// grows linearly with level and the per-level step shrinks for higher type indexes. Attack at
	/// stored level 0 costs 1000 + 480 = 1480, and at level 1 it costs 1000 + 960 = 1960. The cast
	/// truncates toward zero, so a floating product just under a whole number loses one point.
	/// </summary>
	int Level_NeedPoint (int type) {
		int level = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_" + type);
		return 1000 + (int)(1000 * (level + 1) * (0.48 - type * 0.1));
	}
	
	/// <summary>
	/// Closing is refused while a notice is open. Otherwise the player's RPC_Damage is asked to
	/// reload and redisplay its data so stat changes made here take effect, then the HUD and banner
	/// come back and the panel is destroyed at once.
	/// </summary>
	public void Button_Close () {
		GameObject popup_Notice = GameObject.FindWithTag ("Popup_Notice");
		
		if(popup_Notice) {
			return;
		}
		
		GameObject player = GameObject.FindWithTag ("Player");
		
		if(player) {
			RPC_Damage rpc_Damage = player.GetComponent<RPC_Damage>();
			
			if(rpc_Damage) {
				rpc_Damage.SendMessage("Load_Player_Data", SendMessageOptions.DontRequireReceiver);
				rpc_Damage.SendMessage("Update_Info", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		Camera.main.SendMessage ("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);
		
		if(Admob.bannerView != null) {
			Admob.bannerView.Show ();
		}
		
		DestroyImmediate(gameObject);
	}
	
	/// <summary>
	/// Grades 1 to 5 use Lv01, grades 6 to 10 use Lv02 and so on, and the text is repeated once for
	/// each position within the block of five. Grade 7 gives Lv02 with a count of 2, so Lv02Lv02;
	/// grade 5 gives a count of 0, which is treated as 5, so Lv01 five times. Zero or negative
	/// grades return an empty string.
	/// </summary>
	string Set_LevelUP_Grade (int player_grade) {
		string grade_text = string.Empty;
		
		if(player_grade > 0) {
			int grade_level = (player_grade - 1) / 5;
			string level_text = "Lv" + string.Format("{0:00}", grade_level + 1);
			int grade_count = player_grade % 5;
			
			if(grade_count == 1) {
				grade_text = level_text;
			} else {
				if(grade_count == 0) {
					grade_count = 5;
				}
				
				for(int i = 0; i < grade_count; i++) {
					grade_text += level_text;
				}
			}
		}
		
		return grade_text;
	}
}
