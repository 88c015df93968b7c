using System;
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Models.AccessToken
{
    /// <summary>
    /// The BIM+ access token that one application shares with the others, with its server and expiry; a
    /// logged-out token tells the others to log out too.
    /// </summary>
    public class ApplicationShareAccessToken
    {
        public bool IsLogOut { get; set; }

        public string AccessToken { get; set; }

        public DateTime AccessTokenExpiresOn { get; set; }

        public string ApiUrl { get; set; }
    }

    public interface IAccessTokenHelpInfo
    {
        /// <summary>True when a shared token is there, not logged out and not expired.</summary>
        Task<bool> IsAccessTokenValidAsync();
    }

    public interface IAccessTokenTortetra : IAccessTokenHelpInfo
    {
        /// <summary>Shares the token through the folder of the logs given.</summary>
        void InitBimPlus(string loggerDirectory);

        /// <summary>
        /// Logs in with the shared token (its id and server) when it is valid, else through the dialog; the
        /// dialog is also the way when the token is refused.
        /// </summary>
        Task<bool> LogInAsync(Func<bool> loginDialog, Func<Guid, string, bool> loginWithAccessToken);

        void WriteAccessToken(ApplicationShareAccessToken accessToken);

        void LogOut();

        bool IsLogOut();

        Task<Guid> AccessTokenIdAsync();
    }
}
