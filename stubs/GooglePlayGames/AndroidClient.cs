// Stand-in for the Play Games services on a device: it signs a local player in, keeps each leaderboard's best
// score and the unlocked achievements in memory, and prints what the player would see of them.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android
{
    public class AndroidClient : IPlayGamesClient
    {
        private bool signedIn;
        private readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>();
        private readonly SortedSet<string> unlocked = new SortedSet<string>();

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in here always succeeds at once and shows no sign-in screen, unlike the real
            // service, which can fail or be cancelled and answers later.
            if (!signedIn) Console.WriteLine("[play games] signed in as Player");
            signedIn = true;
            callback(true);
        }

        public bool IsAuthenticated()
        {
            return signedIn;
        }

        public void UnlockAchievement(string achievementId, Action<bool> callback)
        {
            if (unlocked.Add(achievementId)) Console.WriteLine("[play games] achievement unlocked: " + achievementId);
            callback(true);
        }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            if (!bestScores.TryGetValue(leaderboardId, out long best) || score > best)
            {
                bestScores[leaderboardId] = score;
                Console.WriteLine("[play games] new best score on " + leaderboardId + ": " + score);
            }
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[play games] achievements screen, unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("[play games] leaderboard " + leaderboardId + ": " + (bestScores.TryGetValue(leaderboardId, out long best) ? "Player " + best : "no scores"));
        }
    }
}
