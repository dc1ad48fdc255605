/*
 * Lets the player cycle the main camera through enemy wolves. Each press points the camera at the
 * next "EnemyWolf" object, and the press after the last one points it back at the local player.
 * viewjacking_cur holds the next index, and viewjacking_flag marks that an enemy is being watched,
 * which stops Update from changing the button's visibility. Outside viewjacking, the button is
 * shown or hidden by the player's layer, as with the other player buttons.
 */
using UnityEngine;

public partial class Player_Viewjacking : MonoBehaviour {

    int viewjacking_cur;
    UISprite _UISprite;

    GameObject target;
    public GameObject background;
    public BoxCollider _BoxCollider;

    bool viewjacking_flag = false;

    CameraFilterPack_Vision_Psycho _CameraFilterPack_Vision_Psycho;

	// Use this for initialization
	void Start () {
        _UISprite = GetComponentInChildren<UISprite>();
	
	}
	
	// Update is called once per frame
	void Update () {
        // A lost target, such as a watched enemy that was destroyed, resets the index, the sprite
        // colour and the flag; the code below then falls back to the player.
        if (target == null)
        {
            Viewjacking_Init();
        }

        if (target == null)
        {
            Search_Target();
            if (target == null)
                return;
        }

        if (viewjacking_flag)
            return;


        if (target.layer == LayerMask.NameToLayer("Beauty"))
        {
            Set_Visible(true);
        }
        else if (target.layer == LayerMask.NameToLayer("Murderer"))
        {
            Set_Visible(false);
        }
        else
        {
            Set_Visible(true);
        }

	}

    public void Button_Viewjacking()
    {


        // Switches off cameras inside the enemy wolves before the view changes. With no enemies
        // found, the press does nothing more.
        GameObject[] o_animals = GameObject.FindGameObjectsWithTag("EnemyWolf");
        
        for(int i=0;i<o_animals.Length;i++){
            Camera c= o_animals[i].GetComponentInChildren(typeof(Camera)) as Camera;
            if(c) c.enabled =false;
        }

        if(o_animals.Length > 0)
        {

            // With three enemies, presses one to three watch enemies 0, 1 and 2 with a red sprite,
            // and the fourth press returns to the player and resets the index to 0. The list is
            // searched again on every press.
            if(o_animals.Length > viewjacking_cur)
            {
                target = o_animals[viewjacking_cur];
                 _UISprite.color = Color.red;
                Camera.mainCamera.SendMessage("Set_Camera_Target", o_animals[viewjacking_cur].transform, SendMessageOptions.DontRequireReceiver);
                 
                viewjacking_cur++;
                viewjacking_flag = true;
            }
            else
            {
                _UISprite.color = Color.white;
                GameObject _player = GameObject.FindWithTag("Player");
                target = _player;
                if (_player == null)
                {
                    // With no local player object, the client disconnects from Photon.
                    PhotonNetwork.Disconnect();
                }

                viewjacking_cur = 0;
                if (_player)
                    Camera.mainCamera.SendMessage("Set_Camera_Target", _player.transform, SendMessageOptions.DontRequireReceiver);
                viewjacking_flag = false;
            }

            

        }

    }

    void Search_Target()
    {
        target = GameObject.FindWithTag("Player");
    }

    void Set_Visible(bool flag)
    {
        background.SetActive(flag);
        _BoxCollider.enabled = flag;
    }

    void Viewjacking_Init()
    {
        viewjacking_cur = 0;
        _UISprite.color = Color.white;
        viewjacking_flag = false;
    }

}
