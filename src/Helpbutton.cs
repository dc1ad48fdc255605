/*
 * Start sizes four named GUITexture objects as fractions of the screen. Clicking this object's
 * collider toggles whether the animation list is shown.
 */
using UnityEngine;

[System.Serializable]
public class Helpbutton : MonoBehaviour
{
    public bool raptor = true;

	// Use this for initialization
	void Start ()
    {
        // Both button sides use Screen.width, so the buttons stay square whatever the aspect
        // ratio.
        GameObject.Find("leftButton").guiTexture.pixelInset = new Rect(Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.05f, Screen.width * 0.05f);
        GameObject.Find("rightButton").guiTexture.pixelInset = new Rect(Screen.width * 0.8f, Screen.height * 0.1f, Screen.width * 0.05f, Screen.width * 0.05f);
        GameObject.Find("helpbutton").guiTexture.pixelInset = new Rect(Screen.width * 0.9f, Screen.height * 0.8f, Screen.width * 0.06f, Screen.width * 0.06f);
        // The list keeps a 224:333 aspect ratio at 90% of screen height and is centred
        // horizontally. Example: on a 1280x666 screen the height is 599.4, the width is about
        // 403.2, and x is 640 - 201.6 = 438.4.
        GameObject.Find("animationList").guiTexture.pixelInset = new Rect(Screen.width / 2 - Screen.height * 0.9f * 224 / 333 / 2, Screen.height * 0.05f, Screen.height * 0.9f * 224 / 333, Screen.height * 0.9f);
    }

    void OnMouseDown()
    {
        // Flips the list's visibility each time this object is clicked.
        if (GameObject.Find("animationList").guiTexture.enabled) GameObject.Find("animationList").guiTexture.enabled = false;
        else GameObject.Find("animationList").guiTexture.enabled = true;
    }
}
