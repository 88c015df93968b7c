/*
 * Shared base URL plus the create-session and close-session segments. The protected constructor
 * means only derived settings classes can build it.
 */
namespace DraneNia.Bimcloud.Business.Models.Setting
{
    public class BimcloudWebApiSettingBase
    {
        public string CreateSessionUrlSegment { get; private set; } = "create-session";
        public string CloseSessionUrlSegment { get; private set; } = "close-session";
        protected BimcloudWebApiSettingBase(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        public string BaseUrl { get; }
    }
}
