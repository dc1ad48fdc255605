/*
 * Runs a two-state howl button: the sender sprite means a howl can be sent, and the receiver
 * sprite means a pack member's call has arrived. Pressing in the sender state plays the howl on
 * the local player and sends Net_Call_ON by RPC to the owners of matching "OurWolf" objects. A
 * receiving client stores the caller's position and shows its receiver sprite, and pressing that
 * moves its player to the caller. Update uses the shared check_time both to time out the receiver
 * state and to run the cooldown after a send.
 */
using UnityEngine;

public class Player_Howl : MonoBehaviour {

	PhotonView _PhotonView;   
    GameObject sprite_Call_Receiver;
    GameObject sprite_Call_Sender;
    float check_time;
    Vector3 receiver_position;

    public float call_distance_min = 10;
    public float receiver_time = 10;
    public float send_time = 10;

    void Start () 
    {
        _PhotonView = GetComponent<PhotonView>();
        sprite_Call_Receiver = gameObject.transform.Find("Call Receiver").gameObject;
        sprite_Call_Sender = gameObject.transform.Find("Call Sender").gameObject;

        sprite_Call_Sender.SetActive(true);
        sprite_Call_Receiver.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () 
    {
	    // An incoming call expires after receiver_time seconds, and the button returns to the
	    // sender state.
	    if(sprite_Call_Receiver.activeSelf)
        {
            check_time += Time.deltaTime;
            if(check_time >= receiver_time)
            {
                check_time = 0;
                sprite_Call_Sender.SetActive(true);
                sprite_Call_Receiver.SetActive(false);
            }
        }
        else
        {
            // Both sprites are hidden only after a howl is sent, so this branch is the send
            // cooldown. With send_time 10, the sender sprite comes back ten seconds after the
            // howl.
            if (!sprite_Call_Receiver.activeSelf && !sprite_Call_Sender.activeSelf)
            {
                check_time += Time.deltaTime;
                if (check_time >= send_time)
                {
                    check_time = 0;
                    sprite_Call_Sender.SetActive(true);
                    sprite_Call_Receiver.SetActive(false);
                }
            }
        }	
	}

    /// <summary>
    /// Returns to the ready-to-send state. The null checks cover calls made before Start has found
    /// the sprites.
    /// </summary>
    void Set_Init()
    {
        check_time = 0;
        if (sprite_Call_Sender)
            sprite_Call_Sender.SetActive(true);

        if (sprite_Call_Receiver)
            sprite_Call_Receiver.SetActive(false);
    }

    public void Button_Howl()
    {
        // Sending needs the local player object. Hiding both sprites and zeroing check_time starts
        // the cooldown that Update times.
        if (sprite_Call_Sender.activeSelf)
        {
            GameObject _Player = GameObject.FindWithTag("Player");
            if (_Player)
            {
                sprite_Call_Sender.SetActive(false);
                 sprite_Call_Receiver.SetActive(false);
                check_time = 0;
                _Player.SendMessage("PlayHowl", SendMessageOptions.DontRequireReceiver);

                Search_Family();
            }
        }
        else if (sprite_Call_Receiver.activeSelf)
        {
            sprite_Call_Sender.SetActive(true);
            sprite_Call_Receiver.SetActive(false);
            GameObject _Player = GameObject.FindWithTag("Player");
            Debug.Log("==============================receiver_position: "+ receiver_position);
            if (_Player)
            {
                // Puts the player 1.3 units above the caller's position and signals the move with
                // Set_Position_Reset. It then spawns the arrival effect over the network at the
                // new spot.
                _Player.transform.position = receiver_position + Vector3.up * 1.3f;
                _Player.gameObject.SendMessage("Set_Position_Reset", true, SendMessageOptions.DontRequireReceiver);
                PhotonNetwork.Instantiate("Particles/Call_Receiver_Effect", _Player.transform.position, Quaternion.identity, 0);
                 
            }
               



        }
    }

    void Search_Family()
    {
        // Only pack members on the player's own layer are called. Each one gets the RPC addressed
        // to its owning player, and if the chat input exists it is asked to post a howl notice for
        // that player.
        GameObject[] o_animals = GameObject.FindGameObjectsWithTag("OurWolf");
        Debug.Log("Search_Family========================================== " + o_animals.Length);

        GameObject _player = GameObject.FindWithTag("Player");
        if (_player)
        {
            GameObject input_field = GameObject.Find("Chat Input");

            foreach (GameObject animal_ in o_animals)
            {
                if (_player.layer == animal_.layer)
                {
                    PhotonView _PhotonView_target = animal_.GetComponent<PhotonView>();
                    // The RPC goes through this object's PhotonView to the target's owner only, so
                    // Net_Call_ON runs on that client alone.
                    _PhotonView.RPC("Net_Call_ON", _PhotonView_target.owner, _player.gameObject.transform.position);

                    if (input_field)
                    {
                        PhotonPlayer targetPlayer = PhotonPlayer.Find(_PhotonView_target.ownerId);
                        input_field.SendMessage("Send_Howl_Message", targetPlayer, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    void SetTarget(GameObject _gameObject)
    {
    }

    [RPC]
    void Net_Call_ON(Vector3 call_position)
    {
        Debug.Log("======================Net_Call_ON: " + call_position);
        GameObject _player = GameObject.FindWithTag("Player");

        if (_player && LayerMask.LayerToName(_player.gameObject.layer) != "Ragdoll")
        {
            Debug.Log("======================ADD_Call_ON");
            receiver_position = call_position;
            Debug.Log("==============================receiver_position: " + receiver_position);

            check_time = 0;
            sprite_Call_Sender.SetActive(false);
            sprite_Call_Receiver.SetActive(true);
        }
    }
}
