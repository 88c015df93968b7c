/*
 * Collection of per-template results written inside a Templates element, the same wrapper name the
 * input side reads; the base writer does all the XML work.
 */
using System.Collections.Generic;
using GalnoNo.Abstract.Results;
using PrideLor.Xml;

namespace GalnoNo.Concrete.Results
{
    public class OBVOLOR_ResultTemplates : OBVOLOR_XmlItemsWriter<IXEP_ResultTemplate>, IXEP_ResultTemplates
    {
        public OBVOLOR_ResultTemplates() : base(c_xmlElemName)
        {
        }


        #region IXEP_ResultTemplates

        /// <summary>
        /// Both accessors pass straight through to the base, so setting Items replaces the list the
        /// base writes.
        /// </summary>
        ICollection<IXEP_ResultTemplate> IXEP_ResultTemplates.Items
        {
            get => base.Items;
            set => base.Items = value;
        }

        System.Xml.Linq.XElement IXEP_XmlElemCreator.CreateXmlElement() => base.CreateXmlElement();

        #endregion


        #region Constants

        public const string c_xmlElemName = "Templates";

        #endregion
    }
}
