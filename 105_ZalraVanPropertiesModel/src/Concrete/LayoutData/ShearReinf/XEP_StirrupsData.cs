/*
 * Keeps the stirrups of a shear layout in a dictionary-based manager whose items are created
 * through an injected resolver. The set is serialized as a "Stirrups" element with one "Stirrup"
 * child per item. IsFourLedge judges the set by the first item's cut count alone. IsUniformSpacing
 * needs every item to carry the flag and is true for an empty set. SetUniformSpacingOn sets that
 * flag on every item.
 */
using System.Linq;
using System.Xml.Linq;
using PrideLor.Extensions;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVanProperties.Model.Concrete.LayoutData.ShearReinf
{
    public class XEP_StirrupsData: XEP_DictionaryManager<IXEP_StirrupData>, IXEP_StirrupsData
    {
        public const string c_xmlElemName = "Stirrups";

        public XEP_StirrupsData(IXEP_Resolver<IXEP_StirrupData> resolver) : base(resolver)
        {
        }

        public bool IsFourLedge()
        {
            if (!Items.Any())
            {
                return false;
            }

            // Only the first entry that Items yields decides the result; the other stirrups are
            // not checked.
            var stirrup = Items.First().Value;

            if (stirrup.CutsType == XEP_eNumberOfCutsType.eFour)
            {
                return true;
            }

            return false;
        }

        public bool IsUniformSpacing()
        {
            if (!Items.Any())
            {
                // An empty set counts as uniform, just as All would give true for no items.
                return true;
            }

            return Items.Values.All(p => p.IsUniformSpacing);
        }

        public void SetUniformSpacingOn()
        {
            foreach (var stirrup in Items.Values)
            {
                stirrup.IsUniformSpacing = true;
            }
        }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Resolve is passed as the factory for each "Stirrup" child, which is read inside a
            // "Stirrups" element.
            Items.ReadXmlElement(Resolve, elemXmlInput, c_xmlElemName, XEP_StirrupData.c_xmlElemName);
        }
        

        public XElement CreateXmlElement()
        {
            return Items.CreateXmlElement(c_xmlElemName);
        }

       
    }
}
