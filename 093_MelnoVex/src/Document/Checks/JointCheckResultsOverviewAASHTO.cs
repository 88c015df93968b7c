/*
 * Fills a results table with one row per joint from the AASHTO shear result's overview list. Each
 * row is a joint name followed by Vui, Vni, ResistanceFactor, Vri and U. The HtmlTable base gets
 * the title and TableType.TableResults before any row is added, and rows keep the order of the
 * list.
 */
using IxveTix;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class JointCheckResultsOverviewAASHTO : HtmlTable
    {
        public JointCheckResultsOverviewAASHTO(DocumentSettings documentSettings, Variables variables,
            Results.ShearResultAASHTOVM shearResultVM, VALTETIAString title) :
            base(documentSettings: documentSettings, variables: variables, title: title, tableType: TableType.TableResults)

        {
            // A null overview list leaves a titled table with no rows, and an empty list gives the
            // same result.
            if (shearResultVM.JointCheckVM.JointOverviewResults != null)
            {
                // Because foreach declares the element type, it casts each item to
                // JointItemResultOverviewAASHTOVM, and an element of any other type throws
                // InvalidCastException.
                foreach (Results.JointItemResultOverviewAASHTOVM jointOverviewResult in shearResultVM.JointCheckVM.JointOverviewResults)
                {
                    // When JointName is null, the name is built from the translation key
                    // GUI_JointPart, a hyphen and the Id. For Id 3 that is the translated text
                    // followed by "-3".
                    var jointName = jointOverviewResult.JointName ?? new VALTETIAStringTranslate("GUI_JointPart") + "-" + jointOverviewResult.Id;
                    // The six cells always come in the same order: name, Vui, Vni,
                    // ResistanceFactor, Vri, U. Each number carries its own variable symbol.
                    var row = new Row(
                                cells: new Cells(
                                    new List<IDocumentValue>()
                                    {
                                    new DocumentStringValue(value: jointName),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vui), value: jointOverviewResult.Vui),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vni), value: jointOverviewResult.Vni),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ResistanceFactor), value: jointOverviewResult.ResistanceFactor),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vri), value: jointOverviewResult.Vri),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.U), value: jointOverviewResult.U)
                                    }
                                )
                              );
                    this.AddRow(row: row);
                }
            }
        }
    }
}
