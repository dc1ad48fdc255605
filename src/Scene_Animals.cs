/*
 * Drives an animal selection screen whose animals split by index into an attack group (0 to 18)
 * and an escape group (19 to the last entry), and each group remembers its own current index in
 * PlayerPrefs. Moving between animals or groups runs SetCamaraTarget. That call points the main
 * camera, sets the name label, respawns the animal model and rebuilds the buy, play, upgrade and
 * lock buttons from purchase and progress flags. A completed Unibiller purchase stores 2 under the
 * item's Id, which Set_Interface reads as owned. In upgrade mode a status panel spends
 * POINTS_TOTAL on per-animal attack, defence and move levels, and shows each result for three
 * seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Scene_Animals : MonoBehaviour
{
	/// <summary>
	/// Scene transforms indexed by select_animal_cur; each one's GameObject name is also the
	/// Resources prefab name that Set_Selected_Animal spawns.
	/// </summary>
	public Transform[] animals;
	public GameObject animal_label;
	/// <summary>
	/// Display names, indexed in parallel with animals.
	/// </summary>
	public string[] animals_name;
	public GameObject button_escape_animals_label;
	public GameObject button_attack_animals_label;
	/// <summary>
	/// Index into animals, kept in 0 to 18 for the attack group or 19 and up for the escape group,
	/// according to select_animals_focus.
	/// </summary>
	private int select_animal_cur = 0;
	/// <summary>
	/// 0 selects the escape group; any other value selects the attack group.
	/// </summary>
	private int select_animals_focus = 0;
	public GameObject button_buy;
	public GameObject button_play;
	public GameObject button_upgrade;
	public GameObject button_restore;
	public GameObject button_lock;
	public GameObject label_blackTiger;
	public GameObject obj_select_animals;
	public GameObject obj_animal_status;
	public GameObject obj_levelup;
	public GameObject[] label_levelupResult;
	public GameObject label_animal_status_title;
	public GameObject[] label_animal_status;
	/// <summary>
	/// True while a level-up result is on screen; SetLevelup ignores presses until Show_Result or
	/// Button_LevelUp_Close clears it.
	/// </summary>
	private bool label_levelupResult_flag = false;
	public GameObject button_attack_levelUp;
	/// <summary>
	/// Unibiller products indexed by select_animal_cur minus 3, so animal 3 maps to items[0].
	/// </summary>
	private PurchasableItem[] items;
	/// <summary>
	/// The spawned model of the current animal, replaced on each selection.
	/// </summary>
	private GameObject animal;
	public GameObject button_facebook;
	public virtual void Start()
	{
		// Handlers are subscribed before any purchase can start, so onPurchased can refresh the
		// buttons when a purchase completes.
		Unibiller.onBillerReady += onInitialised;
		Unibiller.onPurchaseComplete += onPurchased;
		items = Unibiller.AllPurchasableItems;
		obj_animal_status.SetActive(false);
		obj_levelup.SetActive(false);
		Set_Button_Facebook();
		Set_label_blackTiger();
		// Restores the last group; Set_Animal_Cur then loads that group's saved index before the
		// focus buttons rebuild the view.
		select_animals_focus = PlayerPrefs.GetInt("SELECT_ANIMALS_FOCUS");
		Set_Animal_Cur();
		if (select_animals_focus == 0) {
			Button_Escape_Animals();
		} else {
			Button_Attack_Animals();
		}
		Set_Selected_Animal();
	}

	public virtual void onInitialised(UnibillState result)
	{
		Debug.Log("result: " + result);
	}

	public virtual void onPurchased(PurchasableItem item)
	{
		// Stores 2 under the product Id, the value Set_Interface treats as owned, so the buttons
		// switch from buy to play or upgrade.
		PlayerPrefs.SetInt(item.Id, 2);
		Set_Interface();
	}

	public virtual void Button_Buy()
	{
		// Set_Interface shows the buy button only for indexes 3 to 17, so index 4, for example,
		// buys items[1].
		Unibiller.initiatePurchase(items[select_animal_cur - 3]);
	}

	public virtual void Button_Restore()
	{
		Unibiller.restoreTransactions();
	}

	public virtual void Set_Select_Animals_Focus()
	{
		// Highlights the active group's button in yellow and the other in white, then refreshes
		// the view for the current index.
		if (select_animals_focus == 0) {
			button_escape_animals_label.SendMessage("SetColor", Color.yellow, SendMessageOptions.DontRequireReceiver);
			button_attack_animals_label.SendMessage("SetColor", Color.white, SendMessageOptions.DontRequireReceiver);
		} else {
			button_escape_animals_label.SendMessage("SetColor", Color.white, SendMessageOptions.DontRequireReceiver);
			button_attack_animals_label.SendMessage("SetColor", Color.yellow, SendMessageOptions.DontRequireReceiver);
		}
		SetCamaraTarget();
	}

	public virtual void SetCamaraTarget()
	{
		Camera.main.SendMessage("SetTarget", animals[select_animal_cur], SendMessageOptions.DontRequireReceiver);
		animal_label.SendMessage("SetText", animals_name[select_animal_cur], SendMessageOptions.DontRequireReceiver);
		// Saves the index under one key shared by both groups, separate from the per-group keys
		// written by the arrow buttons.
		PlayerPrefs.SetInt("SELECT_ANIMAL_CUR", select_animal_cur);
		Set_Camera_Distance();
		Set_Interface();
		Set_Selected_Animal();
	}

	public virtual void Set_Interface()
	{
		// 2 means usable, 1 means locked behind progress and 0 means purchasable; for indexes 3 to
		// 17 the value is read under the product Id and stays 0 until onPurchased stores 2.
		int buy_flag = 0;
		int end_flag;
		//black tiger
		if (select_animal_cur < 3 || select_animal_cur >= 19) {
			buy_flag = 2;
		} else if (select_animal_cur == 18) {
			end_flag = PlayerPrefs.GetInt("END_FLAG");
			if (end_flag == 0) {
				buy_flag = 1;
			} else {
				buy_flag = 2;
			}
			if (PlayerPrefs.GetInt("NETWORK") == 0) {
				buy_flag = 2;
			}
		} else {
			buy_flag = PlayerPrefs.GetInt(items[select_animal_cur - 3].Id);
		}
		// Falls back to tagged scene objects when these references were not assigned in the
		// Inspector.
		if (button_buy == null) {
			button_buy = GameObject.FindWithTag("Button_Buy");
		}
		if (button_restore == null) {
			button_restore = GameObject.FindWithTag("Button_Restore");
		}
		if (button_lock == null) {
			button_lock = GameObject.FindWithTag("Button_Lock");
		}
		if (label_blackTiger == null) {
			label_blackTiger = GameObject.FindWithTag("Label_BlackTiger");
		}
		// Lock, label and Facebook button start hidden, so only the branches below can show them.
		if (button_lock) {
			button_lock.SetActive(false);
		}
		if (label_blackTiger) {
			label_blackTiger.SetActive(false);
		}
		int game_type = PlayerPrefs.GetInt("GAME_TYPE");
		Debug.Log("game_type: " + game_type);
		Debug.Log("buy_flag: " + buy_flag);
		button_facebook.SetActive(false);
		if (buy_flag == 2) {
			if (button_buy) {
				button_buy.SetActive(false);
			}
			if (button_restore) {
				button_restore.SetActive(false);
			}
			// With buy_flag 2, GAME_TYPE 2 shows Play and 3 shows Upgrade; any other value leaves
			// both buttons as they were.
			if (game_type == 2) {
				button_play.SetActive(true);
				button_upgrade.SetActive(false);
			} else if (game_type == 3) {
				button_play.SetActive(false);
				button_upgrade.SetActive(true);
			}
		} else if (buy_flag == 1) {
			if (button_buy) {
				button_buy.SetActive(false);
			}
			button_play.SetActive(false);
			button_upgrade.SetActive(false);
			if (button_restore) {
				button_restore.SetActive(false);
			}
			if (button_lock) {
				button_lock.SetActive(true);
			}
			if (label_blackTiger) {
				label_blackTiger.SetActive(true);
			}
		} else {
			if (button_buy) {
				button_buy.SetActive(true);
			}
			if (button_restore) {
				button_restore.SetActive(true);
			}
			button_play.SetActive(false);
			button_upgrade.SetActive(false);
			// The Facebook offer appears only for index 5 while it is still unbought.
			if (select_animal_cur == 5) {
				button_facebook.SetActive(true);
			}
		}
	}

	public virtual void Set_Camera_Distance()
	{
		// Gives each animal its own camera distance; any index not listed, such as one beyond 25,
		// sends 0. For example, index 16 sends 10 and index 19 sends 1.
		float distance = 0;
		if (select_animal_cur == 0 || select_animal_cur == 4 || select_animal_cur == 9 || select_animal_cur == 20 || select_animal_cur == 21 || select_animal_cur == 24) {
			distance = 3;
		} else if (select_animal_cur == 1 || select_animal_cur == 2) {
			distance = 3.8f;
		} else if (select_animal_cur == 3 || select_animal_cur == 23) {
			distance = 2;
		} else if (select_animal_cur == 5 || select_animal_cur == 6) {
			distance = 4;
		} else if (select_animal_cur == 7) {
			distance = 3.3f;
		} else if (select_animal_cur == 8 || select_animal_cur == 12) {
			distance = 5;
		} else if (select_animal_cur == 10 || select_animal_cur == 17) {
			distance = 7;
		} else if (select_animal_cur == 11) {
			distance = 8;
		} else if (select_animal_cur == 13 || select_animal_cur == 18) {
			distance = 5;
		} else if (select_animal_cur == 14) {
			distance = 6.3f;
		} else if (select_animal_cur == 15) {
			distance = 9;
		} else if (select_animal_cur == 16) {
			distance = 10;
		} else if (select_animal_cur == 19) {
			distance = 1;
		} else if (select_animal_cur == 22) {
			distance = 3.5f;
		} else if (select_animal_cur == 25) {
			distance = 5.3f;
		}
		Camera.mainCamera.SendMessage("SetDistance", distance, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Animals_Right()
	{
		select_animal_cur++;
		// The escape group wraps from past the last entry back to 19, and the attack group wraps
		// from 19 back to 0, so the two groups never mix.
		if (select_animals_focus == 0) {
			if (select_animal_cur >= animals.Length) {
				select_animal_cur = 19;
			}
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ESCAPE", select_animal_cur);
		} else {
			if (select_animal_cur >= 19) {
				select_animal_cur = 0;
			}
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", select_animal_cur);
		}
		Set_Selected_Animal();
		SetCamaraTarget();
	}

	public virtual void Button_Animals_Left()
	{
		// The escape group wraps from below 19 to the last entry; the attack group wraps from
		// below 0 to 18.
		select_animal_cur--;
		if (select_animals_focus == 0) {
			if (select_animal_cur < 19) {
				select_animal_cur = animals.Length - 1;
			}
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ESCAPE", select_animal_cur);
		} else {
			if (select_animal_cur < 0) {
				select_animal_cur = 18;
			}
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", select_animal_cur);
		}
		Set_Selected_Animal();
		SetCamaraTarget();
	}

	public virtual void Button_Back()
	{
		// Move_Scene is sent to the components of this GameObject; DontRequireReceiver means
		// nothing happens if none answers.
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Set_Selected_Animal()
	{
		// Destroys the previous model first so only one is kept; the new one is loaded by the
		// scene transform's GameObject name and placed at the world origin.
		if (animal) {
			Destroy(animal);
		}
		animal = (GameObject)Instantiate(Resources.Load(animals[select_animal_cur].gameObject.name, typeof(GameObject)), Vector3.zero, Quaternion.identity);
	}

	public virtual void Button_Next()
	{
		// GAME_TYPE 2 starts the network game, storing "Unnamed" as USER_ID if none is saved; 3
		// opens the upgrade status panel for this animal.
		int game_type = PlayerPrefs.GetInt("GAME_TYPE");
		if (game_type == 2) {
			string user_id = PlayerPrefs.GetString("USER_ID");
			if (string.IsNullOrEmpty(user_id)) {
				PlayerPrefs.SetString("USER_ID", "Unnamed");
			}
			Start_Network_Game();
		} else if (game_type == 3) {
			obj_select_animals.SetActive(false);
			obj_animal_status.SetActive(true);
			label_animal_status_title.SendMessage("SetText", animals_name[select_animal_cur], SendMessageOptions.DontRequireReceiver);
			UpdateAnimalStatus();
		}
	}

	public virtual void Start_Network_Game()
	{
		string animals_name_str = animals_name[select_animal_cur] + " Player";
		// Indexes 0, 5 and 20 get a random leading digit. Random.Range with ints excludes its
		// upper bound, so index 0 yields 0 to 4, giving for example "3" plus the name plus "
		// Player".
		if (select_animal_cur == 0) {
			animals_name_str = UnityEngine.Random.Range(0, 5).ToString() + animals_name_str;
		} else if (select_animal_cur == 5) {
			animals_name_str = UnityEngine.Random.Range(0, 3).ToString() + animals_name_str;
		} else if (select_animal_cur == 20) {
			animals_name_str = UnityEngine.Random.Range(0, 2).ToString() + animals_name_str;
		}
		Debug.Log("animals_name: " + animals_name_str);
		PlayerPrefs.SetString("PLAYER_ANIMAL", animals_name_str);
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Network Test", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Escape_Animals()
	{
		select_animals_focus = 0;
		Set_Button_Animals();
	}

	public virtual void Button_Attack_Animals()
	{
		select_animals_focus = 1;
		Set_Button_Animals();
	}

	public virtual void Set_Button_Animals()
	{
		// Loads the group's saved index, persists the focus, then refreshes highlights and view;
		// the order matters because Set_Select_Animals_Focus reads select_animal_cur.
		Set_Animal_Cur();
		PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", select_animals_focus);
		Set_Select_Animals_Focus();
	}

	public virtual void Set_Animal_Cur()
	{
		// Clamps the saved index into its group's range and writes it back, so a first run or a
		// value from the other group gives 19 for escape or 0 for attack.
		if (select_animals_focus == 0) {
			select_animal_cur = PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ESCAPE");
			if (select_animal_cur < 19) {
				select_animal_cur = 19;
			}
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ESCAPE", select_animal_cur);
		} else {
			select_animal_cur = PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK");
			if (select_animal_cur > 18) {
				select_animal_cur = 0;
			}
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", select_animal_cur);
		}
	}

	public virtual void Button_Animal_Status_Close()
	{
		obj_select_animals.SetActive(true);
		obj_animal_status.SetActive(false);
	}

	public virtual void Button_LevelUp_Close()
	{
		// Stops the pending timer by name, which works because SetLevelup started it with the same
		// string, then does what the timer would have done.
		StopCoroutine("Show_Result");
		label_levelupResult_flag = false;
		obj_levelup.SetActive(false);
		obj_animal_status.SetActive(true);
		UpdateAnimalStatus();
	}

	//<summary>
	//SetLevelup for CALL Button_Attack, Button_Defence, Button_Move
	//</summary>
	public virtual void SetLevelup(int type)
	{
		// Ignores presses while a result is showing, so one press spends points once.
		if (label_levelupResult_flag) {
			return;
		}
		audio.Play();
		bool result_flag = false;
		obj_animal_status.SetActive(false);
		label_levelupResult_flag = true;
		obj_levelup.SetActive(true);
		float need_point = Level_NeedPoint(type);
		int point_total = PlayerPrefs.GetInt("POINTS_TOTAL");
		// The float cost is compared with the integer total. On success the remainder is truncated
		// to int, and the level is stored under "ANIMAL_STATUS_LEVEL " followed by the index and
		// type, so animal 7 with defence uses "ANIMAL_STATUS_LEVEL 71".
		if (point_total >= need_point) {
			result_flag = true;
			PlayerPrefs.SetInt("POINTS_TOTAL", (int)(point_total - need_point));
			int level = PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + type) + 1;
			PlayerPrefs.SetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + type, level);
		} else {
			result_flag = false;
		}
		StartCoroutine("Show_Result", result_flag);
	}

	public virtual System.Collections.IEnumerator Show_Result(bool result_flag)
	{
		// Element 0 shows on failure and element 1 on success; after three seconds the status
		// panel returns with updated levels and points.
		if (result_flag) {
			label_levelupResult[0].SetActive(false);
			label_levelupResult[1].SetActive(true);
		} else {
			label_levelupResult[0].SetActive(true);
			label_levelupResult[1].SetActive(false);
		}
		yield return new WaitForSeconds(3);
		label_levelupResult_flag = false;
		obj_levelup.SetActive(false);
		obj_animal_status.SetActive(true);
		UpdateAnimalStatus();
	}

	public virtual void UpdateAnimalStatus()
	{
		// Shown levels are the stored level plus one, so a fresh animal reads Lv1.
		label_animal_status[1].SendMessage("SetText", "[ffcc00]DEFENCE[-]   [ffaa00]Lv" + (PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + "1") + 1) + "[-]   [ff0022]" + Level_NeedPoint(1) + " point[-]", SendMessageOptions.DontRequireReceiver);
		label_animal_status[2].SendMessage("SetText", "[ffcc00]MOVE[-]       [ffaa00]Lv" + (PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + "2") + 1) + "[-]   [ff0022]" + Level_NeedPoint(2) + " point[-]", SendMessageOptions.DontRequireReceiver);
		label_animal_status[3].SendMessage("SetText", "[ddffbb]Your : " + PlayerPrefs.GetInt("POINTS_TOTAL") + " point[-]", SendMessageOptions.DontRequireReceiver);
		// The attack upgrade button appears only for indexes 0 to 18 and 25; other animals show
		// their attack line greyed out.
		if (select_animal_cur >= 0 && select_animal_cur <= 18 || select_animal_cur == 25) {
			button_attack_levelUp.SetActive(true);
			label_animal_status[0].SendMessage("SetText", "[ffcc00]ATTACK[-]     [ffaa00]Lv" + (PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + "0") + 1) + "[-]   [ff0022]" + Level_NeedPoint(0) + " point[-]", SendMessageOptions.DontRequireReceiver);
		} else {
			button_attack_levelUp.SetActive(false);
			label_animal_status[0].SendMessage("SetText", "[8C8C8C]ATTACK     Lv" + (PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + "0") + 1) + "   " + Level_NeedPoint(0) + " point[-]", SendMessageOptions.DontRequireReceiver);
		}
		Debug.Log("Your : " + PlayerPrefs.GetInt("POINTS_TOTAL") + " point");
	}

	public virtual float Level_NeedPoint(int type)
	{
		// Cost grows linearly with level, with factors 0.48, 0.38 and 0.28 for attack, defence and
		// move. For example, attack at stored level 0 costs 10000 + 10000 × 1 × 0.48 = 14800, and
		// defence at level 2 costs 10000 + 10000 × 3 × 0.38 = 21400.
		int level = PlayerPrefs.GetInt("ANIMAL_STATUS_LEVEL " + select_animal_cur + type);
		return 10000 + 10000 * (level + 1) * (0.48f - type * 0.1f);
	}

	public virtual void Button_Attack()
	{
		// Type 0 is attack, 1 defence and 2 move; the same number goes into the level keys and the
		// cost factor.
		SetLevelup(0);
	}

	public virtual void Button_Defence()
	{
		SetLevelup(1);
	}

	public virtual void Button_Move()
	{
		SetLevelup(2);
	}

	public virtual void Set_label_blackTiger()
	{
		string language = PlayerPrefs.GetString("LANGUAGE");
		Debug.Log("language: " + language);
		// Picks the text by comparing the stored LANGUAGE with SystemLanguage enum names, falling
		// back to English.
		UILabel label = (UILabel)label_blackTiger.GetComponent(typeof(UILabel));
		if (language == SystemLanguage.Korean.ToString()) {
			label.text = "검은 호랑이는 모든 미션을 클리어하면 멀티플레이에서 무료로 제공됩니다.";
		} else if (language == SystemLanguage.German.ToString()) {
			label.text = "Schwarztiger wird nach allen Aufgaben in Multiplay gegeben.";
		} else if (language == SystemLanguage.French.ToString()) {
			label.text = "Réussissez toutes les missions, et le Tigre Noir sera offert gratuitement sur le multiplay.";
		} else if (language == SystemLanguage.Turkish.ToString()) {
			label.text = "Siyah kaplan görevini tamamlarsanız Multiplayer oyununu oynaya bilirsiniz. ";
		} else if (language == SystemLanguage.Spanish.ToString()) {
			label.text = "Desactive todas las misiones multijugador del tigre moreno es gratis.";
		} else if (language == SystemLanguage.Russian.ToString()) {
			label.text = "Если пройти все миссии, тогда мультиплеер бесплатно предоставляет Вам";
		} else {
			label.text = "After clearing all missions, black tiger will be supplied for free in multi play.";
		}
	}

	public virtual void Set_Button_Facebook()
	{
		string language = PlayerPrefs.GetString("LANGUAGE");
		Debug.Log("Set_Button_Facebook language: " + language);
		// Uses the same language matching as Set_label_blackTiger, applied to the label inside the
		// Facebook button.
		UILabel label = (UILabel)button_facebook.GetComponentInChildren(typeof(UILabel));
		if (language == SystemLanguage.Korean.ToString()) {
			label.text = "게임을 게시하면 3마리의 늑대를 드립니다.";
		} else if (language == SystemLanguage.German.ToString()) {
			label.text = "in Facebook dieses Game zu tragen bringt Ihnen drei Wölfe.";
		} else if (language == SystemLanguage.French.ToString()) {
			label.text = "Si vous partagez le jeu sur votre compte Facebook, 3 loups vous seront offerts.";
		} else if (language == SystemLanguage.Turkish.ToString()) {
			label.text = "Facebookta oyunu güncellerseniz 3 tane kurt verilir.";
		} else if (language == SystemLanguage.Spanish.ToString()) {
			label.text = "Cuando publica el juego en el facebook te damos tres lobos de regalo.";
		} else if (language == SystemLanguage.Russian.ToString()) {
			label.text = "при публикации игры на facebook три волка в подарок.";
		} else {
			label.text = "three wolves will be supplied if you put up the game.";
		}
	}

	public virtual void Button_Facebook()
	{
		// Records the Facebook flag before returning to the main scene.
		PlayerPrefs.SetInt("FACEBOOK_JOIN", 1);
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
