namespace GooglePlayGames
{
    /// <summary>
    /// PluginVersion.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Gets the current version of the Google Play Games Unity plugin.
        /// </summary>
        public const int VersionInt = 2305;

        /// <summary>
        /// Gets the current version of the Google Play Games Unity plugin, using a String.
        /// </summary>
        public const string VersionString = "0.9.01";

        /// <summary>
        /// Gets the MinGmsCoreVersionCode.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4323030;
    }
}
