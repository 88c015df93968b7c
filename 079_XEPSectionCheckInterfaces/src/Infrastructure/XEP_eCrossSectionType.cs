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
        eTube
    }
}
