/*
 * Builds a results table for one extreme, with one row per tendon result that has anchorage data
 * and is affected by Lpt1 or Lpt2, then appends a note naming the design code. The base
 * constructor fills the table at once, so CreateTable and the abstract GetCode run before any
 * derived constructor body. An override of GetCode must therefore not depend on state that a
 * derived constructor sets. Derived classes only supply the translation key for the code.
 */
using System.Collections.Generic;


namespace MelnoVex.Document
{
    internal abstract class AnchorageLengthLbpdStressesTable : HtmlTable
    {
        protected abstract string GetCode();

        public AnchorageLengthLbpdStressesTable(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            CreateTable(tendonAchorageExtreme);
        }

        protected void CreateTable(TendonAchorageExtreme tendonAchorageExtreme)
        {
            // A single dependent-value label is created once and reused for the name cell of every
            // row.
            var typeDependentValue = new DependentValue(new VALTETIAStringTranslate("GUI_Type"));
            foreach (var oneAnchorageLengthLbpdVm in tendonAchorageExtreme.GetExtremes())
            {
                var anchorageLengthLbpdDev = oneAnchorageLengthLbpdVm.ExtremeAnchorageLengthLbpdVm;
                // A result is skipped when it has no anchorage data or is not affected by Lpt1 or
                // Lpt2. An extreme where every result is skipped still produces a table that holds
                // only the note.
                if (anchorageLengthLbpdDev != null && oneAnchorageLengthLbpdVm.AffctedByLpt1OrLpt2)
                {
                    // A null or empty tendon name becomes an empty name cell rather than failing.
                    var name = string.Empty;
                    if (!string.IsNullOrEmpty(oneAnchorageLengthLbpdVm.TendonData.TendonName))
                        name = oneAnchorageLengthLbpdVm.TendonData.TendonName;

                    DocumentDoubleValueHtml sigmaMax;
                    // The anchorage type only chooses which limit variable labels the column; the
                    // value is Sigmapm in every branch. For example, eCrackLength shows Sigmapm
                    // under Limsigmapmax1, while eAnchorageLength, eBondedAnchorageLength and any
                    // unnamed value use Limsigmapmax2.
                    switch (anchorageLengthLbpdDev.AnchorageLengthLbpdLengths.TendonAnchorageType)
                    {
                        case ETendonAnchorageType.eTransLength:
                            sigmaMax = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Limsigmapmax), anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.Sigmapm);
                            break;
                        case ETendonAnchorageType.eCrackLength:
                            sigmaMax = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.Limsigmapmax1), anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.Sigmapm);
                            break;
                        case ETendonAnchorageType.eAnchorageLength:
                        case ETendonAnchorageType.eBondedAnchorageLength:
                        default:
                            sigmaMax = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Limsigmapmax2),
                                anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.Sigmapm);
                            break;
                    }

                    // Lr is displayed under the DeltaxInTable variable.
                    var lr = anchorageLengthLbpdDev.AnchorageLengthLbpdLengths.Lr;

                    var cells = new Cells(new List<IDocumentValue>
                    {
                        new DocumentStringValue(typeDependentValue, new VALTETIAStringDoesNotTranslate(name)),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.LbpdInTable), anchorageLengthLbpdDev.AnchorageLengthLbpdLengths.Lbpd),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Lpt2DueToMomentAndLpt2InTable), anchorageLengthLbpdDev.AnchorageLengthLbpdLengths.Lpt2),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.DeltaxInTable), lr),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.AlphaMultiplierToCalculateLptInTable), oneAnchorageLengthLbpdVm.TendonData.Alpha2, 2),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmapdInTable), anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.Sigmapd),
                        sigmaMax,
                        new DocumentDoubleValueHtml(variables.Variable( EnumVariable.SigmaPLimInTable), anchorageLengthLbpdDev.AnchorageLengthLbpdSigmas.SigmaPLim),
                    });

                    AddRow(new Row(cells));
                }
            }

            // The note joins the no-code text, a space and the code text from GetCode. It is added
            // after the loop, so it comes after all rows.
            var note = new VALTETIAStringTranslate("GUI_DOC_EXP_NoCode") + " " + new VALTETIAStringTranslate(GetCode());
            AddNote(note);
        }
    }
}
