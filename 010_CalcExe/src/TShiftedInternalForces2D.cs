/*
 * Carries six single-precision values, the max and min of mx, my and mxy, on top of the shared ID,
 * Results and sub-combination data. Lookups through the indexer, TryGetValue, GetProperty and
 * SetProperty match the exact, case-sensitive field name and fall back to the SubCombi dictionary
 * for any other name. The stream layout is the base part followed by the six values in declaration
 * order. The stream constructor and SaveToStream must keep that order matched, or a reload mixes
 * up the values.
 */
using Equations4;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace CalcExe
{
  public class TShiftedInternalForces2D : TShiftedInternalForces
  {
    public Single mx_max;
    public Single mx_min;
    public Single my_max;
    public Single my_min;
    public Single mxy_max;
    public Single mxy_min;

    /// <summary>
    /// Builds a standalone instance with SubCombi null and Results not yet created.
    /// </summary>
    public TShiftedInternalForces2D(Int32 _ID, Single _mx_max, Single _mx_min, Single _my_max, Single _my_min, Single _mxy_max, Single _mxy_min) : base()
    {
      ID = _ID;
      mx_max = _mx_max;
      mx_min = _mx_min;
      my_max = _my_max;
      my_min = _my_min;
      mxy_max = _mxy_max;
      mxy_min = _mxy_min;
    }

    /// <summary>
    /// By the time these reads run, the base constructor has consumed ID, Results and the
    /// sub-combinations.
    /// </summary>
    public TShiftedInternalForces2D(BinaryReader BR, TDataCache DataCache, TMember Member) : base(BR, DataCache, Member)
    {
      mx_max = BR.ReadSingle();
      mx_min = BR.ReadSingle();
      my_max = BR.ReadSingle();
      my_min = BR.ReadSingle();
      mxy_max = BR.ReadSingle();
      mxy_min = BR.ReadSingle();
    }

    /// <summary>
    /// A null context is passed in both directions, so indexing is the same as calling GetProperty
    /// or SetProperty.
    /// </summary>
    public override Object this[String Key]
    {
      get { return GetProperty(null, Key); }
      set { SetProperty(null, Key, value); }
    }

    /// <summary>
    /// ID is reported as present here even though GetContent omits it and SetProperty refuses it.
    /// </summary>
    public override bool ContainsKey(String Key)
    {
      return ((Key == "ID")
            || (Key == "mx_max") || (Key == "mx_min") 
            || (Key == "my_max") || (Key == "my_min") 
            || (Key == "mxy_max") || (Key == "mxy_min") 
              || ((SubCombi != null) && (SubCombi.ContainsKey(Key))));
    }

    /// <summary>
    /// When SubCombi is null, any name other than ID and the six fields gives false with a null
    /// Value.
    /// </summary>
    public override bool TryGetValue(String Key, out object Value)
    {
      switch (Key)
      {
        case "ID": Value = ID; return true;
        case "mx_max": Value = mx_max; return true;
        case "mx_min": Value = mx_min; return true;
        case "my_max": Value = my_max; return true;
        case "my_min": Value = my_min; return true;
        case "mxy_max": Value = mxy_max; return true;
        case "mxy_min": Value = mxy_min; return true;
        default:
          if (SubCombi != null)
          {
            bool Result = SubCombi.TryGetValue(Key, out var V);
            Value = V;
            return Result;
          }
          Value = null; return false;
      }
    }

    /// <summary>
    /// Returns the boxed float for a field, or a sub-combination by name; any other name throws.
    /// </summary>
    public override Object GetProperty(Equations4.TContext Context, String PropName)
    {
      switch (PropName)
      {
        case "ID": return ID;
        case "mx_max": return mx_max;
        case "mx_min": return mx_min;
        case "my_max": return my_max;
        case "my_min": return my_min;
        case "mxy_max": return mxy_max;
        case "mxy_min": return mxy_min;
        default:
          if ((SubCombi != null) && (SubCombi.TryGetValue(PropName, out TShiftedInternalForces SubC)))
            return SubC;
          else
            throw (new Exception(@"ShiftedInternalForces2D doesn't contain property '" + PropName + @"'"));
      }
    }

    /// <summary>
    /// Field values go through Convert.ToSingle, so a double loses precision beyond float range. ID
    /// falls to the default branch and is not settable. Only an existing sub-combination can be
    /// replaced, and only by a TShiftedInternalForces2D; a new name or another type throws.
    /// </summary>
    public override void SetProperty(TContext Context, string PropName, object value)
    {
      switch (PropName)
      {
        case "mx_max": mx_max = Convert.ToSingle(value); break;
        case "mx_min": mx_min = Convert.ToSingle(value); break;
        case "my_max": my_max = Convert.ToSingle(value); break;
        case "my_min": my_min = Convert.ToSingle(value); break;
        case "mxy_max": mxy_max = Convert.ToSingle(value); break;
        case "mxy_min": mxy_min = Convert.ToSingle(value); break;
        default:
          if ((SubCombi != null) && (SubCombi.ContainsKey(PropName) && (value is TShiftedInternalForces2D)))
            SubCombi[PropName] = value as TShiftedInternalForces;
          else
            throw (new Exception(@"ShiftedInternalForces2D doesn't contain property '" + PropName + @"'"));
          break;
      }
    }

    /// <summary>
    /// Yields the six fields, then any sub-combinations by name, but not ID.
    /// </summary>
    public override IEnumerable<KeyValuePair<string, Object>> GetContent()
    {
      yield return new KeyValuePair<String, Object>("mx_max", mx_max);
      yield return new KeyValuePair<String, Object>("mx_min", mx_min);
      yield return new KeyValuePair<String, Object>("my_max", my_max);
      yield return new KeyValuePair<String, Object>("my_min", my_min);
      yield return new KeyValuePair<String, Object>("mxy_max", mxy_max);
      yield return new KeyValuePair<String, Object>("mxy_min", mxy_min);
      if (SubCombi != null)
        foreach (KeyValuePair<String, TShiftedInternalForces> KVP in SubCombi)
          yield return new KeyValuePair<String, Object>(KVP.Key, KVP.Value);
    }

    /// <summary>
    /// The field order after base.SaveToStream must match the reads in the stream constructor.
    /// </summary>
    public override void SaveToStream(BinaryWriter BW)
    {
      base.SaveToStream(BW);
      BW.Write(mx_max);
      BW.Write(mx_min);
      BW.Write(my_max);
      BW.Write(my_min);
      BW.Write(mxy_max);
      BW.Write(mxy_min);
    }

    /// <summary>
    /// Uses CF.DoubleToStr with 2 as the second argument for each field; sub-combinations are left
    /// out.
    /// </summary>
    public override string ToString()
    {
      return "{ ID=" + ID.ToString() + "; mx_max=" + CF.DoubleToStr(mx_max, 2)
          + ", mx_min=" + CF.DoubleToStr(mx_min, 2) + ", my_max=" + CF.DoubleToStr(my_max, 2)
          + ", my_min=" + CF.DoubleToStr(my_min, 2) + ", mxy_max=" + CF.DoubleToStr(mxy_max, 2) + ", mxy_min=" + CF.DoubleToStr(mxy_min, 2) + " }";
    }
  }
}
