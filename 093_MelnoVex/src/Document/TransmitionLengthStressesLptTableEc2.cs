/*
 * Variant of TransmitionLengthStressesLptTable that supplies the GUI_DOC_EXP_EC_Code key through
 * GetCode; everything else is inherited.
 */
namespace MelnoVex.Document
{
    internal class TransmitionLengthStressesLptTableEc2 : TransmitionLengthStressesLptTable
    {
        public TransmitionLengthStressesLptTableEc2(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title)
            : base(documentSettings, variables, tendonAchorageExtreme, title)
        {

        }

        protected override string GetCode()
        {
            return "GUI_DOC_EXP_EC_Code";
        }
    }
}
