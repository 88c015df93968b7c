#region Using directives


using WELBENEX.Mapping;

#endregion

namespace NordeVanMapDbEditor.data {
  /// <summary>
  /// Wraps an EtabsCrossSection; every property reads and writes the wrapped object directly, and
  /// the tortetra properties map to its esa fields.
  /// </summary>
  public class EtabsCssProp {

    private EtabsCrossSection m_data;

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

    public string etabsName {
      get { return m_data.etabsName; }
      set { m_data.etabsName = value; }
    }

    #endregion


    #region constructors
    public EtabsCssProp() {
      m_data = new EtabsCrossSection();
      // New mappings default to the rolled-profile catalog; wrapped objects keep their own.
      m_data.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
    }

    public EtabsCssProp(EtabsCrossSection _data) {
      m_data = _data;
    }
    #endregion

    public EtabsCrossSection getMapObj() {
      return m_data;
    }
  }
}
