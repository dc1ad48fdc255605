/*
 * Runs a networked animal ragdoll. The owner counts time while nothing holds the ragdoll and, once
 * destroy_time is reached, flags it and destroys it over the network. A hunter is linked by its
 * PhotonView ID, sent by RPC to the owner or the master client, and attached by connecting the
 * hunter's HingeJoint to the ragdoll's CatchPoint. OnPhotonSerializeView streams pose, velocity,
 * timer, hunter ID, sound flag and destroy flag, so other clients smooth toward the owner's pose,
 * attach or release the hunter, and switch the rigidbodies' layer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ragdoll_Animals : MonoBehaviour {
	/// <summary>
	/// Seconds without a hunter. Only the owner counts it, and other clients receive it through the
	/// stream.
	/// </summary>
	public float check_time;
	public float destroy_time=30;
	
	public GameObject hunter;
	/// <summary>
	/// A value of -1 means no hunter; any other value is a PhotonView ID that Set_Hunter() resolves
	/// to the hunter object.
	/// </summary>
	private int hunter_ID = -1;
	
	private bool destroy_flag;
	private bool destroy_flag_temp;
	
	private ExtraShaders_Dissolve[] dissolve;
	
	
	private PhotonView _PhotonView;
	
	private bool first_flag;
	private Vector3 correctPlayerPos = Vector3.zero; //We lerp towards this
	private Quaternion correctPlayerRot = Quaternion.identity; //We lerp towards this
	private bool isMaster;
	
	private object character_Info;
	
	/// <summary>
	/// The owner raises this at start, and it is cleared right after the next stream write. Only a
	/// receiver whose first packet carries it plays the sound, so a client that joins later stays
	/// silent.
	/// </summary>
	public bool sound_flag;
	
	private bool destroy_completed_flag;
	public float velocity_magnitude = 2f;
	
	
	public virtual IEnumerator  Start (){
		_PhotonView = GetComponent(typeof(PhotonView)) as PhotonView;
		dissolve = GetComponentsInChildren<ExtraShaders_Dissolve>();
		
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ragdoll"),LayerMask.NameToLayer("Ragdoll"));
		
		if(_PhotonView.isMine) {

			if(UnityEngine.Application.loadedLevelName == "Murderer Online Test3")
				destroy_time = 10;
			
			isMaster=true;
			
			sound_flag = true;
			if(audio) audio.Play();
		
			gameObject.tag = "Player";
			
			
			if(Check_Popup())
				Camera.mainCamera.SendMessage("CharacterHUD_SetOnOff",false,SendMessageOptions.DontRequireReceiver);
			
			
			
			yield return new WaitForSeconds(5);
			
				GameObject _Popup_Respawn = Instantiate(Resources.Load("Popup_Respawn"), new Vector3(0,0,0), Quaternion.identity) as GameObject;
				NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, _Popup_Respawn);
		}
		
		
	}
	
	
	
	
	public virtual void  Update (){
		
		if(destroy_completed_flag) return;
		
		
		// Only the owner destroys the networked object, and the completed flag prevents a second
		// PhotonNetwork.Destroy on later frames.
		if(destroy_flag){
			
			
			if(_PhotonView.isMine){
				
					
				PhotonNetwork.Destroy(gameObject);
				destroy_completed_flag=true;
			}
			
		}else{
			if(hunter == null){
				if(_PhotonView.isMine) 
					check_time+=Time.deltaTime;
				
				
				// This runs before the timeout test below, so on the frame the timeout is reached,
				// the Ragdoll_No_Eat layer set by Start_Destroy is the one that stays.
				if(LayerMask.LayerToName(gameObject.layer)=="Ragdoll_No_Eat") 
					Set_GameObject_Layer("Ragdoll");
			}
			
			// Non-owners also reach this through the streamed check_time and set the layer and
			// flag locally. With destroy_time 30, the ragdoll is removed after 30 hunter-free
			// seconds counted from the last reset.
			if(check_time>=destroy_time) Start_Destroy();
		}
		
		
		if(_PhotonView.isMine){
			if(!isMaster) isMaster=true;
		}
		else if(first_flag && hunter == null){
			// Remote copies follow the owner only after the first packet and only while no hunter
			// holds them. Bodies moving at or below velocity_magnitude are left to local physics.
			// At 60 fps, each frame closes about 8% of the gap (Time.deltaTime * 5 ≈ 0.083).
			if(rigidbody.velocity.magnitude > velocity_magnitude){
				transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
				transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 5);
			}
		}
	}
	
	
	public virtual void Start_Destroy(){
		Debug.Log("Start_Destroy=======================");
		
		Set_GameObject_Layer("Ragdoll_No_Eat");
		destroy_flag=true;
	}
	
	
	
	
	
	public virtual bool Get_ExtraShaders_Dissolve(){
		return true;
	}
	
	
	
	public virtual void Set_ExtraShaders_Dissolve( bool flag ){
		for(int i=0;i<dissolve.Length;i++)
			if(dissolve[i]) dissolve[i].enabled = flag;
	}
	
	
	public virtual void Set_Hunter( GameObject _hunter ){
		// _hunter must carry a PhotonView. Non-owners only forward the ID, and on the receiving
		// side Net_Set_Hunter resets the timer and attaches the joint.
		hunter_ID = (_hunter.GetComponent(typeof(PhotonView)) as PhotonView).viewID;
		
		if(_PhotonView.isMine){
			hunter = _hunter;
			check_time =0;
		}else{
			// In Photon, scene objects belong to the master client, so the request goes there;
			// otherwise it goes to the owning player.
			if(_PhotonView.isSceneView)
				_PhotonView.RPC ("Net_Set_Hunter", PhotonTargets.MasterClient, hunter_ID);
			else 
				_PhotonView.RPC ("Net_Set_Hunter", _PhotonView.owner, hunter_ID);
		}
	}
	
	
	public virtual void Reset_Hunter(){
		
		hunter_ID = -1;
		
		if(_PhotonView.isMine){
			hunter = null;
		}else{
			if(_PhotonView.isSceneView)
				_PhotonView.RPC ("Net_Set_Hunter", PhotonTargets.MasterClient, hunter_ID);
			else 
				_PhotonView.RPC ("Net_Set_Hunter", _PhotonView.owner, hunter_ID);
		}
	}
	
	
	public virtual void Send_Eat( float _eat ){
		if(_PhotonView.isSceneView)
			_PhotonView.RPC ("Net_Set_Eat", PhotonTargets.MasterClient, _eat);
		else 
			_PhotonView.RPC ("Net_Set_Eat", _PhotonView.owner, _eat);
	}
	
	
	public virtual void Set_Eat( float _eat ){
	}
	
	
	
	public virtual void OnPhotonSerializeView( PhotonStream stream ,  PhotonMessageInfo info  ){
		// The write order and the read order must match: position, rotation, velocity, check_time,
		// hunter_ID, sound_flag, destroy_flag.
		if(stream.isWriting){
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			stream.SendNext(rigidbody.velocity);
			
			stream.SendNext(check_time);
			
			stream.SendNext(hunter_ID);
			
			stream.SendNext(sound_flag);
			stream.SendNext(destroy_flag);
			
			sound_flag =false;
		}else{
			correctPlayerPos = (Vector3)stream.ReceiveNext();
			correctPlayerRot = (Quaternion)stream.ReceiveNext();
			Vector3 velocity = (Vector3)stream.ReceiveNext();
			
			// A received velocity is applied only to a free body moving faster than
			// velocity_magnitude, the same rule the lerp in Update uses.
			if(hunter == null && velocity.magnitude > velocity_magnitude)
				rigidbody.velocity = velocity;
			
			
			check_time = (float) stream.ReceiveNext();
			
			int _hunter_ID = (int) stream.ReceiveNext();
			sound_flag = (bool) stream.ReceiveNext();
			destroy_flag = (bool) stream.ReceiveNext();
			
			// Only a changed ID triggers attach or release, so repeated packets do not reconnect
			// the joint.
			if(hunter_ID !=_hunter_ID){
				hunter_ID =_hunter_ID;
				Set_Hunter();
			}
			
			
			if(!first_flag){
				first_flag = true;
				transform.position = correctPlayerPos;
				transform.rotation = correctPlayerRot;
				
				if(sound_flag && audio) audio.Play();
			}
			
			if(destroy_flag != destroy_flag_temp){
				destroy_flag_temp=destroy_flag;
				Set_GameObject_Layer("Ragdoll_No_Eat");
			}
		}
	}
	
	
	public virtual void Set_Hunter(){
		if(hunter_ID == -1){
			if(hunter){
				HingeJoint _HingeJoint =hunter.GetComponentInChildren(typeof(HingeJoint)) as HingeJoint;
				_HingeJoint.connectedBody=null;
				hunter=null;
				
				Set_GameObject_Layer("Ragdoll");
			}
		}else{
			hunter=Find_Player(hunter_ID);
			if(hunter==null) return;
			
			
			CatchPoint _CatchPoint = gameObject.GetComponentInChildren(typeof(CatchPoint)) as CatchPoint;
			
			Set_GameObject_Layer("Ragdoll_No_Eat");
			
			HingeJoint _HingeJoint =hunter.GetComponentInChildren(typeof(HingeJoint)) as HingeJoint;
			// Connecting the hunter's joint to the CatchPoint body makes the hunter drag the
			// ragdoll; the hunter needs a HingeJoint and the ragdoll needs a CatchPoint with a
			// Rigidbody.
			_HingeJoint.connectedBody= _CatchPoint.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
		}
	}
	
	
	public virtual GameObject Find_Player( int _hunter_ID ){
		PhotonView view = PhotonView.Find(_hunter_ID);
		
		if(view != null) return view.gameObject;
		
		return null;
	}
	
	
	public virtual void Set_GameObject_Layer( string name ){
		// Only objects that carry a Rigidbody change layer; the rest of the hierarchy keeps its
		// layers.
		Component[] _Rigidbodys = gameObject.GetComponentsInChildren(typeof(Rigidbody));
		
		foreach(Rigidbody _Rigidbody in _Rigidbodys)
			_Rigidbody.gameObject.layer=LayerMask.NameToLayer(name);
	}
	
	
	
	
	public virtual void Create_Player(){
		GameObject _Master_Join =  GameObject.Find("Master_Join");
		if(_Master_Join) _Master_Join.SendMessage("Create_Player",SendMessageOptions.DontRequireReceiver);
	}
	
	
	public virtual bool Check_Popup(){
		bool flag = false;
		
		GameObject popup = GameObject.FindWithTag("Popup_Map");
		if(popup != null) flag =true;
		
		popup = GameObject.FindWithTag("Popup_Info");
		if(popup != null) flag =true;
		
		popup = GameObject.FindWithTag("Popup_Notice");
		if(popup != null) flag =true;
		
		return flag;
	}
	
	
	
	[RPC]
	public virtual void Net_Set_Hunter( int _hunter_ID ){
		Debug.Log("hunter========================="+_hunter_ID);
		
		hunter_ID =_hunter_ID;
		
		check_time=0;
		
		Set_Hunter();
	}
	
	
	[RPC]
	public virtual void Net_Set_Eat( float _eat ){
		Set_Eat(_eat);
	}
	
	
	
	
	public virtual void Main (){}
}
