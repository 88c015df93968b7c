/*
 * Tekla counterpart of SdnfCssProp. It exposes a TeklaCrossSection's id, esa catalog item and esa
 * section name as tortetra properties, plus teklaName, and reads and writes the wrapped section
 * directly.
 */
#region Using directives


using WELBENEX.Mapping;

#endregion

namespace NordeVanMapDbEditor.data {
  public class TeklaCssProp {

    private TeklaCrossSection m_data;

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

    public string teklaName {
      get { return m_data.teklaName; }
      set { m_data.teklaName = value; }
    }

    #endregion


    #region constructors
    public TeklaCssProp() {
      // A blank section gets the fixed rolled-profile catalog id so that new rows share one
      // catalog.
      m_data = new TeklaCrossSection();
      m_data.esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1";
    }

    /// <summary>
    /// The given section's catalog id is left unchanged, and null is stored unchecked.
    /// </summary>
    public TeklaCssProp(TeklaCrossSection _data) {
      m_data = _data;
    }
    #endregion

    public TeklaCrossSection getMapObj() {
      return m_data;
    }
  }
}
