namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>NationalStandards</c> containing available national standards in steel.
    /// </summary>
    public enum NationalStandards
    {
        /// <summary>
        /// European Code BS EN.
        /// </summary>
        Ec = 0,

        /// <summary>
        /// International Building Code.
        /// </summary>
        Ibc = 1,
    }
}
