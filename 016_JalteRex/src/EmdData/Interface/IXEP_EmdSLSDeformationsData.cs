using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a class for EmdData SLS Deformations
    /// </summary>
    public interface IXEP_EmdSLSDeformationsData : IXEP_EmdElemConvertor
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

        /// <summary>
        /// ID of the deformation in the current construction stage
        /// </summary>
        int ID { get; set; }

        /// <summary>
        ///Name of the global load - Used for opening model.
        ///Combination key of the action combination - for tables
        /// </summary>
        string CombiKey { get; }

        /// <summary>
        /// Getter for special property Name
        /// </summary>
        /// <returns>Full name of the load name (from emd, no load cases)</returns>
        string Name();

        /// <summary>
        /// Related subcombi data
        /// </summary>
        List<IXEP_EmdDeformationsSubCombiData> DeformationSubCombiData { get; }
    }
}
