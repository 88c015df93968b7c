namespace XEP_SectionCheckInterfaces.Infrastructure
{
    /// <summary>
    /// Type of application run.
    /// </summary>
    public enum XEP_eApplicationRunType
    {
        eApplication = 0,
        eUndefined = 1,
        /// <summary>
        /// Value 1 is unused; stored values must be 0 or 2.
        /// </summary>
        eUnitTest = 2
    }
}
