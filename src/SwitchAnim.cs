/*
 * Clicking an arrow button steps the animation on CrocodileAnimations forward or back, then reads
 * that Animator's integer "animer" to hide the arrow at an end and show it again elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchAnim : MonoBehaviour
{
	public SwitchAnim()
	{
	}

	public virtual void OnMouseDown()
	{
		// Any object not named rightButton steps backward.
		if (this.name == "rightButton")
		{
			GameObject.Find("CrocodileAnimations").GetComponent<AnimationManager>().NextAnim();
		}
		else
		{
			GameObject.Find("CrocodileAnimations").GetComponent<AnimationManager>().PrevAnim();
		}
		// These checks read "animer" only after the step call above, so they see the new value.
		if (GameObject.Find("CrocodileAnimations").GetComponent<Animator>().GetInteger("animer") < 1 && this.name == "leftButton")
		{
			this.guiTexture.enabled = false;
		}
		if (GameObject.Find("CrocodileAnimations").GetComponent<Animator>().GetInteger("animer") > 0)
		{
			GameObject.Find("leftButton").guiTexture.enabled = true;
		}
		// For example, reaching 15 from rightButton hides it, while reaching 14 re-enables it
		// below.
		if (GameObject.Find("CrocodileAnimations").GetComponent<Animator>().GetInteger("animer") == 15 && this.name == "rightButton")
		{
			this.guiTexture.enabled = false;
		}
		if (GameObject.Find("CrocodileAnimations").GetComponent<Animator>().GetInteger("animer") < 15)
		{
			GameObject.Find("rightButton").guiTexture.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
