/*
 * Fixed URL segments for the management API, including the resource, user, ticket, model server
 * and default blob server calls. They sit over the base URL and session segments of the base
 * class. Only ClientId has a public setter; every segment is fixed once built. The base URL takes
 * a default value when it is omitted.
 */
namespace DraneNia.Bimcloud.Business.Models.Setting
{
    public class BimcloudWebApiSetting : BimcloudWebApiSettingBase
    {
        public string ClientId { get; set; } = "Tortetra engineer";
        public string ManagementUrlSegment { get; private set; } = "management/latest";
        public string GetResourceUrlSegment { get; private set; } = "get-resource";
        public string GetUserUrlSegment { get; private set; } = "get-user";
        public string GetResourcesByCriterionUrlSegment { get; private set; } = "get-resources-by-criterion";
        public string GetTicketUrlSegment { get; private set; } = "ticket-generator/get-ticket";
        public string GetModelServerUrlSegment { get; private set; } = "get-model-server";
        public string GetInheritedDefaultBlobServerIdUrlSegment { get; private set; } = "get-inherited-default-blob-server-id";

        // /ticket-generator/get-ticket - Gets a ticket including the list of given objects (resources, projects).

        public BimcloudWebApiSetting(string baseUrl = "https://server.example") : base(baseUrl)
        {
        }
    }
}
