/*
 * Relays attack and crouch button presses as messages to a target object, which defaults to the
 * object tagged "Player" and can also be set by a SetTarget message.
 */
using UnityEngine;

public class Player_AttacOnOff : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	void Start () {
	
	}

    void SetTarget(GameObject _gameObject)
    {
        target = _gameObject;
    }

    public void AttackOn()
    {

        // Only AttackOn looks up the player when no target is set; AttackOff and Crouch_OFF do
        // nothing until some target exists.
        if (target == null)
        {
            Search_Target();
        }
        if (target)
        {
            target.SendMessage("AttackON", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void AttackOff()
    {
        if (target)
        {
            target.SendMessage("AttackOFF", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Crouch_OFF()
    {
        if (target)
        {
            target.SendMessage("Crouch_OFF", SendMessageOptions.DontRequireReceiver);
        }
    }

    void Search_Target()
    {
        target = GameObject.FindWithTag("Player");
        Debug.Log("+++++++++++++++Search_Target target : " + target);
    }
}
