/*
 * Builds an overhang results table for one extreme, with one row per tendon result. The
 * constructor skips results that have no anchorage data, are not affected by Lpt1 or Lpt2, or lack
 * the overhang selected by beg. For each remaining result, SetDataforPresentation extracts L1, L2
 * and the multiplier. The row shows the name, those three values and SigmaPatFace, or only the
 * name and SigmaPatFace when no overhang values came back.
 */
using System.Collections.Generic;

namespace MelnoVex.Document
{
    public class OverhangTable : HtmlTable
    {

        public OverhangTable(DocumentSettings documentSettings, Variables variables,TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title, bool beg)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            var typeDependentValue = new DependentValue(new VALTETIAStringTranslate("GUI_Type"));
            foreach (var oneAnchorageLengthLbpdVm in tendonAchorageExtreme.GetExtremes())
            {
                var anchorageLengthLbpdVm = oneAnchorageLengthLbpdVm.ExtremeAnchorageLengthLbpdVm;
                // This check also guarantees non-null transmission data and lengths, which
                // SetDataforPresentation dereferences without checking.
                if (anchorageLengthLbpdVm == null || !oneAnchorageLengthLbpdVm.AffctedByLpt1OrLpt2 || !oneAnchorageLengthLbpdVm.IsOverHangDataOk(beg))
                    continue;

                var name = string.Empty;
                if (!string.IsNullOrEmpty(oneAnchorageLengthLbpdVm.TendonData.TendonName))
                    name = oneAnchorageLengthLbpdVm.TendonData.TendonName;

                // beg only filters rows. The values come from the end overhang whenever one exists
                // and from the begin overhang otherwise, so with beg true and both overhangs
                // present, the row shows the end values.
                SetDataforPresentation(oneAnchorageLengthLbpdVm, out DocumentDoubleValueHtml l1, out DocumentDoubleValueHtml l2, out DocumentDoubleValueHtml alphaOverhang);

                var cells = new Cells(new List<IDocumentValue>());
                // l1, l2 and the multiplier are always set together, so testing l1 decides for all
                // three. Without them the row has two cells instead of five.
                if (l1 != null)
                {
                    cells.Add(new DocumentStringValue(typeDependentValue, new VALTETIAStringDoesNotTranslate(name)));
                    cells.Add(l1);
                    cells.Add(l2);
                    cells.Add(alphaOverhang);
                    cells.Add(new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangSigma), anchorageLengthLbpdVm.AnchorageLengthLbpdSigmas.SigmaPatFace));

                }
                else
                {
                    cells.Add(new DocumentStringValue(typeDependentValue, new VALTETIAStringDoesNotTranslate(name)));
                    cells.Add(new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangSigma), anchorageLengthLbpdVm.AnchorageLengthLbpdSigmas.SigmaPatFace));
                }
                AddRow(new Row(cells));
            }
        }

        /// <summary>
        /// Sets all three outputs to null first, then fills them from OverhangEnd if it is present,
        /// otherwise from OverhangBegin if that is present. The caller must pass a result whose
        /// transmission data and lengths are non-null.
        /// </summary>
        private void SetDataforPresentation(TendonAchorageResult oneAnchorageLengthLbpdVm, out DocumentDoubleValueHtml l1,
            out DocumentDoubleValueHtml l2, out DocumentDoubleValueHtml m)
        {
             l1 = null;
             l2 = null;
             m = null;
            if (oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangEnd != null)
            {
                l1 = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangL1), oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangEnd.L1);
                l2 = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangL2), oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangEnd.L2);
                // The multiplier is labelled with the OverhangM variable here.
                m = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangM), oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangEnd.Multiplier);
            }
            else
            {
                if (oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangBegin != null)
                {
                    l1 = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangL1), oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangBegin.L1);
                    l2 = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangL2), oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangBegin.L2);
                    m = new DocumentDoubleValueHtml(variables.Variable( EnumVariable.OverhangM), oneAnchorageLengthLbpdVm.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.OverhangBegin.Multiplier);
                }
            }
        }
    }
}
