namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    /// <summary>
    /// Default client factory. This is a concern of the internal API. Clients should use PlayGamesPlatform.Activate()
    /// method to obtain an instance of <code>PlayGamesClientConfiguration</code> to customize, if necessary, creation
    /// of the client and then obtain an instance of <code>IPlayGamesClient</code> from the PlayGamesPlatform singleton.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // In the editor a DummyClient is returned; every player build gets an AndroidClient,
            // whatever its target platform.
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }
}
