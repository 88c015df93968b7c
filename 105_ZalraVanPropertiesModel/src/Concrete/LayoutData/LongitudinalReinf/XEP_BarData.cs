/*
 * Holds one longitudinal bar's Y and Z position, diameter, detailing flag and material, and fills
 * them from a "Bar" XML element. The constructor and the reader both rely on LoadDefault, so an
 * instance always has a full set of values. Each attribute missing from a valid element gets the
 * same default that LoadDefault uses. Any exception raised while reading is rethrown as an
 * ArgumentException carrying an XML error built for the "Bar" element name.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;

namespace ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf
{
    public class XEP_BarData : IXEP_BarData
    {
        public const string c_xmlElemName = "Bar";
        public const string c_xmlAttPositionY = "PositionY";
        public const string c_xmlAttPositionZ = "PositionZ";
        public const string c_xmlAttBarDiameter = "BarDiameter";
        public const string c_xmlAttDetailing = "Detailing";
        public const string c_xmlAttMaterial = "Material";

        public XEP_BarData()
        {
            LoadDefault();
        }

        public double PositionY { get; set; }

        public double PositionZ { get; set; }

        public double BarDiameter { get; set; }

        public bool Detailing { get; set; }

        public string Material { get; set; }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            try
            {
                // A null or differently named element does not throw here; the bar is reset to
                // defaults instead.
                if (elemXmlInput == null || elemXmlInput.Name != c_xmlElemName)
                {
                    LoadDefault();
                    return;
                }

                PositionY = elemXmlInput.GetAttributeValue(c_xmlAttPositionY, 0.0);
                PositionZ = elemXmlInput.GetAttributeValue(c_xmlAttPositionZ, 0.0);
                // The fallback diameter of 0.008 must stay equal to the one in LoadDefault, or a
                // missing attribute and a missing element would give different bars.
                BarDiameter = elemXmlInput.GetAttributeValue(c_xmlAttBarDiameter, 0.008);
                Detailing = elemXmlInput.GetAttributeValue(c_xmlAttDetailing, false);
                Material = elemXmlInput.GetAttributeValue(c_xmlAttMaterial, String.Empty);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }

        /// <summary>
        /// Shared by the constructor and ReadXmlElement.
        /// </summary>
        private void LoadDefault()
        {
            PositionY = 0.0;
            PositionZ = 0.0;
            BarDiameter = 0.008;
            Detailing = false;
            Material = String.Empty;
        }
    }
}
