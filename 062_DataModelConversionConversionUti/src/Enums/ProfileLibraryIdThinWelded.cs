using System;
using System.Linq;

namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>ProfileLibraryIdThinWelded</c> defines type of profile from thin walled profile library for use when preparing geometry for shell projection.
    /// </summary>
    public enum ProfileLibraryIdThinWelded
    {
        /// <summary>
        /// Thin walled profile library I-profile
        /// </summary>
        ThinWelded_I,

        /// <summary>
        /// Thin walled profile library RHS-profile
        /// </summary>
        ThinWelded_RHS,

        /// <summary>
        /// Thin walled profile library CHS-profile
        /// </summary>
        ThinWelded_CHS,

        /// <summary>
        /// Thin walled profile library angle-profile
        /// </summary>
        ThinWelded_Angle,

        /// <summary>
        /// Thin walled profile library channel-profile
        /// </summary>
        ThinWelded_Channel,

        /// <summary>
        /// Thin walled profile library T-profile
        /// </summary>
        ThinWelded_T,

        /// <summary>
        /// Thin walled profile library full rectangular
        /// </summary>
        ThinWelded_Full_rectangular,

        /// <summary>
        /// Thin walled profile library full circular
        /// </summary>
        ThinWelded_Full_circle,

        /// <summary>
        /// Thin walled profile library asymmetric I-profile
        /// </summary>
        ThinWelded_Asymmetric_I,

        /// <summary>
        /// Thin walled profile library rolled Z-profile
        /// </summary>
        ThinWelded_Rolled_Z,

        /// <summary>
        /// Thin walled profile library cold-formed channel cross-section
        /// </summary>
        ThinWelded_Cold_formed_channel_section,

        /// <summary>
        /// Thin walled profile library cold-formed C cross-section
        /// </summary>
        ThinWelded_Cold_formed_C_section,

        /// <summary>
        /// Thin walled profile library cold-formed Z cross-section
        /// </summary>
        ThinWelded_Cold_formed_Z_section,
    }
}
