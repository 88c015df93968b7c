/*
 * Collection reader for Template elements wrapped in a Templates element. The base receives a
 * factory that calls resItem.Resolve(), both element names and the missing-element message.
 */
using System.Collections.Generic;
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Xml;
using XEP_Prism.Interfaces;

namespace GalnoNo.Concrete.Repository
{
    public class OBVOLOR_RepoTemplates : OBVOLOR_XmlItemsReader<IXEP_RepoTemplate>, IXEP_RepoTemplates
    {
        public OBVOLOR_RepoTemplates(IXEP_Resolver<IXEP_RepoTemplate> resItem) :
            base(() => resItem.Resolve(), c_xmlElemName, OBVOLOR_RepoTemplate.c_xmlElemName,
                Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ)
        {
        }

        /// <summary>
        /// The interface's Items returns the base collection, so both views read the same list.
        /// </summary>
        ICollection<IXEP_RepoTemplate> IXEP_RepoTemplates.Items => base.Items;


        #region Constants

        public const string c_xmlElemName = "Templates";

        #endregion
    }
}
