/*
 * Lets its object pass through bodies on the Ragdoll layer, and spawns the particle prefab when it
 * enters the trigger named WaterBlue.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll_Fish : MonoBehaviour {

	public GameObject particle;
	
	public virtual void  Start (){
		Physics.IgnoreLayerCollision(gameObject.layer,LayerMask.NameToLayer("Ragdoll"));
	}
	
	
	public virtual void  Update (){
	}
	
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if(other.gameObject.name == "WaterBlue"){
			Vector3 pos = transform.position;
			// The particle is placed at a fixed height of 0.8, keeping the object's current x and
			// z.
			pos.y = 0.8f;
			
			Instantiate(particle, pos, Quaternion.identity);
		}
	}
	
	
	
	
	public virtual void Main (){}
}
