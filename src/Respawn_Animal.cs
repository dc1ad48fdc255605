/*
 * Spawns a copy of animal at this object's position and respawns it when the previous copy is gone
 * and create_time_delay seconds have passed since the last spawn. create_count_max caps the total
 * number of spawns, but the value 99 means no cap, and the value 1 makes the spawner destroy
 * itself after its first spawn. Spawning stops once NewInfo reports the game has ended, and
 * Set_Create turns it on or off.
 */
using UnityEngine;

public class Respawn_Animal : MonoBehaviour {

    public GameObject animal;

    public bool create_flag = false;
    public float create_distance = 30;
    public float create_time_delay = 18;
    public int create_count_max = 99;

    GameObject _animal;
    float create_time = 0;

    int create_Count = 0;

    NewInfo info;

	// Use this for initialization
	void Start () 
	{
        GameObject _o = GameObject.FindGameObjectWithTag("Info");
        if(_o)
        {
            info = _o.GetComponent<NewInfo>();
        }

        if(create_flag)
        {
            Create();
        }

	}
	
	// Update is called once per frame
	void Update () 
	{
        if (!create_flag)
            return;
        
        // Only one copy exists at a time; the reference tests false once that copy is destroyed.
        if (_animal)
            return;

        // If the last spawn was at time 40 with a delay of 18, the next spawn comes no earlier
        // than 58.
        if (Time.time < create_time + create_time_delay)
            return;

        if(create_Count >= create_count_max && create_count_max != 99)
            return;

        if (info.game_end_flag)
            return;


        Create();
	}


    void Create()
    {
        _animal = Instantiate(animal, this.transform.position, this.transform.rotation) as GameObject;
        create_time = Time.time;
        create_Count++;

        // When info.purpose_number is 23, NewInfo is asked to look up the three named wolf clones.
        if(info.purpose_number == 23)
        {
            info.SendMessage("Search_Target_Animal2", "Beast_Wolf Attack Follow(Clone)", SendMessageOptions.DontRequireReceiver);
            info.SendMessage("Search_Target_Animal2", "Beast_Wolf Attack Seek(Clone)", SendMessageOptions.DontRequireReceiver);
            info.SendMessage("Search_Target_Animal2", "Beast_Wolf_Boss(Clone)", SendMessageOptions.DontRequireReceiver);
        }

        if (create_count_max == 1)
        {
            Destroy(this.gameObject);
        }

        
    }

    public void Set_Create(bool flag)
    {
        create_flag = flag;
    }

    void SetTarget()
    {
    }

}
