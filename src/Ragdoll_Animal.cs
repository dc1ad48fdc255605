/*
 * Handles a dead animal's ragdoll. Start plays an optional death clip and throws the body with one
 * of four random forces, and Update destroys the whole root object once destroy_flag is set. An
 * uneaten body (eat_flag false) goes after time_destroy seconds. An edible one stays at least
 * time_destroy_max seconds, then goes once the player is more than 30 units away. Start_Destroy,
 * received by message, heals the player and makes every AIBehaviors recheck for players.
 */
using UnityEngine;
using System.Collections;

public class Ragdoll_Animal : MonoBehaviour {

    float time_destroy_start;
    public float heal = 10;
    public float time_destroy = 10;
    public float time_destroy_max = 60;

    public AudioClip clip;

    Transform player;

    ExtraShaders_Dissolve dissolve;

    public bool eat_flag = true;
    bool destroy_flag = false;


    void Start()
    {

        // On the player's own object the component removes itself and skips the rest.
        if (tag == "Player")
        {
            Destroy(this);
            return;
        }

        time_destroy_start = Time.time;
        player = GameObject.FindWithTag("Player").GetComponent<Transform>();

        if (clip)
        {
            gameObject.AddComponent("AudioSource");
            audio.clip = clip;
            audio.Play();
        }

        Rigidbody rigidbody = GetComponentInChildren<Rigidbody>();

        Vector3 forceDirection = Vector3.zero;

        // Random.Range with int bounds excludes the maximum, so i is 0 to 3 and each of the four
        // branches below can occur.
        int i = Random.Range(0, 4);

        if(i == 0)
            forceDirection = transform.TransformDirection(Vector3.forward) * -8000;
        else if (i == 1)
            forceDirection = transform.TransformDirection(Vector3.up) * 5000;
        else if (i == 2)
            forceDirection = transform.TransformDirection(Vector3.down) * 8000;
        else if (i == 3)
            forceDirection = transform.TransformDirection(Vector3.right) * 8000 + transform.TransformDirection(Vector3.up) * 5000;

        rigidbody.AddForce(forceDirection);

    }

    void Update()
    {
        // The root is destroyed on the first Update after the flag is set, not in the call that
        // sets it.
        if(destroy_flag)
        {
            Destroy(transform.root.gameObject);
            return;
        }

        if(!eat_flag)
        {
            if (Time.time >= time_destroy_start + time_destroy)
            {
                destroy_flag = true;
            }
        }
        else
        {

            // With time_destroy_max 60, a body spawned at time 100 stays until at least 160, then
            // goes on the first frame the player is beyond 30 units.
            if (eat_flag && Time.time >= time_destroy_start + time_destroy_max)
            {
                if (player)
                {
                    float distance = (transform.position - player.position).magnitude;
                    
                    if(distance > 30)
                    {
                        destroy_flag = true;
                    }
                }
            }
        }
    }

    void Start_Destroy() {

        destroy_flag = true;
        
        GameObject _Player = GameObject.FindWithTag("Player");
        // Passes heal as the Set_HP argument.
        _Player.SendMessage("Set_HP", heal, SendMessageOptions.DontRequireReceiver);

        AIBehaviors[] AIs = FindObjectsOfType(typeof(AIBehaviors)) as AIBehaviors[];
        foreach (AIBehaviors ai in AIs)
        {
            ai.SendMessage("CheckForPlayers", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Asks the main camera to start zooming and ends the zoom three seconds later.
    /// </summary>
    IEnumerator Camera_Zoom()
    {
        Camera.mainCamera.SendMessage("StartZoom", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(3.0f);
        Camera.mainCamera.SendMessage("EndZoom", SendMessageOptions.DontRequireReceiver);
    }
}
