/*
 * Carries one object's kill rewards and the local player's progress, and passes hits and kill
 * rewards between clients over Photon RPCs. On the attacker, Send_Damage forwards a hit as
 * Net_Damage to the target's owner, or to the master client for scene objects. Net_Damage records
 * the attacker and passes the damage on as a Damage message. Last_Damage then sends this object's
 * exp and point to that attacker as Net_Last_Damage_Hunter. Totals stored in EncryptedPlayerPrefs
 * are read, added to and written back by each reward path, and the paths that grant exp then run
 * _LevelUp, which turns exp into grades and refreshes the HUD.
 */
using UnityEngine;

public class RPC_Damage : MonoBehaviour
{
    /// <summary>
    /// Damage this object sends per hit; Set_Damage replaces it, and Net_Damage truncates it to an
    /// int.
    /// </summary>
    public float damage = 1;
    /// <summary>
    /// exp and point are the rewards for killing this object. Start adjusts them by bonuses and
    /// multipliers, and Last_Damage and Dragon_Death_Info hand them out.
    /// </summary>
    public float exp = 1;
    public float point = 1;

    /// <summary>
    /// Overwritten by Net_Damage on every hit, so they hold the most recent attacker, and
    /// Last_Damage rewards only that one.
    /// </summary>
    PhotonPlayer hunter;
    int hunter_viewID;

    public UILabel label_point;
    public UILabel ex_label_point;
    public UILabel grade_label_point;

    /// <summary>
    /// Local progress fields, filled by Load_Player_Data on the Player-tagged instance and
    /// refreshed by the reward methods.
    /// </summary>
    public int player_grade;
    public float player_ex;
    public float player_ex_next;
    public float player_point;

    UISlider Progress_Bar_Ex;

    int wolf_blood;

    void Start()
    {
        // Assigned before the first EncryptedPlayerPrefs read in this method, so all reads below
        // use this key set.
        EncryptedPlayerPrefs.keys = new string[] { 
			"KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5", "KEY_PLACEHOLDER_6", "KEY_PLACEHOLDER_7", "KEY_PLACEHOLDER_8", "KEY_PLACEHOLDER_9", "KEY_PLACEHOLDER_10", "KEY_PLACEHOLDER_11",
			"KEY_PLACEHOLDER_12", "KEY_PLACEHOLDER_13", "KEY_PLACEHOLDER_14", "KEY_PLACEHOLDER_15", "KEY_PLACEHOLDER_16", "KEY_PLACEHOLDER_17", "KEY_PLACEHOLDER_18", "KEY_PLACEHOLDER_19", "KEY_PLACEHOLDER_20", "KEY_PLACEHOLDER_21"
		};

        Debug.Log("gameObject.tag: " + gameObject.tag);

        int IAP_EXP = EncryptedPlayerPrefs.GetInt("EXP_MULTIPLY");             //exp 획득량 x2

        // A stored 0 is treated as 1, so the multiplication at the end leaves exp unchanged when
        // no multiplier is stored.
        if (IAP_EXP == 0)
        {
            IAP_EXP = 1;
        }

        int IAP_POINT = EncryptedPlayerPrefs.GetInt("POINT_MULTIPLY");         //point 획득량 x2

        if (IAP_POINT == 0)
        {
            IAP_POINT = 1;
        }


        // Only the Player-tagged instance loads progress and finds HUD references. Each lookup is
        // by tag, and a missing object leaves its field as it was.
        if (gameObject.tag == "Player")
        {
            Load_Player_Data();



            wolf_blood = EncryptedPlayerPrefs.GetInt("WOLF_BLOOD");



            GameObject labelPointObject = GameObject.FindWithTag("Label_Point");

            if (labelPointObject)
            {
                label_point = labelPointObject.GetComponent<UILabel>();
            }

            GameObject exLabelPointObject = GameObject.FindWithTag("Ex Label Point");

            if (exLabelPointObject)
            {
                ex_label_point = exLabelPointObject.GetComponent<UILabel>();
            }

            GameObject gradeLabelPointObject = GameObject.FindWithTag("Grade_Label_Point");

            if (gradeLabelPointObject)
            {
                grade_label_point = gradeLabelPointObject.GetComponent<UILabel>();
            }

            GameObject progressBarExObject = GameObject.FindWithTag("Progress Bar Ex");

            if (progressBarExObject)
            {
                Progress_Bar_Ex = progressBarExObject.GetComponent<UISlider>();
            }

            // Runs at spawn so that stored exp above a threshold becomes grades before the grade
            // bonus below reads player_grade.
            _LevelUp();



            int achievement_18_EXP = EncryptedPlayerPrefs.GetInt("GRADE_MULTIPLY_EXP");

            if (achievement_18_EXP > 0)
            {
                // The grade bonus adds to the base value: with exp 1, grade 10 and a stored 2, exp
                // becomes 1 + 10 * 2 = 21, then 42 if the exp multiplier is 2.
                exp += (player_grade * achievement_18_EXP);
            }

            int achievement_18_POINT = EncryptedPlayerPrefs.GetInt("GRADE_MULTIPLY_POINT");

            if (achievement_18_POINT > 0)
            {
                point += (player_grade * achievement_18_POINT);
            }

            // Resets the kill streak on each spawn; Net_Last_Damage_Hunter counts it up for each
            // player kill.
            EncryptedPlayerPrefs.SetInt("ALIVE_KILL_COUNT", 0);
        }
        else
        {
            int Achievement_17_EXP = 0;
            int Achievement_17_POINT = 0;

            // Instantiated objects carry the (Clone) suffix, so the names must match it exactly. A
            // positive stored value replaces the default reward instead of adding to it.
            if (name == "Dragon High(Clone)")
            {
                Achievement_17_EXP = EncryptedPlayerPrefs.GetInt("DRAGON_EXP");

                if (Achievement_17_EXP > 0)
                {
                    exp = Achievement_17_EXP;
                }

                Achievement_17_POINT = EncryptedPlayerPrefs.GetInt("DRAGON_POINT");

                if (Achievement_17_POINT > 0)
                {
                    point = Achievement_17_POINT;
                }
            }
            else if (name == "Wild Wolf Guardian(Clone)")
            {
                Achievement_17_EXP = EncryptedPlayerPrefs.GetInt("WILD_GUARDIAN_EXP");

                if (Achievement_17_EXP > 0)
                {
                    exp = Achievement_17_EXP;
                }

                Achievement_17_POINT = EncryptedPlayerPrefs.GetInt("WILD_GUARDIAN_POINT");

                if (Achievement_17_POINT > 0)
                {
                    point = Achievement_17_POINT;
                }
            }
            else if (name == "Mountain Wolf Guardian(Clone)")
            {
                Achievement_17_EXP = EncryptedPlayerPrefs.GetInt("MOUNTAIN_GUARDIAN_EXP");

                if (Achievement_17_EXP > 0)
                {
                    exp = Achievement_17_EXP;
                }

                Achievement_17_POINT = EncryptedPlayerPrefs.GetInt("MOUNTAIN_GUARDIAN_POINT");

                if (Achievement_17_POINT > 0)
                {
                    point = Achievement_17_POINT;
                }
            }
            else if (name == "Snow Guardian(Clone)")
            {
                Achievement_17_EXP = EncryptedPlayerPrefs.GetInt("SNOW_GUARDIAN_EXP");

                if (Achievement_17_EXP > 0)
                {
                    exp = Achievement_17_EXP;
                }

                Achievement_17_POINT = EncryptedPlayerPrefs.GetInt("SNOW_GUARDIAN_POINT");

                if (Achievement_17_POINT > 0)
                {
                    point = Achievement_17_POINT;
                }
            }
        }

        // Applied last on both branches, so the multiplier also scales the grade bonus and any
        // replaced values.
        exp = exp * IAP_EXP;                        //exp 획득량 x2
        point = point * IAP_POINT;                  //point 획득량 x2
    }

    void Load_Player_Data()
    {
        player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
        player_ex = EncryptedPlayerPrefs.GetFloat("PLAYER_EX");
        player_grade = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE");
        // The exp needed for the next grade; at grade 0 this is GetNeedEx(1) = 120.
        player_ex_next = GetNeedEx(player_grade + 1);
    }

    void Send_Damage(GameObject obj)            //Hunter - target
    {
        // Called on the attacker with the target object. The hit goes to whichever client owns the
        // target's root PhotonView.
        Debug.Log("Send_Damage================== " + obj);

        if (obj)
        {
            PhotonView photonView = obj.transform.root.GetComponent<PhotonView>();

            PhotonPlayer _hunter = null;

            // Hits from an object on the Animal layer carry a null hunter, so Last_Damage on the
            // target then rewards nobody.
            if (LayerMask.NameToLayer("Animal") == gameObject.layer)        //SceneView에서 맞을시
            {
                _hunter = null;                                             //동물의 피를 확인하여 서버에서 처리
            }
            else
            {
                _hunter = PhotonNetwork.player;
            }

            // Scene-owned targets take the hit on the master client, and player-owned ones on
            // their owner. The viewID sent is this attacker's own PhotonView, so this object must
            // have one.
            if (photonView != null)
            {
                if (photonView.isSceneView)
                {
                    Debug.Log("PhotonNetwork.masterClient: =================================" + PhotonNetwork.masterClient);
                    photonView.RPC("Net_Damage", PhotonTargets.MasterClient, _hunter, gameObject.GetComponent<PhotonView>().viewID, damage);
                }
                else if (photonView)
                {
                    photonView.RPC("Net_Damage", photonView.owner, _hunter, gameObject.GetComponent<PhotonView>().viewID, damage);
                }
            }
        }
    }

    void Last_Damage()
    {
        // hunter stays null until a hit is recorded, or becomes null when the last hit came from
        // an Animal-layer object; in both cases no reward is sent.
        if (hunter != null)
        {
            Debug.Log("Last_Damage================================" + hunter_viewID);
            PhotonView photonView_hunter = PhotonView.Find(hunter_viewID);
            // If the attacker's view no longer exists, both the reward and the camera switch are
            // skipped.
            if (photonView_hunter == null)
            {
                return;
            }
            Debug.Log("hunter_PhotonView: " + photonView_hunter.gameObject.tag);
            // Sent only to the attacking player. The tag and layer let the receiver count player
            // kills and the Beauty layer separately.
            photonView_hunter.RPC("Net_Last_Damage_Hunter", hunter, exp, point, gameObject.tag, gameObject.layer);
            Camera.mainCamera.SendMessage("Set_Camera_Target", photonView_hunter.gameObject.transform, SendMessageOptions.DontRequireReceiver);
        }
    }

    void _LevelUp()
    {
        // Converts player_ex into grades, one grade per loop pass. Each pass subtracts the cost of
        // the next grade and saves the result. Starting at grade 0 with 500 exp, 120 is spent to
        // reach grade 1 (380 left), then 324 to reach grade 2 (56 left). The next cost is 702, so
        // the loop stops there.
        bool Level_Up = false;

        player_ex_next = GetNeedEx(player_grade + 1);
        player_grade = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE");

        while (player_ex >= player_ex_next)
        {
            // Grade stops at 75, and any surplus exp stays in player_ex.
            if (player_grade >= 75)
            {
                break;
            }

            player_ex -= player_ex_next;

            // Each pass saves at once, so the stored values follow every grade gained.
            EncryptedPlayerPrefs.SetFloat("PLAYER_EX", player_ex);

            player_grade++;

            EncryptedPlayerPrefs.SetInt("PLAYER_GRADE", player_grade);

            player_ex_next = GetNeedEx(player_grade + 1);

            Debug.Log("===============player_ex_next: " + player_ex_next);

            Level_Up = true;
        }

        // These messages run only when at least one grade was gained: full HP, new HUD grade text,
        // then new body size.
        if (Level_Up == true)
        {
            gameObject.SendMessage("Set_HP_Full", SendMessageOptions.DontRequireReceiver);

            Set_Player_Grade();

            gameObject.SendMessage("Set_Body_Size", SendMessageOptions.DontRequireReceiver);
        }

        // Runs whether or not a grade was gained, so the point label shows the latest total.
        Update_Info();
    }

    void Set_Player_Grade()
    {
        Debug.Log("Set_Player_Grade============================");

        ChatParticipant Player_State = gameObject.GetComponentInChildren<ChatParticipant>();
        if (Player_State != null)
        {
            Player_State.Set_hudText_Grade(Set_LevelUP_Text());
        }
    }

    public string Set_LevelUP_Text()
    {
        // Grades come in groups of five that share one Lv number, and the text repeats that number
        // once per step within the group. Grade 1 gives "Lv01", grade 5 gives "Lv01" five times,
        // grade 6 gives "Lv02", and grade 7 gives "Lv02Lv02". Grade 0 gives an empty string.
        string grade_str = string.Empty;

        if (player_grade > 0)
        {
            int level = (player_grade - 1) / 5;
            string lv_num = "Lv" + string.Format("{0:00}", level + 1);

            int star_number = player_grade % 5;
            if (star_number == 1)
            {
                grade_str = lv_num;
            }
            else
            {
                if (star_number == 0) star_number = 5;

                for (int i = 0; i < star_number; i++)
                {
                    grade_str += lv_num;
                }
            }
        }

        Debug.Log("Set_LevelUP_Text: " + grade_str);

        int wolf_fire = EncryptedPlayerPrefs.GetInt("EFFECT_WOLF_FIRE");

        // Only a stored value of exactly 2 adds the prefix, and it is added on top of any grade
        // text.
        if (wolf_fire == 2)
        {
            grade_str = "Fighter" + grade_str;
        }

        return grade_str;
    }

    int GetNeedEx(int level)
    {
        // Cubic cost of reaching a given grade: level 1 costs 3 * 40 = 120, level 2 costs 3 * 108
        // = 324, and level 3 costs 3 * 234 = 702.
        return 3 * ((4 * (level * level * level)) + (5 * (level * level)) + (25 * level) + 6);
    }

    void Update_Info()
    {
        if (label_point)
        {
            // Shows up to two decimals with no trailing zeros: 12.5 shows as "12.5", 3 as "3", and
            // 1.234 as "1.23".
            label_point.text = string.Format("{0:0.##}", player_point);
        }
    }

    void Send_Wild_Guardian_Death_Info()
    {
        // Both death-info messages share Dragon_Death_Info, so the guardian and the dragon grant
        // their rewards the same way.
        Debug.Log("Send_Wild_Guardian_Death_Info==================================================");

        Dragon_Death_Info();
    }

    void Send_Dragon_Death_Info()
    {
        Debug.Log("Send_Dragon_Death_Info==================================================");

        Dragon_Death_Info();
    }

    void Dragon_Death_Info()
    {
        // Adds this object's exp and point, already scaled in Start, to the stored totals, then
        // brings the local player up to date.
        Debug.Log("Net_Send_Dragon_Death_Info========================================");

        float _player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
        float _player_ex = EncryptedPlayerPrefs.GetFloat("PLAYER_EX");

        Debug.Log("_player_point: " + _player_point);
        Debug.Log("_player_ex: " + _player_ex);

        _player_point = _player_point + point;
        _player_ex = _player_ex + exp;

        Debug.Log("=================================================================");
        Debug.Log("_player_point: " + _player_point);
        Debug.Log("_player_ex: " + _player_ex);

        EncryptedPlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", _player_point);
        EncryptedPlayerPrefs.SetFloat("PLAYER_EX", _player_ex);

        GameObject player = GameObject.FindWithTag("Player");

        if (player)
        {
            Debug.Log("player: " + player);

            // The new totals are copied into the local Player's component because _LevelUp works
            // on its player_ex field, not on the store.
            RPC_Damage _RPC_Damage = player.GetComponent<RPC_Damage>();

            Debug.Log("_RPC_Damage: " + _RPC_Damage);

            if (_RPC_Damage)
            {
                _RPC_Damage.player_ex = _player_ex;
                _RPC_Damage.player_point = _player_point;

                _RPC_Damage._LevelUp();
                _RPC_Damage.Show_Point(point.ToString());
            }
        }
    }

    void Set_Tresure(float _point)     //상자
    {
        // Adds a treasure reward to the stored point total with no lower bound; exp and grade are
        // left unchanged.
        player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
        player_point = player_point + _point;
        EncryptedPlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", player_point);

        Show_Point(_point.ToString());
        Update_Info();
    }

    void Set_Death_Point(float _point)
    {
        player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
        player_point = player_point + _point;

        // Keeps the stored total from going negative: a stored 30 with a change of -50 stores 0.
        if (player_point <= 0)
        {
            player_point = 0;
        }

        EncryptedPlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", player_point);

        // The popup shows the change passed in, not the clamped one; in the example above it shows
        // "-50Point".
        Show_Point(_point + "Point");
        Update_Info();
    }

    void Set_Damage(float _damage)
    {
        damage = _damage;
    }

    void Eat_Exp_Point()            //먹을때
    {
    }

    void Show_Point(string _point)
    {
        // Loads the point popup prefab from Resources, sets its text and places it under
        // HUDRoot.go.
        GameObject obj = Instantiate(Resources.Load("Popup_Label_Point"), Vector3.zero, Quaternion.identity) as GameObject;

        obj.SendMessage("Set_Text", _point, SendMessageOptions.DontRequireReceiver);

        NGUITools.AddChild_NoCreateObject(HUDRoot.go, obj);
    }

    // RPC===================================================================

    [RPC]
    void Net_Damage(PhotonPlayer _hunter, int _hunter_viewID, float damage)             //Target
    {
        // Runs on the target's owner or on the master client. The damage is truncated toward zero,
        // so 2.7 arrives as 2. The attacker recorded here is the one Last_Damage will reward.
        Debug.Log("Net_Damage====================== " + damage);
        hunter = _hunter;
        hunter_viewID = _hunter_viewID;
        gameObject.SendMessage("Damage", (int)damage);
    }

    /// <summary>
    /// Runs on the attacker's client. It adds the kill's rewards to the stored totals and updates
    /// the kill counters before running _LevelUp.
    /// </summary>
    [RPC]
    void Net_Last_Damage_Hunter(float _exp, float _point, string _tag, int _layer)            //Hunter
    {
        Debug.Log("+++++++++++++++++++++++Net_Last_Damage_Hunter: " + gameObject);
        Debug.Log("+++++++++++++++++++++++Net_Last_Damage_Hunter: " + _exp);
        Debug.Log("+++++++++++++++++++++++Net_Last_Damage_Hunter: " + _point);
        Debug.Log("+++++++++++++++++++++++Net_Last_Damage_Hunter _tag: " + _tag);

        // Totals are read from the store before adding, so amounts added by other paths that did
        // not update these fields are kept.
        player_point = EncryptedPlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT");
        player_point = player_point + _point;
        EncryptedPlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", player_point);

        player_ex = EncryptedPlayerPrefs.GetFloat("PLAYER_EX");
        player_ex = player_ex + _exp;
        EncryptedPlayerPrefs.SetFloat("PLAYER_EX", player_ex);





        // Every kill counts here. Player kills also add to the streak, and kills on the Beauty
        // layer also add to PLAYER_ASSIST.
        int _player_kill = EncryptedPlayerPrefs.GetInt("PLAYER_KILL");
        EncryptedPlayerPrefs.SetInt("PLAYER_KILL", _player_kill + 1);

        if (_tag == "Player")
        {
            Debug.Log("_layer: " + _layer);
            Debug.Log("Beauty: " + LayerMask.NameToLayer("Beauty"));

            if (_layer == LayerMask.NameToLayer("Beauty"))
            {
                int _player_assist = EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST");
                EncryptedPlayerPrefs.SetInt("PLAYER_ASSIST", _player_assist + 1);
            }

            int alive_kill = EncryptedPlayerPrefs.GetInt("ALIVE_KILL_COUNT");
            alive_kill = alive_kill + 1;
            EncryptedPlayerPrefs.SetInt("ALIVE_KILL_COUNT", alive_kill);
        }

        gameObject.SendMessage("Set_Add_murderer_time", SendMessageOptions.DontRequireReceiver);

        // Runs after the saves above, so its loop works on the new exp.
        _LevelUp();



        // Kills worth zero points show no popup.
        if (_point != 0)
        {
            Show_Point(_point.ToString());
        }
    }

    [RPC]
    void Net_Show_Hunter(string text)
    {
        // Shows the text in an information popup placed under HUDRoot_Popup.go, not under the
        // point HUD root.
        GameObject obj = Instantiate(Resources.Load("Popup_information"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        obj.SendMessage("Set_Label", text, SendMessageOptions.DontRequireReceiver);

        NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, obj);
    }
}
