/*
 * Variant of the not-calculated Lbpd table whose note uses the GUI_DOC_EXP_EC23_Code key. The base
 * constructor builds the rows and calls GetCode while doing so.
 */
namespace MelnoVex.Document
{
    internal class AnchorageNotCalcLbpdStressesTableEC23 : AnchorageNotCalcLbpdStressesTable
    {
        public AnchorageNotCalcLbpdStressesTableEC23(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, VALTETIAString title)
            : base(documentSettings, variables, tendonAchorageExtreme, title)
        {
        }

        protected override string GetCode()
        {
            return "GUI_DOC_EXP_EC23_Code";
        }
    }
}
