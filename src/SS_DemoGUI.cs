using System;
using UnityEngine;

public abstract class SS_DemoGUI : MonoBehaviour
{
	/** The logo to show. */
	public Texture2D Logo;
	/** Is the UI visible? This can be toggled on/off. */
	protected bool visible = true;

	// Static stuff

	private static Action el;
	

	// Instance stuff

	/** Called when a level has been loaded. */
	protected virtual void OnLevelWasLoaded(int level)
	{
		// 10000 effectively removes the frame cap. Screen sleep stays off until OnDestroy restores
		// it.
		Application.targetFrameRate = 10000;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		SS_CameraFade.StartAlphaFade (Color.black, true, 0.5f, 0.5f);
	}

	/** Called when the script is destroyed. */
	protected virtual void OnDestroy()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}


	/** Called when the script is enabled. */
	protected virtual void Start()
	{
		useGUILayout = false;
	}

	/** Called each frame the script is active. */
	protected virtual void Update()
	{
		// Quit game
		if (Input.GetKeyDown(KeyCode.Escape))
			SS_CameraFade.StartAlphaFade (Color.black, false, 0.5f, 0, delegate() {
					// The level loads in the fade callback, so the menu appears only after the
					// fade to black ends.
					Application.LoadLevel ("SS_Menu");
				});
		
		// Setup toggle
		if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Return))
			this.visible = !this.visible;
	}
}
