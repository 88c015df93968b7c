namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Defines the common members of the internal forces data
    /// </summary>
    public interface IXEP_EmdBaseInternalForcesData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Normal force [N]
        /// </summary>
        double N { get; set; }

        /// <summary>
        /// Bending moment about local axis Y [Nm]
        /// </summary>
        double My { get; set; }

        /// <summary>
        /// Bending moment about local axis Z [Nm]
        /// </summary>
        double Mz { get; set; }

        /// <summary>
        /// Torque moment [Nm]
        /// </summary>
        double Mx { get; set; }

        /// <summary>
        /// Local shear fource in Y direction [N]
        /// </summary>
        double Vy { get; set; }

        /// <summary>
        /// Local shear fource in Z direction [N]
        /// </summary>
        double Vz { get; set; }
    }
}
