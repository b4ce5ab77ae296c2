namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// The Play Games platform: made Social.Active by Activate(), it signs the player in and reports
    /// achievements and scores through the client that PlayGamesClientFactory hands out.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        /// <summary>
        /// Whether the platform logs its calls through Debug.Log.
        /// </summary>
        public static bool DebugLogEnabled = false;

        private readonly IPlayGamesClient mClient;
        private readonly PlayGamesLocalUser mLocalUser;

        internal PlayGamesPlatform(IPlayGamesClient client)
        {
            mClient = client;
            mLocalUser = new PlayGamesLocalUser(this);
        }

        /// <summary>
        /// Makes a new platform, with the client for this device, the active social platform.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            Log("Activating PlayGamesPlatform.");
            PlayGamesPlatform platform = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
            Social.Active = platform;
            return platform;
        }

        public ILocalUser localUser
        {
            get { return mLocalUser; }
        }

        internal void Authenticate(Action<bool> callback)
        {
            Log("Authenticate");
            mClient.Authenticate(callback);
        }

        /// <summary>
        /// Reports progress on an achievement: 100 unlocks it. Answers false while nobody is signed in.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Log("ReportProgress: " + achievementID + ", " + progress);
            if (!SignedIn() || progress < 100.0)
            {
                callback(false);
                return;
            }
            mClient.UnlockAchievement(achievementID, callback);
        }

        /// <summary>
        /// Posts a score to a leaderboard. Answers false while nobody is signed in.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Log("ReportScore: " + score + " to " + board);
            if (!SignedIn())
            {
                callback(false);
                return;
            }
            mClient.SubmitScore(board, score, callback);
        }

        public void ShowAchievementsUI()
        {
            Log("ShowAchievementsUI");
            if (SignedIn())
            {
                mClient.ShowAchievementsUI();
            }
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Log("ShowLeaderboardUI: " + leaderboardId);
            if (SignedIn())
            {
                mClient.ShowLeaderboardUI(leaderboardId);
            }
        }

        private bool SignedIn()
        {
            if (!mClient.IsAuthenticated())
            {
                Log("Nobody is signed in.");
                return false;
            }
            return true;
        }

        private static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("[Play Games] " + message);
            }
        }
    }
}
