using UnityEngine;

/// <summary>
/// Root of the popup HUD. Popups are attached under HUDRoot_Popup.go, set when the root object wakes.
/// </summary>
public class HUDRoot_Popup : MonoBehaviour {

	static public GameObject go;

	void Awake () {
		go = gameObject;
	}
}
