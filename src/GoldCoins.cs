/*
 * Periodically spawns a batch of treasure prefabs at one randomly chosen child transform and
 * announces it to the tagged player, skipping rounds while that player is on the Murderer layer.
 */
using UnityEngine;

public class GoldCoins : MonoBehaviour {
	public GameObject	tresure;
	private Transform[] chest;
	public float 		check_time;
	public int			respawn_chest_count;

	public int			chest_count = 30;
	public float		create_time = 30.0f;

	void Start () {
		chest = GetComponentsInChildren<Transform>();
	}

	void Update () {
		check_time += Time.deltaTime;
		if(check_time >= create_time){
			check_time = 0;

			GameObject player = GameObject.FindWithTag("Player");
			if(player && player.layer == LayerMask.NameToLayer("Murderer")){
				
				return;
			}
			
			// Index 0 is this object's own transform, so the draw starts at 1, and the int
			// overload excludes the max; for example, Length 5 gives 1 to 4.
			int random = Random.Range(1, chest.Length);
			for(int i = 0; i < chest_count; i++){
				Create_Tresure(chest[random]);
			}

			if(player){
				player.SendMessage("Net_Show_Hunter",  "포인트 코인(" + chest_count.ToString() + ")가 나타났읍니다. 살인자를 피해서 보물상자를 찾으세요.", SendMessageOptions.DontRequireReceiver);
			}
		
		}
		
		
	}
	void Create_Tresure(Transform _trans) {	// 보물생성
		Instantiate(tresure, _trans.position, _trans.rotation);
	}
}
