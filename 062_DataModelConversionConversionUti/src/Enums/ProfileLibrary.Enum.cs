using System;

namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>ProfileLibrary</c> defines type of profile library for cross-sections.
    /// </summary>
    public enum ProfileLibrary
    {
        /// <summary>
        /// Timber profile library
        /// </summary>
        Timber,

        /// <summary>
        /// Geometric profile library
        /// </summary>
        Geometric,

        /// <summary>
        /// Concrete profile library
        /// </summary>
        Concrete,

        /// <summary>
        /// Thin walled profile library
        /// </summary>
        GeomThinWalled,

        /// <summary>
        /// Hot-rolled profiles
        /// </summary>
        SteelRolled,

        /// <summary>
        /// Profiles defined as section pairs
        /// </summary>
        SectionPairs,

        /// <summary>
        /// Catalogues of the main program's profile library, by their library id.
        /// </summary>
        cClimaxLGuid,
        cEurocodeCoreCatalogGuid,
        cfibersec_lguid,
        csweden_lguid,
        ctubes_lguid,
        cBamnameSectionLibrary,
    }
}
