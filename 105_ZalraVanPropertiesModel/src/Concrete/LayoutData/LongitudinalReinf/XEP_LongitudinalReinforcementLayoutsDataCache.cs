/*
 * Wraps a collection of longitudinal layouts, fills it from a
 * "LongitudinalReinforcementLayoutsDataCache" element, and answers key lookups by forwarding them
 * to the collection. A null or differently named element clears the collection instead of failing.
 * Other read errors are rethrown as ArgumentException with an XML error for that element name.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;

namespace ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf
{
    internal class XEP_LongitudinalReinforcementLayoutsDataCache : IXEP_LongitudinalReinforcementLayoutsDataCache
    {
        public XEP_LongitudinalReinforcementLayoutsDataCache(IXEP_LongitudinalLayoutsData layouts)
        {
            Layouts = layouts;
        }

        public IXEP_LongitudinalLayoutsData Layouts { get; set; }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            try
            {
                if (elemXmlInput == null || elemXmlInput.Name != "LongitudinalReinforcementLayoutsDataCache")
                {
                    Layouts.Clear();
                    return;
                }

                // Only the "Layouts" child is read; if it is absent, null reaches
                // Layouts.ReadXmlElement.
                Layouts.ReadXmlElement(elemXmlInput.Element("Layouts"));

            }
            catch (Exception ex)
            {

                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("LongitudinalReinforcementLayoutsDataCache"));
            }
        }

        /// <summary>
        /// Returns whatever the collection yields for the key, with no caching or checks added
        /// here.
        /// </summary>
        public IXEP_LongitudinalLayoutData FindLayout(IXEP_LayoutKey key)
        {
            return Layouts.FindLayout(key);
        }
    }
}
