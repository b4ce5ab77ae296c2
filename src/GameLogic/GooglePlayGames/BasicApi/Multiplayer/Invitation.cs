namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// An invitation to a multiplayer game, handed to an InvitationReceivedDelegate.
    /// </summary>
    public class Invitation
    {
    }
}
