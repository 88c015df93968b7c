/*
 * Collection of AddDataResult entries; the base writer does all the XML writing. This class
 * supplies the wrapper name AddDataResults and routes both interface members to the base.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GalnoNo.Abstract.Results;
using PrideLor.Xml;

namespace GalnoNo.Concrete.Results
{
    // Stará se o automatické psaní kolekce XML elementů do XML dokumentu
    public class OBVOLOR_AddDataResults : OBVOLOR_XmlItemsWriter<IXEP_AddDataResult>, IXEP_AddDataResults
    {
        public OBVOLOR_AddDataResults() : base(c_xmlElemName)
        {
        }


        #region IXEP_AddDataResults

        /// <summary>
        /// The setter replaces the whole base collection rather than adding to it.
        /// </summary>
        ICollection<IXEP_AddDataResult> IXEP_AddDataResults.Items
        {
            get => base.Items;
            set => base.Items = value;
        }

        XElement IXEP_XmlElemCreator.CreateXmlElement() => base.CreateXmlElement();

        #endregion


        #region Constants

        public const string c_xmlElemName = "AddDataResults";

        #endregion
    }
}
