using UnityEngine;

/// <summary>
/// Mission info on the object tagged Info: whether the game has ended and the mission's purpose.
/// </summary>
public class NewInfo : MonoBehaviour {

    public bool game_end_flag = false;
    public int purpose_number = 0;
}
