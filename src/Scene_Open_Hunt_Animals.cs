/*
 * Lets the player step through animals with the Left and Right buttons, wrapping at both ends, and
 * points the main camera at the chosen one. Each change writes the index to OPEN_HUNT_ANIMAL_CUR,
 * which Start reads back, and to OPEN_HUNT_ANIMALS. Next loads the animal scene and Back loads the
 * main one.
 */
using System;
using UnityEngine;

[Serializable]
public class Scene_Open_Hunt_Animals : MonoBehaviour
{
	public Transform[] animals;
	private int select_open_hunt_animal_cur;
	public virtual void Start()
	{
		select_open_hunt_animal_cur = PlayerPrefs.GetInt("OPEN_HUNT_ANIMAL_CUR");
		SetCamaraTarget();
	}

	public virtual void Update()
	{
	}

	public virtual void SetCamaraTarget()
	{
		Camera.main.SendMessage("SetTarget", animals[select_open_hunt_animal_cur], SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Next()
	{
		SendMessage("Move_Scene", "Scene Animals", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Back()
	{
		SendMessage("Move_Scene", "Main", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Right()
	{
		// With four animals, Right moves from 3 to 0 and Left moves from 0 to 3.
		select_open_hunt_animal_cur++;
		if (select_open_hunt_animal_cur >= animals.Length) {
			select_open_hunt_animal_cur = 0;
		}
		Set_select_open_hunt_animal_cur();
	}

	public virtual void Button_Left()
	{
		select_open_hunt_animal_cur--;
		if (select_open_hunt_animal_cur < 0) {
			select_open_hunt_animal_cur = animals.Length - 1;
		}
		Set_select_open_hunt_animal_cur();
	}

	public virtual void Set_select_open_hunt_animal_cur()
	{
		PlayerPrefs.SetInt("OPEN_HUNT_ANIMAL_CUR", select_open_hunt_animal_cur);
		PlayerPrefs.SetInt("OPEN_HUNT_ANIMALS", select_open_hunt_animal_cur);
		SetCamaraTarget();
	}

	public virtual void Main()
	{
	}
}
