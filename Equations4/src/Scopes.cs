/*
 * Runs the user-defined parts of a script: scopes of variables, classes with their properties and
 * functions, their instances, and the two expressions that reach them, a function call and "new".
 * A CallFunction or Initializer, evaluated against a TContext, finds its TFunction or TUserClass
 * there by name and calls TFunction.Invoke or TUserClass.Create; instance properties and methods
 * end in Invoke too. Invoke keeps a call's state: it pushes and pops the context's function and
 * instance stacks, counts CallDepth, swaps This and CodeLine, and saves and restores the
 * function's own variable values. Each expression can also write itself as C# source through a
 * TCSWriter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Equations4
{
    /// <summary>Something that holds variables: a calculation, a class or a function.</summary>
    [Serializable]
    public class TVarScope
    {
        public string Name = "";
        public TVariableCollection Variables = new TVariableCollection();
    }

    /// <summary>A scope with functions and properties: the calculation or a script class.</summary>
    [Serializable]
    public partial class TClass : TVarScope
    {
        /// <summary>
        /// Properties by their plain name; an instance's GetProperty and SetProperty look here only
        /// after the class's variables.
        /// </summary>
        public Dictionary<string, TProperty> Properties = new Dictionary<string, TProperty>();
        /// <summary>Functions by unique name: the name, '|' and the count of parameters.</summary>
        public Dictionary<string, TFunction> UserFunctions = new Dictionary<string, TFunction>();
    }

    /// <summary>
    /// A class declared in a script. Init holds its variables' initial assignments, run for
    /// every new instance before the constructor (the VOID member named as the class).
    /// </summary>
    [Serializable]
    public class TUserClass : TClass
    {
        public eModifier Modifier = eModifier.Public;
        public TInstructionList Init = new TInstructionList();

        public TUserClass(string Name) { this.Name = Name; }

        /// <summary>A new instance: default values, the initial assignments, then the constructor.</summary>
        public TClassInstance Create(TContext Context, object[] Args)
        {
            // The instance constructor already gives every variable its type's default, so the
            // initial assignments only overwrite the ones they name.
            TClassInstance I = new TClassInstance(this);
            object OldThis = Context.This;
            // Init runs with the new instance as This so its assignments reach the instance's
            // values; CallDepth rises around it as for a call, and the finally gives both back
            // even when an assignment throws.
            Context.This = I;
            Context.CallDepth++;
            try
            {
                Init.Run(Context);
                // Whatever flag the initial assignments left, such as a RETURN, is cleared so it
                // cannot carry into the caller's code.
                Context.Flag = eInstFlag.eNone;
            }
            finally
            {
                Context.This = OldThis;
                Context.CallDepth--;
            }
            // The constructor is found by unique name: class "Point" built with two arguments
            // looks for "Point|2". Without one, only a call with no arguments succeeds, giving the
            // instance with just its initial values.
            if (UserFunctions.TryGetValue(Name + "|" + Args.Length, out TFunction Constructor))
                Constructor.Invoke(Context, I, Args);
            else if (Args.Length > 0)
                throw new Exception("Class '" + Name + "' has no constructor for " + Args.Length + " argument(s) !");
            return I;
        }
    }

    public partial class FunctionParam
    {
        public eOpType Type;
        public string Name;
        public bool IsOut;

        public FunctionParam(eOpType Type, string Name, bool IsOut)
        {
            this.Type = Type;
            this.Name = Name;
            this.IsOut = IsOut;
        }
    }

    public partial class FunctionParamList : List<FunctionParam> { }

    /// <summary>
    /// A function of a script; its parameters are its first variables. A call keeps the values
    /// its variables had before it and gives them back afterwards, so a function may call itself.
    /// </summary>
    [Serializable]
    public partial class TFunction : TVarScope
    {
        public eFunctionReturnType ReturnKind;
        public eModifier Modifier = eModifier.Private;
        public List<string> ParamNames = new List<string>();
        public TInstructionList Body = new TInstructionList();
        /// <summary>The calculation or class that declares the function.</summary>
        public TClass Owner;

        public TFunction(string Name, eFunctionReturnType ReturnKind, TClass Owner)
        {
            this.Name = Name;
            this.ReturnKind = ReturnKind;
            this.Owner = Owner;
        }

        /// <summary>
        /// The key of UserFunctions and of CallFunction.FunctionUniqueName: "Area" with parameters
        /// a and b gives "Area|2", so functions differing only in parameter count are kept apart.
        /// </summary>
        public string UniqueName { get { return Name + "|" + ParamNames.Count; } }

        /// <summary>
        /// A void, constructor or any other kind not listed falls to object; ValueKind maps the
        /// same cases to the engine's operand types.
        /// </summary>
        public Type ValueType
        {
            get
            {
                switch (ReturnKind)
                {
                    case eFunctionReturnType.eVar_double: return typeof(double);
                    case eFunctionReturnType.eVar_string: return typeof(string);
                    case eFunctionReturnType.eVar_bool: return typeof(bool);
                    default: return typeof(object);
                }
            }
        }

        public eOpType ValueKind
        {
            get
            {
                switch (ReturnKind)
                {
                    case eFunctionReturnType.eVar_double: return eOpType.otNumeric;
                    case eFunctionReturnType.eVar_string: return eOpType.otString;
                    case eFunctionReturnType.eVar_bool: return eOpType.otBool;
                    default: return eOpType.otObject;
                }
            }
        }

        public object Invoke(TContext Context, TClassInstance This, object[] Args)
        {
            // CallDepth counts nested calls and instance initialisations; a call that finds it
            // above 500 fails before changing any state.
            if (Context.CallDepth > 500) throw new Exception("Too deep recursion in function '" + Name + "' !");
            // Snapshot of every variable's value in the collection's order; the finally writes
            // them back by the same index, so a recursive inner call leaves the outer call's
            // locals as they were.
            var Saved = Variables.Values.Select(V => V.Value).ToList();
            object OldThis = Context.This;
            int OldLine = Context.CodeLine;
            Context.CallDepth++;
            // Each push here is popped in the finally, so the stacks stay balanced even when the
            // body throws.
            Context.FunctionRuns.Push(new TFunctionRun(this));
            if (This != null) Context.ClassInstances.Push(This);
            try
            {
                // Every local starts from its type's default, not from what an earlier call left.
                foreach (TVariable V in Variables.Values) V.Value = CF.CreateVariable("", V.VariableType).Value;
                // Arguments go to parameters by position without conversion; Args must have at
                // least ParamNames.Count entries.
                for (int i = 0; i < ParamNames.Count; i++) Variables[ParamNames[i]].Value = Args[i];
                // A function of the calculation (This null) keeps the caller's This.
                if (This != null) Context.This = This;
                Body.Run(Context);
                // A value counts only if the body ended with RETURN; the flag is then cleared so
                // the caller's code keeps running. A body ending without RETURN gives null.
                object Result = Context.Flag == eInstFlag.eReturn ? Context.ReturnValue : null;
                if (Context.Flag == eInstFlag.eReturn) Context.Flag = eInstFlag.eNone;
                // Void functions and constructors give null whatever they returned; other results
                // are converted by TRuntime.ToType to the operand type of the return kind.
                return ReturnKind == eFunctionReturnType.eVoid || ReturnKind == eFunctionReturnType.eConstructor ? null : TRuntime.ToType(Result, ValueKind);
            }
            finally
            {
                Context.FunctionRuns.Pop();
                if (This != null) Context.ClassInstances.Pop();
                Context.CallDepth--;
                Context.This = OldThis;
                Context.CodeLine = OldLine;
                int i = 0;
                // ToList copies the values before writing; the order must match the snapshot taken
                // before the call.
                foreach (TVariable V in Variables.Values.ToList()) V.Value = Saved[i++];
            }
        }
    }

    /// <summary>A property of a class or calculation: its get and set functions.</summary>
    [Serializable]
    public class TProperty
    {
        public string Name;
        public eModifier Modifier = eModifier.Private;
        public eOpType PropertyType;
        public TFunction Getter;
        public TFunction Setter;

        public TProperty(string Name, eOpType PropertyType)
        {
            this.Name = Name;
            this.PropertyType = PropertyType;
        }

        /// <summary>
        /// The type is read from a throwaway variable of the property's type, so it agrees with how
        /// variables of that type are stored.
        /// </summary>
        public Type ValueType { get { return CF.CreateVariable("", PropertyType).ValueType; } }

        public object Get(TContext Context, object This)
        {
            if (Getter == null) throw new Exception("Property '" + Name + "' has no get !");
            // A This that is not a script instance is passed as null, so a property of the
            // calculation runs its getter without changing This; the getter's result is converted
            // once more to the property type.
            return TRuntime.ToType(Getter.Invoke(Context, This as TClassInstance, new object[0]), PropertyType);
        }

        public void Set(TContext Context, object This, object Value)
        {
            if (Setter == null) throw new Exception("Property '" + Name + "' has no set !");
            // The value is converted to the property type before the setter sees it as its single
            // argument.
            Setter.Invoke(Context, This as TClassInstance, new[] { TRuntime.ToType(Value, PropertyType) });
        }
    }

    /// <summary>An instance of a script class: the values of the class's variables.</summary>
    [Serializable]
    public partial class TClassInstance : IReflection, IContent
    {
        public readonly TUserClass Class;
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public TClassInstance(TUserClass Class)
        {
            this.Class = Class;
            // Keyed by variable name; GetContent hands out this same dictionary.
            foreach (TVariable V in Class.Variables.Values)
                Values[V.Name] = CF.CreateVariable(V.Name, V.VariableType).Value;
        }

        public object GetProperty(TContext Context, string PropName)
        {
            // Variables come before properties, so a variable and a property of the same name
            // resolve to the variable.
            if (Values.TryGetValue(PropName, out object V)) return V;
            if (Class.Properties.TryGetValue(PropName, out TProperty P)) return P.Get(Context, this);
            throw new Exception("Class '" + Class.Name + "' has no member '" + PropName + "' !");
        }

        public void SetProperty(TContext Context, string PropName, object value)
        {
            // Checks the class's declared variables rather than Values, and converts to the
            // variable's type before storing.
            if (Class.Variables.TryGetValue(PropName, out TVariable V)) Values[PropName] = TRuntime.ToType(value, V.VariableType);
            else if (Class.Properties.TryGetValue(PropName, out TProperty P)) P.Set(Context, this, value);
            else throw new Exception("Class '" + Class.Name + "' has no member '" + PropName + "' !");
        }

        public object CallMethod(TContext Context, string MethodName, ExpressionList Params)
        {
            // Params.Results holds the already evaluated arguments; their count picks the
            // overload: "Move" with two gives "Move|2".
            if (!Class.UserFunctions.TryGetValue(MethodName + "|" + Params.Results.Length, out TFunction F))
                throw new Exception("Class '" + Class.Name + "' has no method '" + MethodName + "' for " + Params.Results.Length + " argument(s) !");
            return F.Invoke(Context, this, Params.Results);
        }

        public IEnumerable<KeyValuePair<string, object>> GetContent() { return Values; }

        public override string ToString() { return Class.Name; }
    }

    /// <summary>
    /// A call of a function of the script by its unique name: a method of the running instance's
    /// class, else a function of the running calculation. An unknown name is a run-time error.
    /// </summary>
    [Serializable]
    public partial class CallFunction : TSDFExpression
    {
        public string FunctionUniqueName;
        public ExpressionList Params;
        /// <summary>The function when the parser already knew it; it gives the type of the value.</summary>
        public TFunction Resolved;

        /// <summary>
        /// Without a resolved function the parser can only report object.
        /// </summary>
        public override Type ReturnType { get { return Resolved?.ValueType ?? typeof(object); } }

        public CallFunction(string FunctionUniqueName, ExpressionList Params)
        {
            this.FunctionUniqueName = FunctionUniqueName;
            this.Params = Params;
        }

        /// <summary>
        /// The part before the last '|': "Max|2" gives "Max"; the unique name must contain a '|'.
        /// </summary>
        public string Name { get { return FunctionUniqueName.Substring(0, FunctionUniqueName.LastIndexOf('|')); } }

        public override IEnumerable<TOperation> Children { get { return Params; } }

        protected override object Evaluate(TContext Context)
        {
            // Arguments are evaluated before the lookup, so their side effects happen even when
            // the function turns out unknown.
            object[] Args = Params.Evaluate(Context);
            TFunction F = Context.FindFunction(FunctionUniqueName);
            if (F == null) throw new Exception(string.Format(SM.Get("UnknownFunction"), Name));
            // Only a method of a script class receives the current instance; a calculation
            // function gets null and so keeps This.
            return F.Invoke(Context, F.Owner is TUserClass ? Context.This as TClassInstance : null, Args);
        }

        public override string CS(TCSWriter W)
        {
            TFunction F = W.FindFunction(FunctionUniqueName);
            // An unknown function still yields source: a call that fails only when the generated
            // code runs.
            if (F == null) return "global::Equations4.TCompiledBase.UnknownFunction(" + TCSWriter.Literal(Name) + ")";
            // Class methods are members of the generated class; a calculation function called from
            // class code goes through its _calc reference, and from the calculation's own code
            // through this.
            string Target = F.Owner is TUserClass ? "this." : W.Class != null ? "_calc." : "this.";
            // Each argument's C# is converted from its expression type to the matching parameter
            // variable's type; a result of unknown type is cast to object.
            return (ReturnType == typeof(object) ? "(object)" : "") + Target + TCSWriter.FunctionName(F) + "(" + string.Join(", ", Params.Select((P, i) => TCSWriter.Convert(P.CS(W), P.ReturnType, F.Variables[F.ParamNames[i]].ValueType))) + ")";
        }

        public override string Text(TContext Context) { return Name + "(" + string.Join(", ", Params.Select(P => P.Text(Context))) + ")"; }
    }

    /// <summary>
    /// "new X(...)": an instance of a script class (of this calculation or of an extern one), or
    /// of a known .NET type.
    /// </summary>
    [Serializable]
    public partial class Initializer : TSDFExpression
    {
        public TSDFExpression ClassName;
        public ExpressionList Params;

        public Initializer(TSDFExpression ClassName, ExpressionList Params, TCalculation Calculation)
        {
            this.ClassName = ClassName;
            this.Params = Params;
        }

        public override IEnumerable<TOperation> Children { get { yield return ClassName; foreach (var P in Params) yield return P; } }

        protected override object Evaluate(TContext Context)
        {
            object[] Args = Params.Evaluate(Context);
            // A literal name is looked up as a class; any other expression is evaluated and its
            // value used as the class itself.
            object Class = ClassName is StringLiteral ? Context.FindClass((string)ClassName.Result) : ClassName.GetResult(Context);
            return Create(Context, Class, Args, ClassName.Text(Context));
        }

        public static object Create(TContext Context, object Class, object[] Args, string Name)
        {
            // Script classes go through TUserClass.Create (initial values, then constructor); a
            // TStaticType is handed the arguments directly.
            if (Class is TUserClass UC) return UC.Create(Context, Args);
            if (Class is TStaticType ST) return ST.Create(Args);
            throw new Exception("Unknown class '" + Name + "' !");
        }

        public override string CS(TCSWriter W)
        {
            string Args = "new object[] { " + string.Join(", ", Params.Select(P => "(object)" + P.CS(W))) + " }";
            // A literal naming a script class known while writing becomes a direct new of its
            // generated class, given the calculation object (_calc inside class code, this
            // otherwise).
            if (ClassName is StringLiteral && W.FindClass((string)ClassName.Result) is TUserClass UC)
                return "new " + TCSWriter.ClassName(UC) + "(" + (W.Class != null ? "_calc" : "this") + ", " + Args + ")";
            // Every other case defers the class lookup to run time through Create, passing the
            // source text for its error message.
            string Class = ClassName is StringLiteral ? "Context.FindClass(" + ClassName.CS(W) + ")" : ClassName.CS(W);
            return "global::Equations4.Initializer.Create(Context, " + Class + ", " + Args + ", " + TCSWriter.Literal(ClassName.Text(null)) + ")";
        }

        public override string Text(TContext Context) { return "new " + ClassName.Text(Context) + "(" + string.Join(", ", Params.Select(P => P.Text(Context))) + ")"; }
    }
}
