using System.Collections.Generic;
using System.Windows;

namespace JalteRex.EmdData.Inputs.Abstract
{
    /// <summary>
    /// Represents one shape with attached material
    /// </summary>
    public interface IXEP_ShapeIO
    {
        /// <summary>
        /// List of points representing the shape (empty list for circle)
        /// </summary>
        IList<Point> Shape { get; set; }

        /// <summary>
        /// Material id
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// Construction stage no (positive integer value)
        /// </summary>
        int ConStageNo { get; set; }

        /// <summary>
        /// Age of the concrete during the contruction stage
        /// </summary>
        double AgeOfConcreteInStage { get; set; }
        /// <summary>
        /// These match the members of IXEP_EmdCharsData. dy and dz displace the characteristic
        /// line, cYUCS and cZUCS give the centre of gravity in the cross-section local system [m],
        /// and alpha is the axis inclination [deg].
        /// </summary>
        double dy { get; set; }
        double dz { get; set; }
        double cYUCS { get; set; }
        double cZUCS { get; set; }
        double alpha { get; set; }
    }
}
