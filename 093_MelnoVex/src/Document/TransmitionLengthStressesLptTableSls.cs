/*
 * Serviceability variant of the transmission length table that fills its rows directly in the
 * constructor. Every extreme anchorage result gets a row showing the tendon name, position X,
 * lpt1, the initial stress and its limit. It applies no filtering and adds no note.
 */
using System.Collections.Generic;

namespace MelnoVex.Document
{
    internal class TransmitionLengthStressesLptTableSls : HtmlTable
    {
        public TransmitionLengthStressesLptTableSls(DocumentSettings documentSettings,
            Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            var type = new DependentValue(new VALTETIAStringTranslate(@"GUI_Type"));
            // Unlike the abstract lpt table, no result is skipped here, so each extreme returned
            // by GetExtremes gives one row.
            foreach (TendonAchorageResult tendonAchorageResult in tendonAchorageExtreme.GetExtremes())
            {
                // A null or empty tendon name gives an empty type cell.
                string tendonName = string.Empty;
                if (string.IsNullOrEmpty(tendonAchorageResult.TendonData.TendonName) == false)
                    //if there is a tendon, the tendon name is added when sending the information
                    tendonName = tendonAchorageResult.TendonData.TendonName;
                // The last column shows SigmapaLim under the TextreeZero variable, next to the
                // initial stress Sigmapa.
                Cells values = new Cells(new List<IDocumentValue>
                    {
                        new DocumentStringValue(type, new VALTETIAStringDoesNotTranslate(tendonName)),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.X),
                            tendonAchorageResult.TendonData.X),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.lpt1),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionLengths.Lpt1),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaPtZero),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.Sigmapa),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TextreeZero),
                            tendonAchorageResult.ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.SigmapaLim)
                    }
                );
                AddRow(new Row(values));
            }
        }
    }
}
