/*
 * Describes one layer of longitudinal reinforcing bars: its position, bar count and diameter,
 * layer distance, detailing flag, material, and whether it is the first layer. ReadXmlElement and
 * CreateXmlElement use the same attribute names, so an element written by one can be read back by
 * the other. NameID is the label stored in the ID attribute and is separate from the integer ID,
 * which reading resets to -1. The defaults used for missing attributes match the values the
 * constructor sets.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using XEP_DrawFramework.Shared.Infrastructure;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;

namespace ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf
{
  public class XEP_LayerData : IXEP_LayerData, IXEP_XmlElemReader, IXEP_XmlElemCreator
  {
    public const string c_xmlElemName = "Layer";

    /// <summary>
    /// This is the default label. XEP_LayersData overwrites NameID with L1, L2 and so on after
    /// sorting, so a label read from XML is replaced when layers are loaded through that
    /// collection.
    /// </summary>
    public const string c_baseNameID = "L1";

    public const string c_xmlAttID = "ID";
    public const string c_xmlAttPosition = "Position";
    public const string c_xmlAttNumberOfBars = "NumberOfBars";
    public const string c_xmlAttBarDiameter = "BarDiameter";
    public const string c_xmlAttLayerDistance = "LayerDistance";
    public const string c_xmlAttDetailing = "Detailing";
    public const string c_xmlAttMaterial = "Material";
    public const string c_xmlFirstLayer = "FirstLayer";


    public XEP_LayerData()
    {
      ID = -1;

      Position = XEP_eLayerPosition.eNone;
      // Two bars is the default count, both here and when the NumberOfBars attribute is missing.
      NumberOfBars = 2;
      BarDiameter = 0.0;
      LayerDistance = 0.0;
      Detailing = false;
      NameID = c_baseNameID;
      FirstLayer = true;
      Material = string.Empty;
    }

    public string NameID { get; set; }

    public XEP_eLayerPosition Position { get; set; }

    public int NumberOfBars { get; set; }

    public double BarDiameter { get; set; }

    public double LayerDistance { get; set; }

    public bool Detailing { get; set; }

    public string Material { get; set; }

    public bool FirstLayer { get; set; }

    public int ID { get; set; }


    public void ReadXmlElement(XElement elemXmlInput)
    {
      ID = -1;
      try
      {
        // This check runs inside the try. Whatever CheckBool throws is caught below and passed on
        // through XEP_Exceptions.Throw with the Layer error, the same as a failing attribute
        // conversion.
        XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);

        NameID = elemXmlInput.GetAttributeValue(c_xmlAttID, c_baseNameID);
        Position = elemXmlInput.AttributeAsEnum<XEP_eLayerPosition>(c_xmlAttPosition, XEP_eLayerPosition.eNone);
        NumberOfBars = elemXmlInput.GetAttributeValue(c_xmlAttNumberOfBars, 2);
        BarDiameter = elemXmlInput.GetAttributeValue(c_xmlAttBarDiameter, 0.0);
        LayerDistance = elemXmlInput.GetAttributeValue(c_xmlAttLayerDistance, 0.0);
        Detailing = elemXmlInput.GetAttributeValue(c_xmlAttDetailing, false);
        Material = elemXmlInput.GetAttributeValue(c_xmlAttMaterial, string.Empty);
        FirstLayer = elemXmlInput.GetAttributeValue(c_xmlFirstLayer, true);
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
      }
    }

    /// <summary>
    /// Writes every property except the integer ID, which ReadXmlElement never reads either.
    /// </summary>
    public XElement CreateXmlElement()
    {
      XElement elemThis = new XElement(c_xmlElemName,
                                       new XAttribute(c_xmlAttID, NameID),
                                       new XAttribute(c_xmlAttPosition, Position),
                                       new XAttribute(c_xmlAttNumberOfBars, NumberOfBars),
                                       new XAttribute(c_xmlAttBarDiameter, BarDiameter),
                                       new XAttribute(c_xmlAttLayerDistance, LayerDistance),
                                       new XAttribute(c_xmlAttDetailing, Detailing),
                                       new XAttribute(c_xmlAttMaterial, Material),
                                       new XAttribute(c_xmlFirstLayer, FirstLayer));
      return elemThis;
    }
  }
}
