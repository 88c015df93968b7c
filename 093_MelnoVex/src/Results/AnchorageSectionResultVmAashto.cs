/*
 * Anchorage section result that adds a DevelopmentLengthTendonResultsVm. The constructor leaves it
 * unset, and it is assigned afterwards through its public setter.
 */
using MelnoVex.Document.AASHTO;

namespace MelnoVex.Results
{
    public class AnchorageSectionResultVmAashto : AnchorageSectionResultVm
    {
        public AnchorageSectionResultVmAashto(double positionOnMember) : base(positionOnMember)
        {
        }

        #region Properties

        public DevelopmentLengthTendonResultsVm DevelopmentLengthTendonResultsVm { get; set; }
        #endregion
    }
}
