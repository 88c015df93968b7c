using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Equations4
{
    /// <summary>Object operations: their value is an object, or nothing.</summary>
    [Serializable]
    public abstract class TObjectFunctionOp : TFunctionOp
    {
        protected TObjectFunctionOp(ExpressionList P) : base(P) { }
        protected TObjectFunctionOp(params TSDFExpression[] P) : base(P) { }
        public override Type ReturnType { get { return typeof(object); } }

        /// <summary>
        /// The results that a holder keeps (a member, place or combination of CalcExe) and the key:
        /// (Key) uses the running member, (Holder; Key) the given one.
        /// </summary>
        protected static TStructure Holder(TContext C, object[] A, int KeyIndex)
        {
            object H = KeyIndex > 0 ? A[0] : C.Member;
            if (!(H is IResultHolder RH)) throw new Exception("No results can be kept here: there is no member !");
            return RH.Results;
        }
    }

    /// <summary>CLEARRESULTS(holder): forgets the results kept on it.</summary>
    [Serializable] public class OE_ClearResults : TObjectFunctionOp { public OE_ClearResults(TSDFExpression P) : base(P) { } public override object Calc(TContext C, object[] A) { Holder(C, A, 1).Clear(); return null; } }

    /// <summary>SAVERESULTS([holder;] key; value): keeps the value under the key.</summary>
    [Serializable]
    public class OE_SaveResults : TObjectFunctionOp
    {
        public OE_SaveResults(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            int K = A.Length - 2;
            Holder(C, A, K)[TRuntime.ToStr(A[K])] = A[K + 1];
            return null;
        }
    }

    /// <summary>READRESULTS([holder;] key): the kept value; a missing key is an error.</summary>
    [Serializable]
    public class OE_ReadResults : TObjectFunctionOp
    {
        public OE_ReadResults(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            int K = A.Length - 1;
            TStructure R = Holder(C, A, K);
            string Key = TRuntime.ToStr(A[K]);
            if (!R.ContainsKey(Key)) throw new Exception("No result '" + Key + "' was saved !");
            return R[Key];
        }
    }

    /// <summary>TRYREADRESULTS(holder; key; default): the kept value, or the default.</summary>
    [Serializable]
    public class OE_TryReadResults : TObjectFunctionOp
    {
        public OE_TryReadResults(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            TStructure R = (A[0] as IResultHolder)?.Results;
            return R != null && R.TryGetValue(TRuntime.ToStr(A[1]), out object V) ? V : A[2];
        }
    }

    /// <summary>SORT(list; descending [; member]): a sorted copy, by the items or by a member of them.</summary>
    [Serializable]
    public class OE_Sort : TObjectFunctionOp
    {
        public OE_Sort(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            Func<object, object> Key = I => A.Length > 2 ? TRuntime.GetMember(C, I, TRuntime.ToStr(A[2])) : I;
            var Items = ((IEnumerable)A[0]).Cast<object>();
            var Sorted = Items.OrderBy(Key, Comparer<object>.Create((X, Y) => CF.IsNumber(X) && CF.IsNumber(Y) ? D(X).CompareTo(D(Y)) : string.CompareOrdinal(TRuntime.ToStr(X), TRuntime.ToStr(Y))));
            return (TRuntime.ToBool(A[1]) ? Sorted.Reverse() : Sorted).ToList();
        }
    }

    /// <summary>GETBOUNDS(points): a structure with MinX, MinY, MaxX and MaxY of the points.</summary>
    [Serializable]
    public class OE_GetBounds : TObjectFunctionOp
    {
        public OE_GetBounds(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            var Points = ((IEnumerable)A[0]).Cast<PointD>().ToList();
            return new TStructure("Bounds") { ["MinX"] = Points.Min(P => P.X), ["MinY"] = Points.Min(P => P.Y), ["MaxX"] = Points.Max(P => P.X), ["MaxY"] = Points.Max(P => P.Y) };
        }
    }

    /// <summary>
    /// ROUNDPOLYLINE(points; radius; segments): the polyline with every inner corner replaced by
    /// an arc of the radius drawn with the segments.
    /// </summary>
    [Serializable]
    public class OE_RoundPolyline : TObjectFunctionOp
    {
        public OE_RoundPolyline(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            var P = ((IEnumerable)A[0]).Cast<PointD>().ToList();
            double R = D(A[1]);
            int N = Math.Max(1, (int)D(A[2]));
            var Result = new List<object> { P[0] };
            for (int i = 1; i < P.Count - 1; i++)
            {
                double Ax = P[i - 1].X - P[i].X, Ay = P[i - 1].Y - P[i].Y, Bx = P[i + 1].X - P[i].X, By = P[i + 1].Y - P[i].Y;
                double La = Math.Sqrt(Ax * Ax + Ay * Ay), Lb = Math.Sqrt(Bx * Bx + By * By);
                Ax /= La; Ay /= La; Bx /= Lb; By /= Lb;
                double Angle = Math.Acos(Math.Max(-1, Math.Min(1, Ax * Bx + Ay * By)));
                if (Angle < 1e-9 || Math.PI - Angle < 1e-9) { Result.Add(P[i]); continue; }
                double T = R / Math.Tan(Angle / 2);
                PointD S = new PointD(P[i].X + Ax * T, P[i].Y + Ay * T), E = new PointD(P[i].X + Bx * T, P[i].Y + By * T);
                double Cx = Ax + Bx, Cy = Ay + By, Lc = Math.Sqrt(Cx * Cx + Cy * Cy), Dc = R / Math.Sin(Angle / 2);
                PointD Centre = new PointD(P[i].X + Cx / Lc * Dc, P[i].Y + Cy / Lc * Dc);
                double A0 = Math.Atan2(S.Y - Centre.Y, S.X - Centre.X), A1 = Math.Atan2(E.Y - Centre.Y, E.X - Centre.X);
                if (A1 - A0 > Math.PI) A1 -= 2 * Math.PI;
                if (A0 - A1 > Math.PI) A1 += 2 * Math.PI;
                for (int k = 0; k <= N; k++)
                    Result.Add(new PointD(Centre.X + R * Math.Cos(A0 + (A1 - A0) * k / N), Centre.Y + R * Math.Sin(A0 + (A1 - A0) * k / N)));
            }
            if (P.Count > 1) Result.Add(P[P.Count - 1]);
            return Result;
        }
    }

    /// <summary>LOADDLL(path): a .NET library whose public types the script then uses by name.</summary>
    [Serializable]
    public class OE_DLL : TObjectFunctionOp
    {
        public OE_DLL(TSDFExpression Path) : base(Path) { }
        public override object Calc(TContext C, object[] A)
        {
            string Path = TRuntime.ToStr(A[0]);
            if (!System.IO.Path.IsPathRooted(Path) && C.MasterCLC?.FileName != null)
                Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(C.MasterCLC.FileName), Path);
            Assembly Library = Assembly.LoadFrom(Path);
            TStructure Types = new TStructure(System.IO.Path.GetFileNameWithoutExtension(Path));
            foreach (Type T in Library.GetExportedTypes()) Types[T.Name] = new TStaticType(T);
            return Types;
        }
    }

    /// <summary>RENAMEVAR(variable [; name]): the name under which the report shows the variable.</summary>
    [Serializable]
    public class OE_RenameVariable : TObjectFunctionOp
    {
        public OE_RenameVariable(VarPointer Variable, TSDFExpression NewName) : base(Variable, NewName) { }
        protected override object Evaluate(TContext Context) { return Calc(Context, new[] { null, Params[1].GetResult(Context) }); }
        public override object Calc(TContext C, object[] A)
        {
            C.DisplayNames[((VarPointer)Params[0]).Variable.Name] = TRuntime.ToStr(A[1]);
            return null;
        }
        public override string CS(TCSWriter W) { return "((global::Equations4.TFunctionOp)Ops[" + W.Register(this) + "]).Calc(Context, new object[] { null, (object)" + Params[1].CS(W) + " })"; }
    }

    /// <summary>
    /// LOADEXTERNCLC(path [; synchronize styles]): another compiled calculation (a CLC file beside
    /// this one), loaded once per calculation instance; the script reads and sets its variables,
    /// calls its functions and Calculate, and news its classes.
    /// </summary>
    [Serializable]
    public class OE_Calculation : TObjectFunctionOp
    {
        public OE_Calculation(ExpressionList Params, TMasterCLC MasterCLC, TCalculation ParentCalc) : base(Params) { }

        public override object Calc(TContext C, object[] A) { return Load(C, TRuntime.ToStr(A[0])); }

        public static TMasterCLC Load(TContext C, string Path)
        {
            string Dir = C.MasterCLC?.FileName != null ? System.IO.Path.GetDirectoryName(C.MasterCLC.FileName) : "";
            string Full = System.IO.Path.IsPathRooted(Path) ? Path : System.IO.Path.Combine(Dir, Path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            if (C.MasterCLC == null) return new TExternCLC(Full);
            if (!C.MasterCLC.ExternInstances.TryGetValue(Full, out TMasterCLC Extern))
                C.MasterCLC.ExternInstances[Full] = Extern = new TExternCLC(Full);
            return Extern;
        }

        public override string Text(TContext Context) { return "LOADEXTERNCLC(" + Params[0].Text(Context) + ")"; }
    }
}
