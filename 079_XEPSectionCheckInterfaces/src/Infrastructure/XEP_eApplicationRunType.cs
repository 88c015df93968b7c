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
        eUnitTest = 2,
        /// <summary>
        /// A run whose window is shown (with the splash screen) as soon as the program starts.
        /// </summary>
        Debug = 3
    }
}
