/*
 * Builds a table of total internal forces, with one row for each distinct TotalForces line taken
 * from several InputInternalForcesVM objects. The settings of the first input are applied to every
 * row before GetDocumentValues builds its cells. The header labels column 0 with the translated
 * "GUI_Total" and takes the other columns from the first row's cells. It is omitted when
 * PresentedStrings is None.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ActionTotalInternalForcesTable : HtmlTable
    {
        public ActionTotalInternalForcesTable(DocumentSettings documentSettings, Variables variables,
            IEnumerable<InputInternalForcesVM> allInputForces, IEqualityComparer<InternalForcesVM> comparer, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {
            // With no inputs the table has no rows, so CreateTableHeader returns an empty header.
            if (!allInputForces.Any())
                return;

            var inputForcesSetting = allInputForces.First().Settings;
            // Distinct runs lazily during the loop, so each line's Settings is overwritten only
            // after that line has been yielded.
            var distinctedInputForces = allInputForces.Select(inputForce => inputForce.TotalForces).Distinct(comparer);
            foreach (var inputForce in distinctedInputForces)
            {
                inputForce.Settings = inputForcesSetting;

                var documentValues = ActionInternalForces.GetDocumentValues(inputForce, variables);
                AddRow(new Row(new Cells(documentValues)));
            }
        }

        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            var header = CreateTableHeader();
            var tableBody = GetTableBody();
            var tableHeader = PresentedStrings == EPresentedStrings.None ? null : header;
            var table = new Table(tableHeader, tableBody, TableCssClass);

            return table.TableString;
        }

        TableHeader CreateTableHeader()
        {
            var header = new TableHeader();

            var row = Rows.FirstOrDefault();
            if (row == null) return header;
            
            for (var i = 0; i < row.Cells.Items.Count; i++)
            {
                var headerValue = row.Cells.Items[i];
                // Column 0 always gets the fixed translated total label, whatever the first cell
                // holds.
                var headerCell = i == 0 ? new TableCellStringItem(new VALTETIAStringTranslate("GUI_Total")) : CreateHeaderCell(headerValue);
                header.Add(headerCell);
            }
            return header;
        }

        /// <summary>
        /// Unlike ActionInternalForcesTable, both numeric and string header cells are rendered with
        /// the table's own PresentedStrings mode, and unknown types throw.
        /// </summary>
        TableCellStringItem CreateHeaderCell(IDocumentValue headerValue)
        {
            switch (headerValue)
            {
                case DocumentPictureValue _:
                    return new TableCellStringItem();
                case DocumentDoubleValueHtml doubleHeaderValue:
                    return new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(doubleHeaderValue, PresentedStrings)));
                case DocumentStringValue stringHeaderValue:
                    return new TableCellStringItem(new VALTETIAStringDoesNotTranslate(ValueHelper.PresentedString(stringHeaderValue, PresentedStrings)));
                default:
                    throw new System.ArgumentException("Object is not a recognized header value type", nameof(headerValue));
            }
        }
    }
}
