/*
 * Declares a progress-report delegate and a token client that gives the email directly or through
 * a status-code callback, an access token, an ID token by callback, and a rationale setter.
 */
using GooglePlayGames.BasicApi;
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
                                        Action<bool> callback);

    internal interface TokenClient
    {
        string GetEmail();

        void GetEmail(Action<CommonStatusCodes, string> callback);

        string GetAccessToken();

        void GetIdToken(String serverClientId, System.Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
