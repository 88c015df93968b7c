/*
 * Variant of the Lbpd stress table whose note uses the GUI_DOC_EXP_EC_Code key. The base
 * constructor builds every row and calls GetCode while doing so.
 */
namespace MelnoVex.Document
{
    internal class AnchorageLengthLbpdStressesTableEc2 : AnchorageLengthLbpdStressesTable
    {
        public AnchorageLengthLbpdStressesTableEc2(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title)
            : base(documentSettings, variables, tendonAchorageExtreme,title)
        {

        }

        protected override string GetCode()
        {
            return "GUI_DOC_EXP_EC_Code";
        }

    }
}
