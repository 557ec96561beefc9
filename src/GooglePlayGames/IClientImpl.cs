/*
 * Platform-specific client factory: builds the platform configuration and a token client, and
 * fetches player stats through a native API client pointer with a status-code callback.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using System;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();
        TokenClient CreateTokenClient(string playerId, bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<BasicApi.CommonStatusCodes, BasicApi.PlayerStats> callback);
    }
}
