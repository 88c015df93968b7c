namespace XEP_SectionCheckInterfaces.CheckPreparation.Enums
{
    /// <summary>
    /// Numbering starts at 0 and mirrors XEP_eEsaServiceType member for member.
    /// </summary>
    public enum XEP_eSdfCheck
    {
        eInternalForces = 0,
        eResponse,
        eDiagram,
        eShear,
        eCrack,
        eStressLim,
        eDeflection,
        eDetailingProv,
        /// <summary>
        /// No check: nothing selected, or a section without checks.
        /// </summary>
        eNone
    }
}
