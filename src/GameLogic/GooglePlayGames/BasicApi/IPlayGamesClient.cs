namespace GooglePlayGames.BasicApi
{
    using System;

    /// <summary>
    /// The Play Games services on one platform, as PlayGamesPlatform uses them.
    /// </summary>
    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);

        bool IsAuthenticated();

        void UnlockAchievement(string achievementId, Action<bool> callback);

        void SubmitScore(string leaderboardId, long score, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI(string leaderboardId);
    }
}
