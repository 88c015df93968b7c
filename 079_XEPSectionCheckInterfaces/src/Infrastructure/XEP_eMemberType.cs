namespace XEP_SectionCheckInterfaces.Infrastructure
{
    /// <summary>
    /// Enum order differs from the integer codes read by GetMemberTypeFromInt.
    /// </summary>
    public enum XEP_eMemberType
    {
        /// <summary>
        /// Represents a Beam.
        /// </summary>
        eBeam,

        /// <summary>
        /// Represents a Column.
        /// </summary>
        eColumn,

        /// <summary>
        /// Represents a Beam as a Slab.
        /// </summary>
        eBeamAsSlab,

        /// <summary>
        /// Represents a Rib.
        /// </summary>
        eRib,

        /// <summary>
        /// Not yet known, e.g. in a cleared section model.
        /// </summary>
        eUndefined,

        /// <summary>
        /// A footing, which may have a top or a bottom layer only.
        /// </summary>
        eFooting,

        /// <summary>
        /// A member of plain concrete, without reinforcement.
        /// </summary>
        ePlainConcrete,

        /// <summary>
        /// A wall, whose cover is written like a beam's.
        /// </summary>
        eWall,

        /// <summary>
        /// A member bar, whose stirrup material is not in the calculation data.
        /// </summary>
        eMemberBar,

        /// <summary>
        /// A column of a 2D model, which has no circular sections.
        /// </summary>
        eColumn2D,

        /// <summary>
        /// Rectangular piles, which have no circular sections.
        /// </summary>
        eRectanglePiles,

        /// <summary>
        /// A tendon, which has no shear reinforcement.
        /// </summary>
        eTendon
    }
}
