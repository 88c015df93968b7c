/*
 * Holds one stirrup definition: diameter, spacing, angle, number of cuts, branch distance and
 * orientation, mandrel, material and several flags. The constructor and the XML reader fall back
 * to the same static base values. Clone builds a fresh instance and copies every property across.
 * CreateXmlElement writes eleven attributes. ID, MaxBranchDistanceWidth and IsOpenStirrup are not
 * serialized, and ReadXmlElement resets them to -1, 1.0 and false. Name travels under the
 * attribute called "ID".
 */
using System;
using System.Xml.Linq;
using PrideLor;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.LayoutData.ShearReinf
{
    public class XEP_StirrupData : IXEP_StirrupData
    {
        /// <summary>
        /// These shared defaults are used by both the constructor and ReadXmlElement; s_BaseSpacing
        /// also seeds BranchDistance.
        /// </summary>
        public static readonly double s_BaseDiam = 0.008;
        public static readonly double s_BaseSpacing = 0.1;
        public static readonly double s_BaseAngle = Math.PI / 2;
        public static readonly double s_BaseMandrel = 4;
        /// <summary>
        /// This is the default Name when the "ID" attribute is absent.
        /// </summary>
        public const string c_baseNameID = "S1";
        public const string c_xmlElemName = "Stirrup";
        public const string c_xmlAttStirrupsDiameter = "StirrupsDiameter";
        public const string c_xmlAttSpacing = "Spacing";
        public const string c_xmlAttAngle = "Angle";
        public const string c_xmlAttDetailing = "Detailing";
        public const string c_xmlAttMaterial = "Material";
        public const string c_xmlAttCutsType = "CutsType";
        public const string c_xmlAttBranchDistance = "BranchDistance";
        /// <summary>
        /// This attribute stores the string Name, not the integer ID property.
        /// </summary>
        public const string c_xmlAttID = "ID";
        public const string c_xmlAttMandrel = "Mandrel";
        public const string c_xmlUniformSpacing = "UniformSpacing";
        public const string c_xmlBranchOrientation = "BranchOrientation";

        public XEP_StirrupData()
        {
            MaxBranchDistanceWidth = 1.0;
            ID = -1;
            StirrupsDiameter = s_BaseDiam;
            Spacing = s_BaseSpacing;
            Angle = s_BaseAngle;
            Detailing = false;
            Material = String.Empty;
            CutsType = XEP_eNumberOfCutsType.eTwo;
            // Branch distance starts equal to the base spacing of 0.1.
            BranchDistance = s_BaseSpacing;
            Name = c_baseNameID;
            Mandrel = s_BaseMandrel;
            IsOpenStirrup = false;
            IsUniformSpacing = false;
            BranchOrientation = XEP_eBranchOrientation.eHorizontal;
        }

        /// <summary>
        /// The method always creates a plain XEP_StirrupData, so a derived class must override it
        /// to keep its own type and extra state. The result is returned as object and must be cast
        /// by the caller.
        /// </summary>
        public virtual object Clone()
        {
            XEP_StirrupData tmpData = new XEP_StirrupData();

            tmpData.Name = Name;
            tmpData.ID = ID;
            tmpData.StirrupsDiameter = StirrupsDiameter;
            tmpData.Spacing = Spacing;
            tmpData.Angle = Angle;
            tmpData.Detailing = Detailing;
            tmpData.Material = Material;
            tmpData.CutsType = CutsType;
            tmpData.BranchDistance = BranchDistance;
            tmpData.MaxBranchDistanceWidth = MaxBranchDistanceWidth;
            tmpData.Mandrel = Mandrel;
            tmpData.IsUniformSpacing = IsUniformSpacing;
            tmpData.IsOpenStirrup = IsOpenStirrup;
            tmpData.BranchOrientation = BranchOrientation;

            return tmpData;

        }
        public string Name { get; set; }

        public double StirrupsDiameter { get; set; }

        public double Spacing { get; set; }

        public double Angle { get; set; }

        public bool Detailing { get; set; }

        public string Material { get; set; }

        public XEP_eNumberOfCutsType CutsType { get; set; }

        public double BranchDistance { get; set; }

        public double MaxBranchDistanceWidth { get; set; }

        public double Mandrel { get; set; }

        public bool IsUniformSpacing { get; set; }

        public XEP_eBranchOrientation BranchOrientation { get; set; }

        public int ID { get; set; }

        public Boolean IsOpenStirrup { get; set; }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            // These are reset before the try, so even a failed read leaves ID at -1 and
            // IsOpenStirrup false; neither value is stored in XML.
            ID = -1;
            IsOpenStirrup = false;

            try
            {
                // Here the name check is inside the try, so its exception is rewrapped by the
                // catch as an XML error for "Stirrup".
                XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);

                // This value is forced back to its constructor value on every read, because
                // CreateXmlElement does not write it.
                MaxBranchDistanceWidth = 1.0;
                // Name is read from the "ID" attribute, matching how CreateXmlElement writes it.
                Name = elemXmlInput.GetAttributeValue(c_xmlAttID, c_baseNameID);
                StirrupsDiameter = elemXmlInput.GetAttributeValue(c_xmlAttStirrupsDiameter, s_BaseDiam);
                Spacing = elemXmlInput.GetAttributeValue(c_xmlAttSpacing, s_BaseSpacing);
                Angle = elemXmlInput.GetAttributeValue(c_xmlAttAngle, s_BaseAngle);
                Detailing = elemXmlInput.GetAttributeValue(c_xmlAttDetailing, false);
                Material = elemXmlInput.GetAttributeValue(c_xmlAttMaterial, string.Empty);
                // The enum values fall back to eTwo and eHorizontal, the same as in the
                // constructor, when the attribute is absent.
                CutsType = elemXmlInput.AttributeAsEnum(c_xmlAttCutsType, XEP_eNumberOfCutsType.eTwo);
                BranchDistance = elemXmlInput.GetAttributeValue(c_xmlAttBranchDistance, s_BaseSpacing);
                Mandrel = elemXmlInput.GetAttributeValue(c_xmlAttMandrel, s_BaseMandrel);
                IsUniformSpacing = elemXmlInput.GetAttributeValue(c_xmlUniformSpacing, false);
                BranchOrientation = elemXmlInput.AttributeAsEnum(c_xmlBranchOrientation, XEP_eBranchOrientation.eHorizontal);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }

        public XElement CreateXmlElement()
        {
            // XAttribute formats doubles and bools with XmlConvert, so the text does not depend on
            // culture; enums are written by name.
            XElement tmpXml = new XElement(c_xmlElemName,
                                            new XAttribute(c_xmlAttID, Name),
                                            new XAttribute(c_xmlAttCutsType, CutsType),
                                            new XAttribute(c_xmlAttBranchDistance, BranchDistance),
                                            new XAttribute(c_xmlAttStirrupsDiameter, StirrupsDiameter),
                                            new XAttribute(c_xmlAttSpacing, Spacing),
                                            new XAttribute(c_xmlAttAngle, Angle),
                                            new XAttribute(c_xmlAttDetailing, Detailing),
                                            new XAttribute(c_xmlAttMaterial, Material),
                                            new XAttribute(c_xmlAttMandrel, Mandrel),
                                            new XAttribute(c_xmlUniformSpacing, IsUniformSpacing),
                                            new XAttribute(c_xmlBranchOrientation, BranchOrientation));

            return tmpXml;
        }
    }
}
