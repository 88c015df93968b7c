/*
 * Built-in functions of the script language, each a TFunctionOp subclass whose Calc turns already
 * evaluated arguments into a value. When interpreted, Evaluate evaluates Params and hands the
 * array to Calc. When compiled, CS registers the operation with the writer and emits a call to the
 * same Calc through Ops, so both forms share one implementation. Trigonometric functions take and
 * give degrees, and the list functions flatten list arguments through Numbers. The rounding, unit
 * and constant functions carry a factor fixed when the operation is built, and Text rebuilds the
 * call from the class name for display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// A built-in function of the script language over its evaluated parameters. The compiled form
    /// calls the same Calc of the operation, which the calculation keeps for it.
    /// </summary>
    [Serializable]
    public abstract partial class TFunctionOp : TSDFExpression
    {
        /// <summary>
        /// The parsed argument expressions; Children exposes them so walks of the operation tree
        /// reach the arguments.
        /// </summary>
        public ExpressionList Params;

        protected TFunctionOp(ExpressionList Params) { this.Params = Params; }
        /// <summary>
        /// Wraps the given expressions in a new ExpressionList; called with none, as DESCRIPTION
        /// does, it leaves an empty list to be filled afterwards.
        /// </summary>
        protected TFunctionOp(params TSDFExpression[] Params) { this.Params = new ExpressionList(Params); }

        public override IEnumerable<TOperation> Children { get { return Params; } }
        public override Type ReturnType { get { return typeof(double); } }

        /// <summary>
        /// Every argument is evaluated before Calc runs, so a function cannot skip one; Calc
        /// indexes the result array in the order the arguments were written.
        /// </summary>
        protected override object Evaluate(TContext Context) { return Calc(Context, Params.Evaluate(Context)); }

        /// <summary>
        /// Most overrides read A[0], A[1] ... without checking the count, so a missing argument
        /// surfaces as an index error from the array.
        /// </summary>
        public abstract object Calc(TContext Context, object[] Args);

        /// <summary>
        /// Multiplying by Deg turns degrees into radians and dividing by it turns radians back:
        /// SIN(30) computes Math.Sin(30 * Deg) = 0.5, and ARCSIN(0.5) gives 30.
        /// </summary>
        protected const double Deg = Math.PI / 180;
        /// <summary>
        /// Every numeric argument goes through the runtime conversion, so a text or yes/no value is
        /// accepted wherever that conversion accepts it.
        /// </summary>
        protected static double D(object V) { return TRuntime.ToDouble(V); }

        /// <summary>The numbers of the arguments, lists taken item by item.</summary>
        protected static IEnumerable<double> Numbers(object[] Args)
        {
            // Flattens one level only: MAX(1; [5, 2]) sees 1, 5, 2 and gives 5, while a list
            // inside a list reaches D as the list itself.
            foreach (object A in Args)
                if (A is IList L) foreach (object I in L) yield return D(I);
                else yield return D(A);
        }

        public override string CS(TCSWriter W)
        {
            // W.Register gives the operation's index in the Ops array of the compiled code. Each
            // argument is boxed to object to fill the array Calc expects, and TCSWriter.Cast turns
            // the object result back into ReturnType, so overriding ReturnType changes the emitted
            // cast as well.
            return TCSWriter.Cast("((global::Equations4.TFunctionOp)Ops[" + W.Register(this) + "]).Calc(Context, new object[] { " + string.Join(", ", Params.Select(P => "(object)" + P.CS(W))) + " })", ReturnType);
        }

        public override string Text(TContext Context)
        {
            string Name = GetType().Name;
            // Keeps what follows the first "Op" in the class name and drops leading underscores:
            // NumOpSIN gives SIN, StrOp_VAL gives VAL, NumOpPointFromLine gives PointFromLine.
            Name = Name.Substring(Name.IndexOf("Op", StringComparison.Ordinal) + 2).TrimStart('_');
            return Name + "(" + string.Join(", ", Params.Select(P => P.Text(Context))) + ")";
        }
    }

    /// <summary>
    /// The angle is in degrees, as for COS and TG below.
    /// </summary>
    [Serializable] public class NumOpSIN : TFunctionOp { public NumOpSIN(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Sin(D(A[0]) * Deg); } }
    [Serializable] public class NumOpCOS : TFunctionOp { public NumOpCOS(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Cos(D(A[0]) * Deg); } }
    [Serializable] public class NumOpTG : TFunctionOp { public NumOpTG(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Tan(D(A[0]) * Deg); } }
    /// <summary>
    /// Angles whose remainder by 180 is exactly 90, such as 90 or 270, give 0.0 directly instead of
    /// 1 over the tiny tangent that floating point gives at those angles.
    /// </summary>
    [Serializable] public class NumOpCOTG : TFunctionOp { public NumOpCOTG(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return D(A[0]) % 180 == 90 ? 0.0 : 1 / Math.Tan(D(A[0]) * Deg); } }
    /// <summary>
    /// The result is in degrees; an argument outside -1..1 gives NaN from Math.Asin, and likewise
    /// for ARCCOS.
    /// </summary>
    [Serializable] public class NumOpARCSIN : TFunctionOp { public NumOpARCSIN(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Asin(D(A[0])) / Deg; } }
    [Serializable] public class NumOpARCCOS : TFunctionOp { public NumOpARCCOS(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Acos(D(A[0])) / Deg; } }
    /// <summary>ARCTG(x) or ARCTG(y; x), in degrees.</summary>
    [Serializable] public class NumOpARCTAN : TFunctionOp { public NumOpARCTAN(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return (A.Length == 1 ? Math.Atan(D(A[0])) : Math.Atan2(D(A[0]), D(A[1]))) / Deg; } }
    /// <summary>
    /// The hyperbolic functions take their argument as it is, not in degrees.
    /// </summary>
    [Serializable] public class NumOpSINH : TFunctionOp { public NumOpSINH(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Sinh(D(A[0])); } }
    [Serializable] public class NumOpCOSH : TFunctionOp { public NumOpCOSH(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Cosh(D(A[0])); } }
    [Serializable] public class NumOpTGH : TFunctionOp { public NumOpTGH(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Tanh(D(A[0])); } }
    /// <summary>
    /// A negative argument gives NaN.
    /// </summary>
    [Serializable] public class NumOpSQRT : TFunctionOp { public NumOpSQRT(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Sqrt(D(A[0])); } }
    [Serializable] public class NumOpABS : TFunctionOp { public NumOpABS(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Abs(D(A[0])); } }
    /// <summary>
    /// Natural logarithm; 0 gives negative infinity and a negative number gives NaN.
    /// </summary>
    [Serializable] public class NumOpLN : TFunctionOp { public NumOpLN(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Log(D(A[0])); } }
    /// <summary>LOG(x; base); the parser adds base 10 when it is left out.</summary>
    [Serializable] public class NumOpLOG : TFunctionOp { public NumOpLOG(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Log(D(A[0]), D(A[1])); } }
    /// <summary>
    /// Math.Pow gives NaN for a negative base with a non-integer exponent, so POWER(-8; 1/3) is
    /// NaN.
    /// </summary>
    [Serializable] public class NumOpPOWER : TFunctionOp { public NumOpPOWER(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Pow(D(A[0]), D(A[1])); } }
    /// <summary>
    /// The C# remainder keeps the sign of the dividend: MOD(-7; 2) is -1 and MOD(7; -2) is 1.
    /// </summary>
    [Serializable] public class NumOpMOD : TFunctionOp { public NumOpMOD(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return D(A[0]) % D(A[1]); } }
    /// <summary>DIV(a; b): the whole number of times b goes into a.</summary>
    [Serializable] public class NumOpDIV : TFunctionOp { public NumOpDIV(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Math.Floor(D(A[0]) / D(A[1])); } }
    /// <summary>
    /// With no numbers at all, as for an empty list, the LINQ Min, Max and Average throw, while Sum
    /// gives 0.
    /// </summary>
    [Serializable] public class NumOpMIN : TFunctionOp { public NumOpMIN(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Numbers(A).Min(); } }
    [Serializable] public class NumOpMAX : TFunctionOp { public NumOpMAX(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Numbers(A).Max(); } }
    [Serializable] public class NumOpSUM : TFunctionOp { public NumOpSUM(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Numbers(A).Sum(); } }
    [Serializable] public class NumOpAVERAGE : TFunctionOp { public NumOpAVERAGE(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return Numbers(A).Average(); } }
    /// <summary>PARMIN(a; b; ...): the index (from 0) of the smallest value.</summary>
    [Serializable] public class NumOpPARMIN : TFunctionOp { public NumOpPARMIN(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { var N = Numbers(A).ToList(); return (double)N.IndexOf(N.Min()); } }
    /// <summary>
    /// IndexOf gives the first position, counted over the flattened numbers: PARMAX(3; [7, 7]) is
    /// 1, the first 7, since the list items take positions 1 and 2.
    /// </summary>
    [Serializable] public class NumOpPARMAX : TFunctionOp { public NumOpPARMAX(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { var N = Numbers(A).ToList(); return (double)N.IndexOf(N.Max()); } }
    /// <summary>GETLENGTH(list or text): its count of items or characters.</summary>
    [Serializable] public class NumOpGETLENGTH : TFunctionOp { public NumOpGETLENGTH(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { return A[0] is string S ? S.Length : A[0] is ICollection L ? (double)L.Count : 0.0; } }

    /// <summary>FLOOR(x [; step]) and CEILING(x [; step]): to a whole multiple of step (1 by default).</summary>
    [Serializable] public class NumOpFLOOR : TFunctionOp { public NumOpFLOOR(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { double S = A.Length > 1 ? D(A[1]) : 1; return Math.Floor(D(A[0]) / S) * S; } }
    /// <summary>
    /// CEILING(17; 5) computes Math.Ceiling(3.4) * 5 = 20, and FLOOR of the same arguments gives
    /// 15.
    /// </summary>
    [Serializable] public class NumOpCEILING : TFunctionOp { public NumOpCEILING(ExpressionList P) : base(P) { } public override object Calc(TContext C, object[] A) { double S = A.Length > 1 ? D(A[1]) : 1; return Math.Ceiling(D(A[0]) / S) * S; } }

    /// <summary>
    /// ROUND(x [; digits [; unit]]): x taken in the unit (factor Coef), rounded to the digits, half
    /// away from zero. ROUNDUP goes towards +infinity, ROUNDDOWN towards -infinity.
    /// </summary>
    [Serializable]
    public class NumOpROUND : TFunctionOp
    {
        /// <summary>
        /// The factor of the unit argument, fixed when the operation is built; Calc divides by it
        /// before rounding and multiplies by it after, so the digits count in that unit.
        /// </summary>
        public double Coef;
        public NumOpROUND(ExpressionList P, double Coef) : base(P) { this.Coef = Coef; }
        /// <summary>
        /// Overridden by ROUNDUP and ROUNDDOWN; it rounds a value that is already scaled to a whole
        /// number.
        /// </summary>
        protected virtual double Round(double X) { return Math.Round(X, MidpointRounding.AwayFromZero); }
        public override object Calc(TContext C, object[] A)
        {
            // The digits may be negative: 2 gives Scale 100 and -2 gives 0.01. With Coef 1,
            // ROUND(1234.5678; 2) computes Round(123456.78) / 100 = 1234.57, and ROUND(1234.5678;
            // -2) computes Round(12.345678) / 0.01 = 1200.
            double Scale = Math.Pow(10, A.Length > 1 ? D(A[1]) : 0);
            return Round(D(A[0]) / Coef * Scale) / Scale * Coef;
        }
    }
    /// <summary>
    /// Rounding to 9 places first removes floating-point noise left by the scaling, so a product
    /// such as 2.0000000000000004 becomes 2 and rounds up to 2, not 3.
    /// </summary>
    [Serializable] public class NumOpROUNDUP : NumOpROUND { public NumOpROUNDUP(ExpressionList P, double Coef) : base(P, Coef) { } protected override double Round(double X) { return Math.Ceiling(Math.Round(X, 9)); } }
    /// <summary>
    /// The same guard as in ROUNDUP: 1.9999999999999998 becomes 2 before the floor instead of
    /// falling to 1.
    /// </summary>
    [Serializable] public class NumOpROUNDDOWN : NumOpROUND { public NumOpROUNDDOWN(ExpressionList P, double Coef) : base(P, Coef) { } protected override double Round(double X) { return Math.Floor(Math.Round(X, 9)); } }

    /// <summary>
    /// COMPARE(a; b [; digits]): -1, 0 or 1 by the order of a and b to the digits given (6 by
    /// default); 2 when they cannot be ordered (NaN).
    /// </summary>
    [Serializable]
    public class NumOpCOMPARE : TFunctionOp
    {
        public NumOpCOMPARE(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            double X = D(A[0]), Y = D(A[1]);
            // The check comes first, so NaN never reaches CF.Compare.
            if (double.IsNaN(X) || double.IsNaN(Y)) return 2.0;
            // The digits argument is truncated to an integer; COMPARE(a; b) passes 6.
            return (double)CF.Compare(X, Y, A.Length > 2 ? (int)D(A[2]) : 6);
        }
    }

    /// <summary>
    /// LININTERP(x; x0; y0; x1; y1 ...) or LININTERP(x; xs; ys): the straight line between the
    /// neighbouring points; outside them the value of the nearest end.
    /// </summary>
    [Serializable]
    public class NumOpINTERP : TFunctionOp
    {
        public NumOpINTERP(ExpressionList P) : base(P) { }
        /// <summary>
        /// Only LINEXTRAP overrides this; it decides whether values beyond the end points are
        /// clamped or taken from the end segments.
        /// </summary>
        protected virtual bool Extrapolate { get { return false; } }

        public override object Calc(TContext C, object[] A)
        {
            List<double> Xs, Ys;
            // The two-list form needs exactly three arguments with lists in both places; anything
            // else is read as the flat sequence x0, y0, x1, y1 ....
            if (A.Length == 3 && A[1] is IList LX && A[2] is IList LY)
            {
                Xs = LX.Cast<object>().Select(D).ToList();
                Ys = LY.Cast<object>().Select(D).ToList();
            }
            else
            {
                // After skipping x, even positions are the xs and odd ones the ys: (x; 0; 5; 10;
                // 25) gives Xs [0, 10] and Ys [5, 25].
                Xs = A.Skip(1).Where((V, i) => i % 2 == 0).Select(D).ToList();
                Ys = A.Skip(1).Where((V, i) => i % 2 == 1).Select(D).ToList();
            }
            double X = D(A[0]);
            // A single point gives its y for every x, since there is no line to follow.
            if (Xs.Count == 1) return Ys[0];
            int I = 0;
            while (I < Xs.Count - 2 && X > Xs[I + 1]) I++;
            // Clamping comes after the walk, so with Extrapolate a value below Xs[0] uses the
            // first segment (I = 0), and a value above the last x uses the last segment, where the
            // walk stopped.
            if (!Extrapolate && X <= Xs[0]) return Ys[0];
            if (!Extrapolate && X >= Xs[Xs.Count - 1]) return Ys[Ys.Count - 1];
            return Ys[I] + (Ys[I + 1] - Ys[I]) * (X - Xs[I]) / (Xs[I + 1] - Xs[I]);
        }
    }

    /// <summary>LINEXTRAP(x; xs; ys): like LININTERP, the end lines continued outside the points.</summary>
    [Serializable] public class NumOpEXTRAP : NumOpINTERP { public NumOpEXTRAP(ExpressionList P) : base(P) { } protected override bool Extrapolate { get { return true; } } }

    /// <summary>POINTFROMLINE(x; P1; P2): y of the line through the points P1 and P2 at x.</summary>
    [Serializable]
    public class NumOpPointFromLine : TFunctionOp
    {
        public NumOpPointFromLine(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            // Both points must already be PointD values. POINTFROMLINE(5; (0, 0); (10, 20)) gives
            // 0 + 20 * 5 / 10 = 10.
            PointD P1 = (PointD)A[1], P2 = (PointD)A[2];
            return P1.Y + (P2.Y - P1.Y) * (D(A[0]) - P1.X) / (P2.X - P1.X);
        }
    }

    /// <summary>PHYSCONST(name; unit): g, c, G or R in the unit (its factor Coef).</summary>
    [Serializable]
    public class NumOpPHYSICCONSTANT : TFunctionOp
    {
        public double Coef;
        public NumOpPHYSICCONSTANT(ExpressionList P, double Coef) : base(P) { this.Coef = Coef; }
        public override object Calc(TContext C, object[] A)
        {
            // Names are matched exactly and case-sensitively, so "g" and "G" are different
            // constants.
            switch (TRuntime.ToStr(A[0]))
            {
                // The values are SI values; dividing by Coef expresses them in the requested unit,
                // so c with Coef 1000 gives 299792.458.
                case "g": return 9.80665 / Coef;
                case "c": return 299792458.0 / Coef;
                case "G": return 6.6743e-11 / Coef;
                case "R": return 8.314462618 / Coef;
                // Any other name, an empty one included, is an error of the run.
                default: throw new Exception("Unknown physical constant '" + A[0] + "' !");
            }
        }
    }

    /// <summary>CUNIT(x; to [; from]): x in the unit From converted to the unit To (Factor = From/To).</summary>
    [Serializable]
    public class NumOpConvertUnits : TFunctionOp
    {
        /// <summary>
        /// Kept with the operation; Calc uses only Factor, which is computed when the operation is
        /// built.
        /// </summary>
        public SIUnit From, To;
        public double Factor;

        public NumOpConvertUnits(TSDFExpression Value, SIUnit From, SIUnit To, double Factor) : base(Value)
        {
            // A From equal to SIUnit.Empty passes as no source unit; otherwise From and To must be
            // Equal, which this constructor takes as having the same dimensions.
            if (!From.Equals(SIUnit.Empty) && !From.Equals(To)) throw new Exception("The units of CUNIT have different dimensions !");
            this.From = From;
            this.To = To;
            this.Factor = Factor;
        }

        /// <summary>
        /// CUNIT with Factor 1000 turns 2 into 2000.
        /// </summary>
        public override object Calc(TContext C, object[] A) { return D(A[0]) * Factor; }
        /// <summary>
        /// The units are not part of Params, so only the value is shown.
        /// </summary>
        public override string Text(TContext Context) { return "CUNIT(" + Params[0].Text(Context) + ")"; }
    }

    /// <summary>
    /// These tests return bool, and the ReturnType override makes the compiled cast target bool
    /// too.
    /// </summary>
    [Serializable] public class BoolOpISNAN : TFunctionOp { public BoolOpISNAN(ExpressionList P) : base(P) { } public override Type ReturnType { get { return typeof(bool); } } public override object Calc(TContext C, object[] A) { return double.IsNaN(D(A[0])); } }
    [Serializable] public class BoolOpIsInfinity : TFunctionOp { public BoolOpIsInfinity(ExpressionList P) : base(P) { } public override Type ReturnType { get { return typeof(bool); } } public override object Calc(TContext C, object[] A) { return double.IsInfinity(D(A[0])); } }
    [Serializable] public class BoolOpISPositiveInfinity : TFunctionOp { public BoolOpISPositiveInfinity(ExpressionList P) : base(P) { } public override Type ReturnType { get { return typeof(bool); } } public override object Calc(TContext C, object[] A) { return double.IsPositiveInfinity(D(A[0])); } }
    [Serializable] public class BoolOpIsNegativeInfinity : TFunctionOp { public BoolOpIsNegativeInfinity(ExpressionList P) : base(P) { } public override Type ReturnType { get { return typeof(bool); } } public override object Calc(TContext C, object[] A) { return double.IsNegativeInfinity(D(A[0])); } }
    /// <summary>
    /// A value that is not a string becomes null through the as cast and counts as empty, and the
    /// same holds for the white-space test below.
    /// </summary>
    [Serializable] public class BoolOpIsNullOrEmpty : TFunctionOp { public BoolOpIsNullOrEmpty(ExpressionList P) : base(P) { } public override Type ReturnType { get { return typeof(bool); } } public override object Calc(TContext C, object[] A) { return string.IsNullOrEmpty(A[0] as string); } }
    [Serializable] public class BoolOpIsNullOrWhiteSpace : TFunctionOp { public BoolOpIsNullOrWhiteSpace(ExpressionList P) : base(P) { } public override Type ReturnType { get { return typeof(bool); } } public override object Calc(TContext C, object[] A) { return string.IsNullOrWhiteSpace(A[0] as string); } }

    /// <summary>Text functions: their value is a string.</summary>
    [Serializable]
    public abstract class TStringFunctionOp : TFunctionOp
    {
        protected TStringFunctionOp(ExpressionList P) : base(P) { }
        protected TStringFunctionOp(params TSDFExpression[] P) : base(P) { }
        /// <summary>
        /// Setting ReturnType to string also changes the cast that TFunctionOp.CS emits.
        /// </summary>
        public override Type ReturnType { get { return typeof(string); } }
    }

    /// <summary>LOWINDEX(text) and UPINDEX(text): the text marked as subscript ↓..← or superscript ↑..←.</summary>
    [Serializable] public class StrOp_LowIndex : TStringFunctionOp { public StrOp_LowIndex(TSDFExpression P) : base(P) { } public override object Calc(TContext C, object[] A) { return "↓" + TRuntime.ToStr(A[0]) + "←"; } }
    /// <summary>
    /// The arrows are markers in the result text; ← closes the index opened by ↓ or ↑.
    /// </summary>
    [Serializable] public class StrOp_UpIndex : TStringFunctionOp { public StrOp_UpIndex(TSDFExpression P) : base(P) { } public override object Calc(TContext C, object[] A) { return "↑" + TRuntime.ToStr(A[0]) + "←"; } }

    /// <summary>VAL(number; digits): the number as text with the digits after the point.</summary>
    [Serializable]
    public class StrOp_VAL : TStringFunctionOp
    {
        /// <summary>
        /// The value and the digits are the only two arguments, passed through the params
        /// constructor.
        /// </summary>
        public StrOp_VAL(TSDFExpression Value, TSDFExpression Digits) : base(Value, Digits) { }
        /// <summary>
        /// The digits are truncated to an integer, and the invariant culture always writes a dot:
        /// VAL(3.14159; 2) gives "3.14".
        /// </summary>
        public override object Calc(TContext C, object[] A) { return D(A[0]).ToString("F" + (int)D(A[1]), CultureInfo.InvariantCulture); }
    }

    /// <summary>TR(text [; arguments]): the text in the language of the run (or its text of one per language), arguments put in for {0}, {1} ...</summary>
    [Serializable]
    public class StrOp_Translated : TStringFunctionOp
    {
        public StrOp_Translated(ExpressionList P) : base(P) { }
        public override object Calc(TContext C, object[] A)
        {
            // The arguments pass through the context's language handling before the text at A[0]
            // is translated.
            A = C.LanguageArgs(A);
            string Text = C.Translate(TRuntime.ToStr(A[0]));
            // The translated text is a .NET format string; the arguments after the first fill {0},
            // {1} ... with the invariant culture, so numbers are written with a dot.
            return A.Length > 1 ? string.Format(CultureInfo.InvariantCulture, Text, A.Skip(1).ToArray()) : Text;
        }
        /// <summary>
        /// For display, a literal text is shown already translated when a context is given;
        /// otherwise the generic name(arguments) form is used.
        /// </summary>
        public override string Text(TContext Context) { return Params[0] is StringLiteral S && Context != null ? Context.Translate((string)S.Result) : base.Text(Context); }
    }

    /// <summary>DESCRIPTION(variable): its description in the language of the run.</summary>
    [Serializable]
    public class StrOp_VarDescription : TStringFunctionOp
    {
        /// <summary>
        /// base() passes an empty params array, so Params starts empty and holds only the variable
        /// afterwards.
        /// </summary>
        public StrOp_VarDescription(TSDFExpression Variable, TCalculation Calculation) : base()
        {
            // Only a variable pointer carries a description, so anything else fails when the
            // operation is built.
            if (!(Variable is VarPointer)) throw new Exception("DESCRIPTION needs a variable !");
            Params.Add(Variable);
        }
        /// <summary>
        /// The variable is not evaluated: Calc reads the description from the pointer itself, so
        /// null is passed for the arguments.
        /// </summary>
        protected override object Evaluate(TContext Context) { return Calc(Context, null); }
        /// <summary>
        /// A pointer with no variable, or a variable with no description, gives an empty text.
        /// </summary>
        public override object Calc(TContext C, object[] A) { return ((VarPointer)Params[0]).Variable?.GetDescription(C.Language) ?? ""; }
        /// <summary>
        /// The compiled form also passes null, matching Evaluate.
        /// </summary>
        public override string CS(TCSWriter W) { return "(string)((global::Equations4.TFunctionOp)Ops[" + W.Register(this) + "]).Calc(Context, null)"; }
    }
}
