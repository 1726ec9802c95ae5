/*
 * Starts the ad service on wake, in test mode when this device's identifier is listed in
 * DordevelTestDevices.AdmobTestDevices. It then forwards readiness checks and rewarded videos to
 * that service.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

namespace Dordevel
{
    public class DordevelAds : MonoBehaviour
    {
        //Тестовая реклама на тестовых устройствах
        void Awake()
        {
            Advertisement.Initialize(Array.IndexOf(DordevelTestDevices.AdmobTestDevices, SystemInfo.deviceUniqueIdentifier) >= 0);
        }

        public bool IsRewardedVideoLoaded
        {
            get { return Advertisement.IsReady(); }
        }

        public void ShowRewardedVideo(Action<bool> callback)
        {
            Advertisement.Show(callback);
        }
    }
}
