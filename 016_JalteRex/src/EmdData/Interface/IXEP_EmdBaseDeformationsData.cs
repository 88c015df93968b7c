namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Defines common members fo the deformations data
    /// </summary>
    public interface IXEP_EmdBaseDeformationsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        ///X component of the translation vector [m]
        /// </summary>
        double ux { get; set; }

        /// <summary>
        ///Y component of the translation vector [m]
        /// </summary>
        double uy { get; set; }

        /// <summary>
        ///Z component of the translation vector [m]
        /// </summary>
        double uz { get; set; }

        /// <summary>
        ///X component of the rotation vector [rad]
        /// </summary>
        double fix { get; set; }

        /// <summary>
        ///Y component of the rotation vector [rad]
        /// </summary>
        double fiy { get; set; }

        /// <summary>
        ///Z component of the rotation vector [rad]
        /// </summary>
        double fiz { get; set; }

        /// <summary>
        ///Relative displacement on the ends of spring [m]
        /// </summary>
        double rel_uy { get; set; }

        /// <summary>
        ///Relative displacement on the ends of spring [m]
        /// </summary>
        double rel_uz { get; set; }
    }
}
