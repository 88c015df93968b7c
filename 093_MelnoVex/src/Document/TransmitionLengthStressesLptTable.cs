/*
 * Abstract HTML results table with one row per extreme tendon anchorage result that is affected by
 * lpt1 or lpt2. The rows show transmission lengths and stresses, and a note follows that names the
 * code text supplied by the subclass through GetCode. The constructor calls CreateTable, which
 * calls the abstract GetCode. C# runs that override before the subclass constructor body, so
 * GetCode must not depend on fields that the subclass constructor sets.
 */
using System.Collections.Generic;

namespace MelnoVex.Document
{
    internal abstract class TransmitionLengthStressesLptTable : HtmlTable
    {
        protected TransmitionLengthStressesLptTable(DocumentSettings documentSettings,
            Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            CreateTable(tendonAchorageExtreme);
        }

        protected void CreateTable(TendonAchorageExtreme tendonAchorageExtreme)
        {
            var type = new DependentValue(new VALTETIAStringTranslate(@"GUI_Type"));

            // Rows are skipped when there is no extreme anchorage length or when lpt1 and lpt2 do
            // not affect the result, so the table can be empty, but the note is still added.
            foreach (TendonAchorageResult tendonAchorageResult in tendonAchorageExtreme.GetExtremes())
            {
                if (tendonAchorageResult.ExtremeAnchorageLengthLbpdVm == null)
                    continue;
                if (!tendonAchorageResult.AffctedByLpt1OrLpt2)
                    continue;
                
                // A null or empty tendon name leaves the type cell as an empty string.
                string tendonName = string.Empty;
                if (string.IsNullOrEmpty(tendonAchorageResult.TendonData.TendonName) == false)
                    //if there is a tendon, the tendon name is added when sending the information
                    tendonName = tendonAchorageResult.TendonData.TendonName;
                // Columns in order: type, lpt, lpt1, lpt2, then the two partial stresses and the
                // initial stress.
                Cells values = new Cells(new List<IDocumentValue>
                    {
                        new DocumentStringValue(type, new VALTETIAStringDoesNotTranslate(tendonName)),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.lpt),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.Lpt),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.lpt1),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.Lpt1),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.lpt2),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.Lpt2),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaPt1),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.Sigmapa1),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaPt2),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.Sigmapa2),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaPtZero),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.Sigmapa)
                    }
                );
                AddRow(new Row(values));
            }

            // The note joins the translated no-code text, a space, and the translated GetCode
            // string.
            var note = (VALTETIAStringTranslate) @"GUI_DOC_EXP_NoCode" + " " + new VALTETIAStringTranslate(GetCode());
            AddNote(note);
        }

        /// <summary>
        /// Supplies the translation key of the code that the note names; it is called during base
        /// construction.
        /// </summary>
        protected abstract string GetCode();
    }
}
