using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs.Abstract
{
    /// <summary>
    /// Represents a list of the shapes with attributes
    /// </summary>
    public interface IXEP_ShapesIO
    {
        /// <summary>
        /// Shapes with attributes
        /// </summary>
        IList<IXEP_ShapeIO> Shapes { get; set; }
    }
}
