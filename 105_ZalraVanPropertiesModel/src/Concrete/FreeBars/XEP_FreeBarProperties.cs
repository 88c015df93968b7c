using System;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVanProperties.Model.Abstract.FreeBars;
using PrideLor.Xml;
using static ZalraVanProperties.Model.Concrete.FreeBars.XEP_FreeBarsProperties;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ZalraVanProperties.Model.Infrastructure;
using XEP_DrawFramework.Shared.Infrastructure;
using PrideLor.Math;
using PrideLor.SharedConcrete;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.FreeBars
{
    /// <summary>
    /// Properties for free bar.
    /// </summary>
    public class XEP_FreeBarProperties : XEP_IHaveNameID,
        IXEP_FreeBarProperties
    {
        /// <summary>
        /// XML element name
        /// </summary>
        public const string c_xmlElemName = "FreeBar";

        /// <summary>
        /// Horizontal position of the bar
        /// </summary>
        public const string c_xmlAttPositionY = "PositionY";

        /// <summary>
        /// Vertical position of the bar
        /// </summary>
        public const string c_xmlAttPositionZ = "PositionZ";

        /// <summary>
        /// Diameter of the bar
        /// </summary>
        public const string c_xmlAttBarDiameter = "BarDiameter";

        /// <summary>
        /// Detailing of bar
        /// </summary>
        public const string c_xmlAttDetailing = "Detailing";

        /// <summary>
        /// Reinforcement bar material
        /// </summary>
        public const string c_xmlAttMaterial = "Material";

        /// <summary>
        /// Model resolver
        /// </summary>
        private readonly IXEP_Resolver<IXEP_FreeBar> m_resolver;

        /// <summary>
        /// Free bar properties ctor.
        /// </summary>
        /// <param name="resolver">resolving model free bar</param>
        public XEP_FreeBarProperties(
            IXEP_Resolver<IXEP_FreeBar> resolver)
        {
            // New bars start at position 0,0 with no detailing and no material. The 0.008 diameter
            // matches the fallback ReadXmlElement uses when the attribute is missing, so new and
            // loaded bars agree.
            PositionY = 0;
            PositionZ = 0;
            BarDiameter = 0.008;
            Detailing = false;
            this.Material = string.Empty;
            this.m_resolver = resolver;
        }

        /// <summary>
        /// y - coordinate (actual cross - section layout 
        /// top - left corner is the base point, horizontal axis going right, vertical axis going down)
        /// </summary>
        public double PositionY { get; set; }

        /// <summary>
        /// z - coordinate (actual cross - section layout 
        /// top - left corner is the base point, horizontal axis going right, vertical axis going down)
        /// </summary>
        public double PositionZ { get; set; }

        /// <summary>
        /// Diameter of the bar
        /// </summary>
        public double BarDiameter { get; set; }

        /// <summary>
        /// Detailing of bar on / off
        /// </summary>
        public bool Detailing { get; set; }

        /// <summary>
        /// Reinforcement bar material
        /// </summary>
        public string Material { get; set; }

        /// <summary>
        /// Create single bar for section model.
        /// </summary>
        /// <returns>Free bar for section model</returns>
        public IXEP_FreeBar CreateModel4Draw()
        {
            // A new model object is resolved on every call, so changing the returned bar never
            // changes these properties.
            IXEP_FreeBar ret = this.m_resolver.Resolve();
            ret.ID = this.ID;
            ret.Name = this.Name;

            // Free bars built here always get owner shape 0.
            ret.OwnerShapeID = 0;
            ret.Y = this.PositionY;
            ret.Z = this.PositionZ;
            ret.Diameter = this.BarDiameter;
            // The area is computed from the diameter on each call and never stored, so it cannot
            // fall out of step with BarDiameter.
            ret.Area = XEP_MathUtils.BarArea(this.BarDiameter);
            ret.MaterialName = this.Material;
            ret.DetailingType = this.Detailing ? XEP_eDetailingTypeBars.eYes : XEP_eDetailingTypeBars.eNo;
            return ret;
        }

        /// <inheritdoc />
        public void PrepareName()
        {
            // The name follows the current ID, e.g. ID 3 gives "B3". Call this again whenever the
            // ID changes, or the name keeps the old number.
            Name = $"B{ID}";
        }

        /// <summary>
        /// Read xml (XEP_Prism.Interfaces.IXEP_XmlElemReader)
        /// </summary>
        /// <param name="elemXmlInput">INPUT对像Xml element</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // A null element, or one not named "FreeBar", raises ArgumentException before any
            // property is touched.
            XEP_Exceptions.CheckBool<ArgumentException>((elemXmlInput == null) || (elemXmlInput.Name != c_xmlElemName));

            try
            {
                // Base attributes are read before the bar's own attributes.
                this.BaseReadAttributes(elemXmlInput);

                // Each missing attribute falls back to the same default the constructor uses, so a
                // partial element still gives a usable bar.
                this.PositionY = elemXmlInput.GetAttributeValue(c_xmlAttPositionY, default(double));
                this.PositionZ = elemXmlInput.GetAttributeValue(c_xmlAttPositionZ, default(double));
                this.BarDiameter = elemXmlInput.GetAttributeValue(c_xmlAttBarDiameter, 0.008);
                this.Detailing = elemXmlInput.GetAttributeValue(c_xmlAttDetailing, default(bool));
                this.Material = elemXmlInput.GetAttributeValue(c_xmlAttMaterial, string.Empty);
            }
            catch (Exception e)
            {
                // Any failure while reading is raised again as ArgumentException with the element
                // name, so callers handle only one exception type.
                XEP_Exceptions.Throw<ArgumentException>(e.CreateXmlError(c_xmlElemName));
            }
        }

        /// <summary>
        /// Create xml(XEP_Prism.Interfaces.IXEP_XmlElemCreator)
        /// </summary>
        /// <returns>OUTPUT对像Xml element</returns>
        public XElement CreateXmlElement()
        {
            // Writes the five attributes and the base attributes that ReadXmlElement reads back.
            var elemRet = new XElement(c_xmlElemName,
                                       new XAttribute(c_xmlAttPositionY, PositionY.ToString()),
                                       new XAttribute(c_xmlAttPositionZ, PositionZ.ToString()),
                                       new XAttribute(c_xmlAttBarDiameter, BarDiameter.ToString()),
                                       new XAttribute(c_xmlAttDetailing, Detailing),
                                       new XAttribute(c_xmlAttMaterial, Material)
                                       );
            this.BaseCreateAttributes(elemRet);
            return elemRet;
        }
    }
}
