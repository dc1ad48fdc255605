/*
 * Checks UnityAds_Point. The point label is filled from MURDERER_ONLINE_PLAYER_POINT as soon as
 * the object is built, an ad that does not finish leaves the points unchanged, and a finished ad
 * adds 1000 and refreshes the label.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class J20_UnityAds_Point : World
{
    [Fact]
    public void Label_shows_points_on_wake_and_a_finished_ad_adds_1000()
    {
        PlayerPrefs.SetFloat("MURDERER_ONLINE_PLAYER_POINT", 2500);
        var go = Build("Ads Point", g => g.AddComponent<UnityAds_Point>().label_player_point = Label(g, "Point"));
        var ads = go.GetComponent<UnityAds_Point>();
        // No frame has run yet, so the label text must be set on wake.
        Assert.Equal("2500", ads.label_player_point.text);

        ads.Button_Start();
        Host.Step();
        Assert.Equal(2500, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Advertisement.SetResult(ShowResult.Finished);
        ads.Button_Start();
        Host.Step();
        // 2500 plus the 1000 reward gives 3500.
        Assert.Equal(3500, PlayerPrefs.GetFloat("MURDERER_ONLINE_PLAYER_POINT"));
        Assert.Equal("3500", ads.label_player_point.text);
    }
}
