/*
 * Serializes values to a binary stream as a one-byte type tag followed by the payload, and reads
 * them back by switching on that tag. SaveObjectToStream and LoadObjectFromStream recurse through
 * structures and lists. The force, deformation and reference types write and read their own
 * payload after the tag. The two tag tables must stay in step, since a value written under one tag
 * is read back only by the case with the same number. The TDataCache and TMember given to loading
 * are passed unchanged to the nested loads.
 */
using Equations4;
using System;
using System.IO;
using System.Collections.Generic;

namespace CalcExe
{
  public static class DiskCache
  {
    /// <summary>
    /// The first matching check wins, so order matters: int and float are tested before
    /// CF.IsNumber, so they keep tags 11 and 12 instead of being widened to double. A value that
    /// matches no check is written as tag 0 alone and reloads as null.
    /// </summary>
    public static void SaveObjectToStream(BinaryWriter BW, Object Value)
    {
      if (Value is double)
      {
        BW.Write((byte) 10);
        BW.Write((double) Value);
      }
      else if (Value is int)
      {
        BW.Write((byte) 11);
        BW.Write((int) Value);
      }
      else if (Value is float)
      {
        BW.Write((byte) 12);
        BW.Write((float) Value);
      }
      else if (Equations4.CF.IsNumber(Value))
      {
        BW.Write((byte)10);
        BW.Write(Convert.ToDouble(Value));
      }
      else if (Value is System.String)
      {
        BW.Write((byte)1);
        BW.Write((System.String) Value);
      }
      else if (Value is System.Char)
      {
        BW.Write((byte)2);
        BW.Write((char) Value);
      }
      else if (Value is System.Boolean)
      {
        BW.Write((byte)3);
        BW.Write((bool) Value);
      }
      else if (Value is Equations4.TStructure)
      {
        BW.Write((byte)21);
        SaveStructure(BW, Value as Equations4.TStructure, true);
      }
      else if (Value is System.Collections.IList)
      {
        BW.Write((byte)22);
        SaveList(BW, Value as System.Collections.IList);
      }
      else if (Value is TInternalForces1D)
      {
        BW.Write((byte)31);
        (Value as TInternalForces1D).SaveToStream(BW);
      }
      else if (Value is TInternalForces2D)
      {
        BW.Write((byte)32);
        (Value as TInternalForces2D).SaveToStream(BW);
      }
      else if (Value is TDeformation1D)
      {
        BW.Write((byte)33);
        (Value as TDeformation1D).SaveToStream(BW);
      }
      else if (Value is TDeformation2D)
      {
        BW.Write((byte)34);
        (Value as TDeformation2D).SaveToStream(BW);
      }
      else if (Value is TShiftedInternalForces1D) 
      {
        BW.Write((byte)35);
        (Value as TShiftedInternalForces1D).SaveToStream(BW);
      }
      else if (Value is TShiftedInternalForces2D) 
      {
        BW.Write((byte)36);
        (Value as TShiftedInternalForces2D).SaveToStream(BW);
      }
      else if (Value is TReference)
      {
        BW.Write((byte)41);
        (Value as TReference).SaveToStream(BW);
      }
      else
        BW.Write((byte) 0);
    }

    public static Object LoadObjectFromStream(BinaryReader BR, TDataCache DataCache, TMember Member)
    {
      // Each case must read exactly the bytes that SaveObjectToStream wrote for the same tag, or
      // every later read in the stream is misaligned; tags not listed throw.
      switch (BR.ReadByte())
      {
        case 0:
          return null;               //null
        case 1:
          return BR.ReadString();    //string
        case 2:
          return BR.ReadChar();      //char
        case 3:
          return BR.ReadBoolean();   //bool
        case 10:
          return BR.ReadDouble();    //double
        case 11:
          return BR.ReadInt32();     //int
        case 12:
          return BR.ReadSingle();    //float
        case 21:
          return LoadStructure(BR, DataCache, Member); //TStructure
        case 22:
          return LoadList(BR, DataCache, Member);    //List<object>
        case 31:
          return new TInternalForces1D(BR, DataCache, Member); //TInternalForces1D
        case 32:
          return new TInternalForces2D(BR, DataCache, Member); //TInternalForces2D
        case 33:
          return new TDeformation1D(BR, DataCache, Member); //TDeformation1D
        case 34:
          throw new NotSupportedException(); //TDeformation2D
        case 35:
          return new TShiftedInternalForces1D(BR, DataCache, Member);
        case 36:
          return new TShiftedInternalForces2D(BR, DataCache, Member);
        // A reference is stored as one member-and-path string and rebuilt by the TReference
        // constructor, which parses that string again.
        case 41:
          return new TReference(DataCache, BR.ReadString());
        default:
          throw new Exception("Unknow object type.");
      }
    }

    /// <summary>
    /// Writes the optional key, the entry count, then each attribute name followed by its tagged
    /// value. Pass SaveKey as false only when the reader will use the public LoadStructure overload
    /// on an existing structure, because that overload does not read a key.
    /// </summary>
    public static void SaveStructure(BinaryWriter BW, Equations4.TStructure S, bool SaveKey) 
    {
      if (SaveKey)
        BW.Write(S.Key);
      BW.Write(S.Count);
      foreach (KeyValuePair<String, Object> Attr in S)
      {
        BW.Write(Attr.Key);
        SaveObjectToStream(BW, Attr.Value);
      }
    }

    /// <summary>
    /// Fills an existing structure from a count and name/value pairs, without reading a key first.
    /// </summary>
    public static void LoadStructure(BinaryReader BR, TDataCache DataCache, TMember Member, Equations4.TStructure S)
    {
      int Cnt = BR.ReadInt32();
      for (int i = 0; i < Cnt; i++)
        S[BR.ReadString()] = LoadObjectFromStream(BR, DataCache, Member);
    }

    static Equations4.TStructure LoadStructure(BinaryReader BR, TDataCache DataCache, TMember Member)
    {
      Equations4.TStructure S = new Equations4.TStructure(BR.ReadString());
      LoadStructure(BR, DataCache, Member, S);
      return S;
    }

    static void SaveList(BinaryWriter BW, System.Collections.IList L)
    {
      BW.Write(L.Count);
      foreach (Object Value in L)
        SaveObjectToStream(BW, Value);
    }
    /// <summary>
    /// Reads the count written by SaveList and then loads that many tagged elements in their saved
    /// order.
    /// </summary>
    static List<object> LoadList(BinaryReader BR, TDataCache DataCache, TMember Member)
    {
      int Cnt = BR.ReadInt32();
      List<Object> L = new List<object>();
      for (int i = 0; i < Cnt; i++)
        L.Add(LoadObjectFromStream(BR, DataCache, Member));
      return L;
    }

  }
}
