/*
 * Stores internal force results per combination and writes them to and reads them from a binary
 * stream. TForcesCollection maps integer IDs to forces and writes a count followed by ID and
 * object pairs through DiskCache. TInternalForces carries the ID, a criticality flag that starts
 * as true, a combination key, a Results structure built on first use and optional named
 * sub-combinations. TInternalForces1D adds six float components and gives access to all of these
 * by string key. Stream constructors read fields in the order SaveToStream writes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Equations4;
using System.Data;
using System.IO;

namespace CalcExe
    {
    public class TForcesCollection : Dictionary<int, TInternalForces>, IMyList
        {
        public TForcesCollection() { }
        /// <summary>
        /// Reads an Int32 count, then for each entry an Int32 key and the object as DiskCache
        /// stores it; a repeated key keeps the later object.
        /// </summary>
        public TForcesCollection(BinaryReader BR, TDataCache DataCache, TMember Member)
            {
            int Count = BR.ReadInt32();
            for (int i = 0; i < Count; i += 1)
                {
                this[BR.ReadInt32()] = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TInternalForces;
                }
            }
        public void SaveToStream(BinaryWriter BW)
            {
            BW.Write(this.Count);
            foreach (KeyValuePair<int, TInternalForces> KVP in this)
                {
                BW.Write(KVP.Key);
                DiskCache.SaveObjectToStream(BW, KVP.Value);
                }
            }

        /// <summary>
        /// A missing ID throws rather than returning null.
        /// </summary>
        object IMyList.GetValue(int Index)
            {
            TInternalForces I;
            if (TryGetValue(Index, out I)) { return I; }
            else { throw new Exception("No combination with ID '" + Index.ToString() + "' exists!"); }
            }
        /// <summary>
        /// The as cast stores null when Value is not a TInternalForces.
        /// </summary>
        void IMyList.SetValue(int Index, object Value)
            {
            this[Index] = Value as TInternalForces;
            }
        }

    public abstract class TInternalForces : IResultHolder, IReflection, IStructure, IContent
        {
        public int ID;
        /// <summary>
        /// New forces start as critical until the stream or SetProperty changes the flag.
        /// </summary>
        public bool IsCritical = true;
        public Dictionary<String, TInternalForces> SubCombi;
        public String CombiKey;

        TStructure _Results;
        public TStructure Results
            {
            get
                {
                // The lock makes concurrent first reads share one Results instance.
                lock (this)
                    {
                    if (_Results == null) { _Results = new TStructure("Results"); }
                    return _Results;
                    }
                }
            }
        public object CallMethod(TContext Context, string MethodName, ExpressionList Params)
            {
            return CF.CallMethod(Context, MethodName, this, Params);
            }

        public object CallMethodCompiled(string MethodName, System.Runtime.CompilerServices.IRuntimeVariables GlobalVars, object[] Params)
            {
            // Names match regardless of case through ToUpper; the two contains names behave the
            // same and read Params[0].
            switch (MethodName.ToUpper())
                {
                case "TOSTRING": return ToString();
                case "GETTYPE": return GetType();
                case "CONTAINS": return ContainsKey(Params[0].ToString());
                case "CONTAINSKEY": return ContainsKey(Params[0].ToString());

                default:
                    throw new Exception("InternalForces doesn't contain function '" + MethodName + "'");
                }
            }

        public abstract object this[String Key] { get; set; }
        public abstract bool ContainsKey(string Key);
        public abstract bool TryGetValue(string Key, out object Value);

        public abstract object GetProperty(TContext Context, String PropName);
        public abstract void SetProperty(TContext Context, String PropName, object value);
        public abstract IEnumerable<KeyValuePair<String, object>> GetContent();

        public TInternalForces() { }
        /// <summary>
        /// Order must match SaveToStream: ID, IsCritical, CombiKey, Results, sub-combination count,
        /// then name and object pairs; a zero count leaves SubCombi null.
        /// </summary>
        public TInternalForces(BinaryReader BR, TDataCache DataCache, TMember Member)
            {
            ID = BR.ReadInt32();
            IsCritical = BR.ReadBoolean();
            CombiKey = BR.ReadString();
            _Results = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TStructure;
            int SubDefsCount = BR.ReadInt32();
            if (SubDefsCount > 0)
                {
                SubCombi = new Dictionary<string, TInternalForces>();
                for (int i = 0; i < SubDefsCount; i += 1)
                    {
                    SubCombi[BR.ReadString()] = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TInternalForces;
                    }
                }
            }
        public virtual void SaveToStream(BinaryWriter BW)
            {
            BW.Write(ID);
            BW.Write(IsCritical);
            BW.Write(CombiKey);
            DiskCache.SaveObjectToStream(BW, _Results);
            // A null SubCombi is written as count 0, which the stream constructor reads back as
            // null.
            if (SubCombi != null)
                {
                BW.Write(SubCombi.Count);
                foreach (KeyValuePair<String, TInternalForces> KVP in SubCombi)
                    {
                    BW.Write(KVP.Key);
                    DiskCache.SaveObjectToStream(BW, KVP.Value);
                    }
                }
            else { BW.Write(0); }
            }
        }

    public class TInternalForces1D: TInternalForces
        {
        public float N;
        public float Vy;
        public float Vz;
        public float Mx;
        public float My;
        public float Mz;

        public TInternalForces1D(int _ID, float _N, float _Vy, float _Vz, float _Mx, float _My, float _Mz)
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
        /// The base constructor reads the shared fields first, so the six floats are read in the
        /// order N, Vy, Vz, Mx, My, Mz in which SaveToStream appends them.
        /// </summary>
        public TInternalForces1D(BinaryReader BR, TDataCache DataCache, TMember Member) : base (BR, DataCache, Member)
            {
            N = BR.ReadSingle();
            Vy = BR.ReadSingle();
            Vz = BR.ReadSingle();
            Mx = BR.ReadSingle();
            My = BR.ReadSingle();
            Mz = BR.ReadSingle();
            }

        public override object this[string Key] { get { return GetProperty(null, Key); } set { SetProperty(null, Key, value); } }

        public override bool ContainsKey(string Key)
            {
            // Unlike the deformation type, IsCritical, CombiKey and Results count as keys; Results
            // is always present because reading it creates it.
            return Key == "ID" || Key == "N" || Key == "Vy" || Key == "Vz" || Key == "Mx" || Key == "My" || Key == "Mz" || Key == "IsCritical" || Key == "CombiKey" || Key == "Results" || (SubCombi != null && SubCombi.ContainsKey(Key));
            }
        public override bool TryGetValue(string Key, out object Value)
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
                case "IsCritical": Value = IsCritical; return true;
                case "CombiKey": Value = CombiKey; return true;
                // Reading Results by key creates the structure if it was still null.
                case "Results": Value = Results; return true;

                default:
                    {
                    if (SubCombi != null) { TInternalForces R; bool Ret = SubCombi.TryGetValue(Key, out R); Value = R; return Ret; }
                    Value = null; return false;
                    }
                }
            }
        public override object GetProperty(TContext Context, String PropName)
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
                case "IsCritical": return IsCritical;
                case "CombiKey": return CombiKey;
                case "Results": return Results;
                default:
                    {
                    TInternalForces R;
                    // Sub-combinations are searched only after the field names, so one named like
                    // a field is never reached here.
                    if (SubCombi != null && SubCombi.TryGetValue(PropName, out R)) { return R; }
                    throw new Exception("InternalForces1D doesn't contain property '" + PropName + "'");
                    }
                }
            }
        public override void SetProperty(TContext Context, String PropName, object value)
            {
            switch (PropName)
                {
                // Convert.ToSingle turns a null value into 0 and throws for text that isn't a
                // number.
                case "N": N = Convert.ToSingle(value); return;
                case "Vy": Vy = Convert.ToSingle(value); return;
                case "Vz": Vz = Convert.ToSingle(value); return;
                case "Mx": Mx = Convert.ToSingle(value); return;
                case "My": My = Convert.ToSingle(value); return;
                case "Mz": Mz = Convert.ToSingle(value); return;
                // Convert.ToBoolean accepts booleans, numbers, where any non-zero value is true,
                // and the strings True and False.
                case "IsCritical": IsCritical = Convert.ToBoolean(value); return;
                case "CombiKey": CombiKey = Convert.ToString(value); return;

                default:
                    // ID and Results cannot be set by name; an existing sub-combination can be
                    // replaced only by a TInternalForces1D.
                    if (SubCombi != null && SubCombi.ContainsKey(PropName) && value is TInternalForces1D) { SubCombi[PropName] = value as TInternalForces1D; return;  }
                    throw new Exception("InternalForces1D doesn't contain property '" + PropName + "'");
                
                }
            }
        /// <summary>
        /// Unlike the deformation type, the content list includes Results, creating it if needed,
        /// while ID is still left out.
        /// </summary>
        public override IEnumerable<KeyValuePair<String, object>> GetContent()
            {
            yield return new KeyValuePair<string, object>("N", N);
            yield return new KeyValuePair<string, object>("Vy", Vy);
            yield return new KeyValuePair<string, object>("Vz", Vz);
            yield return new KeyValuePair<string, object>("Mx", Mx);
            yield return new KeyValuePair<string, object>("My", My);
            yield return new KeyValuePair<string, object>("Mz", Mz);
            yield return new KeyValuePair<string, object>("IsCritical", IsCritical);
            yield return new KeyValuePair<string, object>("CombiKey", CombiKey);
            yield return new KeyValuePair<string, object>("Results", Results);
            if (SubCombi != null)
                {
                foreach (KeyValuePair<String, TInternalForces> KVP in SubCombi) { yield return new KeyValuePair<string, object>(KVP.Key, KVP.Value); }
                }
            }

        /// <summary>
        /// Base data comes first, then the six floats, matching the order the stream constructor
        /// reads them.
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

        public override string ToString()
            {
            // Components pass through CF.DoubleToStr with 2 as the second argument; IsCritical,
            // CombiKey and sub-combinations are not shown.
            return "{ ID=" + ID.ToString() +
                "; N=" + CF.DoubleToStr(N, 2) +
                ", Vy=" + CF.DoubleToStr(Vy, 2) +
                ", Vz=" + CF.DoubleToStr(Vz, 2) +
                ", Mx=" + CF.DoubleToStr(Mx, 2) +
                ", My=" + CF.DoubleToStr(My, 2) + 
                ", Mz=" + CF.DoubleToStr(Mz, 2) +
                " }";
            }
        }
    }
