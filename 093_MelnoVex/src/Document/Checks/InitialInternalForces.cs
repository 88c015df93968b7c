/*
 * Builds a header-less table of the permanent internal forces of all model components, taken from
 * the check result, with one row per force line. A line's Settings flags choose an extreme-name
 * cell followed by up to six force components, in the fixed order N, Vy, Vz, Mx, My, Mz. Critical,
 * combination, added-name and blank columns are never produced here. GetTable renders each string
 * cell as one cell and each numeric value as four.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class InitialInternalForces : HtmlTable
    {
        public InitialInternalForces(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {

            // Every line gets a row, even one whose flags select no cells, because there is no
            // deduplication and no zero-settings skip.
            foreach (var internalForcesVM in baseCheckResultVM.GetAllModelComponentsPermInternalForces())
            {
                var documentalValues = new List<IDocumentValue>();
                // ExtremeName is passed directly to DocumentStringValue, without the
                // DependentValueHtml and presentation arguments that ActionInternalForces uses.
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eExtremeName))
                {
                    documentalValues.Add(new DocumentStringValue(internalForcesVM.ExtremeName));
                }
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eN))
                {
                    documentalValues.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), internalForcesVM.N));
                }
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eVy))
                {
                    documentalValues.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.V_y), internalForcesVM.Vy));
                }
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eVz))
                {
                    documentalValues.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vt_z), internalForcesVM.Vz));
                }
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eMx))
                {
                    documentalValues.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_tx), internalForcesVM.Mx));
                }
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eMy))
                {
                    documentalValues.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_ty), internalForcesVM.My));
                }
                if (internalForcesVM.Settings.HasFlag(InternalForcesSettings.eMz))
                {
                    documentalValues.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_tz), internalForcesVM.Mz));
                }
                AddRow(new Row(new Cells(documentalValues)));
            }
        }

        /// <summary>
        /// A string cell with an empty or null Value is dropped. A numeric cell becomes
        /// abbreviation, " = ", value and bracketed unit. For example, a row holding ExtremeName
        /// and N renders as 1 + 4 = 5 cells.
        /// </summary>
        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            var tableBody = new TableBody();
            foreach (var row in Rows)
            {
                var tableRow = new TableRow();
                foreach (var docValue in row.Cells.Items)
                {
                    if (docValue is DocumentStringValue)
                    {
                        if (!string.IsNullOrEmpty(docValue.Value))
                        {
                            tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(docValue.Value)));
                        }
                    }
                    else
                    {
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(docValue.TeXAbbrevitation)));
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(" = ")));
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(docValue.Value)));
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(docValue, EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets))));
                    }
                }
                tableBody.AddRow(tableRow);
            }
            // No header is passed, and the CSS class comes from the base default styles because
            // this class does not override them.
            var table = new Table(null, tableBody, TableCssClass);
            return table.TableString;
        }
    }
}
