/*
 * Base for shifted internal-force results: it holds an ID, a Results structure created on demand,
 * and optional named sub-combinations. It writes and reads that shared part of the stream before
 * the derived classes add their own fields. Derived classes supply the indexer, key lookup and
 * reflection members, while the compiled method calls handled here are a small fixed set. The
 * stream order is ID, tagged Results, sub-combination count, then a name and tagged value for each
 * entry.
 */
using Equations4;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace CalcExe
{
  public abstract class TShiftedInternalForces : Equations4.IResultHolder, Equations4.IReflection, Equations4.IStructure, Equations4.IContent
  {
    public int ID;
    public Dictionary<string, TShiftedInternalForces> SubCombi;
    Equations4.TStructure _Results;
    /// <summary>
    /// Created on first read under a lock on the instance, so concurrent first reads share one
    /// structure.
    /// </summary>
    public Equations4.TStructure Results 
    { 
      get 
      { 
        lock (this) 
        {
          if (_Results == null)
            _Results = new Equations4.TStructure("Results");
          return _Results;
        }
      }
    }


    public Object CallMethod(Equations4.TContext Context, String MethodName, Equations4.ExpressionList Params)
    {
      return Equations4.CF.CallMethod(Context, MethodName, this, Params);
    }

    /// <summary>
    /// Names are compared after ToUpper, so case does not matter; CONTAINS and CONTAINSKEY both use
    /// Params[0] as text.
    /// </summary>
    public Object CallMethodCompiled(String MethodName, System.Runtime.CompilerServices.IRuntimeVariables GlobalVars, Object[] Params)
    {
      switch (MethodName.ToUpper())
      {
        case "TOSTRING":
          return this.ToString();
        case "GETTYPE":
          return this.GetType();
        case "CONTAINS":
          return this.ContainsKey(Params[0].ToString());
        case "CONTAINSKEY":
          return this.ContainsKey(Params[0].ToString());
        default:
          throw (new Exception(@"ShiftedInternalForces doesn't contain function '" + MethodName + @"'"));
      }
    }

    public abstract object this[string Key] { get; set; }
    public abstract bool ContainsKey(string Key);
    public abstract bool TryGetValue(string Key, out object Value);

    public abstract Object GetProperty(Equations4.TContext Context, String PropName);
    public abstract void SetProperty(Equations4.TContext Context, String PropName, Object value);
    public abstract IEnumerable<KeyValuePair<string, Object>> GetContent();

    public TShiftedInternalForces() { }

    public TShiftedInternalForces(BinaryReader BR, TDataCache DataCache, TMember Member)
    {
      ID = BR.ReadInt32();
      // A Results that was never created before saving was written as tag 0, so _Results stays
      // null here and the getter makes a new one on first use.
      this._Results = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TStructure;

      // A count of 0 leaves SubCombi null, so an empty dictionary comes back as null after a save
      // and load.
      int SubCombiCount = BR.ReadInt32();
      if (SubCombiCount > 0)
      {
        SubCombi = new Dictionary<String, TShiftedInternalForces>();
        for (int i = 0; i < SubCombiCount; i++)
          SubCombi[BR.ReadString()] = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TShiftedInternalForces;
      }
    }

    /// <summary>
    /// Derived overrides call this first and then append their own fields, in the order their
    /// stream constructors read them.
    /// </summary>
    public virtual void SaveToStream(BinaryWriter BW)
    {
      BW.Write(ID);
      DiskCache.SaveObjectToStream(BW, this._Results);
      if (SubCombi != null)
      {
        BW.Write(SubCombi.Count);
        foreach (KeyValuePair<string, TShiftedInternalForces> KVP in SubCombi)
        {
          BW.Write(KVP.Key);
          DiskCache.SaveObjectToStream(BW, KVP.Value);
        }
      }
      else
        BW.Write(0);
    }
  }
}
