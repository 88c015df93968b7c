/*
 * Groups known criterion field names, resource type names and the root folder id. They are
 * instance fields, so reading one needs an instance, as in new
 * BimcloudConstants.Criterion().parentId.
 */
namespace DraneNia.Bimcloud.Business.Models.Setting
{
    public class BimcloudConstants
    {
        public class Criterion
        {
            public readonly string parentId = "$parentId";
            public readonly string id = "id";
        }

        public class BimcloudContent
        {
            public readonly string folderType = "resourceGroup";
            public readonly string fileType = "blob";
            public readonly string rootFolderId = "projectRoot";
        }

        //ref https://infohelp.bimcloud.com/en/SKB/bimcloud_4/system_administration/object_properties/object_property_types.htm
    }
}
