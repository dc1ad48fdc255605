// Stand-ins for store assets the game uses, written from this project's callers: MeleeWeaponTrail (a trail
// that emits or not), CameraFilterPack_Vision_Psycho (a camera filter), ExtraShaders_Dissolve (its m_fTime
// runs from 0 to 1 in a second while enabled), SS_CameraFade (calls the finish action after delay +
// duration), AIBehaviors (records the state asked for and player checks), UIJoystick. Nothing is drawn.
using System;
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit = true;
}

public class CameraFilterPack_Vision_Psycho : MonoBehaviour { }

public class ExtraShaders_Dissolve : MonoBehaviour
{
    public float m_fTime;
    void Update() { m_fTime = Mathf.Clamp01(m_fTime + Time.deltaTime); }
}

public static class SS_CameraFade
{
    public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay = 0, Action OnFadeFinish = null)
    {
        if (OnFadeFinish != null) Host.After(fadeDelay + fadeDuration, OnFadeFinish);
    }
}

public class AIBehaviors : MonoBehaviour
{
    public string activeStateName = "";
    public bool isActive = true;
    public int playerChecks;

    public void ChangeActiveStateByName(string stateName) { activeStateName = stateName; }
    public void SetActive(bool isActive) { this.isActive = isActive; }
    public void CheckForPlayers() { playerChecks++; }
}

public class UIJoystick : MonoBehaviour { }
