/*
 * Renders the input data of one lateral stability stage as an HTML table of abbreviation, value,
 * unit and explanation rows. Loop tolerance, sweep tolerance and longitudinal stiffness are always
 * shown. Six further rows are added only for a seated stage. A closing row names the stage as
 * seated or hanging.
 */
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class StageInputDataTable : HtmlTable
    {
        protected readonly LateralStabilityStageDataVM _stageData;

        public StageInputDataTable(DocumentSettings documentSettings, Variables variables,
            VALTETIAString title, LateralStabilityStageDataVM stageData) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            this._stageData = stageData;
        }

        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            var tableBody = new TableBody();
            // The three common rows come first; for a hanging stage the table has these three rows
            // and the stage row.
            AddTableRow(EnumVariable.Looptolerance, _stageData.LoopTolerance, tableBody);
            // The sweep tolerance row passes 0 as the optional auto argument, while every other
            // row passes null.
            AddTableRow(EnumVariable.SWEEP_TOLERANCE, _stageData.SweepTolerance, tableBody, 0);
            AddTableRow(EnumVariable.LONGITUDIONAL_STIFFNESS, _stageData.Ei, tableBody);
            // The seated-only rows are alpha, Hr, the centre-of-gravity height, Zmax, the
            // rotational stiffness and the camber.
            if (_stageData.StageType == LateralStabilityStageType.SEATED)
            {
                AddTableRow(EnumVariable.Alpha, _stageData.Alpha, tableBody);
                AddTableRow(EnumVariable.Hr, _stageData.Hr, tableBody);
                AddTableRow(EnumVariable.HG, _stageData.Hcg, tableBody);
                AddTableRow(EnumVariable.Zmax, _stageData.Zmax, tableBody);
                AddTableRow(EnumVariable.K0, _stageData.KTheta, tableBody);
                AddTableRow(EnumVariable.CAMBER, _stageData.Camber, tableBody);
            }
            // The stage row keeps the four-column layout: a translated label, two empty cells and
            // the stage name in the explanation column.
            var row = new TableRow();
            row.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Stage")));
            row.Add(new TableCellStringItem());
            row.Add(new TableCellStringItem());
            // Any stage type other than SEATED is labelled as hanging.
            if (_stageData.StageType == LateralStabilityStageType.SEATED)
                row.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Stage_Seated")));
            else
                row.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Stage_Hanging")));
            tableBody.AddRow(row);
            var table = new Table(null, tableBody, TableCssClass);
            return table.TableString;
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            TableCssClass = "table-lateral-stability";
        }

        /// <summary>
        /// Same four-cell layout as the safety factor table, with auto forwarded unchanged to
        /// DocumentDoubleValueHtml.
        /// </summary>
        private void AddTableRow(EnumVariable valueEnum, double value, TableBody tableBody, int? auto = null)
        {
            var row = new TableRow();
            var valueToPrint = new DocumentDoubleValueHtml(variables.Variable(valueEnum), value, auto);
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(valueToPrint, EPresentedStrings.HtmlAbbreviation))));
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(valueToPrint, EPresentedStrings.Value))));
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(valueToPrint, EPresentedStrings.Unit))));
            row.Add(new TableCellStringItem(valueToPrint.DependentValue.Explanation));
            tableBody.AddRow(row);
        }
    }
}
