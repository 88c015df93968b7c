/*
 * Immutable record of one tendon's anchorage lengths. The Lbpd stress table reads these lengths
 * for its columns, and uses the anchorage type to pick the label of the stress limit.
 */
namespace MelnoVex.Document
{
    public class AnchorageLengthLbpdLengths
    {
        public AnchorageLengthLbpdLengths(double lbpd, double lpt2, double lr, int tendonAnchorageType)
        {
            Lbpd = lbpd;
            Lpt2 = lpt2;
            Lr = lr;
            // The int is cast without a range check. A value that matches no named member is kept
            // as is and lands in the default branch of the table's switch.
            TendonAnchorageType = (ETendonAnchorageType)tendonAnchorageType;

        }

        public double Lbpd { get; private set; }

        public double Lpt2 { get; private set; }

        public double Lr { get; private set; }

        public ETendonAnchorageType TendonAnchorageType { get; private set; }



    }
}
