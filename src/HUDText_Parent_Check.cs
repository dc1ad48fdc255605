/*
 * Keeps a networked HUD text tied to its parent player. The owner streams the label list, parent
 * view ID and grade text. Remote copies use these to follow the parent's Pivot child once it is
 * found. The owner destroys the object after a parent that was set disappears.
 */
using UnityEngine;

public class HUDText_Parent_Check : MonoBehaviour {		// 플레이어가 가지고 있는 HUDText에 대한 
	private GameObject 	parent; 							// 부모 게임오브젝트
	
	private	bool 		check_flag;
	
	/// <summary>
	/// -1 means no parent has been set yet, and receivers only search for the parent at 0 or above.
	/// </summary>
	private	int			parent_ID = -1;
	private PhotonView _PhotonView;
	
	private	HUDText		_hudText;	
	private	bool		set_ID_flag;
	
	public	UILabel		grade_label;
	
	private string		grade;
	private	string		grade_temp;
	
	void Start () {
		_PhotonView = GetComponent<PhotonView>();
		_hudText 	= GetComponent<HUDText>();
		
		if (_PhotonView.isMine == false) {
			NGUITools.AddChild_NoCreateObject(HUDRoot.go, gameObject);
		} else {
			grade = grade_label.text;
		}
	}
	private void 	Set_Parent(GameObject _parent){
		parent = _parent;
		check_flag = true;
				
		PhotonView photonView = parent.GetComponent<PhotonView>();
		parent_ID =	photonView.viewID;
	}
	private void	Update () {
		if(check_flag == true && _PhotonView.isMine == true && parent == null){
			PhotonNetwork.Destroy(gameObject);
		}
	}
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)	{
		// The reads below must match this write order: label list, then parent ID, then grade.
		if (stream.isWriting){
			if(_hudText){
				stream.SendNext(_hudText.Get_mList_Label());
				stream.SendNext(parent_ID);
				stream.SendNext(grade_label.text);
			}
		}else{
			string _list_Label 	= (string)stream.ReceiveNext();
			parent_ID		=  (int)stream.ReceiveNext();
			grade			= (string)stream.ReceiveNext();
			
			grade_label.text = grade;
			
			// Once the follow target is found, later updates only refresh the grade.
			if(set_ID_flag == true)return;
			if(0 <= parent_ID){
				Search_viewID(_list_Label);
			}
		}
	}
	private void Search_viewID(string ID){
		gameObject.AddComponent<UIFollowTarget>();
		
		PhotonView _photon_View = PhotonView.Find(parent_ID);
		if(_photon_View){
			gameObject.GetComponent<UIFollowTarget>().target = _photon_View.gameObject.transform.Find("Pivot");	// Pivot 오브젝트 찾기	
			_hudText = GetComponent<HUDText>();
			_hudText.Set_mList_Label(ID);
			set_ID_flag = true;
		}
	}
}
