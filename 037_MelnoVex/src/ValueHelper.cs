/*
 * Builds the plain-string form of a document value for a chosen EPresentedStrings option, by
 * joining its Value, TeXAbbrevitation and TeXUnitAbbrevitation with HTML entities, spaces,
 * brackets or LaTeX bracket commands. It is the string counterpart of
 * HtmlWriterHelper.RenderPresentedString, which writes spans instead.
 */
using System;

namespace MelnoVex
{
    public static class ValueHelper
    {
        // получение отформатированной строки согласно выбранному типу представления
        public static string PresentedString(IDocumentValue value, EPresentedStrings presentedString)
        {
            // For a value not derived from DocumentValue the cast yields null, so every option
            // other than None and unknown ones needs a DocumentValue.
            DocumentValue document = value as DocumentValue;
            switch (presentedString)
            {
                case EPresentedStrings.None:
                    return string.Empty;
                case EPresentedStrings.Value:
                    // The base DocumentValue returns null here unless a subclass overrides Value.
                    return document.Value;
                case EPresentedStrings.Unit:
                    return document.TeXUnitAbbrevitation;
                case EPresentedStrings.ValueUnit:
                    // ValueUnit and ValueUnitHtml give the same string, joined by &nbsp;.
                    return document.Value + Symbols.Space.Html + document.TeXUnitAbbrevitation;
                case EPresentedStrings.ValueUnitHtml:
                    return document.Value + Symbols.Space.Html + document.TeXUnitAbbrevitation;
                case EPresentedStrings.HtmlAbbreviation:
                    return document.TeXAbbrevitation;
                case EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets:
                    if (String.IsNullOrEmpty(document.TeXUnitAbbrevitation))
                    {
                        return document.TeXAbbrevitation;
                    }
                    // With abbreviation "F" and unit "kN" this gives "F [kN]"; without a unit,
                    // just "F".
                    return document.TeXAbbrevitation + " [" + document.TeXUnitAbbrevitation + "]";
                case EPresentedStrings.UnitInSquareBrackets:
                    if (String.IsNullOrEmpty(document.TeXUnitAbbrevitation))
                    {
                        return string.Empty;
                    }
                    // The leading space lets this be appended right after an abbreviation, as in "
                    // [kN]".
                    return " [" + document.TeXUnitAbbrevitation + "]";
                case EPresentedStrings.TeXAbbreviationWithUnitInSquareBrackets:
                    if (String.IsNullOrEmpty(document.TeXUnitAbbrevitation))
                    {
                        return document.TeXAbbrevitation;
                    }
                    // For "F" and "kN" this gives "F \left[ kN \right] ", with LaTeX-sized
                    // brackets.
                    return document.TeXAbbrevitation + @" \left[ " + document.TeXUnitAbbrevitation + @" \right] ";
                case EPresentedStrings.TeXAbbreviationEqualsValue:
                    // The two "equals" forms join their parts with the HTML &equals; and add no
                    // spaces; the value and the unit are joined directly.
                    return document.TeXAbbrevitation + Symbols.Equal.Html + document.Value;
                case EPresentedStrings.TeXAbbreviationEqualsValueAndUnit:
                    // With "F", "12.5" and "kN" this yields "F&equals;12.5kN".
                    return document.TeXAbbrevitation + Symbols.Equal.Html + document.Value + document.TeXUnitAbbrevitation;
                default:
                    return string.Empty;
            }
        }
    }
}
