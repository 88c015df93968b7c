/*
 * Renders a two-row summary for a check result. The first row holds the girder name, with an
 * optional beam name, and the stationing; the second holds the envelope name and the global time.
 * The stationing is the numeric PositionOnMember with its unit or, when that is null, text parsed
 * from StationingName into a station and an optional bracketed message. Each row has six cells,
 * with blank cells padding them so both rows have the same number of columns.
 */
using MelnoVex.Results;
using System;

namespace MelnoVex.Document.Checks
{
    public class SummaryInfoTable : HtmlTable
    {
        private readonly BaseCheckResultVM baseCheckResultVM;

        public SummaryInfoTable(DocumentSettings documentSettings, Variables variables, BaseCheckResultVM baseCheckResultVM, VALTETIAString title = null) : base(documentSettings, variables, title)
        {
            this.baseCheckResultVM = baseCheckResultVM;
        }

        /// <summary>
        /// Builds the HTML anew on each call from the stored result, which must be non-null by
        /// then; the tableType argument does not change the output.
        /// </summary>
        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            var Station = string.Empty;
            var StationDecisionMessage = string.Empty;
            // Stays 0.0 when PositionOnMember is null; in that case the text branch below is taken
            // and the numeric stationing cell is not used.
            var PositionOnMember = 0.0;
            if (baseCheckResultVM.PositionOnMember != null)
            {
                PositionOnMember = baseCheckResultVM.PositionOnMember.Value;
            }
            else if (!string.IsNullOrEmpty(baseCheckResultVM.StationingName))
            {
                // A name such as "S1 [max]" splits into Station "S1 " (trailing space kept) and
                // the message "max". Only the text between the first and second '[' becomes the
                // message, and a name without '[' is used whole.
                if (baseCheckResultVM.StationingName.Contains("["))
                {
                    var values = baseCheckResultVM.StationingName.Split(new char[] {'['});
                    Station = values[0];
                    StationDecisionMessage = values[1].TrimEnd(new[] {']'});
                }
                else
                {
                    Station = baseCheckResultVM.StationingName;
                }
            }

            var stationingVariable = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StationSection), PositionOnMember);
            var girderVariable = new DocumentStringValue(variables.Variable(EnumVariable.Element), new VALTETIAStringDoesNotTranslate(baseCheckResultVM.GirderName), EPresentedStrings.None);
            var combinationVariable = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.GlobalTime), baseCheckResultVM.GlobalTime);

            TableBody tableBody = new TableBody();
            var row01 = new TableRow();
            row01.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Girder") + ":"));
            // A null or blank beam name gives just the girder name; otherwise the beam name is
            // appended in parentheses, e.g. "G1 (B2)".
            var beamName = baseCheckResultVM.BeamName?.Trim() ?? string.Empty;
            var encapsulatedGirderName = string.IsNullOrEmpty(beamName)
                                             ? $"{girderVariable.Value.Trim()}"
                                             : $"{girderVariable.Value.Trim()} ({beamName})";
            row01.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(encapsulatedGirderName)));
            row01.Add(new TableCellStringItem());

            if (baseCheckResultVM.PositionOnMember == null)
            {
                row01.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Stationing") + ":"));
                row01.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(Station)));
                // The message is wrapped back in brackets for display; without one, a blank cell
                // keeps the row at six cells.
                if (!string.IsNullOrEmpty(StationDecisionMessage))
                {
                    row01.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate($"[{StationDecisionMessage}]")));
                }
                else
                {
                    row01.Add(new TableCellStringItem());
                }
            }
            else
            {
                row01.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Stationing") + ":"));
                row01.Add(new TableCellStringItem(new VALTETIAStringNumber(stationingVariable, EPresentedStrings.Value)));
                row01.Add(new TableCellStringItem(new VALTETIAStringNumber(stationingVariable, EPresentedStrings.Unit)));
            }

            tableBody.AddRow(row01);

            // new line

            var row03 = new TableRow();

            row03.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Envelope") + ":"));

            row03.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(baseCheckResultVM.CombinationName)));

            row03.Add(new TableCellStringItem());
            row03.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_GlobalTime") + ":"));
            row03.Add(new TableCellStringItem(new VALTETIAStringNumber(combinationVariable, EPresentedStrings.Value)));
            row03.Add(new TableCellStringItem(new VALTETIAStringNumber(combinationVariable, EPresentedStrings.Unit)));
            tableBody.AddRow(row03);

            // No header is passed; the CSS class comes from ConfigureDefaultStyles.
            Table table = new Table(null, tableBody, TableCssClass);

            return table.TableString;
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // Replaces rather than appends to the base class list, so table-summary is the only
            // class left in TableCssClass.
            TableCssClass = "table-summary";
        }
    }
}
