// Stand-in for the NGUI UI kit and its HUD Text add-on, written from this project's callers: only the
// members called, with this project's own additions (UILabel.SetText/SetColor, received as messages,
// NGUITools.AddChild_NoCreateObject, HUDText.Get_mList_Label/Set_mList_Label). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
    public void SetText(string value) { text = value; }
    public void SetColor(Color value) { color = value; }
}

public class UISprite : UIWidget { }

public class UISlider : UIWidget { }

public class UIToggle : UIWidget
{
    public bool startsActive;
}

public class UIPopupList : UIWidget
{
    public List<string> items = new List<string>();
    public string value;
}

public class UITweener : MonoBehaviour { }
public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }

public class TweenTransform : UITweener
{
    public Transform to;
}

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
}

/// <summary>Root of the HUD: the object that holds it sets HUDRoot.go when it wakes.</summary>
public class HUDRoot : MonoBehaviour
{
    public static new GameObject go;
    void Awake() { go = gameObject; }
}

/// <summary>Floating HUD text; its label list travels between clients as one string.</summary>
public class HUDText : MonoBehaviour
{
    public string mList_Label = "";
    public string Get_mList_Label() { return mList_Label; }
    public void Set_mList_Label(string value) { mList_Label = value; }
}

public static class NGUITools
{
    /// <summary>Puts an existing object under the parent instead of creating a new child.</summary>
    public static GameObject AddChild_NoCreateObject(GameObject parent, GameObject child)
    {
        if (child != null) child.transform.parent = parent == null ? null : parent.transform;
        return child;
    }
}
