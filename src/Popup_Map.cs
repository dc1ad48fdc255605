/*
 * Map picker popup. Each button passes a scene name to Check_MoveScene, which asks the main camera
 * to switch scenes through a Move_Scene message, while Button_Close restores the HUD and ad banner
 * and destroys the popup.
 */
using UnityEngine;

public class Popup_Map : MonoBehaviour {

	/// <summary>
	/// Set on the first accepted scene request, so further taps cannot send a second Move_Scene
	/// while the switch is pending.
	/// </summary>
	bool move_scene_flag;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the banner every frame the map is open, so a banner shown by anything else is
		// hidden again straight away.
		if(Admob.bannerView != null) {
			 Admob.bannerView.Hide ();
		}
	}	
	
	public void Button_Close () {
		Camera.main.SendMessage ("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);
		
		if(Admob.bannerView != null) {
			Admob.bannerView.Show ();
		}
		DestroyImmediate(gameObject);
	}
	
	public void Button_Snowstorm () {
		Check_MoveScene("WolfOnline_Map_Snow");
	}
	
	public void Button_Arcane_River () {
		Check_MoveScene("WolfOnline_Map_Fish");
	}
	
	public void Button_Wildland () {
		Check_MoveScene("WolfOnline_Map_Wild");
	}
	
	public void Button_Combat_Field () {
		Check_MoveScene("WolfOnline_Map_Field");
	}
	
	public void Button_Stone_Mountain () {
		Check_MoveScene("WolfOnline_Map_Mountain");
	}
	
	public void Button_Stone_Dragon_Lava () {
		Check_MoveScene("WolfOnline_Map_Lava");
	}
	
	public void Button_Wildland_Guadian () {
		Check_MoveScene("WolfOnline_Map_Wild_Guardian");
	}
	
	public void Button_Home () {
		Check_MoveScene("WolfOnline_Main");
	}
	
	public void Button_Stone_Mountain_Guardian () {
		Check_MoveScene("WolfOnline_Map_Mountain_Guardian");
	}
	
	public void Button_Snow_Guardian () {
		Check_MoveScene("WolfOnline_Map_Snow_Guardian");
	}
	
	void Check_MoveScene (string scene) {
		if(move_scene_flag) {
			return;
		}
		
		// Choosing the scene that is already loaded is ignored and leaves the flag unset.
		if(Application.loadedLevelName != scene) {
			move_scene_flag = true;
			Camera.main.SendMessage ("Move_Scene", scene, SendMessageOptions.DontRequireReceiver);
		}
	}
}
