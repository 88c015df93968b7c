using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;


namespace ZalraVanProperties.Model.Concrete.LayoutData.ShearReinf
{
    /****************************************************************************/

    /// <summary>
    /// Represents the layouts for shear reinforcement.
    /// </summary>
    internal class XEP_ShearReinforcementLayoutsData : XEP_DictionaryManager<IXEP_ShearReinforcementLayoutData>, IXEP_ShearReinforcementLayoutsData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_ShearReinforcementLayoutsData"/> class.
        /// </summary>
        /// <param name="resolver">The creator.</param>
        public XEP_ShearReinforcementLayoutsData(IXEP_Resolver<IXEP_ShearReinforcementLayoutData> resolver) : base(resolver)
        {
        }


        /**************************************************************************/

        /// <summary>
        /// Load data from the cache.
        /// </summary>
        /// <param name="elemXmlInput">Input xml node.</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // file with exceptions to user
            try
            {
                // Clearing happens before the name check, so passing a null or wrongly named
                // element leaves the collection empty rather than unchanged.
                this.Items.Clear(); // load only one set of layouts

                if (elemXmlInput == null || elemXmlInput.Name != "ShearReinforcementLayouts")
                    return;

                IEnumerable<XElement> xmlLayouts = elemXmlInput.Elements("ShearReinforcementLayout");
                foreach (XElement xmlItem in xmlLayouts)
                {
                    IXEP_ShearReinforcementLayoutData layout = this.m_resolver.Resolve();
                    layout.ReadXmlElement(xmlItem);

                    this.Items.AddCorrectlyWithID(layout);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from a single bad layout, is rethrown as
                // ArgumentException, and the layouts read so far stay in Items.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("ShearReinforcementLayouts"));
            }
        }

        /// <summary>
        /// return all layouts for given key
        /// </summary>
        /// <param name="key">key <see cref="IXEP_LayoutKey"/></param>
        /// <returns></returns>
        public IEnumerable<IXEP_ShearReinforcementLayoutData> FindLayouts(IXEP_LayoutKey key)
        {
            // Matches on section type and member type only; the name is ignored.
            return this.Items.Where(item => item.Value.CrossSectionType == key.CrossSectionType && item.Value.MemberType == key.MemberType).Select(item => item.Value);
        }

        /// <summary>
        ///  only one real layout <see cref="IXEP_ShearReinforcementLayoutData"/> for given key - key.ShearLayoutName 
        /// </summary>
        /// <param name="key">key <see cref="IXEP_LayoutKey"/></param>
        /// <returns></returns>
        public IXEP_ShearReinforcementLayoutData FindLayout(IXEP_LayoutKey key)
        {
            // When nothing matches, FirstOrDefault returns a default pair whose Value is null, so
            // the caller gets null instead of an exception.
            return this.Items.Where(item => item.Value.Name == key.ShearLayoutName && item.Value.CrossSectionType == key.CrossSectionType && item.Value.MemberType == key.MemberType).ToList().FirstOrDefault().Value;
        }
    }
    /****************************************************************************/
}
