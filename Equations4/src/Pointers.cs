/*
 * Defines the expression nodes that name something a script reads, writes or calls: variables and
 * properties, IO paths, the running calculation's objects, built-in and .NET static types,
 * members, items and method calls. Each node evaluates itself at run time against a TContext, and
 * also writes equivalent C# text through TCSWriter (CS, and CSSet for targets). Nodes that
 * implement IAssignable can be assignment targets, and GetMethod uses this to write back out
 * arguments after a call. TStaticType wraps a System.Type, so scripts can read static members,
 * call static methods and create instances through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Equations4
{
    /// <summary>An expression that can be assigned to.</summary>
    public interface IAssignable
    {
        /// <summary>
        /// Stores Value into the place the expression names; assignments use it, and so does
        /// GetMethod when it writes back out arguments.
        /// </summary>
        void SetValue(TContext Context, object Value);
        /// <summary>C# statement that stores the C# value Value.</summary>
        string CSSet(TCSWriter W, string Value, Type ValueType);
    }

    /// <summary>
    /// A variable or property of a calculation, class or function. The parser may make it before
    /// the name is known and fill it in at the end (SetVariable, SetProperty).
    /// </summary>
    [Serializable]
    public class VarPointer : TSDFExpression, IAssignable
    {
        /// <summary>
        /// The constructor may set both fields, but SetVariable and SetProperty each clear the
        /// other. Evaluate and SetValue test Property first, so a set Property wins.
        /// </summary>
        public TVariable Variable;
        public TProperty Property;
        /// <summary>
        /// A TUserClass scope makes the value per class instance rather than per calculation.
        /// </summary>
        public TVarScope Scope;

        public VarPointer(TVariable Variable, TProperty Property, TVarScope Scope)
        {
            this.Variable = Variable;
            this.Property = Property;
            this.Scope = Scope;
        }

        public void SetVariable(TVariable V, TVarScope S) { Variable = V; Property = null; Scope = S; }
        public void SetProperty(TProperty P, TVarScope S) { Property = P; Variable = null; Scope = S; }

        /// <summary>
        /// Falls back to "?" while neither a variable nor a property has been filled in.
        /// </summary>
        public string Name { get { return Variable?.Name ?? Property?.Name ?? "?"; } }

        public override Type ReturnType
        {
            get { return Variable != null ? Variable.ValueType : Property != null ? Property.ValueType : typeof(object); }
        }

        /// <summary>
        /// Inside a user class, a property is read on Context.This and a variable from the running
        /// instance's Values, keyed by name. Outside one, a property is read with a null target and
        /// a variable from Variable.Value.
        /// </summary>
        protected override object Evaluate(TContext Context)
        {
            if (Property != null)
                return Property.Get(Context, Scope is TUserClass ? Context.This : null);
            // Reached only when neither field is set, such as a name that was never resolved.
            if (Variable == null) throw new Exception("Unknown variable !");
            if (Scope is TUserClass) return Context.ThisInstance(Name).Values[Name];
            return Variable.Value;
        }

        public void SetValue(TContext Context, object Value)
        {
            if (Property != null) { Property.Set(Context, Scope is TUserClass ? Context.This : null, Value); return; }
            // Values stored on a class instance are first converted to the variable's declared
            // type. Calculation-level values are stored exactly as given.
            if (Scope is TUserClass) Context.ThisInstance(Name).Values[Name] = TRuntime.ToType(Value, Variable.VariableType);
            else Variable.Value = Value;
        }

        public override string CS(TCSWriter W)
        {
            // Generated code reaches a property through a member named "p_" plus its identifier,
            // after the scope's access prefix. A variable uses the writer's own name for it
            // instead.
            if (Property != null) return W.Access(Scope) + "p_" + TCSWriter.Id(Property.Name);
            return W.Access(Scope) + W.VarName(Variable);
        }

        public string CSSet(TCSWriter W, string Value, Type ValueType)
        {
            // Converts the C# expression from ValueType to this pointer's ReturnType, so an object
            // value assigned to a double variable gets a conversion in the generated statement.
            return CS(W) + " = " + TCSWriter.Convert(Value, ValueType, ReturnType) + ";";
        }

        public override string Text(TContext Context) { return Name; }
    }

    /// <summary>A path of the calculation's IO structure, e.g. IO.Beam.Section[0].A.</summary>
    [Serializable]
    public class IOPointer : TSDFExpression, IAssignable
    {
        /// <summary>
        /// Holds only the steps after "IO", concatenated in the order AddPath receives them. For
        /// IO.Beam.Section[0].A, Path is ".Beam.Section[0].A".
        /// </summary>
        public string Path = "";

        public void AddPath(string Step) { Path += Step; }

        public string FullPath { get { return "IO" + Path; } }

        /// <summary>
        /// An empty Path means the bare IO structure, which is returned without any path lookup.
        /// </summary>
        protected override object Evaluate(TContext Context) { return Path == "" ? Context.IO : TRuntime.GetPath(Context, Context.IO, Path); }
        public void SetValue(TContext Context, object Value) { TRuntime.SetPath(Context, Context.IO, Path, Value); }

        public override string CS(TCSWriter W) { return "global::Equations4.TRuntime.GetPath(Context, Context.IO, " + TCSWriter.Literal(Path) + ")"; }
        public string CSSet(TCSWriter W, string Value, Type ValueType) { return "global::Equations4.TRuntime.SetPath(Context, Context.IO, " + TCSWriter.Literal(Path) + ", " + Value + ");"; }
        public override string Text(TContext Context) { return FullPath; }
    }

    /// <summary>DB, IO, EWN or Dialog of the running calculation.</summary>
    [Serializable]
    public partial class CalculationPointer : TSDFExpression
    {
        public string Name;

        public CalculationPointer(string Name) { this.Name = Name; }

        protected override object Evaluate(TContext Context)
        {
            switch (Name)
            {
                case "IO": return Context.IO;
                case "EWN": return Context.EWN;
                case "DB": return Context.Member;
                // Any name other than IO, EWN and DB gives the master calculation's Dialog, or
                // null when there is no master calculation.
                default: return Context.MasterCLC?.Dialog;
            }
        }

        public override string CS(TCSWriter W) { return "global::Equations4.CalculationPointer.Get(Context, " + TCSWriter.Literal(Name) + ")"; }
        /// <summary>
        /// Builds a throwaway pointer, so that generated code goes through the same switch as the
        /// interpreter.
        /// </summary>
        public static object Get(TContext Context, string Name) { return new CalculationPointer(Name).Evaluate(Context); }
        public override string Text(TContext Context) { return Name; }
    }

    /// <summary>
    /// Math, Tools, Linq, Concrete, Eurocode ... : the objects built into the language. Only Math
    /// (PI, E) is part of this engine; the others answer that they are not available.
    /// </summary>
    [Serializable]
    public class BuiltInObjectPointer : TSDFExpression
    {
        public string Name;

        public BuiltInObjectPointer(TMasterCLC MasterCLC, string Name) { this.Name = Name; }

        protected override object Evaluate(TContext Context) { return Get(Name); }

        /// <summary>
        /// Only the exact upper-case name "MATH" gives a value. Every other name throws, and it
        /// does so when the expression is evaluated, not when it is parsed.
        /// </summary>
        public static object Get(string Name)
        {
            if (Name == "MATH") return new TStaticType(typeof(Math));
            throw new Exception("The built-in object '" + Name + "' is not available !");
        }

        public override string CS(TCSWriter W) { return "global::Equations4.BuiltInObjectPointer.Get(" + TCSWriter.Literal(Name) + ")"; }
        public override string Text(TContext Context) { return Name; }
    }

    /// <summary>A .NET type whose static members and constructors a script may use.</summary>
    [Serializable]
    public class StaticObject : TSDFExpression
    {
        /// <summary>
        /// Maps the names a script may use to the .NET types they stand for. KnownTypes exposes
        /// these names.
        /// </summary>
        public static readonly Dictionary<string, Type> KnownTypesByName = new Dictionary<string, Type>
        {
            { "Math", typeof(Math) }, { "String", typeof(string) }, { "Convert", typeof(Convert) },
            { "TStructure", typeof(TStructure) }, { "PointD", typeof(PointD) }, { "List", typeof(List<object>) },
        };

        public static ICollection<string> KnownTypes { get { return KnownTypesByName.Keys; } }

        public string Name;

        public StaticObject(string Name) { this.Name = Name; }

        /// <summary>
        /// A name missing from the table throws KeyNotFoundException from the dictionary.
        /// </summary>
        protected override object Evaluate(TContext Context) { return new TStaticType(KnownTypesByName[Name]); }
        public override string CS(TCSWriter W) { return "new global::Equations4.TStaticType(typeof(" + KnownTypesByName[Name].FullName.Replace("`1[System.Object]", "<object>").Replace("`1", "") + "))"; }
        public override string Text(TContext Context) { return Name; }
    }

    /// <summary>A type as a value: its static members by name, and new instances.</summary>
    public class TStaticType : IReflection
    {
        public readonly Type Type;

        public TStaticType(Type Type) { this.Type = Type; }

        /// <summary>
        /// A property is looked up before a field of the same name. The value is read with a null
        /// target, which only works for static members.
        /// </summary>
        public object GetProperty(TContext Context, string PropName)
        {
            var P = Type.GetProperty(PropName);
            if (P != null) return P.GetValue(null);
            var F = Type.GetField(PropName);
            if (F != null) return F.GetValue(null);
            throw new Exception("'" + Type.Name + "' has no member '" + PropName + "' !");
        }

        /// <summary>
        /// Every assignment to a member of a static type throws.
        /// </summary>
        public void SetProperty(TContext Context, string PropName, object value) { throw new Exception("'" + Type.Name + "." + PropName + "' cannot be set !"); }

        /// <summary>
        /// The arguments come from Params.Results rather than from evaluating Params here.
        /// </summary>
        public object CallMethod(TContext Context, string MethodName, ExpressionList Params)
        {
            object[] Args = Params.Results;
            // The candidates are the public static methods with this name and this many
            // parameters. They are tried in the order reflection returns them, and the first one
            // whose arguments convert is the one that runs.
            foreach (var MI in Type.GetMethods().Where(M => M.IsStatic && M.Name == MethodName && M.GetParameters().Length == Args.Length))
            {
                try
                {
                    // An argument is passed unchanged when it is null or already of the
                    // parameter's type. Otherwise it goes through Convert.ChangeType, so a double
                    // 2.0 given for an int parameter becomes 2.
                    object[] Values = MI.GetParameters().Select((P, i) => Args[i] == null || P.ParameterType.IsInstanceOfType(Args[i]) ? Args[i] : Convert.ChangeType(Args[i], P.ParameterType)).ToArray();
                    // Exceptions thrown inside the invoked method arrive wrapped in
                    // TargetInvocationException and are not caught. An OverflowException from a
                    // conversion is not caught either.
                    object R = MI.Invoke(null, Values);
                    // A numeric result that CF.IsNumber accepts is returned as a double, so an int
                    // result from Math.Abs comes back as a double.
                    return CF.IsNumber(R) ? Convert.ToDouble(R) : R;
                }
                catch (InvalidCastException) { }
                catch (FormatException) { }
            }
            // Thrown when no candidate exists, or when every candidate failed to convert its
            // arguments.
            throw new Exception("'" + Type.Name + "' has no method '" + MethodName + "' for " + Args.Length + " argument(s) !");
        }

        /// <summary>
        /// A List&lt;object&gt; gets the arguments as its items. A PointD reads the first two
        /// arguments as X and Y. A TStructure takes an optional name that defaults to "". Any other
        /// type goes to Activator, which picks a constructor matching the arguments' types.
        /// </summary>
        public object Create(object[] Args)
        {
            if (Type == typeof(List<object>)) return new List<object>(Args);
            if (Type == typeof(PointD)) return new PointD(TRuntime.ToDouble(Args[0]), TRuntime.ToDouble(Args[1]));
            if (Type == typeof(TStructure)) return new TStructure(Args.Length > 0 ? TRuntime.ToStr(Args[0]) : "");
            return Activator.CreateInstance(Type, Args);
        }
    }

    /// <summary>The instance whose code runs: the class instance in a method, else the calculation.</summary>
    [Serializable]
    public class ThisPointer : TSDFExpression
    {
        public eScope Scope;

        public ThisPointer(eScope Scope) { this.Scope = Scope; }

        /// <summary>
        /// A user-class scope gives the running class instance; any other scope gives the master
        /// calculation.
        /// </summary>
        protected override object Evaluate(TContext Context) { return Scope == eScope.scUserClass ? (object)Context.This : Context.MasterCLC; }
        /// <summary>
        /// Generated code decides by whether the writer is inside a class, not by Scope.
        /// </summary>
        public override string CS(TCSWriter W) { return W.Class != null ? "(object)this" : "(object)Context.MasterCLC"; }
        public override string Text(TContext Context) { return "this"; }
    }

    /// <summary>A member of an object by name: Parent.Name.</summary>
    [Serializable]
    public class GetField : TSDFExpression, IAssignable
    {
        public TSDFExpression Parent;
        public string Name;
        public bool IsStatic;

        public GetField(TSDFExpression Parent, string Name, bool IsStatic)
        {
            this.Parent = Parent;
            this.Name = Name;
            this.IsStatic = IsStatic;
        }

        public override IEnumerable<TOperation> Children { get { yield return Parent; } }
        /// <summary>
        /// Parent is evaluated anew on every read. On assignment, SetValue evaluates it once, and
        /// Evaluate is not called.
        /// </summary>
        protected override object Evaluate(TContext Context) { return TRuntime.GetMember(Context, Parent.GetResult(Context), Name); }
        public void SetValue(TContext Context, object Value) { TRuntime.SetMember(Context, Parent.GetResult(Context), Name, Value); }
        public override string CS(TCSWriter W) { return "global::Equations4.TRuntime.GetMember(Context, " + Parent.CS(W) + ", " + TCSWriter.Literal(Name) + ")"; }
        public string CSSet(TCSWriter W, string Value, Type ValueType) { return "global::Equations4.TRuntime.SetMember(Context, " + Parent.CS(W) + ", " + TCSWriter.Literal(Name) + ", " + Value + ");"; }
        public override string Text(TContext Context) { return Parent.Text(Context) + "." + Name; }
    }

    /// <summary>An item of a list or structure: Parent[Index].</summary>
    [Serializable]
    public class ArrayPointer : TSDFExpression, IAssignable
    {
        public TSDFExpression Parent, Index;

        public ArrayPointer(TSDFExpression Parent, TSDFExpression Index)
        {
            this.Parent = Parent;
            this.Index = Index;
        }

        public override IEnumerable<TOperation> Children { get { yield return Parent; yield return Index; } }
        /// <summary>
        /// Parent is evaluated before Index, both here and in SetValue.
        /// </summary>
        protected override object Evaluate(TContext Context) { return TRuntime.GetItem(Parent.GetResult(Context), Index.GetResult(Context)); }
        public void SetValue(TContext Context, object Value) { TRuntime.SetItem(Parent.GetResult(Context), Index.GetResult(Context), Value); }
        public override string CS(TCSWriter W) { return "global::Equations4.TRuntime.GetItem(" + Parent.CS(W) + ", " + Index.CS(W) + ")"; }
        public string CSSet(TCSWriter W, string Value, Type ValueType) { return "global::Equations4.TRuntime.SetItem(" + Parent.CS(W) + ", " + Index.CS(W) + ", " + Value + ");"; }
        public override string Text(TContext Context) { return Parent.Text(Context) + "[" + Index.Text(Context) + "]"; }
    }

    /// <summary>"out X" as a call parameter: the method's value is stored into X afterwards.</summary>
    [Serializable]
    public class TOutArgument : TSDFExpression
    {
        public TSDFExpression Target;

        public TOutArgument(TSDFExpression Target) { this.Target = Target; }

        public override IEnumerable<TOperation> Children { get { yield return Target; } }
        /// <summary>
        /// Contributes only a null slot to the argument array; GetMethod reads that slot back after
        /// the call.
        /// </summary>
        protected override object Evaluate(TContext Context) { return null; }
        public override string CS(TCSWriter W) { return "(object)null"; }
        public override string Text(TContext Context) { return "out " + Target.Text(Context); }
    }

    /// <summary>A method of an object: Base.TargetName(Params).</summary>
    [Serializable]
    public class GetMethod : TSDFExpression
    {
        public TSDFExpression Base;
        public string TargetName;
        public ExpressionList Params;

        public GetMethod(TSDFExpression Base, string TargetName, ExpressionList Params)
        {
            this.Base = Base;
            this.TargetName = TargetName;
            this.Params = Params;
        }

        public override IEnumerable<TOperation> Children { get { yield return Base; foreach (var P in Params) yield return P; } }

        /// <summary>
        /// Base is evaluated before the arguments. Args is the same array passed to CallMethod, so
        /// any values left in it are still there when the out arguments are written back.
        /// </summary>
        protected override object Evaluate(TContext Context)
        {
            object Target = Base.GetResult(Context);
            object[] Args = Params.Evaluate(Context);
            object Result = TRuntime.CallMethod(Context, Target, TargetName, Args);
            // Each out argument's target receives the value at its own position, in parameter
            // order, after the call. A target that is not IAssignable fails the cast.
            for (int i = 0; i < Params.Count; i++)
                if (Params[i] is TOutArgument Out) ((IAssignable)Out.Target).SetValue(Context, Args[i]);
            return Result;
        }

        public override string CS(TCSWriter W)
        {
            // With no out arguments, the array is built inline and never read again.
            if (!Params.Any(P => P is TOutArgument))
                return "global::Equations4.TRuntime.CallMethod(Context, " + Base.CS(W) + ", " + TCSWriter.Literal(TargetName) + ", new object[] { " + string.Join(", ", Params.Select(P => "(object)" + P.CS(W))) + " })";
            // The arguments are kept, so that out parameters can be stored after the call.
            string Args = W.NewLocal();
            // Wraps the code in a lambda that is invoked at once, so the array can be named and
            // read after the call while the whole thing remains a single C# expression.
            string Code = "((global::System.Func<object>)(() => { object[] " + Args + " = new object[] { " + string.Join(", ", Params.Select(P => "(object)" + P.CS(W))) + " }; object R = global::Equations4.TRuntime.CallMethod(Context, " +
                          Base.CS(W) + ", " + TCSWriter.Literal(TargetName) + ", " + Args + "); ";
            // Uses typeof(object) as the value type because every slot of the array is typed
            // object.
            for (int i = 0; i < Params.Count; i++)
                if (Params[i] is TOutArgument Out) Code += ((IAssignable)Out.Target).CSSet(W, Args + "[" + i + "]", typeof(object)) + " ";
            return Code + "return R; }))()";
        }

        /// <summary>
        /// Rebuilds the call as script text, with the arguments separated by ", ".
        /// </summary>
        public override string Text(TContext Context) { return Base.Text(Context) + "." + TargetName + "(" + string.Join(", ", Params.Select(P => P.Text(Context))) + ")"; }
    }
}
