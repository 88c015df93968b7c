using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// Common functions: number parsing and formatting with the invariant culture, and method
    /// calls by name.
    /// </summary>
    public static class CF
    {
        public static float StrToFloat(string Value)
        {
            return Convert.ToSingle(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>Rounds to Digits decimal places, e.g. (1.23456, 2) gives "1.23".</summary>
        public static string DoubleToStr(double Value, int Digits)
        {
            return Math.Round(Value, Digits).ToString(CultureInfo.InvariantCulture);
        }

        public static bool IsNumber(object Value)
        {
            return Value is double || Value is float || Value is int || Value is long || Value is short || Value is byte ||
                   Value is decimal || Value is uint || Value is ulong || Value is ushort || Value is sbyte;
        }

        public static bool IsNumericType(Type T)
        {
            return T == typeof(double) || T == typeof(float) || T == typeof(int) || T == typeof(long) || T == typeof(short) || T == typeof(decimal);
        }

        public static bool IsStringType(Type T) { return T == typeof(string); }

        /// <summary>A new variable of the kind: double, string, bool or object.</summary>
        public static TVariable CreateVariable(string Name, eOpType VariableType)
        {
            switch (VariableType)
            {
                case eOpType.otNumeric: return new TDouble(Name);
                case eOpType.otString: return new TString(Name);
                case eOpType.otBool: return new TBoolean(Name);
                default: return new TObject(Name);
            }
        }

        /// <summary>
        /// Compares two values: numbers to Digits significant digits, points by their
        /// coordinates, lists item by item, anything else by Equals. Gives 0 when equal, -1 or 1
        /// for the order of numbers and 1 for other differences.
        /// </summary>
        public static int Compare(object V1, object V2, int Digits)
        {
            if (IsNumber(V1) && IsNumber(V2))
            {
                double D1 = Convert.ToDouble(V1), D2 = Convert.ToDouble(V2);
                if (D1.Equals(D2)) return 0;
                double Scale = Math.Max(Math.Abs(D1), Math.Abs(D2));
                if (Math.Abs(D1 - D2) <= Scale * Math.Pow(10, -Digits)) return 0;
                return D1 < D2 ? -1 : 1;
            }
            if (V1 is PointD P1 && V2 is PointD P2)
                return Compare(P1.X, P2.X, Digits) != 0 ? Compare(P1.X, P2.X, Digits) : Compare(P1.Y, P2.Y, Digits);
            if (V1 is IList L1 && V2 is IList L2)
            {
                if (L1.Count != L2.Count) return 1;
                for (int i = 0; i < L1.Count; i++)
                    if (Compare(L1[i], L2[i], Digits) != 0) return 1;
                return 0;
            }
            if (V1 is IDictionary D1s && V2 is IDictionary D2s)
            {
                if (D1s.Count != D2s.Count) return 1;
                foreach (DictionaryEntry E in D1s)
                    if (!D2s.Contains(E.Key) || Compare(E.Value, D2s[E.Key], Digits) != 0) return 1;
                return 0;
            }
            return Equals(V1, V2) ? 0 : 1;
        }

        /// <summary>
        /// Calls the public method of Target whose parameter types match the evaluated parameters.
        /// </summary>
        public static object CallMethod(TContext Context, string MethodName, object Target, ExpressionList Params)
        {
            var MI = Target.GetType().GetMethod(MethodName, Params.ResultTypes);
            if (MI == null)
                throw new Exception($"No method '{MethodName}' of '{Target.GetType().Name}' accepts parameters ({string.Join(", ", Params.ResultTypes.Select(T => T.Name))}) !");
            return MI.Invoke(Target, Params.Results);
        }
    }

    /// <summary>
    /// The parameters of a call: their expressions and, once evaluated, their values.
    /// </summary>
    [Serializable]
    public class ExpressionList : List<TSDFExpression>
    {
        [NonSerialized] object[] _Results;

        public ExpressionList() { }
        public ExpressionList(IEnumerable<TSDFExpression> Items) : base(Items) { }

        public void AddExpression(TSDFExpression E) { Add(E); }

        /// <summary>Evaluates every parameter; Results then holds the values.</summary>
        public object[] Evaluate(TContext Context)
        {
            return _Results = this.Select(E => E.GetResult(Context)).ToArray();
        }

        public object[] Results { get { return _Results ?? new object[0]; } set { _Results = value; } }
        public Type[] ResultTypes { get { return Results.Select(R => R?.GetType() ?? typeof(object)).ToArray(); } }
    }

    public static class Constants
    {
        /// <summary>Folder of the user's Design Forms data, e.g. the CalcExe error reports.</summary>
        public static string UserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DesignForms");

        /// <summary>Iterations a WHILE loop may run before the calculation stops with an error.</summary>
        public static int WhileLimit = 100000;

        /// <summary>
        /// The built-in names in the case the editor writes them, by their text in upper case (a
        /// function name with "(" after it).
        /// </summary>
        public static readonly Dictionary<string, string> FunctionList = CreateFunctionList();

        static Dictionary<string, string> CreateFunctionList()
        {
            var List = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string F in new[] { "ABS", "ARCCOS", "ARCSIN", "ARCTG", "AVERAGE", "BOOKMARK", "BREAK", "CEILING", "CLEARRESULTS", "COMPARE", "CONTINUE", "COS", "COSH", "COTG", "CUNIT",
                                         "DESCRIPTION", "DIV", "EXIT", "FLOOR", "GETBOUNDS", "GETLENGTH", "ISINFINITY", "ISNAN", "ISNEGATIVEINFINITY", "ISNULLOREMPTY", "ISNULLORWHITESPACE",
                                         "ISPOSITIVEINFINITY", "LINEXTRAP", "LININTERP", "LN", "LOADDLL", "LOADEXTERNCLC", "LOG", "LOWINDEX", "MAX", "MIN", "MOD", "ODM", "PARMAX", "PARMIN",
                                         "PHYSCONST", "POINTFROMLINE", "POWER", "READRESULTS", "RENAMEVAR", "RESTART", "ROUND", "ROUNDDOWN", "ROUNDPOLYLINE", "ROUNDUP", "SAVERESULTS", "SIN",
                                         "SINH", "SORT", "SQRT", "SUM", "TG", "TGH", "TR", "TRYREADRESULTS", "UPINDEX", "VAL" })
                List[F + "("] = F;
            foreach (string T in new[] { "double", "string", "bool", "object", "void", "double[]", "string[]", "bool[]", "object[]" })
                List[T] = T;
            return List;
        }
    }
}
