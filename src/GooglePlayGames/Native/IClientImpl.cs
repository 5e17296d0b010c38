/*
 * Internal contract for the native games client's platform pieces: build a platform configuration
 * from client settings, create a token client (optionally reset), fetch player stats through a
 * native client pointer with a status-coded callback, and place popups by gravity.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames.Native
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
        TokenClient CreateTokenClient(bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
