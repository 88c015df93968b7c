/*
 * Region names that shell views and modules use as Prism region keys; a view reaches a region only
 * when both sides use the same string.
 */
namespace TeldaNo.Infrastructure
{
    public static class OBVOLOR_RegionNamesConstants
    {
        #region public constants
        public const string c_mainViewRegionName = "TeldaNo_MainViewRegionName";
        public const string c_checkManagerViewRegionName = "TeldaNo_CheckManagerViewRegionName";
        public const string c_statusBarViewRegionName = "TeldaNo_StatusBarViewRegionName";
        public const string c_ribbonViewRegionName = "TeldaNo_RibbonViewRegionName";
        /// <summary>
        /// The stored value contains a literal "c_" part, unlike most names here, so it cannot be
        /// derived from the pattern of the others.
        /// </summary>
        public const string c_combinationtableViewRegionName = "TeldaNo_c_combinationtableViewRegionName";
        public const string c_controllerViewRegionName = "TeldaNo_c_controllerViewRegionName";
        public const string c_mainConcreteSectionViewRegionName = "TeldaNo_mainConcreteSectionViewRegionName";
        #endregion
    }
}
