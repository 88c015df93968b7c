/*
 * Pairs one tendon's transmission lengths, including the optional overhang data, with its
 * transmission stresses. The overhang checks and tables reach OverhangBegin and OverhangEnd
 * through TransmitionLengths.
 */
namespace MelnoVex.Document
{
    public class ExtremeTransmitionLengthLptStressesVm
    {

        public ExtremeTransmitionLengthLptStressesVm(TransmitionLengths transmitionLengths, TransmitionStresses transmitionStresses)
        {
            TransmitionLengths = transmitionLengths;
            TransmitionStresses = transmitionStresses;
        }

        public TransmitionLengths TransmitionLengths { get; private set; }

        public TransmitionStresses TransmitionStresses { get; private set; }
    }
}
