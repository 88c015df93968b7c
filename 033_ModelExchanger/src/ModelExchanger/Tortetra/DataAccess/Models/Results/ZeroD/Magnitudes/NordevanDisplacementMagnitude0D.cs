using ModelExchanger.Shared.Models.Results;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes
{
    /// <summary> Deformation magnitude description </summary>
    public sealed class NordevanDisplacementMagnitude0D : MagnitudeBase, INordevanMagnitude0D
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
        public NordevanDisplacementMagnitude0D()
        {
        }

        /// <inheritdoc />
        public NordevanDisplacementMagnitude0D(
            double ux,
            double uy,
            double uz,
            double uTotal,
            double fix,
            double fiy,
            double fiz)
        {
            // Values are stored as given. UTotal is not recomputed from Ux, Uy and Uz, so the
            // caller must keep it consistent, e.g. 3, 4, 0 gives 5.
            Ux = ux;
            Uy = uy;
            Uz = uz;
            UTotal = uTotal;

            // Rotations are in degrees, not radians, per the property docs, so convert before
            // passing values from a radian-based source.
            Fix = fix;
            Fiy = fiy;
            Fiz = fiz;
        }
    }
}
