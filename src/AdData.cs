/*
 * Tells whether a rewarded video is loaded by asking DordevelLocator's plugin.
 */
using Dordevel;

public static class AdData
{
    public static bool isVideoAdReady
    {
        get { return DordevelLocator.getPlugin().IsRewardedVideoLoaded; }
    }
}
