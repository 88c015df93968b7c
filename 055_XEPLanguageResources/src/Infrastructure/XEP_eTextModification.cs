namespace XEP_LanguageResources.Infrastructure
{
    /// <summary>
    /// The converters store this mode but never branch on it.
    /// </summary>
    public enum XEP_eTextModification
    {
        eNoModification,
        eFirstLetterInFirstWordCapital,
        eFirstLetterInFirstWordCapitalRestLower
    }
}
