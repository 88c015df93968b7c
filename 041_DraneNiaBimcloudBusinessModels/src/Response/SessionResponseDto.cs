/*
 * Maps a session reply: the user id, the session id and the expiry timeout. All three are strings
 * that default to empty. An empty or blank SessionId therefore marks a reply without a session,
 * which WebApiSessionContext.IsValid checks.
 */
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    // https://infohelp.bimcloud.com/en/SKB/tw_display_graphiso/in-product_help/api/create_session.htm
    // https://infohelp.bimcloud.com/en/SKB/tw_display_graphiso/in-product_help/api/close_session.htm

    public class SessionResponseDto
    {
        [JsonProperty("user-id")]
        public string UserId { get; set; } = string.Empty;

        [JsonProperty("session-id")]
        public string SessionId { get; set; } = string.Empty;

        [JsonProperty("expire-timeout")]
        public string ExpireTimeout { get; set; } = string.Empty;
    }
}
