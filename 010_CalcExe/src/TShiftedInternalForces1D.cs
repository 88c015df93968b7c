/*
 * Carries six single-precision components, N, Vy, Vz, Mx, My and Mz, on top of the shared ID,
 * Results and sub-combination data. The indexer, TryGetValue, GetProperty and SetProperty all
 * switch on the exact, case-sensitive key and fall back to the SubCombi dictionary for any other
 * name. On a stream the base part comes first, followed by the six components in declaration
 * order, which the stream constructor reads back in the same order.
 */
using Equations4;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace CalcExe
{
  public class TShiftedInternalForces1D : TShiftedInternalForces
  {
    public Single N;
    public Single Vy;
    public Single Vz;
    public Single Mx;
    public Single My;
    public Single Mz;

    /// <summary>
    /// Builds a standalone instance with SubCombi null and Results not yet created.
    /// </summary>
    public TShiftedInternalForces1D(Int32 _ID, Single _N, Single _Vy, Single _Vz, Single _Mx, Single _My, Single _Mz) : base()
    {
      ID = _ID;
      N = _N;
      Vy = _Vy;
      Vz = _Vz;
      Mx = _Mx;
      My = _My;
      Mz = _Mz;
    }

    /// <summary>
    /// The base constructor has already read ID, Results and the sub-combinations before these six
    /// reads run.
    /// </summary>
    public TShiftedInternalForces1D(BinaryReader BR, TDataCache DataCache, TMember Member) : base(BR, DataCache, Member)
    {
      N = BR.ReadSingle();
      Vy = BR.ReadSingle();
      Vz = BR.ReadSingle();
      Mx = BR.ReadSingle();
      My = BR.ReadSingle();
      Mz = BR.ReadSingle();
    }

    /// <summary>
    /// Both directions pass a null context, so the indexer behaves exactly like GetProperty and
    /// SetProperty.
    /// </summary>
    public override Object this[String Key]
    {
      get { return GetProperty(null, Key); }
      set { SetProperty(null, Key, value); }
    }

    /// <summary>
    /// ID counts as a key here, although GetContent leaves it out and SetProperty does not accept
    /// it.
    /// </summary>
    public override bool ContainsKey(String Key)
    {
      return ((Key == "ID") 
            || (Key == "N") || (Key == "Vy") || (Key == "Vz")
            || (Key == "Mx") || (Key == "My") || (Key == "Mz") 
              || ((SubCombi != null) && (SubCombi.ContainsKey(Key))) );
    }

    /// <summary>
    /// An unknown key with no sub-combinations sets Value to null and returns false instead of
    /// throwing.
    /// </summary>
    public override bool TryGetValue(String Key, out object Value)
    {
      switch (Key)
      {
        case "ID": Value = ID; return true;
        case "N": Value = N; return true;
        case "Vy": Value = Vy; return true;
        case "Vz": Value = Vz; return true;
        case "Mx": Value = Mx; return true;
        case "My": Value = My; return true;
        case "Mz": Value = Mz; return true;
        default:
          if (SubCombi != null)
          {
            bool Result = SubCombi.TryGetValue(Key, out var V);
            Value = V;
            return Result;
          }
          else
          {
            Value = null;
            return false;
          }
      }
    }

    /// <summary>
    /// A name that is neither a component nor an existing sub-combination throws instead of
    /// returning null.
    /// </summary>
    public override Object GetProperty(Equations4.TContext Context, String PropName)
    {
      switch (PropName)
      {
        case "ID": return ID;
        case "N": return N;
        case "Vy": return Vy;
        case "Vz": return Vz;
        case "Mx": return Mx;
        case "My": return My;
        case "Mz": return Mz;
        default:
          if ((SubCombi != null) && (SubCombi.TryGetValue(PropName, out TShiftedInternalForces SubC)))
            return SubC;
          else
            throw (new Exception(@"ShiftedInternalForces1D doesn't contain property '" + PropName + @"'"));
      }
    }

    /// <summary>
    /// Values pass through Convert.ToSingle, so a double such as 1.23456789 is narrowed to float
    /// precision. ID is not settable and falls to the default branch. A sub-combination can only be
    /// replaced, not added: the key must already exist and the value must be a
    /// TShiftedInternalForces1D, or this throws.
    /// </summary>
    public override void SetProperty(TContext Context, string PropName, object value)
    {
      switch (PropName)
      {
        case "N": N = Convert.ToSingle(value); break;
        case "Vy": Vy = Convert.ToSingle(value); break;
        case "Vz": Vz = Convert.ToSingle(value); break;
        case "Mx": Mx = Convert.ToSingle(value); break;
        case "My": My = Convert.ToSingle(value); break;
        case "Mz": Mz = Convert.ToSingle(value); break;
        default:
          if ((SubCombi != null) && (SubCombi.ContainsKey(PropName) && (value is TShiftedInternalForces1D)))
            SubCombi[PropName] = value as TShiftedInternalForces;
          else
            throw (new Exception(@"ShiftedInternalForces1D doesn't contain property '" + PropName + @"'"));
          break;
      }
    }

    /// <summary>
    /// Yields the six components, then any sub-combinations, but not ID.
    /// </summary>
    public override IEnumerable<KeyValuePair<string, Object>> GetContent()
    {
      yield return new KeyValuePair<String, Object>("N", N);
      yield return new KeyValuePair<String, Object>("Vy", Vy);
      yield return new KeyValuePair<String, Object>("Vz", Vz);
      yield return new KeyValuePair<String, Object>("Mx", Mx);
      yield return new KeyValuePair<String, Object>("My", My);
      yield return new KeyValuePair<String, Object>("Mz", Mz);
      if (SubCombi !=null)
        foreach (KeyValuePair<String, TShiftedInternalForces> KVP in SubCombi)
          yield return new KeyValuePair<String, Object>(KVP.Key, KVP.Value);
    }

    /// <summary>
    /// The six writes must keep this order to match the reads in the stream constructor.
    /// </summary>
    public override void SaveToStream(BinaryWriter BW)
    {
      base.SaveToStream(BW);
      BW.Write(N);
      BW.Write(Vy);
      BW.Write(Vz);
      BW.Write(Mx);
      BW.Write(My);
      BW.Write(Mz);
    }

    /// <summary>
    /// Formats each component through CF.DoubleToStr with 2 as the second argument;
    /// sub-combinations are not shown.
    /// </summary>
    public override string ToString()
    {
      return "{ ID=" + ID.ToString() + "; N=" + CF.DoubleToStr(N,2)
          + ", Vy=" + CF.DoubleToStr(Vy,2) + ", Vz=" + CF.DoubleToStr(Vz, 2)
          + ", Mx=" + CF.DoubleToStr(Mx,2) + ", My=" + CF.DoubleToStr(My, 2) + ", Mz=" + CF.DoubleToStr(Mz, 2) + " }";
    }
  }
}
