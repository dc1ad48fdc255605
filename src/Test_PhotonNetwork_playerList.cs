/*
 * Each frame, logs how many entries PhotonNetwork.playerList holds and, when any exist, the name
 * of the first, framed by separator lines.
 */
using UnityEngine;


//=================================================================================
public class Test_PhotonNetwork_playerList : MonoBehaviour
{
	//================================================
	void Start()
	{

	}
	
	//================================================
	void Update () {

		UnityEngine.Debug.Log("====================================================");
		UnityEngine.Debug.Log("PhotonNetwork.playerList " + (PhotonNetwork.playerList.Length));


		// The length check keeps the [0] index from throwing on an empty list.
		if (PhotonNetwork.playerList.Length > 0 ) {
			UnityEngine.Debug.Log("PhotonNetwork.playerList " + (PhotonNetwork.playerList[0].name));
		}

		UnityEngine.Debug.Log("----------------------------------------------------");
	}

}
