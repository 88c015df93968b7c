using System;
using System.Linq;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;

namespace ZalraVanProperties.Model.Concrete.LayoutData.ShearReinf
{
    /****************************************************************************/
    /****************************************************************************/

    /// <summary>
    /// Represents the cache for shear layouts.
    /// </summary>
    internal class XEP_ShearReinforcementLayoutsDataCache : IXEP_ShearReinforcementLayoutsDataCache
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_ShearReinforcementLayoutsDataCache"/> class.
        /// </summary>
        /// <param name="layouts">All layouts data to initialize the cache with.</param>
        public XEP_ShearReinforcementLayoutsDataCache(IXEP_ShearReinforcementLayoutsData layouts)
        {
            this.Layouts = layouts;
        }

        /// <summary>
        /// Gets or sets the all layouts.
        /// </summary>
        /// <value>All layouts of the cache.</value>
        public IXEP_ShearReinforcementLayoutsData Layouts { get; set; }

        /******************************************************************************/
        /// <summary>
        /// Load data from the cache.
        /// </summary>
        /// <param name="elemXmlInput">Input xml node.</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // file with exceptions to user
            try
            {
                // A null or wrongly named element clears the cache, so the cached layouts never
                // outlive a failed read.
                if (elemXmlInput == null || elemXmlInput.Name != "ShearReinforcementLayoutsDataCache")
                {
                    this.Layouts.Clear();
                    return;
                }

                // When the child element is missing, Element returns null, and the inner
                // ReadXmlElement then leaves the layouts cleared.
                XElement xmlLayouts = elemXmlInput.Element("ShearReinforcementLayouts");
                this.Layouts.ReadXmlElement(xmlLayouts);
            }
            catch (Exception ex)
            {
                // Wraps failures from the inner read as well, so the resulting error names both
                // the cache element and the layouts element.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("ShearReinforcementLayoutsDataCache"));
            }
        }

        /// <summary>
        /// Find layout based on a layout key.
        /// </summary>
        /// <param name="key">The layout key.</param>
        /// <returns>Retun - IXEP_ShearReinforcementLayoutData for given key.</returns>
        public IXEP_ShearReinforcementLayoutData FindLayout(IXEP_LayoutKey key)
        {
            // Returns null when no layout matches both the name and the section and member type;
            // callers must handle that.
            return this.Layouts.FindLayout(key);
        }
    }
    /****************************************************************************/
}
