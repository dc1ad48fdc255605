/*
 * Looks up this object's UISprite at start; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Murderer_Warrning : MonoBehaviour
{
	public UISprite _UISprite;

	public virtual void  Start()
	{
		_UISprite = (UISprite)GetComponent(typeof(UISprite));
	}

	public virtual void  Update()
	{
	}
}
