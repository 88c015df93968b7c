using System.Collections.Generic;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// A collection of results that is written to XML.
    /// </summary>
    public interface IXEP_AddDataResults : IXEP_ResultBase, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Items that are read by the logic
        /// </summary>
        ICollection<IXEP_AddDataResult> Items { get; set; }
    }
}
