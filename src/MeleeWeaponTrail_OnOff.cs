/*
 * Switches off trail emission on this GameObject's MeleeWeaponTrail when the object wakes.
 */
#pragma warning disable 109
using UnityEngine;
public class MeleeWeaponTrail_OnOff : MonoBehaviour
{
	private  MeleeWeaponTrail _MeleeWeaponTrail;
	public MeleeWeaponTrail_OnOff()	{}
	void Awake()
	{
		// Expects a MeleeWeaponTrail on the same GameObject.
		_MeleeWeaponTrail = this.GetComponent<MeleeWeaponTrail>();
		Set_MeleeWeaponTrail(false);
	}
	
	private void Set_MeleeWeaponTrail(bool flag)
	{
		_MeleeWeaponTrail.Emit = flag;
	}
}
