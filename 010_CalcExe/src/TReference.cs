/*
 * Stands in for a structure held inside a data-cache member, addressed by a member name and a
 * path, and forwards every indexer, lookup, reflection and content call to that structure. The
 * target is resolved again on each access rather than kept, so each call sees whatever the cache
 * holds at that moment. On a stream the reference is one string, which the constructor parses
 * back.
 */
using Equations4;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;

namespace CalcExe
{
  public class TReference : Equations4.IReflection, Equations4.IStructure, Equations4.IContent
  {
    TDataCache DataCache;
    public String MemberName;
    public String ParrentMemberName; // Reference to a reference member => so the reference is stored in a TMember
    public String Path;

    /// <summary>
    /// With a parent member name, the lookup goes through that member's RefMembers; otherwise the
    /// member comes straight from DataCache.Members. The cast gives null when the result is not a
    /// TStructure.
    /// </summary>
    Equations4.TStructure Target 
    { 
      get 
      {
        if ((ParrentMemberName?.Length ?? 0) > 0)
          return DataCache.Members[ParrentMemberName].RefMembers[MemberName][Path, false] as Equations4.TStructure;
        else
          return DataCache.Members[MemberName][Path, false] as Equations4.TStructure;
      }
    }

    /// <summary>
    /// PathStart from EMDReader.GetLinkedMemberID marks the character before the path: with a
    /// PathStart of 5, Path is the text from index 6 on. A PathStart of 0 or less leaves Path
    /// empty.
    /// </summary>
    public TReference(TDataCache _DataCache, String FullPath) 
    {
      DataCache = _DataCache;

      int PathStart;
      MemberName = EMDReader.GetLinkedMemberID(FullPath, out PathStart);
      if (PathStart > 0)
        Path = FullPath.Substring(PathStart + 1);
      else
        Path = "";
    }

    /// <summary>
    /// Joins member name and path with a dot, or writes the name alone when Path is empty; only
    /// MemberName and Path go into the string.
    /// </summary>
    public void SaveToStream(BinaryWriter BW)
    {
      BW.Write(MemberName + (String.IsNullOrEmpty(Path) ? "" : "." + Path));
    }

    public Object GetProperty(TContext Context, String PropName)
    {
      return (Target as IReflection).GetProperty(Context, PropName);
    }
    public void SetProperty(Equations4.TContext Context, String PropName, Object value)
    {
      (Target as IReflection).SetProperty(Context, PropName, value);
    }
    public Object CallMethod(Equations4.TContext Context, string MethodName, Equations4.ExpressionList Params)
    {
      return (Target as IReflection).CallMethod(Context, MethodName, Params);
    }

    public Object this[String Key]
    {
      get { return Target[Key]; }
      set { Target[Key] = value;  }
    }

    public bool ContainsKey(String Key)
    {
      return Target.ContainsKey(Key);
    }

    public bool TryGetValue(String Key, out object Value)
    {
      return Target.TryGetValue(Key, out Value);
    }

    public IEnumerable<KeyValuePair<string, Object>> GetContent()
    {
      return Target.GetContent();
    }

    public override string ToString()
    {
      return "@Ref: " + Target.ToString();
    }
  }
}
