/*
 * Shows one message label, whose colour and text its creator sets through SendMessage, and
 * destroys itself once destroy_time seconds (default 5) have accumulated.
 */
using UnityEngine;

public class Popup_Infomation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	float check_time;
	public float destroy_time = 5;
	
	public UILabel label;

	void Set_Color (Color _color) {
		label.color = _color;
	}
	
	void Set_Label (string _text) {
		label.text = _text;
	}
	
	void Update () {
		 check_time += Time.deltaTime;
		 if(check_time >= destroy_time) {
		 	DestroyImmediate(gameObject);
		 }
	}
}
