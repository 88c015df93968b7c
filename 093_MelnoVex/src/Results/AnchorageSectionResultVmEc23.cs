/*
 * Has the same members as AnchorageSectionResultVmEc2 but is a separate class, so a type test for
 * one never matches the other. Its length results are set after construction.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class AnchorageSectionResultVmEc23 : AnchorageSectionResultVm
    {
        public AnchorageSectionResultVmEc23(double positionOnMember) : base(positionOnMember)
        {
        }

        #region Properties

        public AnchorageLengthTendonResultsVm AnchorageLengthTendonResultsVm { get; set; }
        #endregion
    }
}
