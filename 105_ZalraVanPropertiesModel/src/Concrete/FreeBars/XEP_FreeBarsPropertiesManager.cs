/*
 * Groups free bar properties by shape ID, with one properties collection per key. AddBar creates a
 * shape's group the first time it is needed, then appends a bar carrying the given material and
 * detailing. RemoveBar drops a bar by its ID. XML reading and writing go through the dictionary
 * extension methods under the "FreeBarManager" element.
 */
using System.Xml.Linq;
using PrideLor.Extensions;
using ZalraVanProperties.Model.Abstract.FreeBars;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVanProperties.Model.Concrete.FreeBars
{
    /// <summary>
    /// Manager for free bars properties.
    /// </summary>
    public class XEP_FreeBarsPropertiesManager : XEP_DictionaryManager<IXEP_FreeBarsProperties>,
        IXEP_FreeBarsPropertiesManager
    {
        /// <summary>
        /// XML element name
        /// </summary>
        public const string c_xmlElemName = "FreeBarManager";

        /// <summary>
        /// Free bars properties manager ctor.
        /// </summary>
        /// <param name="resolver">free bars properties resolver</param>
        public XEP_FreeBarsPropertiesManager(IXEP_Resolver<IXEP_FreeBarsProperties> resolver)
            : base(resolver)
        {
        }

        /// <inheritdoc />
        public void AddBar(int shapeID,string material,bool detailing)
        {
            // The first bar added for a shape creates that shape's group.
            if (!this.Items.ContainsKey(shapeID))
            {
                IXEP_FreeBarsProperties freeBars = this.Resolve();
                Items.Add(shapeID, freeBars);
            }

            var newBar = this.Items[shapeID].Resolve();
            newBar.Material = material;
            newBar.Detailing = detailing;
            // Only material and detailing are set here; position and diameter keep whatever the
            // resolved instance starts with.
            this.Items[shapeID].Items.AddCorrectlyWithID(newBar,() => newBar.PrepareName());
        }

        /// <inheritdoc />
        public void RemoveBar(int shapeID, IXEP_FreeBarProperties barProp)
        {
            if (!Items.ContainsKey(shapeID))
            {
                // An unknown shape ID is ignored rather than raising an error.
                return;
            }

            // Removal is keyed by the bar's ID, so any instance carrying that ID removes the
            // stored bar.
            Items[shapeID].Items.Remove(barProp.ID);
        }

        /// <inheritdoc />
        public virtual void ReadXmlElement(XElement elemXmlInput)
        {
            Items.ReadXmlElementNoId(()=>Resolve(), elemXmlInput, c_xmlElemName, XEP_FreeBarsProperties.c_xmlElemName);
        }

        /// <summary>
        /// Create xml(XEP_Prism.Interfaces.IXEP_XmlElemCreator)
        /// </summary>
        /// <returns>OUTPUT对像Xml element</returns>
        public XElement CreateXmlElement()
        {
            return Items.CreateXmlElement(XEP_FreeBarsPropertiesManager.c_xmlElemName);
        }
    }
}
