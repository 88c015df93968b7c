using System.Collections.Generic;
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Xml;
using XEP_Prism.Interfaces;

namespace GalnoNo.Concrete.Repository
{
    /// <summary>
    /// Kolekce přídavků pro posouzení - to jsou položky <see cref="OBVOLOR_RepoAddDataItem"/>, které se načítají z .xml přes nastavení 
    /// </summary>
    public class OBVOLOR_RepoAddDataItems : OBVOLOR_XmlItemsReader<IXEP_RepoAddDataItem>, IXEP_RepoAddDataItems
    {
        /// <summary>
        /// Each AddDataItem child gets a new item from the resolver. A missing AddDataItems element
        /// is reported with the given message.
        /// </summary>
        public OBVOLOR_RepoAddDataItems(IXEP_Resolver<IXEP_RepoAddDataItem> resItem) : 
            base(() => resItem.Resolve(), c_xmlElemName, OBVOLOR_RepoAddDataItem.c_xmlElemName,
                Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ)
        {
        }

        ICollection<IXEP_RepoAddDataItem> IXEP_RepoAddDataItems.Items => base.Items;

        #region Constants

        public const string c_xmlElemName = "AddDataItems";

        #endregion
    }
}
