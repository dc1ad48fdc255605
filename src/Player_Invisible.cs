/*
 * Runs a timed invisibility button. A press sends InvisibleOn to the player and starts a countdown
 * label, while Update shows or hides the button according to the player's layer. On the "Beauty"
 * layer the countdown runs for enable_time seconds; on "Murderer" the button is hidden and any
 * running countdown is cancelled.
 */
using UnityEngine;

public class Player_Invisible : MonoBehaviour {

    public GameObject target;
    public GameObject background;
    public BoxCollider _BoxCollider;

    public float enable_time = 60;
    public float check_time = 0;

    bool invisible_flag = false;

    public UILabel label_invisible;

	// Use this for initialization
	void Start () {
        label_invisible = GetComponentInChildren<UILabel>();
	}

    void SetTarget(GameObject _gameObject)
    {
        target = _gameObject;
    }

    public void JumpOn()
    {

        // A press is ignored while a countdown is running, so the timer cannot be restarted early.
        if (invisible_flag)
            return;

        if (target == null)
        {
            Search_Target();
        }
        if (target)
        {
            target.SendMessage("InvisibleOn", SendMessageOptions.DontRequireReceiver);
        }

        invisible_flag = true;
        label_invisible.enabled = true;
        check_time = 0;

    }

    void Search_Target()
    {
        target = GameObject.FindWithTag("Player");
    }


    /// <summary>
    /// Toggles the button's background and its collider together.
    /// </summary>
    void Set_Visible(bool flag)
    {
        background.SetActive(flag);
        _BoxCollider.enabled = flag;
    }

	// Update is called once per frame
	void Update () {
        if (target == null)
        {
            Search_Target();
            if (target == null)
                return;
        }

        if (target.layer == LayerMask.NameToLayer("Beauty"))
        {
            Set_Visible(true);

            if(invisible_flag)
            {
                check_time += Time.deltaTime;

                // Shows whole seconds left, truncated: with enable_time 60 and check_time 12.7,
                // the label reads 47.
                int Count = (int)(enable_time - check_time);

                label_invisible.SetText(Count.ToString());

                
                if(check_time >= enable_time)
                {
                    check_time = 0;
                    invisible_flag = false;
                    label_invisible.enabled = false;
                }
            }
        }
        else if (target.layer == LayerMask.NameToLayer("Murderer"))
        {
            Set_Visible(false);

            invisible_flag = false;
            label_invisible.enabled = false;
        }
        else
        {
            // On any other layer the button is shown, but an active countdown neither advances nor
            // ends.
            Set_Visible(true);

        }

	}
}
