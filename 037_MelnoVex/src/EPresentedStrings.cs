namespace MelnoVex
{
    /// <summary>
    /// How a document value is presented: its value, unit or symbol, alone or combined.
    /// </summary>
    public enum EPresentedStrings
    {
        None,
        Value,
        Unit,
        ValueUnit,
        ValueUnitHtml,
        HtmlAbbreviation,
        HtmlAbbreviationWithUnitInSquareBrackets,
        UnitInSquareBrackets,
        TeXAbbreviationWithUnitInSquareBrackets,
        TeXAbbreviationEqualsValue,
        TeXAbbreviationEqualsValueAndUnit
    }

    /// <summary>
    /// The two rows of a table header: the symbols and, below them, the units.
    /// </summary>
    public enum EHeaderRowPart
    {
        Symbol,
        Unit
    }
}
