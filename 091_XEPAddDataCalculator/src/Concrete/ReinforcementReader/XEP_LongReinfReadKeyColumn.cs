/*
 * Serves as a dictionary key for column longitudinal reinforcement, made of a detailing flag and a
 * bar diameter. Two keys are equal when their flags match and their diameters pass
 * XEP_MathUtils.CompareDouble with tolerance 0.0001. Hashing only the flag puts keys that compare
 * equal into the same bucket, even when their diameters differ slightly.
 */
using System;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using PrideLor.Math;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
  /// <summary>
  /// Class for acting as dictionary key
  /// </summary>
  public class XEP_LongReinfReadKeyColumn : IXEP_LongReinfReadKeyColumn, IEquatable<IXEP_LongReinfReadKeyColumn>
  {
    /// <summary>
    /// A new key starts as non-detailing with zero diameter until the caller sets both properties.
    /// </summary>
    public XEP_LongReinfReadKeyColumn()
    {
      Detailing = false;
      Diameter = 0.0;

    }

    #region properties from IXEP_LongReinfReadKey

    public bool Detailing 
    { 
        get; 
        set; 
    }

    public double Diameter 
    { 
        get; 
        set; 
    }

    #endregion

    #region overrides

    public override bool Equals(Object obj)
    {
      if (obj == null)
      {
        return false;
      }

      // An object of another type becomes null here, and the typed Equals then returns false for
      // it.
      XEP_LongReinfReadKeyColumn keyOther = obj as XEP_LongReinfReadKeyColumn;

      return Equals(keyOther);
    }

    /// <summary>
    /// The hash is built from Detailing only, since Equals compares Diameter within a tolerance.
    /// </summary>
    public override int GetHashCode()
    {
      return Detailing.GetHashCode();
    }


    #endregion

    #region IEquatable

    public bool Equals(IXEP_LongReinfReadKeyColumn other)
    {
      if (other == null)
      {
        return false;
      }

      // Both parts must hold: keys with equal diameters but different detailing flags are separate
      // keys.
      return ((Detailing.Equals(other.Detailing)) &&
             (XEP_MathUtils.CompareDouble(Diameter, other.Diameter, 0.0001)));
    }

    #endregion
  }
}
