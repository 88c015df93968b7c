using JalteRex.EmdData.Inputs;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents an EmdData longitudinal item (LongItemParams)
    /// </summary>
    public interface IXEP_EmdLongitudinalItemData
    {
        /// <summary>
        /// Creates an EmdElement from the instance
        /// </summary>
        /// <param name="longitudinalIO">The IO of the longitudinal item</param>
        /// <returns>The EmdElement</returns>
        IXEP_EmdElement CreateEmdElement(IXEP_LongitudinalItemIO longitudinalIO);
    }
}
