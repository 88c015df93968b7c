using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes
{
    /// <summary> Deformation magnitude description </summary>
    public sealed class NordevanDeformationMagnitude1D : NordevanMagnitude1DBase
    {
        /// <summary> Deformation on X-axis [m] </summary>
        public double Ux { get; set; }

        /// <summary> Deformation on Y-axis [m] </summary>
        public double Uy { get; set; }

        /// <summary> Deformation on Z-axis [m] </summary>
        public double Uz { get; set; }

        /// <summary> Magnitude of total displacement [m] </summary>
        public double UTotal { get; set; }

        /// <summary> Angular displacement on X-axis [degree] </summary>
        public double Fix { get; set; }

        /// <summary> Angular displacement on Y-axis [degree] </summary>
        public double Fiy { get; set; }

        /// <summary> Angular displacement on Z-axis [degree] </summary>
        public double Fiz { get; set; }

        /// <inheritdoc />
        public NordevanDeformationMagnitude1D() : base(Magnitude1DType.Deformation)
        {
        }

        /// <inheritdoc />
        public NordevanDeformationMagnitude1D(
            double ux,
            double uy,
            double uz,
            double uTotal,
            double fix,
            double fiy,
            double fiz) : this()
        {
            // this() runs first, so Magnitude1DType is already Deformation when the values are
            // set.
            Ux = ux;
            Uy = uy;
            Uz = uz;
            // UTotal is taken as given, not derived from the components, e.g. 3, 4, 0 should give
            // 5.
            UTotal = uTotal;

            // Rotations are in degrees, per the property docs.
            Fix = fix;
            Fiy = fiy;
            Fiz = fiz;
        }
    }
}
