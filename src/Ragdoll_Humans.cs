/*
 * Removes a human ragdoll with a dissolve effect. After time_destroy_max seconds, dissolving
 * starts if time_destroy_max_flag is set or the player is at least distance_destroy away.
 * Start_Destroy starts it at once and heals the player. Once any dissolve component's m_fTime
 * reaches 0.9, the whole root object is destroyed.
 */
using UnityEngine;

public class Ragdoll_Humans : MonoBehaviour
{

    float time_destroy_start;
    public float heal = 10;
    public float time_destroy_max = 30;
    public float distance_destroy = 30;

    Transform player;

    ExtraShaders_Dissolve[] dissolve;

    public int attack_animation_cur = 0;

    public bool time_destroy_max_flag;

    bool destroy_flag = false;


    void Start()
    {
        time_destroy_start = Time.time;
        player = GameObject.FindWithTag("Player").GetComponent<Transform>();

        dissolve = GetComponentsInChildren<ExtraShaders_Dissolve>();

        // Dissolve stays off until removal begins.
        Set_ExtraShaders_Dissolve(false);

    }

    void Update()
    {

        if (destroy_flag)
        {
            if(Get_ExtraShaders_Dissolve())
            {
                Destroy(transform.root.gameObject);
            }


        } else {


            if (Time.time >= time_destroy_start + time_destroy_max)
            {

                Vector3 distance = transform.position - player.position;
                if (time_destroy_max_flag || distance.magnitude >= distance_destroy )
                {
                    Init_Start_Destroy();
                }
            }
        }
    }

    void Init_Start_Destroy() {

        // Moves the body to the "Ragdoll_No_Eat" layer and makes every AIBehaviors recheck for
        // players, then starts the dissolve.
        gameObject.layer = LayerMask.NameToLayer("Ragdoll_No_Eat");

        Set_ExtraShaders_Dissolve(true);

        destroy_flag = true;

        AIBehaviors[] AIs = FindObjectsOfType(typeof(AIBehaviors)) as AIBehaviors[];
        foreach (AIBehaviors ai in AIs)
        {
            ai.SendMessage("CheckForPlayers", SendMessageOptions.DontRequireReceiver);
        }
    }

    void Start_Destroy()
    {
        Init_Start_Destroy();
        GameObject _Player = GameObject.FindWithTag("Player");
        _Player.SendMessage("Set_HP", heal, SendMessageOptions.DontRequireReceiver);



    }


    void Set_ExtraShaders_Dissolve(bool flag)
    {
        for (int i = 0; i < dissolve.Length; i++)
        {
            dissolve[i].enabled = flag;
        }
    }

    bool Get_ExtraShaders_Dissolve()
    {
        // Returns true as soon as any one component reaches 0.9. With no dissolve components
        // found, it returns false.
        for (int i = 0; i < dissolve.Length; i++)
        {
            if (dissolve[i].m_fTime >= 0.9)
            {
                return true;
            }
        }

        return false;
    }
}
