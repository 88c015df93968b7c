namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>CombinationLimitState</c> defines type of limit state for (Non-)Linear combinations.
    /// </summary>
    public enum CombinationLimitState
    {
        /// <summary>
        /// ULS envelope
        /// </summary>
        UlsEnvelope = 0,

        /// <summary>
        /// SLS Envelope
        /// </summary>
        SlsEnvelope = 1,

        /// <summary>
        /// ULS Linear
        /// </summary>
        UlsLinear = 2,

        /// <summary>
        /// SLS Linear
        /// </summary>
        SlsLinear = 3,
        ULSUnf = 4,
        ULSPrm = 5,
        ULSAcc = 6,
        SLS = 7,
    }
}
