// Stand-in for the Unity Ads SDK and the AdMob banner plugin, written from this project's callers. No ad
// can be shown here: a shown ad reports Failed (on the next frame) unless a test's own call sets another
// result. Admob.bannerView stays null unless a test sets it.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult result;
        public static bool isInitialized { get; private set; }

        internal static void Reset() { isInitialized = false; result = ShowResult.Failed; }

        /// <summary>For tests only: the result the next shown ads report.</summary>
        public static void SetResult(ShowResult next) { result = next; }

        public static void Initialize(string appId, bool testMode) { isInitialized = true; }
        public static bool isReady() { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            var reported = result;
            Host.After(0, () => options?.resultCallback?.Invoke(reported));
        }
    }
}

/// <summary>The AdMob banner: shown or hidden, or destroyed.</summary>
public class BannerView
{
    public bool visible = true, destroyed;
    public void Show() { visible = true; }
    public void Hide() { visible = false; }
    public void Destroy() { destroyed = true; visible = false; }
}

public static class Admob
{
    public static BannerView bannerView;
}
