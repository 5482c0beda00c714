// Plain stand-in for the VoxelBusters native plugins' game services (sign-in, leaderboards and
// achievements), which are not rebuilt: the user is never signed in, every request calls back
// failure with an error string, and each call logs what it was asked.
using System;
using UnityEngine;

namespace VoxelBusters.Utility
{
    public static class StringExtensions
    {
        public static string GetPrintableString(this string value)
        {
            return value ?? "null";
        }
    }
}

namespace VoxelBusters.NativePlugins
{
    public enum eLeaderboardTimeScope { TODAY, WEEK, ALL_TIME }

    public class LeaderboardMetadata
    {
    }

    public class GameServicesSettings
    {
        public LeaderboardMetadata[] LeaderboardMetadataCollection = new LeaderboardMetadata[0];
    }

    public static class NPSettings
    {
        public static readonly GameServicesSettings GameServicesSettings = new GameServicesSettings();
    }

    public static class NPBinding
    {
        public static readonly GameServices GameServices = new GameServices();
    }

    public class User
    {
    }

    public class LocalUser : User
    {
        public bool IsAuthenticated
        {
            get { return false; }
        }

        public void Authenticate(Action<bool, string> onCompletion)
        {
            // The callback runs at once, inside this call, whereas the plugin's sign-in answers
            // later, once the platform has responded.
            onCompletion(false, GameServices.Refuse("Authenticate"));
        }

        public void SignOut(Action<bool, string> onCompletion)
        {
            onCompletion(false, GameServices.Refuse("SignOut"));
        }
    }

    public class GameServices
    {
        public readonly LocalUser LocalUser = new LocalUser();

        internal static string Refuse(string request)
        {
            Debug.Log("[Game services] " + request);
            return "no game service here";
        }

        public void LoadUsers(string[] userIDs, Action<User[], string> onCompletion)
        {
            onCompletion(null, Refuse("LoadUsers"));
        }

        public void ShowLeaderboardUIWithGlobalID(string globalID, eLeaderboardTimeScope timeScope, Action<string> onCompletion)
        {
            onCompletion(Refuse("ShowLeaderboardUIWithGlobalID " + globalID + " " + timeScope));
        }

        public void ReportScoreWithGlobalID(string globalID, long score, Action<bool, string> onCompletion)
        {
            onCompletion(false, Refuse("ReportScoreWithGlobalID " + globalID + " " + score));
        }

        public int GetNoOfStepsForCompletingAchievement(string globalID)
        {
            Refuse("GetNoOfStepsForCompletingAchievement " + globalID);
            return 0;
        }

        public void ReportProgressWithGlobalID(string globalID, double progress, Action<bool, string> onCompletion)
        {
            onCompletion(false, Refuse("ReportProgressWithGlobalID " + globalID + " " + progress));
        }

        public void ShowAchievementsUI(Action<string> onCompletion)
        {
            onCompletion(Refuse("ShowAchievementsUI"));
        }
    }
}
