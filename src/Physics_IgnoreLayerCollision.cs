/*
 * Turns off physics collisions between this object's layer and the "BG" layer once at start.
 */
using UnityEngine;

public class Physics_IgnoreLayerCollision : MonoBehaviour {

	void Start () 
	{
        Physics.IgnoreLayerCollision(this.gameObject.layer, LayerMask.NameToLayer("BG"));
	}

	void Update () {
	
	}
}
