namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>ProfileLibraryIdPairs</c> defines type of profile from pairs profile library for use when preparing geometry for shell projection.
    /// </summary>
    public enum ProfileLibraryIdPairs
    {
        /// <summary>
        /// Pairs profile library 2 x I-Section
        /// </summary>
        Pairs_2I,

        /// <summary>
        /// Pairs profile library 2 x C-Section (BTB)
        /// </summary>
        Pairs_2Uc,

        /// <summary>
        /// Pairs profile library 2 x C-Section (FTF)
        /// </summary>
        Pairs_2Uo,

        /// <summary>
        /// Pairs profile library 2 x L-Section
        /// </summary>
        Pairs_2LT,

        /// <summary>
        /// Pairs profile library 2 x Double L-Section
        /// </summary>
        Pairs_2LX,

        /// <summary>
        /// Pairs profile library 2 x Double L-Section (BTB)
        /// </summary>
        Pairs_2LU,

        /// <summary>
        /// Pairs profile library 4 x L-Section
        /// </summary>
        Pairs_4LX,

        /// <summary>
        /// Pairs profile library 4 x L-Section (BTB)
        /// </summary>
        Pairs_4LU,

        /// <summary>
        /// Pairs profile library 2 x L-Section long leg
        /// </summary>
        Pairs_2LTn,

        /// <summary>
        /// Pairs profile library 2 x L-Section (BTB) long leg
        /// </summary>
        Pairs_2LUn,

        /// <summary>
        /// Pairs profile library 2 x Double L-Section long leg
        /// </summary>
        Pairs_2LXr,

        /// <summary>
        /// Pairs profile library 2 x Tube
        /// </summary>
        Pairs_2xTube,

        /// <summary>
        /// Pairs profile library 4 x L-Section Central
        /// </summary>
        Pairs_4xLc,

        /// <summary>
        /// Pairs profile library 3 x I-Section
        /// </summary>
        Pairs_Ivar,

        /// <summary>
        /// Pairs profile library 2 x C-Section FTF
        /// </summary>
        Pairs_2CFUo,

        /// <summary>
        /// Pairs profile library 2 x C-Section BTB
        /// </summary>
        Pairs_2CFUc,

        /// <summary>
        /// Pairs profile library 2 x C-Section FTF
        /// </summary>
        Pairs_2CFCo,

        /// <summary>
        /// Pairs profile library 2 x C-Section BTB
        /// </summary>
        Pairs_2CFCc,

        /// <summary>
        /// Pairs profile library C-Section & L-profile
        /// </summary>
        Pairs_CFLT,
    }
}
