using UnityEngine;

/// <summary>
/// The player's controller. Records when it was created and when it last (re)spawned.
/// </summary>
[System.Serializable]
public class ThirdPersonController : MonoBehaviour {
	public float create_time;
	public float respawn_time;
	
	public virtual void Awake (){
		create_time = Time.time;
		respawn_time = Time.time;
	}
}
