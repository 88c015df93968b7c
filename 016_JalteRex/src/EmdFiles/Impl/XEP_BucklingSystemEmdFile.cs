/*
 * Reads a buckling-system document into one data object per call. GetBucklingSystemData checks the
 * root's Code attribute, then passes the "yy" and "zz" elements to FillOneDirectionSpans and the
 * optional "def_y" and "def_z" elements to FillDeflectionSpans. Both fill methods turn every
 * "Span" child into one record, in document order. Each scalar is read from the "NoNameAttribut"
 * attribute of a named child element, and a missing child element yields 0 or false, so sparse
 * spans still load. The class keeps no state of its own beyond the DocumentRoot supplied by its
 * base.
 */
namespace JalteRex.EmdFiles.Impl
{
  using System;
  using System.Collections.Generic;
  using JalteRex.EmdData.Impl;
  using JalteRex.EmdData.Interface;
  using JalteRex.EmdFiles.Interface;
  using JalteRex.General.Interface;

  internal class XEP_BucklingSystemEmdFile : XEP_BaseEmdFile, IXEP_BucklingSystemEmdFile
  {
    /// <summary>
    /// The name passed to the base ties this reader to the "BucklingSystem" document.
    /// </summary>
    public XEP_BucklingSystemEmdFile() : base("BucklingSystem")
    {
    }

    /// <summary>
    /// Fills the result only when Code equals "EC_2G". Any other value returns a new data object
    /// with nothing assigned here, so the return value never carries the code that was rejected.
    /// </summary>
    public IXEP_EmdBucklingSystemData GetBucklingSystemData()
    {
      var codeAttr = DocumentRoot.GetAttribute("Code");
      string i_codeAttr = codeAttr.Value;
      // Code=EC_2G
      if (i_codeAttr == "EC_2G")
      {
        IXEP_EmdBucklingSystemData i_BSDataInstance = new XEP_EmdBucklingSystemData();

        var yyElem = GetElementNull(DocumentRoot, "yy");
        var zzElem = GetElementNull(DocumentRoot, "zz");

        // Each list has one entry per Span element of that direction, so a "yy" element with three
        // Span children gives three entries in propYY.
        List<oneDirectionProperties> yyDirectionProperties = FillOneDirectionSpans(yyElem);
        List<oneDirectionProperties> zzDirectionProperties = FillOneDirectionSpans(zzElem);


        i_BSDataInstance.propYY = yyDirectionProperties;
        i_BSDataInstance.propZZ = zzDirectionProperties;

        //vertical def.
        var defYElem = GetElementNull(DocumentRoot, "def_y");
        var defZElem = GetElementNull(DocumentRoot, "def_z");

        // Deflection data is optional. When "def_y" or "def_z" is absent, the matching property is
        // left as the new data object set it.
        if (defYElem != null)
          i_BSDataInstance.propDefY = FillDeflectionSpans(defYElem);
        if (defZElem != null)
          i_BSDataInstance.propDefZ = FillDeflectionSpans(defZElem);

        return i_BSDataInstance;
      }
      else return new XEP_EmdBucklingSystemData();
    }


    /// <summary>
    /// Example: a Span whose only children are an L element with NoNameAttribut "5.0" and no
    /// EndForcesArray gives L = 5.0. StartSection, EndSection, H, m and beta are 0, braced and
    /// IsCantilever are false, and listForces is empty.
    /// </summary>
    public List<oneDirectionProperties> FillOneDirectionSpans(IXEP_EmdElement elem)
    {
      List<oneDirectionProperties> o_oneDirection = new List<oneDirectionProperties>();
      var spanElemsCollection = GetElements(elem, "Span");
      foreach (var childElements in spanElemsCollection)
      {
        var startSectionElem = GetElementNull(childElements, "StartSection");
        var endSectionElem = GetElementNull(childElements, "EndSection");
        var LElem = GetElementNull(childElements, "L");
        var HElem = GetElementNull(childElements, "H");
        var MElem = GetElementNull(childElements, "m");
        var betaElem = GetElementNull(childElements, "beta");
        var bracedElem = GetElementNull(childElements, "braced");
        var isCantileverElem = GetElementNull(childElements, "IsCantilever");

        // Every EndForcesArray child of the span is collected, not only the first, and each one
        // becomes a separate forcesData entry.
        var forcesElem = GetElements(childElements, "EndForcesArray");


        oneDirectionProperties i_properties = new oneDirectionProperties()
        {
          StartSection = startSectionElem != null ? startSectionElem.GetAttribute("NoNameAttribut").GetIntValue() : 0,
          EndSection = endSectionElem != null ? endSectionElem.GetAttribute("NoNameAttribut").GetIntValue() : 0,
          L = LElem != null ? LElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          H = HElem != null ? HElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          m = MElem != null ? MElem.GetAttribute("NoNameAttribut").GetIntValue() : 0,
          beta = betaElem != null ? betaElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          braced = bracedElem != null ? bracedElem.GetAttribute("NoNameAttribut").GetBoolValue() : false,
          IsCantilever = isCantileverElem != null ? isCantileverElem.GetAttribute("NoNameAttribut").GetBoolValue() : false
        };

        // listForces is assigned an empty list before the loop, so it is never null, even for a
        // span without end forces.
        i_properties.listForces = new List<forcesData>();
        foreach (var forcesR in forcesElem)
        {
          // Unlike the span scalars, ID, M1 and M2 are read straight from attributes of the
          // EndForcesArray element itself rather than from child elements.
          int i_ID = forcesR.GetAttribute("ID").GetIntValue();
          double i_M1 = forcesR.GetAttribute("M1").GetDoubleValue();
          double i_M2 = forcesR.GetAttribute("M2").GetDoubleValue();

          forcesData i_forcesInstance = new forcesData()
          {
            ID = i_ID,
            M1 = i_M1,
            M2 = i_M2
          };
          i_properties.listForces.Add(i_forcesInstance);
        }
        // Each span is added only after its force list is complete, so callers never see a partly
        // filled entry.
        o_oneDirection.Add(i_properties);
      }
      return o_oneDirection;
    }

    /// <summary>
    /// Reads, for each Span, the length, the three limits wlim_char, wlim_freq and wlim_qp, the
    /// camber settings and the cantilever flags for the beginning and end. It uses the same rule as
    /// FillOneDirectionSpans: a missing child element becomes 0 or false.
    /// </summary>
    public List<deflectionDirectionProperties> FillDeflectionSpans(IXEP_EmdElement dirElem)
    {
      List<deflectionDirectionProperties> o_oneDirection = new List<deflectionDirectionProperties>();
      var spanElemsCollection = GetElements(dirElem, "Span");
      foreach (var childElements in spanElemsCollection)
      {
        var LElem = GetElementNull(childElements, "L");
        var wlimCharElem = GetElementNull(childElements, "wlim_char");
        var wlimFreqElem = GetElementNull(childElements, "wlim_freq");
        var wlimQpElem = GetElementNull(childElements, "wlim_qp");

        // camber_definition, camber_limit and camber_shape are read as integers, while the
        // remaining camber values are read as doubles.
        var camberDefinitionElem = GetElementNull(childElements, "camber_definition");
        var camberLimitElem = GetElementNull(childElements, "camber_limit");
        var camberShapeElem = GetElementNull(childElements, "camber_shape");
        var minCamberElem = GetElementNull(childElements, "min_camber");
        var maxCamberElem = GetElementNull(childElements, "max_camber");
        var roundingCamberElem = GetElementNull(childElements, "rounding_camber");
        var maxCamberPctElem = GetElementNull(childElements, "max_camber_pct");
        var camberValueLElem = GetElementNull(childElements, "camber_value_L");
        var camberValueElem = GetElementNull(childElements, "camber_value");

        var isCantileverBeginElem = GetElementNull(childElements, "IsCantileverBegin");
        var isCantileverEndElem = GetElementNull(childElements, "IsCantileverEnd");

        deflectionDirectionProperties i_pDefProperties = new deflectionDirectionProperties()
        {
          L = LElem != null ? LElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          WlimChar = wlimCharElem != null ? wlimCharElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          WlimFreq = wlimFreqElem != null ? wlimFreqElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          WlimQp = wlimQpElem != null ? wlimQpElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,

          CamberDefinition = camberDefinitionElem != null ? camberDefinitionElem.GetAttribute("NoNameAttribut").GetIntValue() : 0,
          CamberLimit = camberLimitElem != null ? camberLimitElem.GetAttribute("NoNameAttribut").GetIntValue() : 0,
          CamberShape = camberShapeElem != null ? camberShapeElem.GetAttribute("NoNameAttribut").GetIntValue() : 0,

          MinCamber = minCamberElem != null ? minCamberElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          MaxCamber = maxCamberElem != null ? maxCamberElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,

          RoundingCamber = roundingCamberElem != null ? roundingCamberElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          MaxCamberPct = maxCamberPctElem != null ? maxCamberPctElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          CamberValueL = camberValueLElem != null ? camberValueLElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,
          CamberValue = camberValueElem != null ? camberValueElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0,

          IsCantileverBegin = isCantileverBeginElem != null ? isCantileverBeginElem.GetAttribute("NoNameAttribut").GetBoolValue() : false,
          IsCantileverEnd = isCantileverEndElem != null ? isCantileverEndElem.GetAttribute("NoNameAttribut").GetBoolValue() : false,
        };

        // Spans are appended in document order, so list index i matches the i-th Span element of
        // the direction.
        o_oneDirection.Add(i_pDefProperties);
      }
      return o_oneDirection;
    }
  }
}
