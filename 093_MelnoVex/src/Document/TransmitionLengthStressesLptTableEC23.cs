/*
 * Variant of TransmitionLengthStressesLptTable that supplies the GUI_DOC_EXP_EC23_Code key through
 * GetCode; everything else is inherited.
 */
namespace MelnoVex.Document
{
    internal class TransmitionLengthStressesLptTableEC23 : TransmitionLengthStressesLptTable
    {

        public TransmitionLengthStressesLptTableEC23(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title)
            : base(documentSettings, variables, tendonAchorageExtreme, title)
        {

        }

        protected override string GetCode()
        {
            return "GUI_DOC_EXP_EC23_Code";
        }
    }
}
