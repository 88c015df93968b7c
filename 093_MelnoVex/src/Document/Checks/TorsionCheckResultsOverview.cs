/*
 * Builds a results table with one row for each entry of the torsion result's OverViewResults, in
 * list order. Each row starts with a translated label joined to the entry's Id by a hyphen,
 * followed by the entry's TEd, TRdc, TRds, TRdmax, TRd and U values.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class TorsionCheckResultsOverview : HtmlTable
    {
        public TorsionCheckResultsOverview(DocumentSettings documentSettings, Variables variables, TorsionResultVM torsionResultVM, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {
            // A null list leaves the table with no rows instead of failing; an empty list gives
            // the same result.
            if (torsionResultVM.OverViewResults != null)
            {
                foreach (var row in torsionResultVM.OverViewResults)
                {
                    // The order of these cells fixes the column order of every row, so reordering
                    // them moves the columns. U is formatted through the Permill variable.
                    AddRow(new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>()
                    {
                        new DocumentStringValue(new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + row.Id),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TEd), row.TEd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TRdc), row.TRdc),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TRds), row.TRds),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TRdmax), row.TRdmax),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TRd), row.TRd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Permill), row.U)
                    })));
                }
            }
        }
    }
}
