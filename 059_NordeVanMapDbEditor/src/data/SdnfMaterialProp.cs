/*
 * Lets a material row be edited through plain properties. Every set lands on the wrapped map,
 * which getMapObj returns.
 */
#region Using directives


using WELBENEX.Mapping;

#endregion

namespace NordeVanMapDbEditor.data {
  /// <summary>
  /// Wraps an SdnfMaterialMap; tortetraName reads and writes its esaMaterial field.
  /// </summary>
  public class SdnfMaterialProp {

    private SdnfMaterialMap m_data;

    #region public properties

    public uint id { 
      get { return m_data.id; } 
      set { m_data.id = value; }
    }

    public string tortetraName {
      get { return m_data.esaMaterial; }
      set { m_data.esaMaterial = value; }
    }

    public string sdnfName {
      get { return m_data.sdnfName; }
      set { m_data.sdnfName = value; }
    }
    #endregion


    #region constructors
    /// <summary>
    /// Starts from a fresh SdnfMaterialMap with its default field values. No catalog id is set,
    /// unlike the cross-section adapters.
    /// </summary>
    public SdnfMaterialProp() {
      m_data = new SdnfMaterialMap();

    }
    /// <summary>
    /// No null check is made, so a null map fails on the first property access.
    /// </summary>
    public SdnfMaterialProp (SdnfMaterialMap _material) {
      m_data = _material;
    }
    #endregion

    public SdnfMaterialMap getMapObj() {
      return m_data;
    }
  }
}
