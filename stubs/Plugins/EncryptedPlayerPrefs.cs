// Stand-in for the EncryptedPlayerPrefs store asset, written from this project's callers: typed values are
// kept through PlayerPrefs under the same key (a plain PlayerPrefs read of that key sees them). The keys
// table each screen sets is held; no read depends on which table is set.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static string[] keys;

    public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
    public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }
    public static string GetString(string key) { return PlayerPrefs.GetString(key); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
    public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
}
