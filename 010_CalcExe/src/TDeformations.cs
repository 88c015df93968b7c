/*
 * Stores deformation results and writes them to and reads them from a binary stream.
 * TDeformationsCollection maps integer IDs to deformations and writes a count followed by ID and
 * object pairs, each object handled by DiskCache. TDeformation carries the ID, a Results structure
 * built on first use and optional named sub-deformations, and gives the expression engine access
 * to its values by string key. TDeformation1D adds six float components. Each stream constructor
 * reads fields in exactly the order the matching SaveToStream writes them, base fields before
 * derived ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Equations4;
using System.Data;
using System.IO;

namespace CalcExe
    {
    public class TDeformationsCollection : Dictionary<int, TDeformation>, IMyList
        {
        public TDeformationsCollection() { }
        /// <summary>
        /// Reads what SaveToStream writes: an Int32 count, then for each entry an Int32 key and the
        /// object as DiskCache stores it; a repeated key keeps the later object.
        /// </summary>
        public TDeformationsCollection(BinaryReader BR, TDataCache DataCache, TMember Member)
            {
            int Count = BR.ReadInt32();
            for (int i = 0; i < Count; i += 1)
                {
                this[BR.ReadInt32()] = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TDeformation;
                }
            }
        public void SaveToStream(BinaryWriter BW)
            {
            BW.Write(this.Count);
            foreach (KeyValuePair<int, TDeformation> KVP in this)
                {
                BW.Write(KVP.Key);
                DiskCache.SaveObjectToStream(BW, KVP.Value);
                }
            }

        /// <summary>
        /// A missing ID throws instead of returning null; for example, index 7 on an empty
        /// collection fails with a message naming 7.
        /// </summary>
        object IMyList.GetValue(int Index)
            {
            TDeformation I;
            if (TryGetValue(Index, out I)) { return I; }
                else { throw new Exception("No deformation with ID '" + Index.ToString() + "' exists!"); }
            }
        /// <summary>
        /// The as cast stores null, rather than throwing, when Value is not a TDeformation.
        /// </summary>
        void IMyList.SetValue(int Index, object Value)
            {
            this[Index] = Value as TDeformation;
            }
        }

    public abstract class TDeformation : IResultHolder, IReflection, IStructure, IContent
        {
        public int ID;
        public Dictionary<String, TDeformation> SubDefs;

        /// <summary>
        /// Stays null until Results is first read, so a deformation never asked for results carries
        /// none.
        /// </summary>
        TStructure _Results = null;
        public TStructure Results
            {
            get
                {
                // The lock makes two threads that read Results at the same moment share one
                // instance instead of each creating its own.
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
            // Names match regardless of case through ToUpper; CONTAINS and CONTAINSKEY behave the
            // same and both read Params[0], so they need at least one argument.
            switch (MethodName.ToUpper())
                {
                case "TOSTRING": return ToString();
                case "GETTYPE": return GetType();
                case "CONTAINS": return ContainsKey(Params[0].ToString());
                case "CONTAINSKEY": return ContainsKey(Params[0].ToString());

                default:
                    throw new Exception("Deformations doesn't contain function '" + MethodName + "'");
                }
            }

        public abstract object this[String Key] { get; set; }
        public abstract bool ContainsKey(string Key);
        public abstract bool TryGetValue(string Key, out object Value);

        public abstract object GetProperty(TContext Context, String PropName);
        public abstract void SetProperty(TContext Context, String PropName, object value);
        public abstract IEnumerable<KeyValuePair<String, object>> GetContent();

        public TDeformation() { }
        /// <summary>
        /// Order must match SaveToStream: ID, Results, sub-deformation count, then name and object
        /// pairs.
        /// </summary>
        public TDeformation(BinaryReader BR, TDataCache DataCache, TMember Member)
            {
            ID = BR.ReadInt32();
            _Results = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TStructure;
            int SubDefsCount = BR.ReadInt32();
            // A count of zero leaves SubDefs null, so an empty dictionary saved earlier comes back
            // as null.
            if (SubDefsCount > 0)
                {
                SubDefs = new Dictionary<string, TDeformation>();
                for (int i = 0; i < SubDefsCount; i += 1)
                    {
                    SubDefs[BR.ReadString()] = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TDeformation;
                    }
                }
            }

        public virtual void SaveToStream(BinaryWriter BW)
            {
            BW.Write(ID);
            DiskCache.SaveObjectToStream(BW, _Results);
            // A null SubDefs is written as count 0, which the stream constructor reads back as
            // null.
            if (SubDefs != null)
                {
                BW.Write(SubDefs.Count);
                foreach (KeyValuePair<String, TDeformation> KVP in SubDefs)
                    {
                    BW.Write(KVP.Key);
                    DiskCache.SaveObjectToStream(BW, KVP.Value);
                    }
                }
            else { BW.Write(0); }
            }
        }

    public class TDeformation1D: TDeformation
        {
        public float ux;
        public float uy;
        public float uz;
        public float fix;
        public float fiy;
        public float fiz;

        public TDeformation1D(int _ID, float _ux, float _uy, float _uz, float _fix, float _fiy, float _fiz)
            {
            ID = _ID;
            ux = _ux;
            uy = _uy;
            uz = _uz;
            fix = _fix;
            fiy = _fiy;
            fiz = _fiz;
            }

        /// <summary>
        /// Runs after the base constructor has read the shared fields, because SaveToStream writes
        /// the base part first.
        /// </summary>
        public TDeformation1D(BinaryReader BR, TDataCache DataCache, TMember Member) : base (BR, DataCache, Member)
            {
            ux = BR.ReadSingle();
            uy = BR.ReadSingle();
            uz = BR.ReadSingle();
            fix = BR.ReadSingle();
            fiy = BR.ReadSingle();
            fiz = BR.ReadSingle();
            }

        /// <summary>
        /// Reading an unknown key through the indexer throws, unlike TryGetValue, which returns
        /// false.
        /// </summary>
        public override object this[string Key] { get { return GetProperty(null, Key); } set { SetProperty(null, Key, value); } }

        public override bool ContainsKey(string Key)
            {
            // ID counts as a key, but SetProperty rejects it, so ID can only be read by name.
            return Key == "ID" || Key == "ux" || Key == "uy" || Key == "uz" || Key == "fix" || Key == "fiy" || Key == "fiz" || (SubDefs != null && SubDefs.ContainsKey(Key));
            }
        public override bool TryGetValue(string Key, out object Value)
            {
            switch (Key)
                {
                case "ID": Value = ID; return true;
                case "ux": Value = ux; return true;
                case "uy": Value = uy; return true;
                case "uz": Value = uz; return true;
                case "fix": Value = fix; return true;
                case "fiy": Value = fiy; return true;
                case "fiz": Value = fiz; return true;

                default:
                    {
                    // Names other than the seven fields fall through to SubDefs, where R is null
                    // when the name is absent.
                    if (SubDefs != null) { TDeformation R; bool Ret = SubDefs.TryGetValue(Key, out R); Value = R; return Ret; }
                    Value = null; return false;
                    }
                }
            }
        public override object GetProperty(TContext Context, String PropName)
            {
            switch (PropName)
                {
                case "ID": return ID;
                case "ux": return ux;
                case "uy": return uy;
                case "uz": return uz;
                case "fix": return fix;
                case "fiy": return fiy;
                case "fiz": return fiz;
                default:
                    {
                    TDeformation R;
                    // Sub-deformations are searched only after every field name, so one named like
                    // a field, for example ux, can never be reached here.
                    if (SubDefs != null && SubDefs.TryGetValue(PropName, out R)) { return R; }
                    throw new Exception("Deformation1D doesn't contain property '" + PropName + "'");
                    }
                }
            }
        public override void SetProperty(TContext Context, String PropName, object value)
            {
            switch (PropName)
                {
                // Convert.ToSingle turns a null value into 0 and throws for text that isn't a
                // number.
                case "ux": ux = Convert.ToSingle(value); return;
                case "uy": uy = Convert.ToSingle(value); return;
                case "uz": uz = Convert.ToSingle(value); return;
                case "fix": fix = Convert.ToSingle(value); return;
                case "fiy": fiy = Convert.ToSingle(value); return;
                case "fiz": fiz = Convert.ToSingle(value); return;
                default:
                    // Only an existing sub-deformation can be replaced, and only by a
                    // TDeformation1D; a new name or another type falls through to the exception.
                    if (SubDefs != null && SubDefs.ContainsKey(PropName) && value is TDeformation1D) { SubDefs[PropName] = (value as TDeformation1D); return;  }
                    break;
                }
            throw new Exception("Deformation1D doesn't contain property '" + PropName + "'");
            }
        /// <summary>
        /// Lists the six components and then each sub-deformation; ID and Results are left out.
        /// </summary>
        public override IEnumerable<KeyValuePair<String, object>> GetContent()
            {
            yield return new KeyValuePair<string, object>("ux", ux);
            yield return new KeyValuePair<string, object>("uy", uy);
            yield return new KeyValuePair<string, object>("uz", uz);
            yield return new KeyValuePair<string, object>("fix", fix);
            yield return new KeyValuePair<string, object>("fiy", fiy);
            yield return new KeyValuePair<string, object>("fiz", fiz);
            if (SubDefs != null)
                {
                foreach (KeyValuePair<String, TDeformation> KVP in SubDefs) { yield return new KeyValuePair<string, object>(KVP.Key, KVP.Value); }
                }
            }

        /// <summary>
        /// The six floats follow the base data in the order ux, uy, uz, fix, fiy, fiz; writing them
        /// in another order would scramble the values loaded back.
        /// </summary>
        public override void SaveToStream(BinaryWriter BW)
            {
            base.SaveToStream(BW);
            BW.Write(ux);
            BW.Write(uy);
            BW.Write(uz);
            BW.Write(fix);
            BW.Write(fiy);
            BW.Write(fiz);
            }

        public override string ToString()
            {
            // Each component passes through CF.DoubleToStr with 2 as its second argument, while ID
            // is printed in full.
            return "{ ID=" + ID.ToString() +
                "; ux=" + CF.DoubleToStr(ux, 2) +
                ", uy=" + CF.DoubleToStr(uy, 2) +
                ", uz=" + CF.DoubleToStr(uz, 2) +
                ", fix=" + CF.DoubleToStr(fix, 2) +
                ", fiy=" + CF.DoubleToStr(fiy, 2) +
                ", fiz=" + CF.DoubleToStr(fiz, 2) +
                " }";
            }
        }

    public class TDeformation2D : TDeformation
        {
        public TDeformation2D(int _ID)
            {
            ID = _ID;
            }

        public override object this[string Key]
            {
            get
                {
                throw new NotSupportedException("Deformation2D is not supported yet.");
                }

            set
                {
                throw new NotSupportedException("Deformation2D is not supported yet.");
                }
            }

        public override bool ContainsKey(string Key)
            {
            throw new NotSupportedException("Deformation2D is not supported yet.");
            }

        public override bool TryGetValue(string Key, out object Value)
            {
            throw new NotSupportedException("Deformation2D is not supported yet.");
            }

        public override object GetProperty(TContext Context, string PropName)
            {
            throw new NotSupportedException("Deformation2D is not supported yet.");
            }

        public override void SetProperty(TContext Context, string PropName, object value)
            {
            throw new NotSupportedException("Deformation2D is not supported yet.");
            }

        public override IEnumerable<KeyValuePair<String, object>> GetContent()
            {
            throw new NotSupportedException("Deformation2D is not supported yet.");
            }

        public override void SaveToStream(BinaryWriter BW)
            {
            throw new NotSupportedException("Deformation2D is not supported yet.");
            }

        public override string ToString()
            {
            return "Deformations2D - Not implemented yet.";
            }
        }
    }
