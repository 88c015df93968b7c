/*
 * Shares a BIM+ access token through a JSON file. InitBimPlus must run first to set the file path;
 * after that, every method reads the file afresh on each call, and writes overwrite it whole.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.AccessToken;
using Newtonsoft.Json;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.Services
{
    /// <summary>
    /// The BIM+ access token shared by the host's applications: a JSON file (AccessToken.json) in the
    /// bimplus folder of the logs. Without that folder nothing is shared.
    /// </summary>
    public class AccessTokenTortetra : IAccessTokenTortetra
    {
        /// <summary>
        /// Null until InitBimPlus runs; while it is null, reads return nothing and writes are
        /// skipped.
        /// </summary>
        private string tokenFile;

        public void InitBimPlus(string loggerDirectory)
        {
            var folder = Path.Combine(loggerDirectory, "bimplus");
            Directory.CreateDirectory(folder);
            tokenFile = Path.Combine(folder, "AccessToken.json");
        }

        public async Task<bool> LogInAsync(Func<bool> loginDialog, Func<Guid, string, bool> loginWithAccessToken)
        {
            // The token path is tried only when the stored token is valid and the callback accepts
            // it; otherwise the dialog decides.
            if (await IsAccessTokenValidAsync() && loginWithAccessToken(await AccessTokenIdAsync(), Read().ApiUrl))
            {
                return true;
            }

            return loginDialog();
        }

        public void WriteAccessToken(ApplicationShareAccessToken accessToken)
        {
            if (tokenFile != null)
            {
                File.WriteAllText(tokenFile, JsonConvert.SerializeObject(accessToken, Formatting.Indented));
            }
        }

        public void LogOut()
        {
            // Keeps the other stored fields, such as ApiUrl, and only marks the log-out and clears
            // the token.
            var share = Read() ?? new ApplicationShareAccessToken();
            share.IsLogOut = true;
            share.AccessToken = string.Empty;
            WriteAccessToken(share);
        }

        public bool IsLogOut() => Read()?.IsLogOut == true;

        public Task<bool> IsAccessTokenValidAsync()
        {
            var share = Read();
            // Valid means not logged out, a token that parses as a Guid, and an expiry later than
            // the local current time.
            return Task.FromResult(share != null && !share.IsLogOut && Guid.TryParse(share.AccessToken, out _) && share.AccessTokenExpiresOn > DateTime.Now);
        }

        public Task<Guid> AccessTokenIdAsync() =>
            Task.FromResult(Guid.TryParse(Read()?.AccessToken, out var id) ? id : Guid.Empty);

        /// <summary>
        /// Malformed JSON in the file makes deserialization throw instead of returning null.
        /// </summary>
        private ApplicationShareAccessToken Read() =>
            tokenFile != null && File.Exists(tokenFile) ? JsonConvert.DeserializeObject<ApplicationShareAccessToken>(File.ReadAllText(tokenFile)) : null;
    }
}
