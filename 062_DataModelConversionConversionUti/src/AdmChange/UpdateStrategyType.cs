namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Types of UpdateStrategy
    /// </summary>
    public enum UpdateStrategyType
    {
        /// <summary>
        /// NoneStrategy is to be used when no GUID needs to be handled in any way during update
        /// </summary>
        None,

        /// <summary>
        /// MaterialStrategy is to be used for materials
        /// </summary>
        Material,

        /// <summary>
        /// CrossSectionStrategy is to be used for cross sections
        /// </summary>
        CrossSection,
    }
}
