using System.Collections.Generic;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Repository
{
    /// <summary>
    /// A collection of add data items read from XML.
    /// </summary>
    public interface IXEP_RepoAddDataItems : IXEP_RepoBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Items that are read by the logic
        /// </summary>
        ICollection<IXEP_RepoAddDataItem> Items { get; }
    }
}
