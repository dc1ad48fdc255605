/*
 * On the master client, every search_time seconds, this rebuilds static lists of tagged players
 * that are not ragdolls: one list of all of them, one of those on the Beauty layer along with
 * their controllers, and one of those on the Murderer layer. The lists are shared by every
 * instance, and on other clients this code leaves them unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Player_Info : MonoBehaviour {
	[System.NonSerialized]
	public static List<GameObject> users_info = new List<GameObject>();
	
	[System.NonSerialized]
	public static List<GameObject> player_beauty = new List<GameObject>();
	[System.NonSerialized]
	public static List<GameObject> player_murderer = new List<GameObject>();
	
	[System.NonSerialized]
	public static List<ThirdPersonController> player_beauty_controller = new List<ThirdPersonController>();
	
	public float search_time=1;
	/// <summary>
	/// Seconds since the last rebuild; it is reset to 0 rather than reduced by search_time, so any
	/// overshoot is dropped.
	/// </summary>
	private float check_time;
	
	private bool start_flag;
	
	private GameObject player;
	
	public virtual void  Start ()
	{
	}
	
	
	public virtual void  Update (){
		if(!PhotonNetwork.isMasterClient) return;
		
		check_time+=Time.deltaTime;
		
		if(check_time<search_time) return;
		
		check_time = 0;
		
		// New lists are created instead of calling Clear(), so a list reference taken before the
		// rebuild keeps its old contents.
		users_info=new List<GameObject>();
		player_beauty=new List<GameObject>();
		player_murderer=new List<GameObject>();
		player_beauty_controller=new List<ThirdPersonController>();
		
		//---------------
		Set_Player("Player");
		Set_Player("Beauty");
		Set_Player("EnemyWolf");
		
		// Latest respawn_time comes first; only the sign of the float difference is used, so any
		// gap orders the two, e.g. 3.0 vs 2.4 gives -1.
		player_beauty_controller.Sort((comparator1, comparator2) => System.Math.Sign(userDefineComparator_reverse(comparator1, comparator2))); 
		//---------------
	}
	
	
	public virtual void Set_Player (string tag_name ){
			GameObject[] players = GameObject.FindGameObjectsWithTag(tag_name);
			
			foreach(GameObject p in players){
				// Ragdolls are left out of every list.
				if(p.layer == LayerMask.NameToLayer("Ragdoll")) continue;
				if(p.layer == LayerMask.NameToLayer("Ragdoll_No_Eat")) continue;
				
				// Every other player found is one the animal AIs may hunt.
				if(!users_info.Contains(p)) users_info.Add(p);
				
				// Beauty and Murderer are told apart by layer, not by tag, so objects under any of
				// the three tags can land in either list or in neither.
				if(p.layer == LayerMask.NameToLayer("Beauty")){
					if(!player_beauty.Contains(p)){
						player_beauty.Add(p);

						// A controller is added only together with a new player_beauty entry, so
						// the two lists stay in the same order until the sort reorders the
						// controllers.
						player_beauty_controller.Add(p.GetComponent(typeof(ThirdPersonController)) as ThirdPersonController);
					}
				}
				else if(p.layer == LayerMask.NameToLayer("Murderer")){
					if(!player_murderer.Contains(p)) player_murderer.Add(p);
				}
			}
	}
	
	
	public virtual float userDefineComparator( ThirdPersonController comparator1 ,  ThirdPersonController comparator2 ){ 
  		return comparator1.create_time - comparator2.create_time; 
	} 
	
	
	public virtual float userDefineComparator_reverse( ThirdPersonController comparator1 ,  ThirdPersonController comparator2 ){ 
  		return comparator2.respawn_time - comparator1.respawn_time; 
	} 
	
	
	
	
	public virtual void Main (){}
}
