using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Equations4
{
    /// <summary>
    /// Writes the C# of a calculation for its compiled form: names of variables and fields,
    /// literals, and conversions between the C# types of values (double, string, bool, object).
    /// </summary>
    public class TCSWriter
    {
        public readonly StringBuilder Code = new StringBuilder();
        /// <summary>The script class whose code is written, null for the calculation itself.</summary>
        public TUserClass Class;
        /// <summary>The function whose body is written, null for the main program.</summary>
        public TFunction Function;
        public readonly TCalculation Calc;
        /// <summary>The operations whose Calc the compiled code calls, by their index.</summary>
        public readonly List<TOperation> Ops = new List<TOperation>();
        public readonly Stack<string> ContinueLabels = new Stack<string>();
        int Locals;

        public TCSWriter(TCalculation Calc) { this.Calc = Calc; }

        /// <summary>The C# type a RETURN of the written function gives, null when it gives nothing.</summary>
        public Type FunctionType
        {
            get { return Function == null || Function.ReturnKind == eFunctionReturnType.eVoid || Function.ReturnKind == eFunctionReturnType.eConstructor ? null : Function.ValueType; }
        }

        public int Register(TOperation Op)
        {
            int I = Ops.IndexOf(Op);
            if (I < 0) { Ops.Add(Op); I = Ops.Count - 1; }
            return I;
        }

        /// <summary>The body of a loop, ending in the label that CONTINUE() jumps to.</summary>
        public string LoopBody(TInstructionList Body)
        {
            string Label = NewLocal();
            ContinueLabels.Push(Label);
            try { return Body.CS(this) + "\n" + Label + ": ;"; }
            finally { ContinueLabels.Pop(); }
        }

        public TFunction FindFunction(string UniqueName)
        {
            if (Class != null && Class.UserFunctions.TryGetValue(UniqueName, out TFunction M)) return M;
            return Calc.UserFunctions.TryGetValue(UniqueName, out TFunction F) ? F : null;
        }

        public TUserClass FindClass(string Name) { return Calc.UserClasses.TryGetValue(Name, out TUserClass C) ? C : null; }

        public static string FunctionName(TFunction F) { return "f_" + Id(F.Name) + "_" + F.ParamNames.Count; }
        public static string ClassName(TUserClass C) { return "c_" + Id(C.Name); }

        public string NewLocal() { return "_t" + Locals++; }

        public void Line(string Text) { Code.AppendLine(Text); }

        /// <summary>A C# identifier for a script name.</summary>
        public static string Id(string Name)
        {
            StringBuilder SB = new StringBuilder();
            foreach (char C in Name)
                SB.Append(char.IsLetterOrDigit(C) && C < 128 || C == '_' ? C.ToString() : "_" + ((int)C).ToString("X"));
            return SB.ToString();
        }

        public string VarName(TVariable V) { return "v_" + Id(V.Name); }

        /// <summary>How a member of the scope is reached from the code being written.</summary>
        public string Access(TVarScope Scope)
        {
            if (Scope is TCalculation) return Class != null ? "_calc." : "this.";
            if (Scope is TUserClass) return "this.";
            return "";
        }

        public static string TypeName(Type T)
        {
            if (CF.IsNumericType(T)) return "double";
            if (T == typeof(string)) return "string";
            if (T == typeof(bool)) return "bool";
            return "object";
        }

        public static string TypeName(eOpType T)
        {
            switch (T)
            {
                case eOpType.otNumeric: return "double";
                case eOpType.otString: return "string";
                case eOpType.otBool: return "bool";
                default: return "object";
            }
        }

        public static string Literal(double D)
        {
            if (double.IsNaN(D)) return "double.NaN";
            if (double.IsPositiveInfinity(D)) return "double.PositiveInfinity";
            if (double.IsNegativeInfinity(D)) return "double.NegativeInfinity";
            return "(" + D.ToString("R", CultureInfo.InvariantCulture) + "d)";
        }

        public static string Literal(string S)
        {
            return S == null ? "(string)null" : "\"" + string.Concat(S.Select(C => C == '"' ? "\\\"" : C == '\\' ? "\\\\" : C < 32 || C > 126 ? "\\u" + ((int)C).ToString("X4") : C.ToString())) + "\"";
        }

        public static string ToDouble(string Code, Type From) { return CF.IsNumericType(From) ? Code : "global::Equations4.TRuntime.ToDouble(" + Code + ")"; }
        public static string ToBool(string Code, Type From) { return From == typeof(bool) ? Code : "global::Equations4.TRuntime.ToBool(" + Code + ")"; }
        public static string ToStr(string Code, Type From) { return From == typeof(string) ? Code : "global::Equations4.TRuntime.ToStr(" + Code + ")"; }

        /// <summary>C# of a value of type From as a value of type To.</summary>
        public static string Convert(string Code, Type From, Type To)
        {
            switch (TypeName(To))
            {
                case "double": return ToDouble(Code, From);
                case "bool": return ToBool(Code, From);
                case "string": return From == typeof(string) ? Code : "(string)global::Equations4.TRuntime.ToType(" + Code + ", global::Equations4.eOpType.otString)";
                default: return "(object)" + Code;
            }
        }

        /// <summary>C# of an object value as a value of the type.</summary>
        public static string Cast(string Code, Type To) { return Convert(Code, typeof(object), To); }
    }
}
