using UnityEngine;

/// <summary>
/// The player's chat and name plate; the grade text is shown on its HUD label.
/// </summary>
public class ChatParticipant : MonoBehaviour {

    public UILabel hudText_Grade;

    public void Set_hudText_Grade(string grade)
    {
        hudText_Grade.text = grade;
    }
}
