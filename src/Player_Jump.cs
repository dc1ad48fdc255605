/*
 * Forwards a jump button press as a JumpOn message to the target. It looks up the object tagged
 * "Player" whenever no target is set, and a SetTarget message can set the target instead.
 */
using UnityEngine;

public class Player_Jump : MonoBehaviour {

    public GameObject target;

	// Use this for initialization
	void Start () {
	
	}

    void SetTarget(GameObject _gameObject)
    {
        target = _gameObject;
    }

    public void JumpOn()
    {

        if (target == null)
        {
            Search_Target();
        }
        if (target)
        {
            target.SendMessage("JumpOn", SendMessageOptions.DontRequireReceiver);
        }
    }

    void Search_Target()
    {
        target = GameObject.FindWithTag("Player");
    }
}
