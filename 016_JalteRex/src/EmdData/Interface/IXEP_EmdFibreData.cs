using System.Windows;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for EmdData FibreData
    /// </summary>
    public interface IXEP_EmdFibreData
    {
        /// <summary>
        /// Creates the instance from input values
        /// </summary>
        /// <param name="actPoint">The point coordinates</param>
        void CreateFrom(Point actPoint);

        /// <summary>
        /// Flag representing properties of the printed values
        /// </summary>
        int Flag { get; set; }

        /// <summary>
        /// Local coordinates of the partial moment
        /// </summary>
        IXEP_EmdLcsData Lcs { get; set; }

        /// <summary>
        /// Coordinates of the partial moment in member's CZOP(part CS) with positive x in the first cell direction
        /// </summary>
        IXEP_EmdPrincipalData Principal { get; set; }

        /// <summary>
        /// Creates the Emd Element for the instance
        /// </summary>
        /// <returns>The EmdElement</returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
