/*
 * Central list of CSS class names for HTML documents, grouped by paragraphs, text, tables,
 * equations, notes, cell alignment, headers, convertible values and content blocks. It also has a
 * helper that joins several names into one class attribute value.
 */
using System;
using System.Linq;

namespace MelnoVex
{
    public static class HtmlElementStyles
    {
        public const string ParagraphMainTitle  = "paragraph-main-title";
        public const string ParagraphTableTitle = "paragraph-table-title";
        public const string ParagraphNormal     = "paragraph-normal";
        public const string ParagraphCommentary = "paragraph-commentary";
        public const string ParagraphPageBreak  = "paragraph-page-break";
        public const string ParagraphSpacer     = "paragraph-spacer";

        public const string TextBold       = "text-bold";
        public const string TextBoldRed    = "text-bold-red";

        public const string TableWithHeader                 = "table-with-header";
        public const string TableResults                    = "table-results";
        public const string TableInternalForces             = "table-internal-forces";
        public const string TableCheckOfUltimate            = "table-check-of-ultimate";
        public const string TableStressStrainResponse       = "table-stress-strain-response";
        public const string TableCrossSectionCharacteristics= "table-cross-section-characteristics";
        public const string TableSummary                    = "table-summary";
        public const string TableProperties                 = "table-properties";
        public const string TableNonconformities            = "table-nonconformities";
        public const string TableLateralStability           = "table-lateral-stability";

        public const string EquationBlock    = "equation-block";
        public const string EquationReference= "equation-reference";
        public const string EquationRow      = "equation-row";
        public const string EquationRowContent = "equation-row-content";
        public const string EquationRowReference = "equation-row-reference";

        public const string Note        = "note";
        public const string Explanation = "explanation";

        /// <summary>
        /// These cell and header names use camel case rather than hyphens. DocumentStringValue
        /// writes "cellLeftAlignment" as its own literal, so renaming the constant does not change
        /// that output.
        /// </summary>
        public const string CellRightAlignment = "cellRightAlignment";
        public const string CellLeftAlignment = "cellLeftAlignment";

        public const string HeaderUnitRow = "headerUnitRow";

        public const string TableHeaderFirstColumnCentered = "table-header-first-column-centered";

        public const string TableHeaderLeft = "table-header-left";

        /// <summary>
        /// Matches the literal "convert" written by VALTETIAString.WriteContent and
        /// DocumentDoubleValueHtml.Attributes, so these must be changed together.
        /// </summary>
        public const string Convert = "convert";

        public const string ContentBlock       = "content-block";
        public const string ContentBlockLeft   = "content-block-left";
        public const string ContentBlockRight  = "content-block-right";
        public const string ContentBlockFull   = "content-block-full";

        /// <summary>
        /// Skips null and empty entries and joins the rest with single spaces. For example,
        /// Combine(TextBold, null, "", Note) gives "text-bold note", and all-empty input gives "".
        /// Entries are neither trimmed nor de-duplicated.
        /// </summary>
        public static string Combine(params string[] classes)
        {
            return string.Join(" ", classes.Where(c => !string.IsNullOrEmpty(c)));
        }
    }
}
