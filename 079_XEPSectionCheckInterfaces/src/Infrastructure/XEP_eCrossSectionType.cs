namespace XEP_SectionCheckInterfaces.Infrastructure
{
    public enum XEP_eCrossSectionType
    {
        /// <summary>
        /// First member, so a default value is unrecognized.
        /// </summary>
        eUnrecognized,
        eRectangle,
        eCircle,
        eTShape,
        eLShape,
        /// <summary>
        /// Any other solid shape, given by its outline.
        /// </summary>
        eGeneral,
        eTube,
        eIShape,
        /// <summary>
        /// A section that gets only the materials of its layout, whose bar positions are set already.
        /// </summary>
        e1of2,
        /// <summary>
        /// A section without reinforcement, which gets no standard layout.
        /// </summary>
        eNonReinforced
    }
}
