using System;
namespace WELBENEX.Geometry {
  /// <summary>
  /// Named user coordinate system that wraps its own copy of an LCS.
  /// </summary>
  [System.SerializableAttribute()]
  public sealed class UCS {
    #region Property

    public const string DEFAULT_NAME_PREFIX = "UCS_";
    string m_name;
    Export.UcsType m_type;
    LCS m_lcs = new LCS();
    
    #endregion Property

    #region Constructor
    public UCS() 
    {}

    public UCS(string _name) {
      m_name = _name;
    }
    public UCS(string _name, LCS _lcs) {
      m_name = _name;
      // The LCS is copied, so later changes to the caller's LCS do not affect this UCS.
      m_lcs = new LCS(_lcs);
    }
    public UCS(string _name, LCS _lcs, Export.UcsType _type) {
      m_name = _name;
      m_lcs = new LCS(_lcs);
      m_type = _type;
    }

    public UCS(LCS _lcs) {
      m_lcs = new LCS(_lcs);
    }
    public UCS(LCS _lcs, Export.UcsType _type) {
      m_lcs = new LCS(_lcs);
      m_type = _type;
    }
    #endregion Constructor

    #region Function
        /// <summary>
    /// Switches all axes.
    /// From XYZ to YZX.
    /// </summary>
    public void switchXYZtoYZX() {
      m_lcs.switchXYZtoYZX();
    }
    /// <summary>
    /// Switches all axes.
    /// From XYZ to ZXY.
    /// </summary>
    public void switchXYZtoZXY() {
      m_lcs.switchXYZtoZXY();
    }
    /// <summary>
    /// Switches the Y and Z axes.
    /// From XYZ to XZY.
    /// </summary>
    public void switchXYZtoXZY() {
      m_lcs.switchXYZtoXZY();
    }
    /// <summary>
    /// Return each coordinate of points the same.
    /// </summary>
    /// <param name="_ucs">tested UCS coordinate system</param>
    /// <returns>if Z axes are same, and translate vector</returns>
    public bool isSameXY(UCS _ucs) {
      // Delegates to LCS.isSameXY: the Z axes must be parallel and the origins must lie in one
      // common XY plane.
      return m_lcs.isSameXY(_ucs.m_lcs);
    }
    #endregion Function

    #region GetSet

    public string name {
      get { return m_name; }
      set { m_name = value; }
    }

    /// <summary>
    /// Reads and writes the origin of the wrapped LCS directly.
    /// </summary>
    public Point orign
    {
      get { return m_lcs.origin; }
      set { m_lcs.origin = value; }
    }
    public Export.UcsType type {
      get { return m_type; }
    }

    /// <summary>
    /// Returns the live matrix, so changes through its setter change this UCS.
    /// </summary>
    public Matrix axes {
      get { return m_lcs.axes; }
    }
    /// <summary>
    /// The axis getters return new Vectors built from copies of the rows.
    /// </summary>
    public Vector axesX {
      get { return new Vector(m_lcs.axes[0]); }
    }
    public Vector axesY {
      get { return new Vector(m_lcs.axes[1]); }
    }
    public Vector axesZ {
      get { return new Vector(m_lcs.axes[2]); }
    }
    public double rotationXAxes {
      get {
        return 0;
      }
    }

    public double rotationYAxes {
      get {
        return 0;
      }
    }

    public double rotationZAxes {
      get {
        return 0;
      }
    }
    #endregion Get/Set
  }
}
