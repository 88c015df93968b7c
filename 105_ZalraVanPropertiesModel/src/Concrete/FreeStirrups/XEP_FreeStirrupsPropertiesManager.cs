using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVanProperties.Model.Concrete.FreeStirrups
{
    /// <summary>
    /// Defines the <see cref="XEP_FreeStirrupsPropertiesManager" />
    /// </summary>
    public class XEP_FreeStirrupsPropertiesManager :
        XEP_DictionaryManager<IXEP_FreeStirrupsProperties>,
        IXEP_FreeStirrupsPropertiesManager
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_FreeStirrupsPropertiesManager"/> class.
        /// </summary>
        /// <param name="resolver">The resolver<see cref="IXEP_Resolver{IXEP_FreeStirrupsProperties}"/></param>
        public XEP_FreeStirrupsPropertiesManager(IXEP_Resolver<IXEP_FreeStirrupsProperties> resolver) : base(resolver)
        {
        }
        #endregion
        #region Variables
        /// <summary>
        /// Defines the c_xmlElemName 
        /// </summary>
        public const string c_xmlElemName = "FreeStirrupsManager";
        #endregion

        #region Public
        /// <summary>
        /// The AddStirrup
        /// </summary>
        /// <param name="shapeID">The shapeID<see cref="int"/></param>
        /// <param name="material">The material<see cref="string"/></param>
        /// <param name="angle">The angle<see cref="double"/></param>
        /// <param name="branches">The branches<see cref="IList{IXEP_StirrupBranch}"/></param>
        public void AddStirrup(int shapeID, string material, double angle, IList<IXEP_StirrupBranch> branches)
        {
            // The per-shape container is created on first use, so a caller does not need to
            // register the shape beforehand.
            if (!Items.ContainsKey(shapeID))
            {
                Items.Add(shapeID, Resolve());
            }
            IXEP_FreeStirrupProperties newItem = Items[shapeID].Resolve();
            newItem.StirrupData.Material = material;
            newItem.StirrupData.Angle = angle;
            // The caller's list is stored by reference, not copied, so later changes to it affect
            // this stirrup.
            newItem.Branches = branches;
            // The ID is assigned during insertion, and the name callback runs so that PrepareName
            // can build "S{ID}" from the new ID.
            Items[shapeID].Items.AddCorrectlyWithID(newItem, () => newItem.PrepareName());
        }

        /// <summary>
        /// The RemoveStirrup
        /// </summary>
        /// <param name="shapeID">The shapeID<see cref="int"/></param>
        /// <param name="prop">The prop<see cref="IXEP_FreeStirrupProperties"/></param>
        public void RemoveStirrup(int shapeID, IXEP_FreeStirrupProperties prop)
        {
            if (Items.ContainsKey(shapeID))
            {
                // An unknown shapeID is ignored. Removal goes by prop.ID, so prop must not be
                // null.
                Items[shapeID].Items.Remove(prop.ID);
            }
        }
        #endregion
        #region Xml
        /// <summary>
        /// The ReadXmlElement
        /// </summary>
        /// <param name="elemXmlInput">The elemXmlInput<see cref="XElement"/></param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // The shape keys are not read from XML, unlike the per-shape containers, which read
            // their item IDs.
            Items.ReadXmlElementNoId(Resolve, elemXmlInput, c_xmlElemName, Language.FREE_STIRRUPS_MANAGER_ITEMS);
        }

        /// <summary>
        /// The CreateXmlElement
        /// </summary>
        /// <returns>The <see cref="XElement"/></returns>
        public XElement CreateXmlElement()
        {
            return Items.CreateXmlElement(c_xmlElemName);
        }
        #endregion
    }
}
