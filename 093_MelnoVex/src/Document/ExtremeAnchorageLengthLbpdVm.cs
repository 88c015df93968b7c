/*
 * Bundles the stresses, the lengths and the Fbpd object for one tendon at an extreme. The Lbpd
 * tables read the stresses and lengths, and the overhang table reads SigmaPatFace from the
 * stresses.
 */
namespace MelnoVex.Document
{
    public class ExtremeAnchorageLengthLbpdVm
    {
        public ExtremeAnchorageLengthLbpdVm(AnchorageLengthLbpdSigmas anchorageLengthLbpdSigmas,
            AnchorageLengthLbpdLengths anchorageLengthLbpdLengths, Fbpd fbpd)
        {
            AnchorageLengthLbpdSigmas = anchorageLengthLbpdSigmas;
            AnchorageLengthLbpdLengths = anchorageLengthLbpdLengths;
            Fbpd = fbpd;
        }

        public Fbpd Fbpd { get; private set; }
        
        public AnchorageLengthLbpdSigmas AnchorageLengthLbpdSigmas { get; private set; }

        public AnchorageLengthLbpdLengths AnchorageLengthLbpdLengths { get; private set; }
    }
}
