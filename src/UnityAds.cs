/*
 * This shows a rewarded Unity Ads video on request and, when the video plays to the end, grants
 * revive tickets and reloads the current scene. Awake fills the shared EncryptedPlayerPrefs key
 * table and initializes the ad service if it isn't already initialized. Start_UnityAds shows the
 * ad, and HandleShowResult receives its outcome.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {
	public string zoneID = "rewardedVideoZone";
	private bool start_flag = false;
	void Awake()
	{
		EncryptedPlayerPrefs.keys = new string[21];
		
		EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_1";
		EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_2";
		EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_3";
		EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_4";
		EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_5";
		EncryptedPlayerPrefs.keys[5] = "KEY_PLACEHOLDER_6";
		EncryptedPlayerPrefs.keys[6] = "KEY_PLACEHOLDER_7";
		EncryptedPlayerPrefs.keys[7] = "KEY_PLACEHOLDER_8";
		EncryptedPlayerPrefs.keys[8] = "KEY_PLACEHOLDER_9";
		EncryptedPlayerPrefs.keys[9] = "KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[10] = "KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[11] = "KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[12] = "KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[13] = "KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[14] = "KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[15] = "KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys[16] = "KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[17] = "KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[18] = "KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[19] = "KEY_PLACEHOLDER_20";
		EncryptedPlayerPrefs.keys[20] = "KEY_PLACEHOLDER_21";
		
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}

	public void Start_UnityAds()
	{
		// start_flag blocks a second Show while one is pending. It is set only after Show is
		// called, so if the service isn't ready it stays false and the call can be retried.
		if (this.start_flag) {
			return;
		}
		
		if (Advertisement.isReady())
		{
			var options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(zoneID, options);
			this.start_flag = true;
		}
	}
	
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			// This sets the ticket count to 10 instead of adding to it; the scene reload is
			// skipped in the macOS editor.
			EncryptedPlayerPrefs.SetInt ("REVIVE_TICKET", 10);
			if(Application.platform != RuntimePlatform.OSXEditor)
				Application.LoadLevel(Application.loadedLevelName);
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
		// The flag is cleared for every outcome, so another ad can be requested afterward.
		this.start_flag = false;
	}
}
