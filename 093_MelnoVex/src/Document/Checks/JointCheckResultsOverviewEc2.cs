/*
 * Fills a results table with one row per joint from the shear result's overview list, each row
 * holding the joint name, VEdi, VRdi and U. The base sets up the title and TableType.TableResults
 * first, and rows are appended in list order.
 */
using System.Collections.Generic;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class JointCheckResultsOverviewEc2 : HtmlTable
    {
        public JointCheckResultsOverviewEc2(DocumentSettings documentSettings, Variables variables,
            Results.ShearResultVM shearResultVM, VALTETIAString title) :
            base(documentSettings: documentSettings, variables: variables, title: title, tableType: TableType.TableResults)

        {
            // If the overview list is null, no rows are added and the table keeps only its title.
            if (shearResultVM.JointCheckVM.JointOverviewResults != null)
            {
                // The declared loop type casts each element to JointItemResultOverviewVM, so an
                // item of another type throws InvalidCastException.
                foreach (Results.JointItemResultOverviewVM jointOverviewResult in shearResultVM.JointCheckVM.JointOverviewResults)
                {
                    // Falls back to the GUI_JointPart translation, a hyphen and the Id when
                    // JointName is null; for Id 7 that ends in "-7".
                    var jointName = jointOverviewResult.JointName ?? new VALTETIAStringTranslate("GUI_JointPart") + "-" + jointOverviewResult.Id;
                    // Four cells per row, fixed order: name, VEdi, VRdi, U.
                    var row = new Row(
                                cells: new Cells(
                                    new List<IDocumentValue>()
                                    {
                                    new DocumentStringValue(value: jointName),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.VEdi), value: jointOverviewResult.VEdi),
                                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.VRdi), value: jointOverviewResult.VRdi),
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
