/*
 * Builds the AASHTO shear results table, with one row per resisting part holding Vu, Vc, Vs, Vn,
 * Vr and U. Rows follow the order of ShearCheckVM.ShearOverViewResults on the AASHTO result model.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ShearCheckResultsOverviewAASHTO : HtmlTable
    {
        #region Constructors

        public ShearCheckResultsOverviewAASHTO(DocumentSettings documentSettings, Variables variables, ShearResultAASHTOVM shearResultVM, VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            // When the overview collection is null, the table is created with no rows; an empty
            // collection also adds none.
            if (shearResultVM.ShearCheckVM.ShearOverViewResults != null)
            {
                foreach (ShearItemResultOverviewAASHTOVM result in shearResultVM.ShearCheckVM.ShearOverViewResults)
                {
                    // The label cell is the translated GUI_ResistingPart text, a dash and the
                    // result Id, for example ending in -1 for Id 1. The six value cells after it
                    // keep this order for every row.
                    AddRow(new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>()
                    {
                        new DocumentStringValue(new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + result.Id.ToString()),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VU), result.Vu),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VC), result.Vc),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VS), result.Vs),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VN), result.Vn),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SHEAR_VALUE_VR), result.Vr),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CHECK_VALUE_U), result.U)
                    })));
                }
            }
        }

        #endregion Constructors
    }
}
