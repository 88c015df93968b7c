/*
 * Holds shifted internal forces keyed by integer ID and exposes them to IMyList by that ID. On a
 * stream the collection is a count followed by key and tagged-value pairs, written and read in the
 * same order.
 */
using Equations4;
using System;
using System.IO;
using System.Collections.Generic;

namespace CalcExe
{
  public class TShiftedForcesCollection : Dictionary<Int32, TShiftedInternalForces>, IMyList
  {
    public TShiftedForcesCollection() : base()
    {
    }

    public TShiftedForcesCollection(BinaryReader BR, TDataCache DataCache, TMember Member) : base()
    {
      int Cnt = BR.ReadInt32();
      for (int i = 0; i < Cnt; i++)
      {
        int Key = BR.ReadInt32();
        // The as cast stores null for a loaded object that is not a TShiftedInternalForces.
        TShiftedInternalForces T = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TShiftedInternalForces;
        this[Key] = T;
      }
    }

    public void SaveToStream(BinaryWriter BW)
    {
      BW.Write(Count);
      foreach (KeyValuePair<int, TShiftedInternalForces> Item in this)
      {
        BW.Write(Item.Key);
        DiskCache.SaveObjectToStream(BW, Item.Value);
      }
    }

    /// <summary>
    /// Index is used as a dictionary key, not as a position, so a missing ID throws instead of
    /// returning null.
    /// </summary>
    Object IMyList.GetValue(int Index)
    {
      TShiftedInternalForces Result;
      if (TryGetValue(Index, out Result))
        return Result;
      else
        throw(new Exception(@"No combination with ID '" + Index.ToString() + @"' exists!"));
    }

    void IMyList.SetValue(int Index, Object Value)
    {
      this[Index] = Value as TShiftedInternalForces;
    }
  }
}
