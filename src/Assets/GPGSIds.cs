/// <summary>
/// The ids of this game's achievements and leaderboards in the Play Games console.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Tests match these exact strings in the printed unlock messages.
    /// </summary>
    public const string achievement_collidedeliminator = "YOUR_ACHIEVEMENT_ID_5";
    public const string achievement_rocketdodger = "YOUR_ACHIEVEMENT_ID_6";
}
