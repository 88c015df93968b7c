/*
 * Collects the extremes found at one position and answers two questions about them: where they
 * lie, and whether any of them is affected by Lbpd.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.AASHTO

{
    public class DevelopmentLengthTendonResultsVm
    {
        public DevelopmentLengthTendonResultsVm()
        {
            TendonDevelopmentExtremesVm = new List<TendonDevelopmentExtremeVm>();
        }

        public void AddExtreme(TendonDevelopmentExtremeVm tendonDevelopmentExtremeVm)
        {
            TendonDevelopmentExtremesVm.Add(tendonDevelopmentExtremeVm);
        }

        /// <summary>
        /// Position comes from the first extreme added, or is 0.0 when none has been added yet.
        /// </summary>
        public double Position => TendonDevelopmentExtremesVm?.FirstOrDefault()?.Position ?? 0.0;

        public List<TendonDevelopmentExtremeVm> TendonDevelopmentExtremesVm { get; private set; }

        public bool IsAffcetedByLbpd => TendonDevelopmentExtremesVm.Exists(x => x.IsAffectedByLbpd);
    }
}
