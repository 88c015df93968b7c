using System;
using System.Collections.Generic;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// A variable of a calculation, class or function: its name and kind, its descriptions (one
    /// per language), the ESA id under which its value is exchanged, and its current value.
    /// </summary>
    [Serializable]
    public abstract partial class TVariable
    {
        public string Name { get; set; }
        public eModifier Modifier = eModifier.Private;
        public string[] Description = new[] { "" };
        public string ESA_ID { get; set; } = "";
        /// <summary>The first language's description, as the editor's Variables grid shows and edits it.</summary>
        public string Description0 { get { return Description[0]; } set { Description[0] = value ?? ""; } }
        protected object _Value;

        /// <summary>The name the report shows, per language, where TranslateName; whether the description is translated.</summary>
        public string[] LocalNames;
        public bool TranslateDesc = true;

        protected TVariable(string Name) { this.Name = Name; LocalNames = new[] { Name }; }

        public abstract eOpType VariableType { get; }

        public virtual object Value
        {
            get { return _Value; }
            set { _Value = TRuntime.ToType(value, VariableType); }
        }

        /// <summary>The value an input dialog gives the variable before a run.</summary>
        public object DefaultValue { get { return Value; } set { Value = value; } }

        /// <summary>The type of the value as an expression reports it.</summary>
        public Type ValueType
        {
            get
            {
                switch (VariableType)
                {
                    case eOpType.otNumeric: return typeof(double);
                    case eOpType.otString: return typeof(string);
                    case eOpType.otBool: return typeof(bool);
                    default: return typeof(object);
                }
            }
        }

        /// <summary>The description in a language; the first language's when it has none.</summary>
        public string GetDescription(int Language)
        {
            string D = Language < Description.Length ? Description[Language] : "";
            return string.IsNullOrEmpty(D) ? Description[0] : D;
        }

        /// <summary>The value as the report writes it.</summary>
        public virtual string ValueText { get { return TRuntime.ToStr(Value); } }

        public override string ToString() { return Name + " = " + ValueText; }
    }

    /// <summary>
    /// A number. Value is in SI base units; Unit (with Precision decimals) is how it is shown,
    /// DimValue the value in that unit.
    /// </summary>
    [Serializable]
    public class TDouble : TVariable
    {
        public TUnit Unit = new TUnit(SIUnit.Empty, 1, "");
        public int _Precision = 3;

        public TDouble(string Name) : base(Name) { _Value = 0.0; }

        public override eOpType VariableType { get { return eOpType.otNumeric; } }

        public int Precision { get { return _Precision; } set { _Precision = value; } }

        /// <summary>The unit's text, as the editor's Variables grid shows it; a text that is no unit leaves the unit as it was.</summary>
        public string sUnit { get { return Unit.Text; } set { if (UnitParser.UnitParser.Parse(value, out TUnit U)) Unit = U; } }

        public double SIValue { get { return (double)Value; } set { Value = value; } }

        /// <summary>The value in its unit with Precision decimals, without the unit: as a grid or input box shows it.</summary>
        public string GridString { get { return DimValue.ToString("F" + Math.Max(0, Precision), System.Globalization.CultureInfo.InvariantCulture); } }

        public double DimValue
        {
            get { return (double)Value / Unit.Coef; }
            set { Value = value * Unit.Coef; }
        }

        public override string ValueText
        {
            get { return DimValue.ToString("F" + Math.Max(0, Precision), System.Globalization.CultureInfo.InvariantCulture) + (Unit.Text != "" ? " " + Unit.Text : ""); }
        }
    }

    [Serializable]
    public class TString : TVariable
    {
        public TString(string Name) : base(Name) { _Value = ""; }
        public override eOpType VariableType { get { return eOpType.otString; } }
    }

    [Serializable]
    public class TBoolean : TVariable
    {
        public TBoolean(string Name) : base(Name) { _Value = false; }
        public override eOpType VariableType { get { return eOpType.otBool; } }
    }

    /// <summary>Any other value: a structure, a list, a point, an instance of a script class.</summary>
    [Serializable]
    public class TObject : TVariable
    {
        public TObject(string Name) : base(Name) { }
        public override eOpType VariableType { get { return eOpType.otObject; } }
    }

    /// <summary>Variables by name, in the order they were added.</summary>
    [Serializable]
    public partial class TVariableList : Dictionary<string, TVariable>
    {
        readonly List<string> Order = new List<string>();

        public TVariableList() { }
        protected TVariableList(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context)
        {
            Order = (List<string>)Info.GetValue("Order", typeof(List<string>));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context)
        {
            base.GetObjectData(Info, Context);
            Info.AddValue("Order", Order);
        }

        /// <summary>
        /// Adds the variable, or puts it in the place of one of the same name. A number declared
        /// again (double&lt;unit,n&gt;) keeps its object, which dialogs and grids hold: it takes the
        /// new declaration's unit, precision and modifier, and keeps its value.
        /// </summary>
        public void AddVariable(TVariable V)
        {
            if (TryGetValue(V.Name, out TVariable Old) && Old is TDouble D && V is TDouble N)
            {
                D.Unit = N.Unit;
                D.Precision = N.Precision;
                D.Modifier = N.Modifier;
                V = D;
            }
            else if (Old != null) V.Index = Old.Index;
            else
            {
                V.Index = Count == 0 ? 0 : Values.Max(X => X.Index) + 1;
                Order.Add(V.Name);
            }
            this[V.Name] = V;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when a variable is added or replaced.</summary>
        [field: NonSerialized] public event EventHandler Changed;

        public new void Clear() { base.Clear(); Order.Clear(); }

        public IEnumerable<TVariable> InOrder { get { return Order.Where(ContainsKey).Select(N => this[N]); } }
    }
}
