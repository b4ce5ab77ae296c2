namespace GooglePlayGames
{
    using System;
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// The local player of the Play Games platform.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        private readonly PlayGamesPlatform mPlatform;

        internal PlayGamesLocalUser(PlayGamesPlatform platform)
        {
            mPlatform = platform;
        }

        /// <summary>
        /// Signs the player in; the callback is told whether it worked.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            mPlatform.Authenticate(callback);
        }
    }
}
