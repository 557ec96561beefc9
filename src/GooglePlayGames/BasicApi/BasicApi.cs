using GooglePlayGames.BasicApi.Multiplayer;
using System;

namespace GooglePlayGames.BasicApi
{
    /**
     * Delegate type for invitations received.
     *
     * @param invitation The received invitation.
     * @param shouldAutoAccept True if the inviation should be auto-accepted.
     */
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    /// <summary>
    /// These three enums start at 1, so a zero value matches no member.
    /// </summary>
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }

    /// <summary>
    /// ReadCacheOrNetwork is 0, so it is the default.
    /// </summary>
    public enum DataSource{
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1
    }
}
