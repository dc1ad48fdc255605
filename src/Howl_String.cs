/*
 * Start overwrites any inspector value with two fixed howl messages.
 */
using UnityEngine;

public class Howl_String : MonoBehaviour {

	public string[]				characters;

	void Start () {
		characters = new string[2]{"늑대동료들을 부르고 있습니다.",
									"呼喚同伴中"};
	}
}
