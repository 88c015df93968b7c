namespace XEP_LanguageResources.Infrastructure
{
    /// <summary>
    /// How the string converters change a text.
    /// </summary>
    public enum XEP_eTextModification
    {
        eNoModification,
        eFirstLetterInFirstWordCapital,
        eFirstLetterInFirstWordCapitalRestLower
    }
}
