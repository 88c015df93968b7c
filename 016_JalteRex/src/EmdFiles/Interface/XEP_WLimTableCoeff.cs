namespace JalteRex.EmdFiles.Interface
{
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Coefficient of the w_lim table.
  /// </summary>
  internal class XEP_WLimTableCoeff : IXEP_WLimTableCoeff
  {

    ///<summary>
    /// Constructor.
    ///</summary>
    public XEP_WLimTableCoeff()
    {
      // All three values start at zero, so a coefficient that is never filled reads as a point at
      // the origin with value 0.
      X = 0;
      Y = 0;
      value = 0;
    }

    /// <summary>
    /// X coordinate.
    /// </summary>
    public double X { get; set; }

    /// <summary>
    /// Y coordinate.
    /// </summary>
    public double Y { get; set; }

    /// <summary>
    /// Coeff value.
    /// </summary>
    public double value { get; set; }
  }
}
