/*
 * Writes one table row per entry in the shear check's overview results, one entry per resisting
 * part. Each row shows the acting shear, the acting and resisting shear stresses, VRd and the
 * utilization. Rows keep the order of ShearOverViewResults, and a null list leaves the table
 * empty.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class ShearCheckResultsOverviewEC23 : HtmlTable
    {
        public ShearCheckResultsOverviewEC23(DocumentSettings documentSettings, Variables variables, ShearResultEC23VM shearResultVM, VALTETIAString title) : base(documentSettings, variables, title)
        {
            // ShearCheckVM is dereferenced here without a check, so it must be set; only its
            // overview list may be null.
            if (shearResultVM.ShearCheckVM.ShearOverViewResults != null)
            {
                foreach (var cs in shearResultVM.ShearCheckVM.ShearOverViewResults)
                {
                    // The first cell has no variable and holds the translated label joined to the
                    // part id with a hyphen, so id 2 ends in "-2". The other cells run VEd, TauEd,
                    // TauRdc, TauRdsw, TauRdsl, TauRdmax, TauRd, VRd, U, matching the column
                    // order.
                    var detailCells = new Cells(
                            new List<IDocumentValue>
                            {
                            new DocumentStringValue("GUI_ResistingPart".Translate()+"-"+cs.Id),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.VEd),cs.VEd),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TauEd),cs.TauEd),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TauRdc),cs.TauRdc),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TauRdsw),cs.TauRdsw),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TauRdsl),cs.TauRdsl),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TauRdmax),cs.TauRdmax),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TauRd),cs.TauRd),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.VRd),cs.VRd),
                            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.UtilizationRate),cs.U)
                            }
                    );
                    AddRow(new Row(detailCells));
                }
            }
        }
    }
}
