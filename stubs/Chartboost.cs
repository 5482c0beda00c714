// Plain stand-in for the Chartboost SDK (namespace ChartboostSDK), an ad service that is not
// rebuilt: no rewarded video is ever available unless a test's own call says so, and each call
// logs what it was asked.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        /// <summary>The reward of a rewarded video that a test made available; 0 is none.</summary>
        public static int videoReward;

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("[Chartboost] showInterstitial " + location);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Debug.Log("[Chartboost] cacheInterstitial " + location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Debug.Log("[Chartboost] cacheRewardedVideo " + location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            Debug.Log("[Chartboost] hasRewardedVideo " + location + ": " + (videoReward > 0));
            return videoReward > 0;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Debug.Log("[Chartboost] showRewardedVideo " + location);
            if (videoReward > 0)
            {
                didCompleteRewardedVideo?.Invoke(location, videoReward);
            }
        }
    }
}
