/*
 * Represents one evaluation point of a member, on top of the dictionary inherited from TStructure.
 * It holds a numeric ID, X/Y/Z coordinates, per-combination internal forces, deformations and
 * shifted forces, and a lazily created Results structure. The binary constructor and SaveToStream
 * define one stream layout and must stay in the same order. The IStructure and IReflection members
 * let expressions reach the fixed fields by name and fall back to the inherited dictionary for any
 * other name.
 */
#nullable disable
using Equations4;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CalcExe
{
    public class TPlace : TStructure, IStructure, IReflection, IContent, IResultHolder
    {
        /// <summary>
        /// Parsed from the key in the string constructor, but read separately from the stream in
        /// the binary one.
        /// </summary>
        public int ID;

        public float X;
        public float Y;
        public float Z;
        TStructure _Results;
        /// <summary>
        /// Created on first access under lock(this), so concurrent first reads share one instance.
        /// </summary>
        public TStructure Results
        {
            get
            {
                lock (this)
                {
                    if (_Results == null)
                        _Results = new TStructure("Results");
                    return _Results;
                }
            }
        }

        /// <summary>
        /// SF.GetCombi and SF.GetDeformation look up InternalForces and Deformations by combination
        /// ID and substitute zero values when an ID is absent.
        /// </summary>
        public TForcesCollection InternalForces = new TForcesCollection();

        public TDeformationsCollection Deformations = new TDeformationsCollection();

        public TShiftedForcesCollection ShiftedInternalForces = new TShiftedForcesCollection();

        /// <summary>
        /// The key must be integer text, for example "12" gives ID 12; any other text makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public TPlace(string Key) : base(Key)
        {
            ID = System.Convert.ToInt32(Key);
        }

        /// <summary>
        /// Reads the fields in exactly the order SaveToStream writes them. The key string comes
        /// first, consumed by the base constructor call, then ID, X, Y, Z, the three collections,
        /// Results and the inherited dictionary entries.
        /// </summary>
        public TPlace(BinaryReader BR, TDataCache DataCache, TMember Member) : base( BR.ReadString())
        {
            ID = BR.ReadInt32();
            X = BR.ReadSingle();
            Y = BR.ReadSingle();
            Z = BR.ReadSingle();

            InternalForces = new TForcesCollection(BR, DataCache, Member);
            Deformations = new TDeformationsCollection(BR, DataCache, Member);
            ShiftedInternalForces = new TShiftedForcesCollection(BR, DataCache, Member);
            // Assigned to the backing field directly; if it is null, the getter creates an empty
            // Results on first use.
            _Results = DiskCache.LoadObjectFromStream(BR, DataCache, Member) as TStructure;

            DiskCache.LoadStructure(BR, DataCache, Member, this);

        }

        public void SaveToStream(BinaryWriter BW)
        {
            BW.Write(Key);
            BW.Write(ID);
            BW.Write(X);
            BW.Write(Y);
            BW.Write(Z);

            InternalForces.SaveToStream(BW);
            Deformations.SaveToStream(BW);
            ShiftedInternalForces.SaveToStream(BW);
            // Uses the backing field, so saving does not create an empty Results.
            DiskCache.SaveObjectToStream(BW, _Results);
            DiskCache.SaveStructure(BW, this, false);
        }

        object IStructure.this[string Key]
        {
            get => ((IReflection)this).GetProperty(null, Key);
            set => ((IReflection)this).SetProperty(null, Key, value);
        }

        /// <summary>
        /// Fixed field names are checked before the inherited dictionary.
        /// </summary>
        bool IStructure.ContainsKey(string Key)
        {
            return Key == nameof(ID) ||
                   Key == nameof(Key) ||
                   Key == nameof(X) ||
                   Key == nameof(Y) ||
                   Key == nameof(Z) ||
                   Key == nameof(InternalForces) ||
                   Key == nameof(Deformations) ||
                   Key == nameof(ShiftedInternalForces) ||
                   base.ContainsKey(Key);
        }

        /// <summary>
        /// Unlike the usual TryGetValue contract, an unknown name throws here instead of returning
        /// false.
        /// </summary>
        bool IStructure.TryGetValue(string Key, out object Value)
        {
            switch (Key)
            {
                case nameof(X):
                    Value = this.X;
                    return true;
                case nameof(Y):
                    Value = this.Y;
                    return true;
                case nameof(Z):
                    Value = this.Z;
                    return true;
                case nameof(ID):
                    Value = this.ID;
                    return true;
                // Key maps to the numeric ID, not to the string key.
                case nameof(Key):
                    Value = this.ID;
                    return true;
                case nameof(InternalForces):
                    Value = this.InternalForces;
                    return true;
                case nameof(Deformations):
                    Value = this.Deformations;
                    return true;
                case nameof(ShiftedInternalForces):
                    Value = this.ShiftedInternalForces;
                    return true;

                default:
                    if (base.TryGetValue(Key, out object Value2))
                    {
                        Value = Value2;
                        return true;
                    }
                    throw new Exception($"{nameof(TPlace)} '{Key}' does not contain property '{Key}' !");
            }
        }

        /// <summary>
        /// Also serves the IStructure indexer, and unlike TryGetValue it also answers Results.
        /// </summary>
        object IReflection.GetProperty(TContext Context, string PropName)
        {
            switch (PropName)
            {
                case nameof(X):
                    return this.X;
                case nameof(Y):
                    return this.Y;
                case nameof(Z):
                    return this.Z;
                case nameof(ID):
                    return this.ID;
                case nameof(Key):
                    return this.ID;
                case nameof(InternalForces):
                    return this.InternalForces;
                case nameof(Deformations):
                    return this.Deformations;
                case nameof(ShiftedInternalForces):
                    return this.ShiftedInternalForces;
                case nameof(Results):
                    return this.Results;

                default:
                    if (base.TryGetValue(PropName, out object o))
                    {
                        return o;
                    }
                    throw new Exception($"Structure '{Key}' does not contain property '{PropName}' !");
            }
        }

        /// <summary>
        /// Numbers pass through Convert, so either 3 or "3" sets the field. Collections are
        /// assigned with as, so a value of another type sets the field to null. Setting Key changes
        /// only ID, and any other name goes to the inherited dictionary.
        /// </summary>
        void IReflection.SetProperty(TContext Context, string PropName, object value)
        {
            switch (PropName)
            {
                case nameof(X):
                    this.X = System.Convert.ToSingle(value);
                    break;
                case nameof(Y):
                    this.Y = System.Convert.ToSingle(value);
                    break;
                case nameof(Z):
                    this.Z = System.Convert.ToSingle(value);
                    break;
                case nameof(ID):
                    this.ID = System.Convert.ToInt32(value);
                    break;
                case nameof(Key):
                    this.ID = System.Convert.ToInt32(value);
                    break;
                case nameof(InternalForces):
                    this.InternalForces = value as TForcesCollection;
                    break;
                case nameof(Deformations):
                    this.Deformations = value as TDeformationsCollection;
                    break;
                case nameof(ShiftedInternalForces):
                    this.ShiftedInternalForces = value as TShiftedForcesCollection;
                    break;

                default:
                    base[PropName] = value;
                    break;
            }
        }

        /// <summary>
        /// Looks up a public TStructure method whose parameters match the evaluated argument types
        /// and invokes it on this place; when none matches, the error lists those argument type
        /// names.
        /// </summary>
        object IReflection.CallMethod(TContext Context, string MethodName, ExpressionList Params)
        {
            var MI = typeof(TStructure).GetMethod(MethodName, Params.ResultTypes);
            if (MI == null)
                throw new Exception($"No method '{MethodName}' accepts parameters ({string.Join(", ", Params.ResultTypes.Select(T => T.Name))}) !");
            return MI.Invoke(this, Params.Results);
        }

        /// <summary>
        /// Yields the fixed fields first, then the dictionary entries; enumerating creates Results
        /// if it does not exist yet.
        /// </summary>
        IEnumerable<KeyValuePair<string, object>> IContent.GetContent()
        {
            yield return new KeyValuePair<string, object>(nameof(X), X);
            yield return new KeyValuePair<string, object>(nameof(Y), Y);
            yield return new KeyValuePair<string, object>(nameof(Z), Z);
            yield return new KeyValuePair<string, object>(nameof(ID), ID);
            yield return new KeyValuePair<string, object>(nameof(InternalForces), InternalForces);
            yield return new KeyValuePair<string, object>(nameof(Deformations), Deformations);
            yield return new KeyValuePair<string, object>(nameof(ShiftedInternalForces), ShiftedInternalForces);
            yield return new KeyValuePair<string, object>(nameof(Results), Results);

            foreach (var kvp in this)
                yield return new KeyValuePair<string, object>(kvp.Key, kvp.Value);
        }


        /// <summary>
        /// Display text: the ID, then the three coordinates, each passed to CF.DoubleToStr with 2.
        /// </summary>
        public override string ToString()
        {
            return "Place(" + ID.ToString() + ") [" + CF.DoubleToStr(X, 2) + ", " + CF.DoubleToStr(Y, 2) + ", " + CF.DoubleToStr(Z, 2) + "]";
        }
    }
}
