/*
 * Shows a popup text that tweens toward the object tagged "Label_Point" when one exists, and
 * removes its own object when _Destroy is called.
 */
using UnityEngine;

public class Popup_Label_Point : MonoBehaviour {

    public UILabel label;

    public TweenTransform _TweenTransform;

	void Start () 
	{
        GameObject target = GameObject.FindWithTag("Label_Point");
        
        if(target)
        _TweenTransform.to = target.GetComponent<Transform>();
	}

    public void Set_Text(string text)
    {
        label.SetText(text);
    }

    public void _Destroy()
    {
        Destroy(this.gameObject);    
    }


	void Update () 
    {
	
	}
}
