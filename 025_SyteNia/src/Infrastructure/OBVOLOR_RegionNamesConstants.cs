namespace SyteNia.Infrastructure
{
    public static class OBVOLOR_RegionNamesConstants
    {
        /// <summary>
        /// Region into which SyteNiaModule places OBVOLOR_ViewerWPF.
        /// </summary>
        public const string c_viewerWpfRegionName = "ViewerWPFRegionName";
    } //end of class
} //end of namespace
