/*
 * Checks UnityAds against a scripted ad result. A failed ad clears the running flag, so a later
 * start can run, and grants nothing. A finished ad grants 10 REVIVE_TICKETs and reloads the
 * current level.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class J19_UnityAds : World
{
    [Fact]
    public void One_ad_at_a_time_failed_allows_a_retry_and_finished_gives_ten_tickets()
    {
        Application.loadedLevelName = "WolfOnline_Map_Wild";
        var ads = Obj("UnityAds").AddComponent<UnityAds>();
        ads.Start_UnityAds();
        Host.Step();
        Assert.False(Field<bool>(ads, "start_flag"));   // the stand-in's ad fails
        Assert.Equal(0, PlayerPrefs.GetInt("REVIVE_TICKET"));

        Advertisement.SetResult(ShowResult.Finished);
        ads.Start_UnityAds();
        // The second start arrives while the first ad is still running. Ten tickets rather than
        // twenty, and a single reload, show it was dropped.
        ads.Start_UnityAds();
        Host.Step();
        Assert.Equal(10, PlayerPrefs.GetInt("REVIVE_TICKET"));
        Assert.Equal(new[] { "WolfOnline_Map_Wild" }, Host.LoadedLevels);
    }
}
