/*
 * Holds one result record with an ID and eight single-precision values (nx, ny, nxy, mx, my, mxy,
 * qx, qy), readable and writable either directly or by string key. The binary constructor lets the
 * base class read its part first and then reads the eight floats. SaveToStream writes the base
 * part and then the same floats in the same order, so the two must change together. The indexer,
 * ContainsKey, TryGetValue, GetProperty and SetProperty dispatch on field names via nameof. Names
 * that are not fields are looked up in the SubCombi dictionary where a method checks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections;

namespace CalcExe
{
  //=========================================================
  public class TInternalForces2D : TInternalForces
  {
    /// <summary>
    /// These eight floats are serialized in this declaration order, which both the stream
    /// constructor and SaveToStream rely on.
    /// </summary>
    public float nx;
    public float ny;
    public float nxy;
    public float mx;
    public float my;
    public float mxy;
    public float qx;
    public float qy;

    //----------------------------------------
    public TInternalForces2D(int _ID, float _nx, float _ny, float _nxy, float _mx, float _my, float _mxy, float _qx, float _qy)
      : base()
    {
      // ID is set here because the parameterless base constructor takes no values.
      ID = _ID;
      nx = _nx;
      ny = _ny;
      nxy = _nxy;
      mx = _mx;
      my = _my;
      mxy = _mxy;
      qx = _qx;
      qy = _qy;
    }
    //----------------------------------------
    public TInternalForces2D(System.IO.BinaryReader BR, TDataCache DataCache, TMember Member) : base(BR, DataCache, Member)
    {

      // The base constructor has already consumed its own data from BR, so these reads start right
      // after it and must follow the write order in SaveToStream.
      nx = BR.ReadSingle();
      ny = BR.ReadSingle();
      nxy = BR.ReadSingle();
      mx = BR.ReadSingle();
      my = BR.ReadSingle();
      mxy = BR.ReadSingle();
      qx = BR.ReadSingle();
      qy = BR.ReadSingle();
    }
    //------------------------------------------
    public override Object this[string Key]
    {
      get
      {
        // A null context is passed because GetProperty in this class never reads it, so an unknown
        // key throws here rather than returning null.
        return GetProperty(null, Key);
      }
      set
      {
        SetProperty(null, Key, value);
      }
    }
    //-------------------------------------
    public override bool ContainsKey(string Key)
    {
      // True for ID, the eight values, CombiKey and Results, or for any key held in SubCombi when
      // SubCombi is not null.
      return Key == nameof(ID) || Key == nameof(nx) || Key == nameof(ny) ||
             Key == nameof(nxy) || Key == nameof(mx) || Key == nameof(my) || Key == nameof(mxy) ||
             Key == nameof(qx) || Key == nameof(qy) || Key == nameof(CombiKey) || Key == nameof(Results) || (SubCombi != null && SubCombi.ContainsKey(Key));
    } 
    //--------------------------------------------------------------
    public override bool TryGetValue(string Key, out object Value)
    {

      // Unlike GetProperty, this switch never consults SubCombi, so any other key, including a
      // SubCombi name, yields null and false.
      switch (Key)
      {
        case nameof(ID): Value = ID; return true;
        case nameof(nx): Value = nx; return true;
        case nameof(ny): Value = ny; return true;
        case nameof(nxy): Value = nxy; return true;
        case nameof(mx): Value = mx; return true;
        case nameof(my): Value = my; return true;
        case nameof(mxy): Value = mxy; return true;
        case nameof(qx): Value = qx; return true;
        case nameof(qy): Value = qy; return true;
        case nameof(Results): Value = Results; return true;
        case nameof(CombiKey): Value = CombiKey; return true;
      }
      Value = null;
      return false;
    }
    //--------------------------------------
    override public object GetProperty(Equations4.TContext Context, string PropName)
    {
      switch (PropName)
      {
        case nameof(ID): return ID;
        case nameof(nx): return nx;
        case nameof(ny): return ny;
        case nameof(nxy): return nxy;
        case nameof(mx): return mx;
        case nameof(my): return my;
        case nameof(mxy): return mxy;
        case nameof(qx): return qx;
        case nameof(qy): return qy;
        case nameof(IsCritical): return IsCritical;
        case nameof(CombiKey): return CombiKey;
        case nameof(Results): return Results;
      }
      // Field names win, and only a name not matched above reaches SubCombi, which returns the
      // stored TInternalForces object itself rather than a value.
      TInternalForces InternalForces;
      if (SubCombi != null && SubCombi.TryGetValue(PropName, out InternalForces))
      {
        return InternalForces;
      }
      // For example, "foo" with a null SubCombi, or with no such entry, ends here.
      throw new Exception("InternalForces2D doesn't contain property '" + PropName + "'");
    }
    //---------------------------------------
    override public void SetProperty(Equations4.TContext Context, string PropName, Object value)
    {
      // Convert.ToSingle accepts numbers or strings, so a double 12.5 or the string "12.5" (parsed
      // with the current culture) becomes 12.5f. ID and Results are not settable and fall through
      // to the throw.
      switch (PropName)
      {
        case nameof(nx): nx = Convert.ToSingle(value); return;
        case nameof(ny): ny = Convert.ToSingle(value); return;
        case nameof(nxy): nxy = Convert.ToSingle(value); return;
        case nameof(mx): mx = Convert.ToSingle(value); return;
        case nameof(my): my = Convert.ToSingle(value); return;
        case nameof(mxy): mxy =  Convert.ToSingle(value); return;
        case nameof(qx): qx =  Convert.ToSingle(value); return;
        case nameof(qy): qy =  Convert.ToSingle(value); return;
        case nameof(IsCritical): IsCritical = Convert.ToBoolean(value); return;
        case nameof(CombiKey): CombiKey = Convert.ToString(value); return;
      }
      // A SubCombi entry is replaced only if its key already exists and the value is a
      // TInternalForces2D. A new key or another type reaches the exception.
      if (SubCombi != null && SubCombi.ContainsKey(PropName))
      {
        if (value is TInternalForces2D)
        {
          SubCombi[PropName] = value as TInternalForces2D;
          return;
        }
      }
      throw new Exception("InternalForces2D doesn't contain property '" + PropName + "'");
    }
    //------------------------------------------
    public override IEnumerable<KeyValuePair<string, object>> GetContent()
    {
      // Yields the eight values, then IsCritical, CombiKey and Results, then each SubCombi entry.
      // ID is not included.
      yield return new KeyValuePair<string, Object>(nameof(nx), nx);
      yield return new KeyValuePair<string, Object>(nameof(ny), ny);
      yield return new KeyValuePair<string, Object>(nameof(nxy), nxy);
      yield return new KeyValuePair<string, Object>(nameof(mx), mx);
      yield return new KeyValuePair<string, Object>(nameof(my), my);
      yield return new KeyValuePair<string, Object>(nameof(mxy), mxy);
      yield return new KeyValuePair<string, Object>(nameof(qx), qx);
      yield return new KeyValuePair<string, Object>(nameof(qy), qy);     
      yield return new KeyValuePair<string, Object>(nameof(IsCritical), IsCritical);
      yield return new KeyValuePair<string, Object>(nameof(CombiKey), CombiKey);
      yield return new KeyValuePair<string, Object>(nameof(Results), Results);
      if (SubCombi != null)
      {
        foreach (KeyValuePair<string, TInternalForces> keyValue in this.SubCombi)
        {
          yield return new KeyValuePair<string, Object>(keyValue.Key, keyValue.Value);
        }
      }
    }
    //--------------------------------
    override public void SaveToStream(System.IO.BinaryWriter BW)
    {
      // The base data goes first so the stream constructor's base(BR, ...) call finds it at the
      // start.
      base.SaveToStream(BW);
      BW.Write((System.Single)nx);
      BW.Write((System.Single)ny);
      BW.Write((System.Single)nxy);
      BW.Write((System.Single)mx);
      BW.Write((System.Single)my);
      BW.Write((System.Single)mxy);
      BW.Write((System.Single)qx);
      BW.Write((System.Single)qy);
    }
    //------------ToString-----------------
    override public string ToString()
    {
      // Each value is passed to Equations4.CF.DoubleToStr with 2 as its second argument, while ID
      // uses its own ToString.
      return "{ ID=" + ID.ToString() + "; nx=" + Equations4.CF.DoubleToStr(nx,2) + ", ny=" + Equations4.CF.DoubleToStr(ny,2) + ", nxy=" +
              Equations4.CF.DoubleToStr(nxy,2) + ", mx=" + Equations4.CF.DoubleToStr(mx,2) + ", my=" + Equations4.CF.DoubleToStr(my,2) +
              ", mxy=" + Equations4.CF.DoubleToStr(mxy,2) + ", qx=" + Equations4.CF.DoubleToStr(qx,2) + ", qy=" + Equations4.CF.DoubleToStr(qy,2) + " }";
    }
    //--------------end ToString-------------
  }
  //===================================================================================================
}
