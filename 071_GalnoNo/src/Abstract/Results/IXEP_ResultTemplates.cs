using System.Collections.Generic;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// A settable collection of template results.
    /// </summary>
    public interface IXEP_ResultTemplates : IXEP_ResultBase, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Items that are read by the logic
        /// </summary>
        ICollection<IXEP_ResultTemplate> Items { get; set; }
    }
}
