/*
 * On the owning client only, grows a coin reward with lifetime and sends it to this object's
 * Set_Tresure receivers every coin_time seconds.
 */
using UnityEngine;

public class Gold_Time : MonoBehaviour {
	public 		float	gold_time = 10;	
	public		float	coin_time =	10;

	public 		int		coin_add = 1;

	public 		int		goin_max_add = 200;

	public 		float	check_time;
	public 		float	life_time;
	
	private	PhotonView	_PhotonView;
	
	void Start () {
		_PhotonView = gameObject.GetComponent<PhotonView>();
	}
	
	void Update () {
		if(_PhotonView.isMine == false)return;
		life_time += Time.deltaTime;



		// Integer division floors the value, so 35 seconds at gold_time 10 gives 3, capped at
		// goin_max_add.
		coin_add = (int)(life_time / gold_time);
		if(coin_add >= goin_max_add){
			coin_add = goin_max_add;
		}

		check_time += Time.deltaTime;
		if(check_time >= coin_time){
			check_time = 0;
			gameObject.SendMessage("Set_Tresure", coin_add, SendMessageOptions.DontRequireReceiver);	// 보물상자(코인) SEND
		}
	}
}
