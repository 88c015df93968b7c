/*
 * Builds a header-less summary table of internal-force lines. The constructor removes duplicate
 * lines using the caller's comparer, skips lines with no settings flags, and turns each remaining
 * line into a row through GetDocumentValues. GetDocumentValues is public and static because the
 * other force tables reuse it. It always puts the string cells first (added-force name,
 * combination and extreme names, blank padding) and the numeric cells after them, each cell gated
 * by a Settings flag. GetTable then turns each string cell into one cell and each numeric value
 * into four.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ActionInternalForces : HtmlTable
    {
        public ActionInternalForces(DocumentSettings documentSettings, Variables variables, IEnumerable<InternalForcesVM> forces,
            IEqualityComparer<InternalForcesVM> comparer, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {
            // Distinct keeps the first line of each group the comparer treats as equal, in input
            // order. It is lazy, so the comparisons happen while the foreach runs.
            var distinctedInternalForces = forces.Distinct(comparer);
            foreach (var force in distinctedInternalForces)
            {
                // A Settings of zero has no flags set, so GetDocumentValues would return no cells
                // and the row would be empty.
                if (force.Settings == 0)
                    continue;
                var documentValues = GetDocumentValues(force, variables);
                AddRow(new Row(new Cells(documentValues)));
            }
        }
        /// <summary>
        /// The order of the flag checks fixes the cell order, not the flag values. For example,
        /// eMy|eExtremeName|eN gives [ExtremeName, N, My]. The returned list is fresh on each call,
        /// so callers may wrap it in a row directly.
        /// </summary>
        public static List<IDocumentValue> GetDocumentValues(InternalForcesVM forcesTableLine, IVariables variables)
        {
            var doucmentValue = new List<IDocumentValue>();
            AddStringValues(forcesTableLine, doucmentValue);
            AddDoubleValues(forcesTableLine, variables, doucmentValue);
            return doucmentValue;
        }
        private static void AddStringValues(InternalForcesVM forcesTableLine, List<IDocumentValue> documentValue)
        {
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eAddForceName))
            {
                documentValue.Add(new DocumentStringValue(new DependentValueHtml(), forcesTableLine.AddForceString, EPresentedStrings.None));
            }
            // With both name flags set, the two names merge into one cell, "CombiName
            // ExtremeName", joined by a space. With only one flag set, that name gets its own
            // cell, and the extreme name comes before the combination name.
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eExtremeName) && forcesTableLine.Settings.HasFlag(InternalForcesSettings.eCombiName))
            {
                documentValue.Add(new DocumentStringValue(new DependentValueHtml(), forcesTableLine.CombiName + " " + forcesTableLine.ExtremeName, EPresentedStrings.None));
            }
            else
            {
                if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eExtremeName))
                {
                    documentValue.Add(new DocumentStringValue(new DependentValueHtml(), forcesTableLine.ExtremeName, EPresentedStrings.None));
                }
                if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eCombiName))
                {
                    // This branch wraps CombiName in VALTETIAStringDoesNotTranslate, while the
                    // merged cell above passes the concatenated text directly.
                    documentValue.Add(new DocumentStringValue(new DependentValueHtml(), new VALTETIAStringDoesNotTranslate(forcesTableLine.CombiName), EPresentedStrings.None));
                }
            }
            // The blank cells go after the name cells and before the numeric ones, so padding sits
            // between the label columns and the force columns.
            AddEmptyValues(forcesTableLine, documentValue);
        }
        private static void AddEmptyValues(InternalForcesVM forcesTableLine, List<IDocumentValue> documentValue)
        {
            // eEmpty adds one blank cell and e2Empty adds two, so with both flags set three blanks
            // are appended.
            if(forcesTableLine.Settings.HasFlag(InternalForcesSettings.eEmpty))
            {
                documentValue.Add(new DocumentStringValue());
            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.e2Empty))
            {
                documentValue.Add(new DocumentStringValue());
                documentValue.Add(new DocumentStringValue());
            }
        }

        /// <summary>
        /// Each set flag adds one numeric cell that pairs a variable descriptor with a force
        /// component. eNcr, eMycr and eMzcr reuse N, My and Mz under the critical-table variables.
        /// So eMy together with eMycr gives two cells holding the same moment under different
        /// labels.
        /// </summary>
        private static void AddDoubleValues(InternalForcesVM forcesTableLine, IVariables variables, List<IDocumentValue> documentValue)
        {
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eN))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), forcesTableLine.N));
            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eNcr))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.NCrTable), forcesTableLine.N));
            }

            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eVy))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.V_y), forcesTableLine.Vy));
            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eVz))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vt_z), forcesTableLine.Vz));
            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eMx))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_tx), forcesTableLine.Mx));

            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eMy))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_ty), forcesTableLine.My));

            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eMycr))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_tyCrTable), forcesTableLine.My));

            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eMz))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_tz), forcesTableLine.Mz));

            }
            if (forcesTableLine.Settings.HasFlag(InternalForcesSettings.eMzcr))
            {
                documentValue.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_tzCrTable), forcesTableLine.Mz));

            }
        }
        /// <summary>
        /// Rows are rendered in the order they were added. No header is produced, and rows may end
        /// up with different numbers of cells.
        /// </summary>
        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            var tableBody = new TableBody();
            foreach (var row in Rows)
            {
                var tableRow = new TableRow();
                foreach (var docValue in row.Cells.Items)
                {
                    // A string cell whose Value is null or empty is dropped instead of becoming an
                    // empty cell.
                    if (docValue is DocumentStringValue)
                    {
                        if (!string.IsNullOrEmpty(docValue.Value))
                        {
                            tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(docValue.Value)));
                        }
                    }
                    else
                    {
                        // A numeric value becomes four cells: the TeX abbreviation, a literal " =
                        // ", the value text, and the unit string in square brackets. So a row
                        // [name, N, My] renders as 1 + 4 + 4 = 9 cells.
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(docValue.TeXAbbrevitation)));
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(" = ")));
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(docValue.Value)));
                        tableRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(docValue, EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets))));
                    }
                }
                tableBody.AddRow(tableRow);
            }
            var table = new Table(null, tableBody, TableCssClass);
            return table.TableString;
        }
       protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // This assignment replaces the class set by the base, whereas
            // ActionInternalForcesTable appends to it.
            TableCssClass = "table-summary";
        }
    }
}
