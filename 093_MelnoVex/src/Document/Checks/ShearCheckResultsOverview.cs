/*
 * Builds the results table for the shear check, with one row per resisting part listing VEd, VRdc,
 * VRds, VRdmax, VRd and U. Rows come straight from ShearCheckVM.ShearOverViewResults, in the order
 * that collection yields them.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ShearCheckResultsOverview : HtmlTable
    {
        #region Constructors

        public ShearCheckResultsOverview(DocumentSettings documentSettings, Variables variables, ShearResultVM shearResultVM, VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            // A null collection leaves the table without rows instead of throwing; an empty one
            // gives the same result.
            if (shearResultVM.ShearCheckVM.ShearOverViewResults != null)
            {
                foreach (ShearItemResultOverviewVM result in shearResultVM.ShearCheckVM.ShearOverViewResults)
                {
                    // The first cell joins the translated GUI_ResistingPart text, a dash and the
                    // Id, so Id 3 ends in -3. The six value cells follow in a fixed order.
                    AddRow(new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>()
                    {
                        new DocumentStringValue(new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + result.Id.ToString()),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VED), result.VEd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VRDC), result.VRdc),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VRDS), result.VRds),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VRDMAX), result.VRdmax),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VRD), result.VRd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CHECK_VALUE_U), result.U)
                    })));
                }
            }
        }

        #endregion Constructors
    }
}
