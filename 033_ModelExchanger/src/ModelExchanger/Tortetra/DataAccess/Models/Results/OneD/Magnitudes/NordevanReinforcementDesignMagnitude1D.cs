using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes
{
    /// <summary> Reinforcement magnitude </summary>
    public sealed class NordevanReinforcementDesignMagnitude1D : NordevanMagnitude1DBase
    {
        /// <summary> Area of required longitudinal reinforcement [mm2] </summary>
        public double AszReqPlus { get; set; }

        /// <summary> Area of bottom surface of reinforcing bar [mm2] </summary>
        public double AszReqBarPlus { get; set; }

        /// <summary> Area of top surface of reinforcing bar [mm2] </summary>
        public double AszReqBarMinus { get; set; }

        /// <summary> Area of required longitudinal reinforcement [mm2] </summary>
        public double AsyReqPlus { get; set; }

        /// <summary> Area of bottom surface of reinforcing bar [mm2] </summary>
        public double AsyReqBarPlus { get; set; }

        /// <summary> Area of top surface of reinforcing bar [mm2] </summary>
        public double AsyReqMinus { get; set; }

        /// <summary> Area of bottom surface of reinforcing bar [mm2] </summary>
        public double AsyReqBarMinus { get; set; }

        /// <summary> Area of required longitudinal reinforcement [mm2] </summary>
        public double AszReq { get; set; }

        /// <summary> Area of longitudinal reinforcing bar [mm2] </summary>
        public double AszReqBar { get; set; }

        /// <summary> Area of required longitudinal reinforcement [mm2] </summary>
        public double AsyReq { get; set; }

        /// <summary> Area of longitudinal reinforcing bar [mm2] </summary>
        public double AsyReqBar { get; set; }

        /// <summary> Ratio of required longitudinal reinforcement [%] </summary>
        public double AsReq { get; set; }

        /// <summary> Ratio of longitudinal reinforcing bar [%] </summary>
        public double AsReqBar { get; set; }

        /// <summary> Reinforcement ratio [%] </summary>
        public double ReinfReq { get; set; }

        /// <summary> Area of required shear reinforcement [mm2/mm] </summary>
        public double AswmReq { get; set; }

        /// <summary> Area of shear reinforcement [mm2/mm] </summary>
        public double AswmProv { get; set; }

        /// <summary> Shear reinforcement [mm2/mm] </summary>
        public double ShearReinf { get; set; }

        /// <inheritdoc />
        public NordevanReinforcementDesignMagnitude1D() : base(Magnitude1DType.ReinforcementDesign)
        {
        }

        /// <inheritdoc />
        public NordevanReinforcementDesignMagnitude1D(double aszReqPlus, double aszReqBarPlus, double aszReqBarMinus, double asyReqPlus, double asyReqBarPlus,
            double asyReqMinus, double asyReqBarMinus, double aszReq, double aszReqBar, double asyReq, double asyReqBar, double asReq, double asReqBar,
            double reinfReq, double aswmReq, double aswmProv, double shearReinf) : this()
        {
            // There are seventeen positional doubles of the same type, so the compiler cannot
            // catch a swapped argument. Keep the call order matched to the parameter list.
            AszReqPlus = aszReqPlus;
            AszReqBarPlus = aszReqBarPlus;
            AszReqBarMinus = aszReqBarMinus;

            // The Asy group has four values, one more than the Asz group, because it includes
            // AsyReqMinus.
            AsyReqPlus = asyReqPlus;
            AsyReqBarPlus = asyReqBarPlus;
            AsyReqMinus = asyReqMinus;
            AsyReqBarMinus = asyReqBarMinus;

            AszReq = aszReq;
            AszReqBar = aszReqBar;
            AsyReq = asyReq;
            AsyReqBar = asyReqBar;
            // AsReq and AsReqBar are percentages, not areas like the values around them.
            AsReq = asReq;
            AsReqBar = asReqBar;
            ReinfReq = reinfReq;

            // Shear values are areas per unit length in mm2/mm, so 0.5 means 500 mm2 per metre.
            AswmReq = aswmReq;
            AswmProv = aswmProv;
            ShearReinf = shearReinf;
        }
    }
}
