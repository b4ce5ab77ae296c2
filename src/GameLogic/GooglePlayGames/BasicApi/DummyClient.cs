/*
 * Implements every IPlayGamesClient call as a failure: each method first writes the same Debug.Log
 * line through LogUsage, then callbacks get false at once, IsAuthenticated answers false and the
 * two UI methods show nothing.
 */
namespace GooglePlayGames.BasicApi
{
    using System;
    using UnityEngine;

    /// <summary>
    /// The client in the editor, where Play Games does not run: every call says so and answers false.
    /// </summary>
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback)
        {
            LogUsage();
            // The callback runs before Authenticate returns, so the caller sees the failure
            // synchronously, inside its own call.
            callback(false);
        }

        public bool IsAuthenticated()
        {
            LogUsage();
            return false;
        }

        public void UnlockAchievement(string achievementId, Action<bool> callback)
        {
            LogUsage();
            callback(false);
        }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            LogUsage();
            callback(false);
        }

        public void ShowAchievementsUI()
        {
            LogUsage();
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            LogUsage();
        }

        private static void LogUsage()
        {
            Debug.Log("Received method call on DummyClient - Play Games does not run in the editor.");
        }
    }
}
