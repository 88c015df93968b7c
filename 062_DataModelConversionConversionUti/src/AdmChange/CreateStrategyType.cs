namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Create Strategy Type
    /// </summary>
    public enum CreateStrategyType
    {
        /// <summary>
        /// No strategy. Adm element GUID is used for new creation
        /// </summary>
        None,

        /// <summary>
        /// GUID strategy for material
        /// </summary>
        Material,

        /// <summary>
        /// GUID strategy for cross sections
        /// </summary>
        CrossSection,
    }
}
