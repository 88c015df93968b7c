/*
 * Process-wide mutable settings for equation spacing, unit display in substitutions and line
 * length, with TeX \; spacing defaults. A change affects every later reader, including
 * DocumentKConstantValue suppression and DocumentDoubleValue unit output.
 */
namespace MelnoVex
{
    public static class EquationFormatConfig
    {
        public static string SpaceBetweenNumberAndUnit { get; set; } = @"\;";

        public static bool ShowUnitsInSubstitution { get; set; } = true;

        public static string SpaceBeforeEquals { get; set; } = "";

        public static string SpaceAfterEquals { get; set; } = "";

        public static string FormattedEquals => SpaceBeforeEquals + "=" + SpaceAfterEquals;

        public static string SpaceAfterSemicolon { get; set; } = @"\;";

        public static string FormattedSemicolon => @";" + SpaceAfterSemicolon;

        public static string SpaceAroundComparison { get; set; } = " ";

        public static int MaxLineLength { get; set; } = 70;
    }
}
