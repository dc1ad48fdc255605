/*
 * At start, moves this object to the spawn point indexed by the unlocked mission value saved under
 * "MISSION".
 */
using UnityEngine;

public class Player_Position : MonoBehaviour {

    public Transform[] position;

	// Use this for initialization
	void Start () {
        Set_Position();
	}

    void Set_Position()
    {
        
        int mission = PlayerPrefs.GetInt("MISSION");

        // An empty slot for that mission leaves the position unchanged.
        if (position[mission])
        {
            gameObject.transform.position = position[mission].position;
        }

    }
}
