/*
 * Adds a private Camera reference to the partial Player_Viewjacking component.
 */
using UnityEngine;

[System.Serializable]
public partial class Player_Viewjacking : MonoBehaviour {

	private Camera _camera;
	
	public virtual void Main (){}
}
