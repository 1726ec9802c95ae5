/*
 * The rewarded-video contract: a readiness check and a show call with a bool callback.
 */
using System;

namespace Dordevel
{
    public interface IDordevel
    {
        bool IsRewardedVideoLoaded { get; }

        void ShowRewardedVideoAd(Action<bool> callback);
    }
}
