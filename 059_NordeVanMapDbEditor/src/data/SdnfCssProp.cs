/*
 * Adapter over an SdnfCrossSection that exposes its id, esa catalog item and esa section name
 * under tortetra names, plus its SDNF name. Every get and set goes straight to the wrapped object,
 * which getMapObj returns.
 */
#region Using directives


using WELBENEX.Mapping;

#endregion

namespace NordeVanMapDbEditor.data {
  public class SdnfCssProp {

    private SdnfCrossSection m_data;

    #region public properties

    public uint id {
      get { return m_data.id; }
      set { m_data.id = value; }
    }

    public int tortetraCatalogItem {
      get { return m_data.esaCatalogItem; }
      set { m_data.esaCatalogItem = value; }
    }

    public string tortetraSectionName {
      get { return m_data.esaSectionName; }
      set { m_data.esaSectionName = value; }
    }

    public string sdnfName {
      get { return m_data.sdnfName; }
      set { m_data.sdnfName = value; }
    }

    #endregion


    #region constructors
    /// <summary>
    /// A new row starts with the fixed rolled-profile catalog id.
    /// </summary>
    public SdnfCssProp() {
      m_data = new SdnfCrossSection();
      m_data.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
    }

    /// <summary>
    /// The wrapped section keeps its own catalog id and is stored without a null check.
    /// </summary>
    public SdnfCssProp(SdnfCrossSection _data) {
      m_data = _data;
    }
    #endregion

    public SdnfCrossSection getMapObj() {
      return m_data;
    }
  }
}
