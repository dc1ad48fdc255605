/*
 * Drives the in-game menus, the objective popup and the touch tutorial of a game scene. The menu,
 * objective and exit buttons pause and resume play by setting Time.timeScale to 0 or 1 and
 * toggling their panels. The tutorial is a step counter, tutorial_step, advanced by messages such
 * as Enabled_Texture_Zoom and Enabled_Attack and by timed branches in FixedUpdate. Show_Label
 * chooses which tutorial label is visible. dragTexture and dragTexture_Zoom each follow one
 * finger, over the move texture and the zoom texture, and share drag_Flag.
 */
using UnityEngine;
using System.Collections;

public class Scene_Game : MonoBehaviour {
    public GameObject gameUI;

    public GUITexture texture_Move;
    public GUITexture texture_Zoom;

    //----------- gameover
    public GameObject label_objective;
    public GameObject label_objective2;
    public GameObject button_menu;
    public GameObject menu_game;
    public GameObject objective;
    public GameObject gameOver;

    NewInfo info;
    GameObject player;
    UIJoystick joystick;

    /// <summary>
    /// time_flag latches time_start on the first FixedUpdate of a timed step. Step 99 and
    /// Tutorial_Skip clear both, so the next timed step starts fresh.
    /// </summary>
    bool time_flag;
    float time_start;

    bool drag_Flag;
    bool drag_begin;
    int drag_ID;

    bool drag_zoom_begin;
    int drag_zoom_ID;
    public GameObject button_Attack;

    public GameObject[] tutorial_label;
    /// <summary>
    /// Stays -1 until Enabled_Texture_Zoom(true) sets it to 2. Values with no FixedUpdate branch,
    /// such as 2, 4, 5, 8 and 10, hold until a message changes them.
    /// </summary>
    int tutorial_step = -1;

    RadarSystem radarSystem;

    public GameObject exitGame;
    Color color = Color.black;
    int time_Start_Game;

    public GameObject[] tutorial;
    public GameObject Game_Ui;


    // Use this for initialization
    void Start() {
        // Setting NETWORK to 1 here is what makes ExitGame_Yes call PhotonNetwork.Disconnect.
        PlayerPrefs.SetInt("NETWORK", 1);
        Set_Game_Ui(false);
        time_Start_Game = (int)Time.time;

        radarSystem = GetComponent<RadarSystem>();
        joystick = gameUI.GetComponentInChildren<UIJoystick>();

        player = GameObject.FindWithTag("Player");
        menu_game.SetActive(false);

        if (player) {
            player.SendMessage("SetCharacterHUD", false, SendMessageOptions.DontRequireReceiver);
        }
    }


    void Set_GameOver(bool flag) {
        
    }

    public void Button_Menu()
    {
        // A timeScale of 0 freezes scaled time and FixedUpdate, so the tutorial timers stop while
        // the menu is open.
        Time.timeScale = 0;
        menu_game.SetActive(true);
        Set_GameUI(false);
    }

    public void Button_Objective_Open() {
        Time.timeScale = 0;
        objective.SetActive(true);
        Set_GameUI(false);
    }

    public void Button_Objective_Close() {
        // timeScale is restored before Enabled_Objective starts, because its WaitForSeconds counts
        // scaled time and would not finish at 0.
        Time.timeScale = 1;
        objective.SetActive(false);
        Set_GameUI(true);

        StartCoroutine(Enabled_Objective(label_objective));
    }

    void Search_Target_Animal_ChangeActiveState(string state) {
        Debug.Log("Search_Target_Animal_ChangeActiveState: " + state);
        AIBehaviors[] aIBehaviors = FindObjectsOfType(typeof(AIBehaviors)) as AIBehaviors[];
        foreach (AIBehaviors ai in aIBehaviors) {
            ai.ChangeActiveStateByName(state);
        }
    }

    void Search_Target_Animal_SetActive(bool flag) {
        AIBehaviors[] aIBehaviors = FindObjectsOfType(typeof(AIBehaviors)) as AIBehaviors[];
        foreach (AIBehaviors ai in aIBehaviors) {
            ai.SetActive(flag);
        }
    }

    public void ExitGame_Yes()
    {
        // Removes the banner through a message to the object named AdMob and moves to the main
        // scene via Move_Scene on this object. It then restores timeScale, which the menu left at
        // 0.
        GameObject admob = GameObject.Find("AdMob");
        if (admob) {
            admob.SendMessage("DestroyBanner", SendMessageOptions.DontRequireReceiver);
        }
        SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("NETWORK") == 1) {
            PhotonNetwork.Disconnect();
        }
    }

    public void ExitGame_No()
    {
        exitGame.SetActive(false);
        Time.timeScale = 1;
        menu_game.SetActive(true);
        // Ends at timeScale 0, so the game stays paused behind the reopened menu.
        Time.timeScale = 0;
    }

    public void ExitGame()
    {
        exitGame.SetActive(true);

        Time.timeScale = 1;
        menu_game.SetActive(false);
        Time.timeScale = 0;
    }

    public void Button_Objective() {
        // Calling Resume and then Button_Objective_Open leaves timeScale at 0 with the objective
        // panel shown.
        Resume();
        Button_Objective_Open();
    }

    public void Resume()
    {
        Time.timeScale = 1;
        menu_game.SetActive(false);
        Set_GameUI(true);
    }

    void Mission_Accomplished() {

        
    }


    void Set_GameUI(bool flag) {
        Debug.Log("+++++++++++++Set_GameUI: "+flag);
    }

    /// <summary>
    /// Shows the label at once but keeps its collider off for 3 seconds of scaled time, then starts
    /// its position and scale tweens and turns the collider back on. A missing BoxCollider is
    /// checked for, but the UILabel and both tweens must be present.
    /// </summary>
    IEnumerator Enabled_Objective(GameObject label) {
        label.GetComponent<UILabel>().enabled = true;
        if (label.GetComponent<BoxCollider>()) {
            label.GetComponent<BoxCollider>().enabled = false;
        }
        yield return new WaitForSeconds(3);
        label.GetComponent<TweenPosition>().enabled = true;
        label.GetComponent<TweenScale>().enabled = true;
        if (label.GetComponent<BoxCollider>()) {
            label.GetComponent<BoxCollider>().enabled = true;
        }
    }

    public void Tutorial_Skip() {
        // Step 4 has no FixedUpdate branch, so skipping holds the tutorial there. Show_Label(99)
        // hides every label, and alpha 0 makes the move and zoom textures invisible without
        // changing whether they are enabled.
        tutorial_step = 4;
        time_flag = false;
        time_start = 0;

        GetComponent<RadarSystem>().enabled = true;
        Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);

        label_objective.SetActive(true);
        StartCoroutine(Enabled_Objective(label_objective));
        Show_Label(99);
        Set_Texture_Color(texture_Move, 0f);
        Set_Texture_Color(texture_Zoom, 0f);
        button_Attack.SetActive(true);
        joystick.gameObject.SetActive(true);

        // Only the first two tutorial objects are switched on, each guarded against a shorter
        // array.
        if (tutorial.Length > 0) {
            tutorial[0].SetActive(true);
        }

        if (tutorial.Length > 1) {
            tutorial[1].SetActive(true);
        }

        Set_GameUI(true);
        Destroy(GameObject.Find("Button Skip"));
    }

    void FixedUpdate() {
        // Step 3 waits 4.5 s from its first tick, then moves to 99, which the next tick turns into
        // 5 while showing the objective. Example: entering at Time.time 10 fires at the first tick
        // after 14.5.
        if (tutorial_step == 3) {
            if (!time_flag) {
                time_start = Time.time;
                time_flag = true;
            }
            if ((Time.time - time_start) > 4.5f) {
                tutorial_step = 99;
                Show_Label(4);
                Set_Texture_Color(texture_Move, 1f);
                Set_Texture_Color(texture_Zoom, 1f);
            }
        } else if (tutorial_step == 99) {
            tutorial_step = 5;
            time_flag = false;
            time_start = 0;
            label_objective.SetActive(true);
            StartCoroutine(Enabled_Objective(label_objective));
        } else if (tutorial_step == 6) {
            if (!time_flag) {
                time_start = Time.time;
                time_flag = true;
            }
            if ((Time.time - time_start) > 5.0f) {
                tutorial_step = 8;
                Show_Label(6);
            }
        } else if (tutorial_step == 7) {
            tutorial_step = 10;
            Show_Label(8);
        }
    }

    void Set_TutorialContent() {
        // LANGUAGE 0 fills English text and 1 fills Japanese text; any other value leaves the
        // labels untouched. tutorial_label needs at least 12 entries, because indexes 0 to 11 are
        // used without a length check.
        if (PlayerPrefs.GetInt("LANGUAGE") == 0) {
            UILabelContent(tutorial_label[0].GetComponent<UILabel>(), "CONTINUE PRESSING THE SCREEN, AND DRAG IN THE DIRECTION THAT \nYOU'D LIKE TO MOVE!");
            UILabelContent(tutorial_label[1].GetComponent<UILabel>(), "PLACE YOUR FINGER OVER LEFT SIDE OF THE SCREEN & PINCH OUT");
            UILabelContent(tutorial_label[2].GetComponent<UILabel>(), "ZOOM IN/OUT TO ADJUST CAMERA- USEFUL TO LOCKING ON TO\nPREY DUE TO THE CAMERA FRAMING THE PREY IN VIEW");
            UILabelContent(tutorial_label[3].GetComponent<UILabel>(), "ATTACK BUTTON ENABLED!");
            UILabelContent(tutorial_label[4].GetComponent<UILabel>(), "HIT YELLOW ATTACK BUTTON TO TEST");
            UILabelContent(tutorial_label[5].GetComponent<UILabel>(), "SLOWER JUMP ATTACK: KEEP PRESSING THE BUTTON TO HOLD THE\nANIMAL IN THE AIR AWHILE UNTIL RELEASE");
            UILabelContent(tutorial_label[6].GetComponent<UILabel>(), "GOOD JOB AT ATTACKING, BUT IF YOU CATCH A FLEEING PREY\nANIMAL THEN YOU MUST EAT IT TO GAIN ITS KNOWLEDGE!");
            UILabelContent(tutorial_label[7].GetComponent<UILabel>(), "IN ORDER TO EAT, YOU MUST PRESS THE EAT BUTTON ONLY\nWHILE TOUCHING THE PREY!");
            UILabelContent(tutorial_label[8].GetComponent<UILabel>(), "TUTORIAL HAS BEEN COMPLETED. THANK YOU!");
            UILabelContent(tutorial_label[9].GetComponent<UILabel>(), "ATTACK!");
            UILabelContent(tutorial_label[10].GetComponent<UILabel>(), "EAT!");
            UILabelContent(tutorial_label[11].GetComponent<UILabel>(), "GET THE KILL AND EAT IT TO UNLOCK IT!");
        } else if (PlayerPrefs.GetInt("LANGUAGE") == 1) {
            UILabelContent(tutorial_label[0].GetComponent<UILabel>(), "【画面をタッチし滑らせると、好きな方向に動きます】");
            UILabelContent(tutorial_label[1].GetComponent<UILabel>(), "【両指で画面をタッチし指幅を狭めるとズームインし、広める\nとズームアウトします】");
            UILabelContent(tutorial_label[2].GetComponent<UILabel>(), "【カメラをズームしてとらえると、より集中して探すことが出来る【");
            UILabelContent(tutorial_label[3].GetComponent<UILabel>(), "【攻撃ボタンを反応。このボタンを選択して攻撃！】");  //Attack Activation	
            UILabelContent(tutorial_label[4].GetComponent<UILabel>(), "【獲物との間が遠いと、この黄色い攻撃ボタンからは離れます】"); //Move your animal over and hit the ATTACK BUTTON!
            UILabelContent(tutorial_label[5].GetComponent<UILabel>(), "【わずかな跳躍攻撃：攻撃ボタンを少し保持し、跳躍の空中にとどまって攻撃ができます。Keep pressing the Attack button to \nget your animal to stay in air a bit longer."); // Suspended jump action talking a bit of time depending on how long you hold it in.
            UILabelContent(tutorial_label[6].GetComponent<UILabel>(), "【攻撃は上手に出来たようですが、獲物を捕まえたらそれを食べて味を知ると進行します。【");
            UILabelContent(tutorial_label[7].GetComponent<UILabel>(), "【獲物を食べるには、獲物を掴んでいる時にEatボタンを押して下さい。【");
            UILabelContent(tutorial_label[8].GetComponent<UILabel>(), "【こうして初めて味を知ることが出来、次の獲物に移れます。感謝します】");
            UILabelContent(tutorial_label[9].GetComponent<UILabel>(), "ATTACK!");
            UILabelContent(tutorial_label[10].GetComponent<UILabel>(), "EAT!");
            UILabelContent(tutorial_label[11].GetComponent<UILabel>(), "GET THE KILL AND EAT IT TO UNLOCK IT!");
        }
    }

    void UILabelContent(UILabel label, string content) {
        label.text = content;
    }

    void Enabled_Texture_Move(bool flag) {
        texture_Move.enabled = flag;
        Set_Texture_Color(texture_Move, 0.2f);
    }

    /// <summary>
    /// Enabling the zoom texture is what starts the tutorial at step 2. Both texture methods set
    /// alpha 0.2 whatever the flag.
    /// </summary>
    void Enabled_Texture_Zoom(bool flag) {
        texture_Zoom.enabled = flag;
        Set_Texture_Color(texture_Zoom, 0.2f);
        if (flag) {
            tutorial_step = 2;
        }
    }

    void Enabled_Attack() {
        // Acts only at step 2: it shows label 3 and moves to step 3, so FixedUpdate starts its 4.5
        // s wait. It then brings back the joystick and writes the label texts.
        if (tutorial_step == 2) {
            Show_Label(3);
            tutorial_step = 3;
            joystick.gameObject.SetActive(true);
            Set_TutorialContent();
            return;
        }
    }

    void Enabled_Eat() {

    }

    // 투명도 조절
    void Set_Texture_Color(GUITexture texture, float a) {
        // GUITexture.color returns a copy of the Color struct, so it is read, changed and assigned
        // back.
        color = texture.color;
        color.a = a;
        texture.color = color;
    }

    void Show_Label(int num) {
        // Loops over indexes 0 to 11 and skips any beyond the array. For num 0 to 11 every label
        // object is active, but only label num has its UILabel enabled; for example, Show_Label(4)
        // shows index 4 alone. For 99 no index matches, so every UILabel is disabled and every
        // object is deactivated.
        for (int i = 0; i <= 11; i++) {
            if (tutorial_label.Length >= i + 1) {
                UILabel label = tutorial_label[i].GetComponent<UILabel>();
                if (num == i) {
                    label.enabled = true;
                } else {
                    label.enabled = false;
                }
            }
            if (num == 99) {
                if (tutorial_label.Length >= i + 1) {
                    tutorial_label[i].SetActive(false);
                }
            } else {
                if (tutorial_label.Length >= i + 1) {
                    tutorial_label[i].SetActive(true);
                }
            }
        }
    }

    void dragTexture() {
        if (texture_Move == null || !texture_Move.enabled) {
            return;
        }

        // drag_Flag is shared with dragTexture_Zoom and cleared at the start of each call, so when
        // both run in one frame the later call decides its value.
        drag_Flag = false;
        // A Began touch on the texture records its finger id, and a Moved touch by that finger
        // still over the texture sets drag_Flag. An Ended touch by that finger clears drag_begin
        // wherever the finger lifts. The first matching touch stops the scan.
        for (int i = 0; i < Input.touchCount; i++) {
            if (Input.GetTouch(i).phase == TouchPhase.Began) {
                if (texture_Move.HitTest(Input.GetTouch(i).position)) {
                    drag_begin = true;
                    drag_ID = Input.GetTouch(i).fingerId;
                    break;
                }
            } else if (Input.GetTouch(i).phase == TouchPhase.Moved) {
                if (texture_Move.HitTest(Input.GetTouch(i).position)) {
                    if (drag_ID == Input.GetTouch(i).fingerId && drag_begin) {
                        drag_Flag = true;
                        break;
                    }
                }
            } else if (Input.GetTouch(i).phase == TouchPhase.Ended) {
                if (drag_ID == Input.GetTouch(i).fingerId && drag_begin) {
                    drag_begin = false;
                    break;
                }
            }
        }
    }

    void dragTexture_Zoom() {
        if (texture_Zoom == null || !texture_Zoom.enabled) {
            return;
        }

        // Same finger tracking as dragTexture, with its own begin flag and finger id but the same
        // drag_Flag.
        drag_Flag = false;
        for (int i = 0; i < Input.touchCount; i++) {
            if (Input.GetTouch(i).phase == TouchPhase.Began) {
                if (texture_Zoom.HitTest(Input.GetTouch(i).position)) {
                    drag_zoom_begin = true;
                    drag_zoom_ID = Input.GetTouch(i).fingerId;
                    break;
                }
            } else if (Input.GetTouch(i).phase == TouchPhase.Moved) {
                if (texture_Zoom.HitTest(Input.GetTouch(i).position)) {
                    if (drag_zoom_ID == Input.GetTouch(i).fingerId && drag_zoom_begin) {
                        drag_Flag = true;
                        break;
                    }
                }
            } else if (Input.GetTouch(i).phase == TouchPhase.Ended) {
                if (drag_zoom_ID == Input.GetTouch(i).fingerId && drag_zoom_begin) {
                    drag_zoom_begin = false;
                    break;
                }
            }
        }
    }

    public void MissionAccomplished_Button_Next() {

    }

    void SetTarget(GameObject _player) {
        player = _player;
    }

    void Set_Button_Howl(bool flag) {
    }

    void Set_Game_Ui(bool flag) {
    }
}
