using System.Xml.Linq;
using PrideLor.Extensions;
using PrideLor.Utility;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVanProperties.Model.Abstract.FreeBars;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;
using static XEP_Prism.Manager.XEP_DictionaryManagerExtensions;

namespace ZalraVanProperties.Model.Concrete.FreeBars
{
    /// <summary>
    /// Free bars properties.
    /// </summary>
    internal class XEP_FreeBarsProperties : XEP_DictionaryManager<IXEP_FreeBarProperties>, IXEP_FreeBarsProperties
    {
        /// <summary>
        /// XML element name
        /// </summary>
        public const string c_xmlElemName = "FreeBars";

        /// <summary>
        /// Resolver for free bar model.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_FreeBars> m_resolverModel;

        /// <summary>
        /// Free bars properties ctor.
        /// </summary>
        /// <param name="resolver">resolver free bar</param>
        /// <param name="resModel">resolver free bar model</param>
        public XEP_FreeBarsProperties(IXEP_Resolver<IXEP_FreeBarProperties> resolver,
                                      IXEP_Resolver<IXEP_FreeBars> resModel)
            : base(resolver)
        {
            // The model resolver is kept so that CreateModel4Draw can build a fresh drawing
            // collection each time.
            this.m_resolverModel = resModel;
        }

        /// <summary>
        /// Create model of the free bar for section model.
        /// </summary>
        /// <returns>Free bars model</returns>
        public IXEP_FreeBars CreateModel4Draw()
        {
            // A new drawing collection is built on each call, and each bar is converted through
            // its own CreateModel4Draw.
            IXEP_FreeBars freeBars = this.m_resolverModel.Resolve();
            foreach (var prop in Items)
            {
                // No name callback is passed here, so each model keeps the name copied from its
                // properties.
                freeBars.Items.AddCorrectlyWithID(prop.Value.CreateModel4Draw());
            }

            return freeBars;
        }

        /// <inheritdoc />
        public virtual void ReadXmlElement(XElement elemXmlInput)
        {
            // Reads each "FreeBar" child of a "FreeBars" element into a bar created by Resolve().
            Items.ReadXmlElement(() => Resolve(), elemXmlInput, c_xmlElemName, XEP_FreeBarProperties.c_xmlElemName);
        }

        /// <summary>
        /// Create xml(XEP_Prism.Interfaces.IXEP_XmlElemCreator)
        /// </summary>
        /// <returns>OUTPUT对像Xml element</returns>
        public XElement CreateXmlElement()
        {
            return Items.CreateXmlElement(c_xmlElemName);
        }
    }
}
