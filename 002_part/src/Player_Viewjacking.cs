using UnityEngine;

[System.Serializable]
public class Player_Viewjacking : MonoBehaviour {

	private bool viewjacking_flag;
	private int viewjacking_cur;
	
	private Camera _camera;
	
	public virtual void  Start (){
	}
	
	
	public virtual void  Update (){
	}
	
	
	/// <summary>
	/// Each press moves to the next EnemyWolf; after the last it returns to the Player and the
	/// index restarts at 0.
	/// </summary>
	public virtual void Button_Viewjacking(){
		Debug.Log("Button_Viewjacking==============================");
		
		GameObject[] wolfs = GameObject.FindGameObjectsWithTag("EnemyWolf");
		
		// Cameras on the other wolves are switched off so they do not render alongside the main
		// camera.
		for(int i=0;i<wolfs.Length;i++){
			Camera c= wolfs[i].GetComponentInChildren(typeof(Camera)) as Camera;
			if(c) c.enabled =false;
		}
		
		
		if(wolfs.Length < 1) return;
		
		// If wolves have left and the index is past the end, this goes straight to the reset
		// branch.
		if(wolfs.Length > viewjacking_cur){
			Camera.mainCamera.SendMessage("Set_Camera_Target",wolfs[viewjacking_cur].transform,SendMessageOptions.DontRequireReceiver);
			viewjacking_cur++;
		}else{
			GameObject player = GameObject.FindWithTag("Player");
			
			if(player ==null) PhotonNetwork.Disconnect();
			
			viewjacking_cur = 0;
			Camera.mainCamera.SendMessage("Set_Camera_Target",player.transform,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	
	
	
	
	public virtual void Main (){}
}
