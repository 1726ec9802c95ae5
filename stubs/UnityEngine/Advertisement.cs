// Stand-in for the ad service (no network): a rewarded video is ready 2 s after Initialize and after each Show.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static double readyAt = double.MaxValue;

        public static bool testMode { get; private set; }

        public static void Initialize(bool testMode)
        {
            Advertisement.testMode = testMode;
            readyAt = Time.realtime + 2;
        }

        public static bool IsReady()
        {
            return Time.realtime + 1e-6 >= readyAt;
        }

        // Видео досмотрено до конца
        public static void Show(Action<bool> callback)
        {
            readyAt = Time.realtime + 2;
            callback(true);
        }
    }
}
