using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents an interface defining the conversion from/to EMD file element
    /// </summary>
    public interface IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Creates a checker for the instance on an base of an input EMD elem
        /// </summary>
        /// <param name="elem">The checked element</param>
        /// <param name="emdFileName">Name of the EMD file</param>
        /// <returns>Element checker</returns>
        IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName);

        /// <summary>
        /// Creates the instance from an EMD element
        /// </summary>
        /// <param name="elem">The EMD element</param>
        void CreateFromEmdElement(IXEP_EmdElement elem);

        /// <summary>
        /// Creates an EMD Element from the instance
        /// </summary>
        /// <returns>The EMD element</returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
