using System.Collections.Generic;
using System.Windows;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for EmdData from input values
    /// </summary>
    public interface IXEP_EmdFibresData
    {
        /// <summary>
        /// Creates the instance from input values
        /// </summary>
        /// <param name="fibres">The input points</param>
        void CreateFrom(List<Point> fibres);

        /// <summary>
        /// Creates the Emd Element for the instance
        /// </summary>
        /// <returns>The EmdElement</returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
