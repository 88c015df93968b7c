/*
 * Carries the computed development-length results for one tendon: the lengths, kappa, the tendon's
 * data, the anchorage stresses, optional overhang data at each end and the Lbpd flag.
 */
namespace MelnoVex.Document.AASHTO
{
    public class TendonDevelopmentResultsVm
    {
        public TendonDevelopmentResultsVm(double ld,
            double lr,
            double kappa,
            TendonData tendonData,
            AnchorageLengthLbpdSigmas anchorageLengthLbpdSigmas,
            System.Tuple<OverhangData, OverhangData> overhangData,
            bool isAffectedByLbpd)
        {
            Ld = ld;
            Lr = lr;
            Kappa = kappa;
            TendonData = tendonData;
            AnchorageLengthLbpdSigmas = anchorageLengthLbpdSigmas;
            // The overhang tuple itself must not be null, but either item may be null to mean
            // there is no overhang data at that end.
            OverhangBegin = overhangData.Item1;
            OverhangEnd = overhangData.Item2;
            IsAffectedByLbpd = isAffectedByLbpd;
        }

        public double Ld { get; private set; }

        public double Lr { get; private set; }

        public double Kappa { get; private set; }

        public TendonData TendonData { get; private set; }

        public AnchorageLengthLbpdSigmas AnchorageLengthLbpdSigmas { get; private set; }

        public OverhangData OverhangBegin { get; private set; }

        public OverhangData OverhangEnd { get; private set; }

        public bool IsAffectedByLbpd { get; private set; }

        /// <summary>
        /// beg true checks the begin end and false checks the other end; a null overhang there
        /// gives false.
        /// </summary>
        public bool IsOverhangDataOk(bool beg)
        {
            if (!beg)
            {
                return (OverhangEnd != null);
            }
            return (OverhangBegin != null);
        }
    }
}
