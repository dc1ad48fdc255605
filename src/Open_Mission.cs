/*
 * Keeps a mission index that the player steps through with left and right buttons, bounded by the
 * unlocked maximum saved under "MISSION". Start restores the last choice, clamps it and broadcasts
 * it through Set_Mission to the other components on the same object. Each button handler moves the
 * index, refreshes the arrows (which also saves the index) and broadcasts it again.
 */
using UnityEngine;

public class Open_Mission : MonoBehaviour {

    public int open_mission = 0;
    public int open_mission_max = 0;
    public int open_mission_cur = 0;

    public GameObject button_left;
    public GameObject button_right;
    public GameObject button_lock;
    public GameObject button_next;

    void Start () 
    {
        open_mission = PlayerPrefs.GetInt ("OPEN_MISSION");
        open_mission_max = PlayerPrefs.GetInt ("MISSION");

        // A stored value below zero, or one above the unlocked maximum, falls back to the
        // highest unlocked mission.
        if (open_mission < 0 || open_mission > open_mission_max)
            open_mission = open_mission_max;
        
        SendMessage ("Set_Mission", open_mission, SendMessageOptions.DontRequireReceiver);

        Set_Button ();
    }

    /// <summary>
    /// Hides the left arrow at index 0 or below and the right arrow at or above the maximum, so the
    /// buttons never step past either end. It also saves the index, which lets the next Start
    /// resume from it.
    /// </summary>
    void Set_Button()
    {
        if (open_mission <= 0)
            button_left.SetActive (false);
        else
            button_left.SetActive (true);

        if (open_mission_max <= open_mission)
            button_right.SetActive (false);
        else
            button_right.SetActive (true);

        PlayerPrefs.SetInt ("OPEN_MISSION", open_mission);
    }

    public void MissionButton_Right()
    {
        open_mission++;
        Set_Button ();
        SendMessage ("Set_Mission", open_mission, SendMessageOptions.DontRequireReceiver);
    }

    public void MissionButton_Left()
    {
        open_mission--;
        Set_Button ();
        SendMessage ("Set_Mission", open_mission, SendMessageOptions.DontRequireReceiver);
    }
}
