namespace XEP_SectionCheckInterfaces.CheckPreparation.Enums
{
    /// <summary>
    /// Numbering starts at 0 and mirrors XEP_eSdfCheck member for member.
    /// </summary>
    public enum XEP_eEsaServiceType
    {
        eInternalForces = 0,
        eResponse,
        eDiagram,
        eShear,
        eCrack,
        eStressLim,
        eDeflection,
        eDetailingProv,
        eUnknown,
        /// <summary>
        /// The simple ULS check service, which has no check of its own.
        /// </summary>
        eSimpleUls
    }
}
