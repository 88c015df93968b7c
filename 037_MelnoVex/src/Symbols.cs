/*
 * Collects the HTML and TeX spellings of punctuation, spaces and comparison signs used when
 * building formulas, and converts HTML text to TeX with ReplaceHtmlByTex. Fixed symbols are static
 * readonly fields; those that depend on EquationFormatConfig are properties that read it and build
 * a new Symbol on each access.
 */
using System;

namespace MelnoVex
{
    public static class Symbols
    {
        public static readonly String Empty = "";
        public static readonly Symbol Space = new Symbol("&nbsp;", @"\;");
        public static readonly Symbol ThinSpace = new Symbol("&thinsp;", @"\,");
        public static readonly Symbol NoSpace = new Symbol("", Symbols.Empty);
        public static readonly Symbol Colon = new Symbol(":", ":");
        public static readonly Symbol Comma = new Symbol("&comma;", ",");
        public static readonly Symbol Semicolon = new Symbol(";", ";");
        public static readonly Symbol BreakLine = new Symbol("<br>", @" \newline ");
        public static readonly Symbol Slash = new Symbol("/", "/");
        public static readonly Symbol Minus = new Symbol("-", "-");
        public static readonly Symbol LessThanOrEqualTo = new Symbol("&le;", @" \leqslant ");
        public static readonly Symbol GreaterThanOrEqualTo = new Symbol("&ge;", @" \geqslant ");
        public static readonly Symbol Infinity = new Symbol("&infin;", @" \infty ");

        /// <summary>
        /// Re-read from EquationFormatConfig on each access, so a changed setting shows at once.
        /// </summary>
        public static string NumberUnitSpace
        {
            get { return EquationFormatConfig.SpaceBetweenNumberAndUnit; }
        }
        public static string SemicolonSpace
        {
            get { return EquationFormatConfig.SpaceAfterSemicolon; }
        }
        public static string FormattedSemicolon
        {
            get { return EquationFormatConfig.FormattedSemicolon; }
        }
        public static Symbol Equal
        {
            get { return new Symbol("&equals;", EquationFormatConfig.FormattedEquals); }
        }
        public static Symbol LessThan
        {
            get { return new Symbol("&lt;", EquationFormatConfig.SpaceAroundComparison + @"\lt" + EquationFormatConfig.SpaceAroundComparison); }
        }
        public static Symbol GreaterThan
        {
            get { return new Symbol("&gt;", EquationFormatConfig.SpaceAroundComparison + @"\gt" + EquationFormatConfig.SpaceAroundComparison); }
        }

        /// <summary>
        /// Static initializers run in text order, so the fields above are already set here; Equal,
        /// LessThan and GreaterThan are read once at this point, so later changes to
        /// EquationFormatConfig do not reach this array.
        /// </summary>
        public static readonly Symbol[] Arrays = {Space, Equal, LessThan, GreaterThan, Colon, Comma,
          Semicolon, BreakLine, Slash, Minus,
          LessThanOrEqualTo, GreaterThanOrEqualTo, Infinity};

        public static string ReplaceHtmlByTex(string inputText)
        {
            // NoSpace and ThinSpace are not in the list, so &thinsp; stays as it is.
            foreach (var symbol in Arrays)
            {
                // Replacements run in array order over the running result; "x&nbsp;&le;&nbsp;y"
                // becomes "x\; \leqslant \;y". inputText must not be null.
                inputText = inputText.Replace(symbol.Html, symbol.Tex);
            }
            return inputText;
        }

    }
}
