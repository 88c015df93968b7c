using System.Collections.Generic;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for EmdData Geometry
    /// </summary>
    public interface IXEP_EmdGeometryData
    {
        /// <summary>
        /// Creates an instance from the input pair of value
        /// </summary>
        /// <param name="items">The input attributes</param>
        void CreateFrom(List<KeyValuePair<string, string>> items);

        /// <summary>
        /// Creates an EmdElement from the instance
        /// </summary>
        /// <returns>The EmdElement</returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
