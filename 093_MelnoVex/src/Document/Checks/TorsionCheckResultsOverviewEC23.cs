/*
 * Fills a results table with one row per entry of the EC23 result's OverViewResults. Each row
 * shows the resisting-part label and that entry's TEd, TautRdsw, TautRdsl, TautRdmax, TautRd, TRd
 * and utilization values.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class TorsionCheckResultsOverviewEC23 : HtmlTable
    {
        /// <summary>
        /// The base constructor receives the title and TableType.TableResults, which set the
        /// table's kind before any row is added.
        /// </summary>
        public TorsionCheckResultsOverviewEC23(DocumentSettings documentSettings, Variables variables, TorsionResultEC23VM torsionResultVM, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {

            // A null OverViewResults leaves the table with no rows instead of throwing, and an
            // empty collection has the same effect.
            if (torsionResultVM.OverViewResults != null)
            {
                // Rows follow the collection's enumeration order, and the first cell joins the
                // translated resisting-part label, a space and the entry Id.
                foreach (var overviewResult in torsionResultVM.OverViewResults)
                {
                    // The cell order must match the column headers defined by TableType.TableResults,
                    // or values end up under the wrong heading.
                    this.AddRow(new Row(new Cells(new List<IDocumentValue>() {
                        new DocumentStringValue(new VALTETIAStringTranslate(Strings.ResistingPart) + " " + overviewResult.Id),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TEd), overviewResult.TEd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TautRdsw), overviewResult.TautRdsw),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TautRdsl), overviewResult.TautRdsl),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TautRdmax), overviewResult.TautRdmax),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TautRd), overviewResult.TautRd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TRd), overviewResult.TRd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Utilization), overviewResult.U)
                    })));
                }
            }
        }
    }
}
