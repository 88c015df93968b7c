/*
 * Holds the inputs and outcome of a simplified lateral stability check as plain settable values.
 * It also defines a LateralStabilityVM subtype that can carry one such check, which stays null
 * until assigned.
 */
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Results
{
    public class SimplifiedLateralStabilityCheckECVM
    {
        /// <summary>
        /// base() here calls object's constructor, since the class declares no base type.
        /// </summary>
        public SimplifiedLateralStabilityCheckECVM() : base()
        { }


        public double DistanceTorsRestraints { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double SupportValue { get; set; }
        public double SupportLimit { get; set; }
        public double CssValue { get; set; }
        public double CssLimit { get; set; }
        public double CheckValue { get; set; }
    }

    /// <summary>
    /// Lateral stability vm for engish, french
    /// </summary>
    public class LateralStabilityECVM : LateralStabilityVM
    {
        public LateralStabilityECVM() : base()
        {
            SimplifiedCheckVM = null;
        }

        public SimplifiedLateralStabilityCheckECVM SimplifiedCheckVM { get; set; }
    }
}
