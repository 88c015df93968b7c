/*
 * Carries a ticket and turns it into the JSON body for creating a blob session. The request holds
 * only the ticket. The internal DTO constructor copies that ticket into Data together with a user
 * name the caller supplies, while Type keeps its fixed content-type default.
 */
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public sealed class BlobSessionRequest
    {
        public BlobSessionRequest(string ticket)
        {
            Ticket = ticket;
        }

        public string Ticket { get; }
    }

    public sealed class BlobSessionRequestDataDto
    {
        [JsonProperty("username")]
        public string UserName { get; set; } = "";

        [JsonProperty("ticket")]
        public string Ticket { get; set; } = "";
    }

    public sealed class BlobSessionRequestDto
    {
        [JsonProperty("data-content-type")]
        public string Type { get; set; } = "application/vnd.graphisoft.teamwork.session-service-1.0.authentication-request-1.0+json";

        [JsonProperty("data")]
        public BlobSessionRequestDataDto Data { get; set; } = new BlobSessionRequestDataDto();

        public BlobSessionRequestDto() { }

        /// <summary>
        /// Data already exists through its initializer, so this constructor only fills its two
        /// fields.
        /// </summary>
        internal BlobSessionRequestDto(BlobSessionRequest request, string userName)
        {
            Data.Ticket = request.Ticket;
            Data.UserName = userName;
        }
    }
}
