namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>ProfileLibraryIdConcrete</c> defines type of profile from concrete profile library for use when preparing geometry for shell projection.
    /// </summary>
    public enum ProfileLibraryIdConcrete
    {
        /// <summary>
        /// Concrete profile library Rectangle
        /// </summary>
        Concrete_Rectangle,

        /// <summary>
        /// Concrete profile library I-Section .
        /// </summary>
        Concrete_I_Section,

        /// <summary>
        /// Concrete profile library T-Section .
        /// </summary>
        Concrete_T_Section,

        /// <summary>
        /// Concrete profile library L-Section .
        /// </summary>
        Concrete_L_Section,

        /// <summary>
        /// Concrete profile library Circle .
        /// </summary>
        Concrete_Circle,

        /// <summary>
        /// Concrete profile library Oval .
        /// </summary>
        Concrete_Oval,

        /// <summary>
        /// Concrete profile library L-Section Opposite .
        /// </summary>
        Concrete_L_Section_opposite,
    }
}
