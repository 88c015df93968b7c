/*
 * Gives script values their meaning. It converts them to double, bool and text in the invariant
 * culture, applies binary operators on top of those conversions, and reaches members, items and
 * methods of any object by name. Objects implementing IReflection or IStructure are served through
 * those interfaces first, and other objects fall back to public properties, fields and methods
 * found by reflection. GetPath and SetPath split a dotted path with bracketed indices into steps
 * and walk them with GetMember and GetItem, with SetPath creating structures on the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Equations4
{
    /// <summary>
    /// The value rules of the script language, shared by the interpreter and the compiled form:
    /// conversions, operators, and members, items and methods of objects by name.
    /// </summary>
    public static class TRuntime
    {
        /// <summary>
        /// Null counts as 0. A string is parsed in the invariant culture, so "1.5" gives 1.5
        /// whatever the machine's locale, and text that is no number throws.
        /// </summary>
        public static double ToDouble(object V)
        {
            if (V is double D) return D;
            if (V == null) return 0;
            if (V is string S) return double.Parse(S, CultureInfo.InvariantCulture);
            return Convert.ToDouble(V, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null is false, and a number is true unless it is zero, so 0.5 is true. Anything else
        /// goes to Convert.ToBoolean, where a string must read True or False in any letter case.
        /// </summary>
        public static bool ToBool(object V)
        {
            if (V is bool B) return B;
            if (V == null) return false;
            if (CF.IsNumber(V)) return ToDouble(V) != 0;
            return Convert.ToBoolean(V, CultureInfo.InvariantCulture);
        }

        /// <summary>Text of a value: numbers in the invariant culture, booleans as true/false.</summary>
        public static string ToStr(object V)
        {
            // Null becomes empty text, so joining null with "a" gives just "a".
            if (V == null) return "";
            if (V is bool B) return B ? "true" : "false";
            // The R format writes the double so that its text parses back to the same value.
            if (V is double D) return D.ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(V, CultureInfo.InvariantCulture);
        }

        public static object Binary(eBinary Op, object L, object R)
        {
            switch (Op)
            {
                case eBinary.Add:
                    if (L is string || R is string) return ToStr(L) + ToStr(R);
                    return ToDouble(L) + ToDouble(R);
                // Join always concatenates, so 1 and 2 give "12".
                case eBinary.Join: return ToStr(L) + ToStr(R);
                case eBinary.Subtract: return ToDouble(L) - ToDouble(R);
                case eBinary.Multiply: return ToDouble(L) * ToDouble(R);
                // Division is done on doubles, so dividing by zero gives infinity or NaN instead
                // of throwing.
                case eBinary.Divide: return ToDouble(L) / ToDouble(R);
                case eBinary.Power: return Math.Pow(ToDouble(L), ToDouble(R));
                case eBinary.Equal: return AreEqual(L, R);
                case eBinary.NotEqual: return !AreEqual(L, R);
                case eBinary.Less: return Order(L, R) < 0;
                case eBinary.LessEqual: return Order(L, R) <= 0;
                case eBinary.Greater: return Order(L, R) > 0;
                case eBinary.GreaterEqual: return Order(L, R) >= 0;
                // Both operands are evaluated before Binary is called, so the && below skips only
                // the conversion of R, not its evaluation.
                case eBinary.And: return ToBool(L) && ToBool(R);
                case eBinary.Or: return ToBool(L) || ToBool(R);
                case eBinary.Xor: return ToBool(L) ^ ToBool(R);
            }
            throw new Exception("Unknown operator " + Op + " !");
        }

        public static bool AreEqual(object L, object R)
        {
            // When both pass CF.IsNumber they are compared as doubles. With a string on either
            // side both are compared as text, so the number 2 equals "2". Otherwise object.Equals
            // decides, which is true for two nulls.
            if (CF.IsNumber(L) && CF.IsNumber(R)) return ToDouble(L) == ToDouble(R);
            if (L is string || R is string) return ToStr(L) == ToStr(R);
            return Equals(L, R);
        }

        static int Order(object L, object R)
        {
            if (L is string && R is string) return string.CompareOrdinal((string)L, (string)R);
            double DL = ToDouble(L), DR = ToDouble(R);
            return DL < DR ? -1 : DL > DR ? 1 : 0;
        }

        /// <summary>Converts a value for a variable of the given kind.</summary>
        public static object ToType(object V, eOpType Type)
        {
            // Null stays null for otString, while otNumeric and otBool turn it into 0 and false.
            // Any other kind passes the value through unchanged.
            switch (Type)
            {
                case eOpType.otNumeric: return ToDouble(V);
                case eOpType.otString: return V == null ? null : ToStr(V);
                case eOpType.otBool: return ToBool(V);
                default: return V;
            }
        }

        /// <summary>
        /// A member of an object by name: a script object's variable or property, a structure's
        /// key, or a public property or field (e.g. Count of a list).
        /// </summary>
        public static object GetMember(TContext Context, object Target, string Name)
        {
            if (Target == null) throw new Exception("Cannot read '" + Name + "' of null !");
            // An IReflection object answers every name itself, so a TStructure, which is also an
            // IStructure, never reaches the key lookup below. An IStructure without the key falls
            // through to the reflection lookups.
            if (Target is IReflection Ref)
                return Ref.GetProperty(Context, Name);
            if (Target is IStructure S && S.ContainsKey(Name))
                return S[Name];
            PropertyInfo PI = Target.GetType().GetProperty(Name);
            // Indexers are skipped because they need arguments to be read.
            if (PI != null && PI.GetIndexParameters().Length == 0) return PI.GetValue(Target);
            FieldInfo FI = Target.GetType().GetField(Name);
            if (FI != null) return FI.GetValue(Target);
            throw new Exception("'" + Target.GetType().Name + "' has no member '" + Name + "' !");
        }

        public static void SetMember(TContext Context, object Target, string Name, object Value)
        {
            if (Target == null) throw new Exception("Cannot set '" + Name + "' of null !");
            if (Target is IReflection Ref) { Ref.SetProperty(Context, Name, Value); return; }
            // Unlike GetMember, an IStructure takes any name as a new or replaced key, so a write
            // to a structure does not fail for a missing name.
            if (Target is IStructure S) { S[Name] = Value; return; }
            PropertyInfo PI = Target.GetType().GetProperty(Name);
            // Convert.ChangeType fits the value to the member's type, so the script's double 3 is
            // stored as 3 in an int property.
            if (PI != null) { PI.SetValue(Target, Convert.ChangeType(Value, PI.PropertyType, CultureInfo.InvariantCulture)); return; }
            FieldInfo FI = Target.GetType().GetField(Name);
            if (FI != null) { FI.SetValue(Target, Convert.ChangeType(Value, FI.FieldType, CultureInfo.InvariantCulture)); return; }
            throw new Exception("'" + Target.GetType().Name + "' has no member '" + Name + "' !");
        }

        public static object GetItem(object Target, object Index)
        {
            // A structure indexed by a number does not match here and, being no list or string,
            // ends at the cannot-be-indexed exception.
            if (Target is IStructure S && Index is string Key) return S[Key];
            if (Target is IMyList ML) return ML.GetValue(Convert.ToInt32(Index));
            if (Target is IList L)
            {
                // Convert.ToInt32 rounds a fractional index to the nearest integer, with halves
                // going to the even one, so 1.5 reads item 2.
                int I = Convert.ToInt32(Index);
                if (I < 0 || I >= L.Count) throw new Exception("Index " + I + " is out of range (0.." + (L.Count - 1) + ") !");
                return L[I];
            }
            // A string yields the character at the index as a one-character string.
            if (Target is string Str) return Str[Convert.ToInt32(Index)].ToString();
            throw new Exception("'" + (Target?.GetType().Name ?? "null") + "' cannot be indexed !");
        }

        /// <summary>Sets an item; a list grows with nulls up to the index.</summary>
        public static void SetItem(object Target, object Index, object Value)
        {
            if (Target is IStructure S && Index is string Key) { S[Key] = Value; return; }
            if (Target is IMyList ML) { ML.SetValue(Convert.ToInt32(Index), Value); return; }
            if (Target is IList L)
            {
                int I = Convert.ToInt32(Index);
                while (L.Count <= I) L.Add(null);
                L[I] = Value;
                return;
            }
            throw new Exception("'" + (Target?.GetType().Name ?? "null") + "' cannot be indexed !");
        }

        /// <summary>
        /// Calls a method by name. Script objects and IReflection objects answer themselves;
        /// lists, structures and other objects by their public methods, whose out parameters are
        /// written back into Args.
        /// </summary>
        public static object CallMethod(TContext Context, object Target, string Name, object[] Args)
        {
            if (Target == null) throw new Exception("Cannot call '" + Name + "' of null !");
            // TStructure is kept out of this route, so its own CallMethod is bypassed and its
            // methods are found by reflection below like any other object's.
            if (Target is IReflection Ref && !(Target is TStructure))
            {
                // The arguments are already evaluated, so they are passed as the Results of an
                // ExpressionList, the form IReflection.CallMethod takes.
                ExpressionList Params = new ExpressionList { Results = Args };
                return Ref.CallMethod(Context, Name, Params);
            }
            if (Target is IList List)
            {
                // A name not handled here falls through to reflection on the list's own type.
                switch (Name)
                {
                    case "Add": List.Add(Args[0]); return null;
                    // Contains and IndexOf compare with AreEqual, so a list holding 2.0 contains
                    // "2". IndexOf returns a double, -1 when the item is missing.
                    case "Contains": return List.Cast<object>().Any(I => AreEqual(I, Args[0]));
                    case "IndexOf": return (double)List.Cast<object>().ToList().FindIndex(I => AreEqual(I, Args[0]));
                    case "Clear": List.Clear(); return null;
                    case "RemoveAt": List.RemoveAt(Convert.ToInt32(Args[0])); return null;
                }
            }
            // Methods with the right argument count are tried in reflection order, and the first
            // whose parameters accept the arguments is invoked. Overloads are not ranked, so
            // between Foo(object) and Foo(string) the first one found wins.
            foreach (MethodInfo MI in Target.GetType().GetMethods().Where(M => M.Name == Name && M.GetParameters().Length == Args.Length))
            {
                ParameterInfo[] Pars = MI.GetParameters();
                object[] Values = new object[Args.Length];
                bool Fits = true;
                for (int i = 0; i < Pars.Length && Fits; i++)
                {
                    Type T = Pars[i].ParameterType.IsByRef ? Pars[i].ParameterType.GetElementType() : Pars[i].ParameterType;
                    // An out parameter takes no input, so its slot stays null for Invoke to fill.
                    if (Pars[i].IsOut) continue;
                    // Null is accepted for any parameter. A value passing CF.IsNumber is converted
                    // only to int, double, float or long, so 2.0 becomes 2 for an int parameter.
                    // Any other mismatch rejects this overload.
                    if (Args[i] == null || T.IsInstanceOfType(Args[i])) Values[i] = Args[i];
                    else if (CF.IsNumber(Args[i]) && (T == typeof(int) || T == typeof(double) || T == typeof(float) || T == typeof(long))) Values[i] = Convert.ChangeType(Args[i], T);
                    else Fits = false;
                }
                if (!Fits) continue;
                object Result = MI.Invoke(Target, Values);
                // Invoke leaves by-ref results in Values, and copying them back into Args lets the
                // caller read out parameters from its own array.
                for (int i = 0; i < Pars.Length; i++)
                    if (Pars[i].ParameterType.IsByRef) Args[i] = Values[i];
                // Int, float and long results become double. Other results, including the null of
                // a void method, pass as they are.
                return Result is int || Result is float || Result is long ? Convert.ToDouble(Result) : Result;
            }
            throw new Exception("'" + Target.GetType().Name + "' has no method '" + Name + "' for " + Args.Length + " argument(s) !");
        }

        /// <summary>Reads a path of the IO structure ("Beam.Section[2].A"), stepping by key, index and member.</summary>
        public static object GetPath(TContext Context, object Root, string Path)
        {
            object Node = Root;
            // For "Beam.Section[2].A" the steps are Beam, [2] and A, read as a member of Root,
            // item 2 of that, and a member of the item.
            foreach (string Step in SplitPath(Path))
            {
                // The bracket text goes through Convert.ToInt32, so a key in brackets such as [x]
                // throws a FormatException.
                if (Step.StartsWith("[")) Node = GetItem(Node, Convert.ToInt32(Step.Substring(1, Step.Length - 2)));
                else Node = GetMember(Context, Node, Step);
            }
            return Node;
        }

        /// <summary>Writes a path of the IO structure; missing structures on the way are made.</summary>
        public static void SetPath(TContext Context, object Root, string Path, object Value)
        {
            List<string> Steps = SplitPath(Path);
            object Node = Root;
            // Every step but the last is walked to reach the parent. A missing key on an
            // IStructure gets a new TStructure named after the step, so "A.B.C" on an empty
            // structure makes A and B. An index past the end of a plain list throws in GetItem.
            for (int i = 0; i < Steps.Count - 1; i++)
            {
                if (Steps[i].StartsWith("[")) { Node = GetItem(Node, Convert.ToInt32(Steps[i].Substring(1, Steps[i].Length - 2))); continue; }
                if (Node is IStructure S && !S.ContainsKey(Steps[i])) S[Steps[i]] = new TStructure(Steps[i]);
                Node = GetMember(Context, Node, Steps[i]);
            }
            // The last step is written with SetItem or SetMember, so a list grows to reach a final
            // index.
            string Last = Steps[Steps.Count - 1];
            if (Last.StartsWith("[")) SetItem(Node, Convert.ToInt32(Last.Substring(1, Last.Length - 2)), Value);
            else SetMember(Context, Node, Last, Value);
        }

        static List<string> SplitPath(string Path)
        {
            List<string> Steps = new List<string>();
            // Each dotted part is split at its brackets, which are kept, so "Bar[0][1]" gives Bar,
            // [0] and [1]. A part that starts with a bracket adds an empty name, which the final
            // filter drops. A bracket without a closing ] makes Substring throw.
            foreach (string Part in Path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int B = Part.IndexOf('[');
                Steps.Add(B < 0 ? Part : Part.Substring(0, B));
                for (; B >= 0; B = Part.IndexOf('[', B + 1))
                    Steps.Add(Part.Substring(B, Part.IndexOf(']', B) - B + 1));
            }
            return Steps.Where(S => S != "").ToList();
        }
    }
}
