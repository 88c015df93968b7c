/*
 * Keeps one collection of free stirrup properties keyed by ID, with storage and item creation
 * inherited from XEP_DictionaryManager. It converts the whole collection into a drawing model by
 * converting each item in turn, and reads or writes it as one FreeStirrups XML element.
 */
using System.Xml.Linq;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVanProperties.Model.Concrete.FreeStirrups
{
    /// <summary>
    /// Defines the <see cref="XEP_FreeStirrupsProperties" />
    /// </summary>
    internal class XEP_FreeStirrupsProperties :
        XEP_DictionaryManager<IXEP_FreeStirrupProperties>,
        IXEP_FreeStirrupsProperties
    {
        #region Promenne
        /// <summary>
        /// Creates the drawing model collection returned by CreateModel4Draw.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_FreeStirrups> m_resolverModel;
        #endregion

        /// <summary>
        /// The base class receives the item resolver that Resolve uses, both for new items and for
        /// items read from XML.
        /// </summary>
        public XEP_FreeStirrupsProperties(IXEP_Resolver<IXEP_FreeStirrupProperties> resolver, IXEP_Resolver<IXEP_FreeStirrups> resModel): base(resolver)
        {
            m_resolverModel = resModel;
        }
        #region Variables
        /// <summary>
        /// Defines the c_xmlElemName 
        /// </summary>
        public const string c_xmlElemName = "FreeStirrups";
        #endregion

        #region Public
        /// <summary>
        /// The CreateModel4Draw
        /// </summary>
        /// <returns>The <see cref="IXEP_FreeStirrups"/></returns>
        public IXEP_FreeStirrups CreateModel4Draw()
        {
            IXEP_FreeStirrups freeStirrups = m_resolverModel.Resolve();
            foreach (var item in Items)
            {
                // Passing null means no callback runs when each drawing item is added.
                freeStirrups.Items.AddCorrectlyWithID(item.Value.CreateModel4Draw(), null);
            }
            return freeStirrups;
        }
        #endregion
        #region Xml
        /// <summary>
        /// The ReadXmlElement
        /// </summary>
        /// <param name="elemXmlInput">The elemXmlInput<see cref="XElement"/></param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Resolve is handed over as the factory for each child item read from the element.
            Items.ReadXmlElement(Resolve, elemXmlInput, c_xmlElemName, Language.FREE_STIRRUPS_PROPERTIES_STIRRUP);
        }

        /// <summary>
        /// The CreateXmlElement
        /// </summary>
        /// <returns>The <see cref="XElement"/></returns>
        public XElement CreateXmlElement()
        {
            // Writes all items under one FreeStirrups element, the counterpart of ReadXmlElement.
            return Items.CreateXmlElement(c_xmlElemName);
        }
        #endregion
    }
}
