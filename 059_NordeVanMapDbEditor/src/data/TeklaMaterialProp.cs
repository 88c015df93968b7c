/*
 * Lets a Tekla material row be edited through plain properties, with getMapObj handing back the
 * wrapped map.
 */
using WELBENEX.Mapping;

#region Using directives

#endregion

namespace NordeVanMapDbEditor.data {
  /// <summary>
  /// Wraps a TeklaMaterialMap; tortetraName reads and writes its esaMaterial field.
  /// </summary>
  public class TeklaMaterialProp {

    private TeklaMaterialMap m_data;

    #region public properties

    public uint id { 
      get { return m_data.id; } 
      set { m_data.id = value; }
    }

    public string tortetraName {
      get { return m_data.esaMaterial; }
      set { m_data.esaMaterial = value; }
    }

    public string teklaName {
      get { return m_data.teklaName; }
      set { m_data.teklaName = value; }
    }
    #endregion


    #region constructors
    public TeklaMaterialProp() {
      // A fresh map is used and no catalog id is set.
      m_data = new TeklaMaterialMap();

    }
    public TeklaMaterialProp (TeklaMaterialMap _material) {
      // No null check is made, so a null map fails on the first property access.
      m_data = _material;
    }
    #endregion

    public TeklaMaterialMap getMapObj() {
      return m_data;
    }
  }
}
