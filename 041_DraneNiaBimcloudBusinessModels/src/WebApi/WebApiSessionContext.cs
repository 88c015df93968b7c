/*
 * Holds what one logged-in session needs: the management settings, the session reply, the user and
 * a message. It also has nullable, settable slots for the blob settings and the blob session.
 */
using DraneNia.Bimcloud.Business.Models.Response;
using DraneNia.Bimcloud.Business.Models.Setting;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Business.Models.WebApi
{
    public sealed class WebApiSessionContext
    {
        public ResponseGetUserDto User { get; set; } = new ResponseGetUserDto();
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Copies only the settings, session and user. In the copy, Message, BlobSetting and
        /// BlobSession start at their defaults.
        /// </summary>
        public WebApiSessionContext(WebApiSessionContext other)
        {
            WebApiSetting = other.WebApiSetting;
            Session = other.Session;
            User = other.User;
        }


        public WebApiSessionContext(BimcloudWebApiSetting webApiSetting, SessionResponseDto session)
        {
            WebApiSetting = webApiSetting;
            Session = session;
        }

        public BimcloudWebApiSetting WebApiSetting { get; }
        public SessionResponseDto Session { get; }
        public BimcloudBlobWebApiSetting? BlobSetting { get; set; }
        public ResponseBlobSessionDto? BlobSession { get; set; }


        /// <summary>
        /// A blank or whitespace-only session id makes the context invalid.
        /// </summary>
        public bool IsValid => !string.IsNullOrWhiteSpace(Session.SessionId);
        /// <summary>
        /// Passes BlobSetting through Guard.IsNotNull. If that yields null, it returns a new
        /// setting with the default data server URL instead. GetBlobSession does the same with a
        /// new, empty session.
        /// </summary>
        public BimcloudBlobWebApiSetting GetBlobSetting => Guard.IsNotNull(BlobSetting, nameof(BlobSetting)) ?? new BimcloudBlobWebApiSetting("https://data-server.example");
        public ResponseBlobSessionDto GetBlobSession => Guard.IsNotNull(BlobSession, nameof(BlobSession)) ?? new ResponseBlobSessionDto();

    }
}
