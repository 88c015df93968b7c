/*
 * Builds a shorter results table for one extreme, then appends a note naming the design code. Each
 * row shows the name, Lpt2, Alpha2, Sigmapd labelled as the tendon stress after losses, and
 * Sigmapm under the Limsigmapmax label. The base constructor fills the table and calls the
 * abstract GetCode during construction, so derived classes only supply the key.
 */
using System.Collections.Generic;

namespace MelnoVex.Document
{
    internal abstract class AnchorageNotCalcLbpdStressesTable : HtmlTable
    {
        protected abstract string GetCode();

        public AnchorageNotCalcLbpdStressesTable(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            CreateTable(tendonAchorageExtreme);
        }

        protected void CreateTable(TendonAchorageExtreme tendonAchorageExtreme)
        {
            var typeDependentValue = new DependentValue(new VALTETIAStringTranslate("GUI_Type"));

            foreach (var oneAnchorageLengthLbpdVm in tendonAchorageExtreme.GetExtremes())
            {
                var anchorageLengthLbpdDev = oneAnchorageLengthLbpdVm.ExtremeAnchorageLengthLbpdVm;
                // Unlike the calculated-Lbpd table, this one filters only on missing anchorage
                // data; results not affected by Lpt1 or Lpt2 still get a row.
                if (anchorageLengthLbpdDev != null)
                {
                    var name = string.Empty;
                    // A null or empty tendon name leaves the name cell empty.
                    if (!string.IsNullOrEmpty(oneAnchorageLengthLbpdVm.TendonData.TendonName))
                    {
                        name = oneAnchorageLengthLbpdVm.TendonData.TendonName;
                    }

                    var cells = new Cells(new List<IDocumentValue>
                    {
                        new DocumentStringValue(typeDependentValue, new VALTETIAStringDoesNotTranslate(name)),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Lpt2DueToMomentAndLpt2InTable), anchorageLengthLbpdDev.AnchorageLengthLbpdLengths.Lpt2),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.AlphaMultiplierToCalculateLptInTable), oneAnchorageLengthLbpdVm.TendonData.Alpha2, 2),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaTendonAfterLossesAtLpb), anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.Sigmapd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Limsigmapmax),anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.Sigmapm),
                    });

                    AddRow(new Row(cells));
                }
            }

            // The note is added after the loop, so it comes after all rows, even when no row was
            // added.
            var note = new VALTETIAStringTranslate("GUI_DOC_EXP_NoCode") + " " + new VALTETIAStringTranslate(GetCode());
            AddNote(note);
        }
    }
}
