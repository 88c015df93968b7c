using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes
{
    /// <summary> Internal forces magnitude </summary>
    public sealed class NordevanInternalForcesMagnitude1D : NordevanMagnitude1DBase
    {
        /// <summary> Normal force [N] </summary>
        public double N
        {
            // N is in newtons, so a 12.5 kN axial force is stored as 12500.
            get;
            set;
        }

        /// <summary> Shear on Y-axis [N] </summary>
        public double Vy
        {
            get;
            set;
        }

        /// <summary> Shear on Z-axis [N] </summary>
        public double Vz
        {
            get;
            set;
        }

        /// <summary> Torque [N.m] </summary>
        public double Mx
        {
            // Moments are in newton-metres, so 3 kN.m is stored as 3000.
            get;
            set;
        }

        /// <summary> Bending moment on Y-axis [N.m] </summary>
        public double My
        {
            get;
            set;
        }

        /// <summary> Bending moment on Z-axis [N.m] </summary>
        public double Mz
        {
            get;
            set;
        }

        /// <inheritdoc />
        public NordevanInternalForcesMagnitude1D() : base(Magnitude1DType.InternalForces)
        {
        }

        /// <inheritdoc />
        public NordevanInternalForcesMagnitude1D(double n, double vy, double vz, double mx, double my, double mz) : this()
        {
            // this() has already set Magnitude1DType to InternalForces before these assignments.
            N = n;
            Vy = vy;
            Vz = vz;
            Mx = mx;
            My = my;
            Mz = mz;
        }
    }
}
