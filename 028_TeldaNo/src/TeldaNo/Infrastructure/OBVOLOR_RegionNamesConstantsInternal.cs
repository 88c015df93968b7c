namespace TeldaNo.Infrastructure
{
    /// <summary>
    /// Region names used inside the application; some values lack the "TeldaNo_" prefix, so they
    /// must stay distinct from names used by other modules.
    /// </summary>
    public static class OBVOLOR_RegionNamesConstantsInternal
    {
       #region public constants
        public const string c_emdManipulatingRegionName = "EmdManipulatingRegionName";
        public const string c_sdfViewRegionName = "TeldaNo_SdfViewRegionName";
        public const string c_esaModelViewRegionName = "EsaModelViewRegionName";
        public const string c_userInfoViewRegionName = "userInfoViewRegionName";
       #endregion

    }
}
