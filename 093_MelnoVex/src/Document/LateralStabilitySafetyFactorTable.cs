/*
 * Renders one lateral stability result as a four-row HTML table: tilt angle, acting moment,
 * resisting moment and safety factor, each row showing abbreviation, value, unit and explanation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class LateralStabilitySafetyFactorTable : HtmlTable
    {
        protected readonly SectionLateralStabilityOneResultVM _resultVm;

        public LateralStabilitySafetyFactorTable(DocumentSettings documentSettings, Variables variables,
            VALTETIAString title, SectionLateralStabilityOneResultVM resultVm) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            this._resultVm = resultVm;
        }

        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            // The rows are rebuilt from the stored result on every call, so the table reflects the
            // result's current values.
            var tableBody = new TableBody();
            AddTableRow(EnumVariable.TILT_ANGLE_THETA, _resultVm.TiltAngle, tableBody);
            AddTableRow(EnumVariable.M_D, _resultVm.Ma, tableBody);
            AddTableRow(EnumVariable.Mr, _resultVm.Mr, tableBody);
            AddTableRow(EnumVariable.SAFETY_FACTOR_LATERAL_STABILITIY, _resultVm.Fs, tableBody);
            // The table has no header, only the body rows, and it is styled with the CSS class set
            // in ConfigureDefaultStyles.
            var table = new Table(null, tableBody, TableCssClass);
            return table.TableString;
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // Assigned after the base defaults so this class overrides whatever the base sets.
            TableCssClass = "table-lateral-stability";
        }

        /// <summary>
        /// The first three cells wrap presented strings in VALTETIAStringDoesNotTranslate, while
        /// the explanation cell is added as the dependent value gives it.
        /// </summary>
        private void AddTableRow(EnumVariable valueEnum, double value, TableBody tableBody)
        {
            var row = new TableRow();
            var valueToPrint = new DocumentDoubleValueHtml(variables.Variable(valueEnum), value);
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(valueToPrint, EPresentedStrings.HtmlAbbreviation))));
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(valueToPrint, EPresentedStrings.Value))));
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(valueToPrint, EPresentedStrings.Unit))));
            row.Add(new TableCellStringItem(valueToPrint.DependentValue.Explanation));
            tableBody.AddRow(row);
        }
    }
}
