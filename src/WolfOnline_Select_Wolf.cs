/*
 * Drives a selection screen for one of three wolf bloodlines, a slot from 0 to 3 kept per
 * bloodline, and a world or local server. Each choice is stored in EncryptedPlayerPrefs and shown
 * by toggling arrays of GameObjects. Start restores the saved choices. Button_Ok goes to the
 * tutorial when the stored first flag is 0, and otherwise to the map scene of the chosen
 * bloodline.
 */
using UnityEngine;

[System.Serializable]
public class WolfOnline_Select_Wolf : MonoBehaviour {

	public GameObject[] wolf;
	public GameObject[] sprite_Blood;
	public GameObject[] Sprite_Select_Focus;
	
	private int first_flag;
	private bool move_flag;
	public GameObject[] sprite_server_focus;
	
	
	public virtual void  Start (){
		// The key list is assigned before the first EncryptedPlayerPrefs call in Start.
		EncryptedPlayerPrefs.keys = new string[]{"PLACEHOLDER_KEY_01", "PLACEHOLDER_KEY_02", "PLACEHOLDER_KEY_03", "PLACEHOLDER_KEY_04", "PLACEHOLDER_KEY_05", "PLACEHOLDER_KEY_06", "PLACEHOLDER_KEY_07", "PLACEHOLDER_KEY_08", "PLACEHOLDER_KEY_09", "PLACEHOLDER_KEY_10", "PLACEHOLDER_KEY_11", "PLACEHOLDER_KEY_12", "PLACEHOLDER_KEY_13", "PLACEHOLDER_KEY_14", "PLACEHOLDER_KEY_15", "PLACEHOLDER_KEY_16", "PLACEHOLDER_KEY_17", "PLACEHOLDER_KEY_18", "PLACEHOLDER_KEY_19", "PLACEHOLDER_KEY_20", "PLACEHOLDER_KEY_21"};
		
		first_flag = EncryptedPlayerPrefs.GetInt("WOLFONLINE_SELECT_WOLF_FIRST_FLAG");
		
		// Random.Range with int arguments excludes the upper bound, so the bloodline stored is 0,
		// 1 or 2.
		if(first_flag == 0)	EncryptedPlayerPrefs.SetInt("WOLF_BLOOD",Random.Range(0,3));
		
		int server_select = EncryptedPlayerPrefs.GetInt("SERVER_SELECTED");
		
		// Any value other than 0 selects local, and Button_Server_Local then stores 1, so a stored
		// 5 becomes 1.
		if(server_select == 0)
			Button_Server_World();
		else
			Button_Server_Local();
		
		Set_Blood();
	}
	
	
	public virtual void Set_Blood(){
		int blood = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");
		
		// A stored bloodline outside 0–2 selects no wolf, but Set_Select_Wolf still runs for it.
		if(blood == 0){
			Select_Mountain_Wolf();
		}
		else if(blood == 1){
			Select_Snow_Wolf();
		}
		else if(blood == 2){
			Select_Wild_Wolf();
		}
		
		Set_Select_Wolf();
	}	
	
	
	public virtual void Select_Mountain_Wolf(){
		// Each Select_ method stores the bloodline and its layer name, shows one of wolf[0..2],
		// marks sprite_Blood[blood] and hides sprite_Blood[3 + blood]. Here index 3 is hidden
		// while 4 and 5 stay visible, so sprite_Blood needs six entries.
		EncryptedPlayerPrefs.SetInt("WOLF_BLOOD",0);
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER","Player");
		
		wolf[0].SetActive(true);
		wolf[1].SetActive(false);
		wolf[2].SetActive(false);
		
		sprite_Blood[0].SetActive(true);
		sprite_Blood[1].SetActive(false);
		sprite_Blood[2].SetActive(false);
		sprite_Blood[3].SetActive(false);
		sprite_Blood[4].SetActive(true);
		sprite_Blood[5].SetActive(true);
		
		Set_Select_Wolf();
	}
	
	
	public virtual void Select_Snow_Wolf(){
		EncryptedPlayerPrefs.SetInt("WOLF_BLOOD",1);
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER","Player_1");
		
		wolf[0].SetActive(false);
		wolf[1].SetActive(true);
		wolf[2].SetActive(false);
		
		sprite_Blood[0].SetActive(false);
		sprite_Blood[1].SetActive(true);
		sprite_Blood[2].SetActive(false);
		sprite_Blood[3].SetActive(true);
		sprite_Blood[4].SetActive(false);
		sprite_Blood[5].SetActive(true);
		
		Set_Select_Wolf();
	}
	
	
	public virtual void Select_Wild_Wolf(){
		EncryptedPlayerPrefs.SetInt("WOLF_BLOOD",2);
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER","Player_2");
		
		wolf[0].SetActive(false);
		wolf[1].SetActive(false);
		wolf[2].SetActive(true);
		
		sprite_Blood[0].SetActive(false);
		sprite_Blood[1].SetActive(false);
		sprite_Blood[2].SetActive(true);
		sprite_Blood[3].SetActive(true);
		sprite_Blood[4].SetActive(true);
		sprite_Blood[5].SetActive(false);
		
		Set_Select_Wolf();
	}
	
	
	public virtual void Set_Select_Wolf(){
		// Each bloodline keeps its own slot: with WOLF_BLOOD at 1, the key is "WOLF_SELECTE_1".
		int cur_cloth=EncryptedPlayerPrefs.GetInt("WOLF_SELECTE_"+EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"));
		
		for(int i=0;i<Sprite_Select_Focus.Length;i++)
			Sprite_Select_Focus[i].SetActive(false);
		
		// The stored slot indexes Sprite_Select_Focus directly, so the array needs at least four
		// entries to cover buttons 0–3.
		Sprite_Select_Focus[cur_cloth].SetActive(true);
	}
	
	
	
	public virtual void Button_Wolf_Select_0(){
		// The slot is saved under the current bloodline, so switching bloodlines later brings back
		// that bloodline's own choice.
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_"+EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"),0);
		Set_Select_Wolf();
	}
	
		
	public virtual void Button_Wolf_Select_1(){
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_"+EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"),1);
		Set_Select_Wolf();
	}
	
	
	public virtual void Button_Wolf_Select_2(){
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_"+EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"),2);
		Set_Select_Wolf();
	}
	
	
	public virtual void Button_Wolf_Select_3(){
		EncryptedPlayerPrefs.SetInt("WOLF_SELECTE_"+EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"),3);
		Set_Select_Wolf();
	}
	
	
	public virtual void  Update (){
	}
	
	
	public virtual void Button_Back(){
		// DontRequireReceiver means there is no error if the camera has no Move_Scene method; the
		// scene change depends entirely on that handler.
		Camera.main.SendMessage("Move_Scene","WolfOnline_Main",SendMessageOptions.DontRequireReceiver);
	}
	
	
	public virtual void Button_Ok(){
		// This class never clears move_flag, so only the first press starts a scene change.
		if(move_flag) return;
		
		move_flag=true;
		
		if(string.IsNullOrEmpty(EncryptedPlayerPrefs.GetString("USER_ID"))){
			EncryptedPlayerPrefs.SetString("USER_ID","Unnamed");
		}
		
		
		// first_flag is read once in Start, and this class never writes it, so a value of 0 keeps
		// sending Ok to the tutorial.
		if(first_flag == 0) 
			Camera.main.SendMessage("Move_Scene","WolfOnline_Tutorial",SendMessageOptions.DontRequireReceiver);
		else{
			int blood = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");
			
			// Mountain is also the fallback for a bloodline outside 0–2.
			string scene_name = "WolfOnline_Map_Mountain";
			
			if(blood == 0){
				scene_name = "WolfOnline_Map_Mountain";
			}
			else if(blood == 1){
				scene_name = "WolfOnline_Map_Snow";
			}
			else if(blood == 2){
				scene_name = "WolfOnline_Map_Wild";
			}
			
			Camera.main.SendMessage("Move_Scene",scene_name,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	public virtual void Button_Server_World(){
		sprite_server_focus[0].SetActive(true);
		sprite_server_focus[1].SetActive(false);
		
		EncryptedPlayerPrefs.SetInt("SERVER_SELECTED",0);
	}
	
	
	public virtual void Button_Server_Local(){
		sprite_server_focus[0].SetActive(false);
		sprite_server_focus[1].SetActive(true);
		
		EncryptedPlayerPrefs.SetInt("SERVER_SELECTED",1);
	}
	
	
	
	
	public virtual void Main (){}
}
