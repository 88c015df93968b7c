/*
 * Builds the AASHTO torsion results table with one row per OverViewResults entry, in list order,
 * and adds no rows when that list is null. Each row holds a translated label joined by a hyphen to
 * the entry's Id, then Tu, Tn, the resistance factor, Tr and U.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class TorsionCheckResultsOverviewAASHTO : HtmlTable
    {
        public TorsionCheckResultsOverviewAASHTO(DocumentSettings documentSettings, Variables variables, TorsionResultAASHTOVM torsionResultVM, VALTETIAString title) : base(documentSettings, variables, title,TableType.TableResults)
        {
            if (torsionResultVM.OverViewResults != null)
            {
                foreach (var row in torsionResultVM.OverViewResults)
                {
                    // Each row has six cells here, against seven in the other overview table. The
                    // resistance factor is shown with the Fr variable and U with Permill.
                    AddRow(new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>()
                    {
                        new DocumentStringValue(new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + row.Id),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Tu), row.Tu),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Tn), row.Tn),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fr), row.ResistanceFactor),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Tr), row.Tr),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Permill), row.U)
                    })));
                }
            }
        }

    }
}
