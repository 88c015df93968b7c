using JalteRex.EmdData.Inputs;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for an EmdData Longitudinal reinforcement
    /// </summary>
    public interface IXEP_EmdLongitudinalData
    {
        /// <summary>
        /// Creates the instance from an input values
        /// </summary>
        /// <param name="longitudinalIO">The input values</param>
        void CreateFrom(IXEP_LongitudinalIO longitudinalIO);

        /// <summary>
        /// Creates an EmdElement from the instance
        /// </summary>
        /// <returns>The EmdElement</returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
