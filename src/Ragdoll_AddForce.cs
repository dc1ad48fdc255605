/*
 * On the owning client only, gives the ragdoll one push at start, built from its own forward and
 * up axes, and applies it to the first Rigidbody found in its hierarchy.
 */
using UnityEngine;

[System.Serializable]
public class Ragdoll_AddForce : MonoBehaviour {

	public bool fish_flag;
	
	
	private PhotonView _PhotonView;
	
	
	public virtual void  Start (){
		_PhotonView = GetComponent(typeof(PhotonView)) as PhotonView;
		if(_PhotonView.isMine) AddForce();
	}
	
	
	public virtual void AddForce(){
		
		Vector3 f = Vector3.zero;
		
		int num = Random.Range(0,3);
		
		if(fish_flag) num = 3;
		
		num=1;
		
		if(num == 0)
			f = transform.TransformDirection(Vector3.forward)*-8000;
		else if(num == 1)
			f = transform.TransformDirection(Vector3.up)*5000+transform.TransformDirection(Vector3.forward)*5000;
		else 
			f = transform.TransformDirection(Vector3.up)*5000;
		
		// When no Rigidbody is found, the push is skipped without an error.
		Rigidbody r = GetComponentInChildren(typeof(Rigidbody)) as Rigidbody;
		if(r) r.AddForce(f);
	}
	
	
	
	
	public virtual void Main (){}
}
