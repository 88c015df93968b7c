/*
 * Names of three Prism regions. Each value carries the module prefix to keep it distinct, and
 * const values are compiled into every assembly that uses them.
 */
namespace XEP_CheckManager.Infrastructure
{
    public static class XEP_RegionNamesConstants
    {
        public const string c_checkTableViewRegionName = "XEP_CheckManager_checkTableViewRegionName";

        public const string c_combinationTableViewRegionName = "XEP_CheckManager_combinationTableViewRegionName";

        public const string c_forceInCombinationViewRegionName = "XEP_CheckManager_forceInCombinationViewRegionName";
    }
}
