/*
 * Holds login credentials and the JSON body sent to create a session. The body's user name and
 * password start empty and have public setters. Its client-id has a fixed default that can also be
 * overwritten.
 */
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class SessionRequest
    {
        public SessionRequest(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }
        public string Password { get; }
    }

    public class SessionRequestDto
    {
        [JsonProperty("username")]
        public string UserName { get; set; } = "";

        [JsonProperty("password")]
        public string Password { get; set; } = "";

        //https://infohelp.bimcloud.com/en/SKB/tw_display_graphiso/in-product_help/api/configure_client-id.htm
        [JsonProperty("client-id")]
        public string ClientId { get; set; } = "Tortetra engineer";
    }
}
