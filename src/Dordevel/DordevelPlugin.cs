/*
 * Provides rewarded video through IDordevel by forwarding each call to the DordevelAds on the same
 * object, which Awake fetches once.
 */
using UnityEngine;
using System;

namespace Dordevel
{
    public class DordevelPlugin : MonoBehaviour, IDordevel
    {
        private DordevelAds ads;

        void Awake()
        {
            ads = GetComponent<DordevelAds>();
        }

        public bool IsRewardedVideoLoaded
        {
            get { return ads.IsRewardedVideoLoaded; }
        }

        public void ShowRewardedVideoAd(Action<bool> callback)
        {
            ads.ShowRewardedVideo(callback);
        }
    }
}
