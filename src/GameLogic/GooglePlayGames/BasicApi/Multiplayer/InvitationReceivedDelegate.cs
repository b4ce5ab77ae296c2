using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// This function is run on the Unity main thread when an invitation is received.
    /// 
    /// This is used by the RegisterInvitationHandler function.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
