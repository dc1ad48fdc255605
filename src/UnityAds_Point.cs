/*
 * This shows the player's saved point total and adds 1000 points for each rewarded video watched
 * to the end. Awake fills the shared EncryptedPlayerPrefs key table, initializes ads if needed,
 * and puts the current total in the label. Button_Start or Start_UnityAds shows an ad, and
 * HandleShowResult applies the reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_Point : MonoBehaviour {
	public string zoneID = "rewardedVideoZone";
	private bool start_flag = false;
	public UILabel label_player_point;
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

			float value = EncryptedPlayerPrefs.GetFloat ("MURDERER_ONLINE_PLAYER_POINT");
			// The label reference is optional and is checked before each update.
			if (label_player_point) {
				label_player_point.SetText (value.ToString ());
			}
	}

	/// <summary>
	/// This forwards to Start_UnityAds, which ignores the call while an ad is pending or the
	/// service isn't ready.
	/// </summary>
	public void Button_Start()
	{
		Start_UnityAds ();
	}

	public void Start_UnityAds()
	{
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
			// The saved total is read again and 1000 is added, so 2500 becomes 3500; it is then
			// saved and the label is refreshed.
			float value = EncryptedPlayerPrefs.GetFloat ("MURDERER_ONLINE_PLAYER_POINT");
			value += 1000.0f;
			EncryptedPlayerPrefs.SetFloat ("MURDERER_ONLINE_PLAYER_POINT", value);
			if (label_player_point) {
				label_player_point.SetText (value.ToString ());
			}
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
		// The flag is reset for every outcome, so a later press can show another ad.
		this.start_flag = false;
	}
}
