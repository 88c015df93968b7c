namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>ProfileLibraryIdGeometric</c> defines type of profile from geometry profile library for use when preparing geometry for shell projection.
    /// </summary>
    public enum ProfileLibraryIdGeometric
    {
        /// <summary>
        /// Geometric profile library I-Section .
        /// </summary>
        Geometric_I_Section,

        /// <summary>
        /// Geometric profile library I-Section Haunch .
        /// </summary>
        Geometric_I_Section_Haunch,

        /// <summary>
        /// Geometric profile library Rectangle .
        /// </summary>
        Geometric_Rectangle,

        /// <summary>
        /// Geometric profile library Circle .
        /// </summary>
        Geometric_Circle,

        /// <summary>
        /// Geometric profile library Oval .
        /// </summary>
        Geometric_Oval,

        /// <summary>
        /// Geometric profile library T-Section .
        /// </summary>
        Geometric_T_Section,

        /// <summary>
        /// Geometric profile library L-Section .
        /// </summary>
        Geometric_L_Section,

        /// <summary>
        /// Geometric profile library U-Section .
        /// </summary>
        Geometric_U_Section,

        /// <summary>
        /// Geometric profile library Tube .
        /// </summary>
        Geometric_Tube,

        /// <summary>
        /// Geometric profile library X-Section .
        /// </summary>
        Geometric_X_Section,

        /// <summary>
        /// Geometric profile library Z-Section .
        /// </summary>
        Geometric_Z_Section,

        /// <summary>
        /// Geometric profile library O-Section .
        /// </summary>
        Geometric_O_Section,

        /// <summary>
        /// Geometric profile library C-Section .
        /// </summary>
        Geometric_C_Section,

        /// <summary>
        /// Geometric profile library O-Section asymmetric .
        /// </summary>
        Geometric_O_Section_asymmetric,

        /// <summary>
        /// Geometric profile library Polygon .
        /// </summary>
        Geometric_Polygon,
    }
}
