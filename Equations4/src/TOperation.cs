/*
 * Expression trees that can be run in three ways: GetResult interprets a tree against a TContext,
 * CS writes it as C# source through a TCSWriter, and Text renders it for the report. Composite
 * nodes evaluate their children through the children's GetResult, so each visited node stores its
 * latest value on the way up. ReturnType is worked out upward from the leaves, and CS reads it to
 * choose between a plain C# operator and a call into TRuntime whose result is cast. Priority ranks
 * operators for the report's brackets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// A node of a compiled program: an expression, a call or a statement. GetResult runs it; CS
    /// writes it as C# for the compiled form of the calculation; Text writes it for the report.
    /// </summary>
    [Serializable]
    public abstract class TOperation
    {
        /// <summary>
        /// Interprets the node in the context; expressions go through TSDFExpression.GetResult,
        /// which also stores the value.
        /// </summary>
        public abstract object GetResult(TContext Context);

        /// <summary>
        /// typeof(object) stands for "known only at run time"; composite nodes compare their
        /// children's types against it.
        /// </summary>
        public virtual Type ReturnType { get { return typeof(object); } }

        /// <summary>The operations directly below this one.</summary>
        public virtual IEnumerable<TOperation> Children { get { return Enumerable.Empty<TOperation>(); } }

        /// <summary>C# of the operation for the compiled form; an expression gives a value of its C# type.</summary>
        public virtual string CS(TCSWriter W)
        {
            // A node without its own CS cannot be part of a compiled calculation; writing one
            // throws here.
            throw new NotSupportedException("'" + GetType().Name + "' has no compiled form.");
        }

        /// <summary>The operation as the report shows it.</summary>
        public virtual string Text(TContext Context) { return ""; }
    }

    /// <summary>
    /// An expression. Result keeps the value of its last evaluation (a literal's value from the
    /// start); Priority orders operators for brackets in the report.
    /// </summary>
    [Serializable]
    public abstract class TSDFExpression : TOperation
    {
        /// <summary>
        /// A branch skipped by &amp;&amp;, || or ?: keeps the value of an earlier run.
        /// </summary>
        public object Result;

        /// <summary>
        /// 100 lies above every operator priority in this file (0 to 8), so leaves rank above all
        /// operators.
        /// </summary>
        public virtual int Priority { get { return 100; } }

        /// <summary>
        /// Stores the value and returns it in one step.
        /// </summary>
        public override object GetResult(TContext Context) { return Result = Evaluate(Context); }

        protected abstract object Evaluate(TContext Context);

        /// <summary>The C# type of the value that CS gives.</summary>
        public string CSType { get { return TCSWriter.TypeName(ReturnType); } }
    }

    [Serializable]
    public class NumericLiteral : TSDFExpression
    {
        /// <summary>
        /// The value is kept as given; the conversion to double happens only in CS.
        /// </summary>
        public NumericLiteral(object Value) { Result = Value; }
        public override Type ReturnType { get { return typeof(double); } }
        protected override object Evaluate(TContext Context) { return Result; }
        public override string CS(TCSWriter W) { return TCSWriter.Literal(Convert.ToDouble(Result)); }
        /// <summary>
        /// Invariant culture, so 1.5 is shown as "1.5" whatever the machine's culture.
        /// </summary>
        public override string Text(TContext Context) { return Convert.ToString(Result, CultureInfo.InvariantCulture); }
    }

    [Serializable]
    public class StringLiteral : TSDFExpression
    {
        public StringLiteral(string Value) { Result = Value; }
        public override Type ReturnType { get { return typeof(string); } }
        protected override object Evaluate(TContext Context) { return Result; }
        public override string CS(TCSWriter W) { return TCSWriter.Literal((string)Result); }
        public override string Text(TContext Context) { return (string)Result; }
    }

    [Serializable]
    public class BoolLiteral : TSDFExpression
    {
        public BoolLiteral(bool Value) { Result = Value; }
        public override Type ReturnType { get { return typeof(bool); } }
        protected override object Evaluate(TContext Context) { return Result; }
        public override string CS(TCSWriter W) { return (bool)Result ? "true" : "false"; }
        public override string Text(TContext Context) { return (bool)Result ? "true" : "false"; }
    }

    [Serializable]
    public class NullLiteral : TSDFExpression
    {
        protected override object Evaluate(TContext Context) { return null; }
        /// <summary>
        /// The cast types the literal as object, which matches the inherited ReturnType.
        /// </summary>
        public override string CS(TCSWriter W) { return "(object)null"; }
        public override string Text(TContext Context) { return "null"; }
    }

    /// <summary>An expression in brackets; DrawBracket says whether the report shows them.</summary>
    [Serializable]
    public class Brackets : TSDFExpression
    {
        public TSDFExpression Inner;
        public eDrawBracket DrawBracket = eDrawBracket.eAll;

        public Brackets(TSDFExpression Inner) { this.Inner = Inner; }
        /// <summary>
        /// Priority and type pass straight through, so brackets never change how the inner
        /// expression is typed.
        /// </summary>
        public override int Priority { get { return Inner.Priority; } }
        public override Type ReturnType { get { return Inner.ReturnType; } }
        public override IEnumerable<TOperation> Children { get { yield return Inner; } }
        protected override object Evaluate(TContext Context) { return Inner.GetResult(Context); }
        /// <summary>
        /// The compiled form always keeps the brackets; DrawBracket affects only Text.
        /// </summary>
        public override string CS(TCSWriter W) { return "(" + Inner.CS(W) + ")"; }
        public override string Text(TContext Context) { return DrawBracket == eDrawBracket.eNone ? Inner.Text(Context) : "(" + Inner.Text(Context) + ")"; }
    }

    /// <summary>The kinds of binary operators of the script language.</summary>
    public enum eBinary { Add, Subtract, Multiply, Divide, Power, Equal, NotEqual, Less, LessEqual, Greater, GreaterEqual, And, Or, Xor, Join }

    /// <summary>
    /// A binary operation. Arithmetic is in double (IEEE rules: x/0 is ±infinity or NaN),
    /// '+' of strings joins them, comparisons order numbers and strings, and && and || do not
    /// evaluate their right side when the left decides.
    /// </summary>
    [Serializable]
    public class TBinaryOperation : TSDFExpression
    {
        public eBinary Op;
        public TSDFExpression Left, Right;

        public TBinaryOperation(eBinary Op, TSDFExpression Left, TSDFExpression Right)
        {
            this.Op = Op;
            this.Left = Left;
            this.Right = Right;
        }

        public override IEnumerable<TOperation> Children { get { yield return Left; yield return Right; } }

        public override int Priority
        {
            get
            {
                // Higher binds tighter; for a + b ∙ c, Multiply (6) outranks Add (5).
                switch (Op)
                {
                    case eBinary.Or: case eBinary.Xor: return 1;
                    case eBinary.And: return 2;
                    case eBinary.Equal: case eBinary.NotEqual: return 3;
                    case eBinary.Less: case eBinary.LessEqual: case eBinary.Greater: case eBinary.GreaterEqual: return 4;
                    case eBinary.Add: case eBinary.Subtract: case eBinary.Join: return 5;
                    case eBinary.Multiply: case eBinary.Divide: return 6;
                    // Power falls through to 7, above multiplication and below unary operators
                    // (8).
                    default: return 7;
                }
            }
        }

        public override Type ReturnType
        {
            get
            {
                switch (Op)
                {
                    case eBinary.Join: return typeof(string);
                    case eBinary.Add:
                        // A text on either side makes '+' a join: "a" + 1 is a string, 1 + 2 is a
                        // double, and a number plus an object-typed value is object.
                        if (Left.ReturnType == typeof(string) || Right.ReturnType == typeof(string)) return typeof(string);
                        return CF.IsNumericType(Left.ReturnType) && CF.IsNumericType(Right.ReturnType) ? typeof(double) : typeof(object);
                    case eBinary.Subtract: case eBinary.Multiply: case eBinary.Divide: case eBinary.Power: return typeof(double);
                    default: return typeof(bool);
                }
            }
        }

        protected override object Evaluate(TContext Context)
        {
            switch (Op)
            {
                // Short-circuit: when the left side is false, Right.GetResult is never called.
                case eBinary.And: return TRuntime.ToBool(Left.GetResult(Context)) && TRuntime.ToBool(Right.GetResult(Context));
                case eBinary.Or: return TRuntime.ToBool(Left.GetResult(Context)) || TRuntime.ToBool(Right.GetResult(Context));
            }
            // Every other operator evaluates both sides, left first, and leaves the work to
            // TRuntime.Binary.
            return TRuntime.Binary(Op, Left.GetResult(Context), Right.GetResult(Context));
        }

        /// <summary>
        /// Indexed by (int)Op, so the order must follow the declaration of eBinary; Multiply shows
        /// as ∙ and Xor as &amp;|.
        /// </summary>
        static readonly string[] Symbols = { "+", "-", "∙", "/", "^", "==", "!=", "<", "<=", ">", ">=", "&&", "||", "&|", "&" };

        /// <summary>
        /// No brackets are added here; they come only from Brackets nodes in the tree.
        /// </summary>
        public override string Text(TContext Context) { return Left.Text(Context) + " " + Symbols[(int)Op] + " " + Right.Text(Context); }

        public override string CS(TCSWriter W)
        {
            string L = Left.CS(W), R = Right.CS(W);
            // A native C# operator is written only when both static types are numeric; for double
            // operands, Add gives "(L + R)".
            bool Numbers = CF.IsNumericType(Left.ReturnType) && CF.IsNumericType(Right.ReturnType);
            switch (Op)
            {
                case eBinary.Add: if (Numbers) return "(" + L + " + " + R + ")"; break;
                case eBinary.Subtract: if (Numbers) return "(" + L + " - " + R + ")"; break;
                case eBinary.Multiply: if (Numbers) return "(" + L + " * " + R + ")"; break;
                case eBinary.Divide: if (Numbers) return "(" + L + " / " + R + ")"; break;
                // && and || are always written natively after conversion to bool, so the compiled
                // form also skips the right side.
                case eBinary.And: return "(" + TCSWriter.ToBool(L, Left.ReturnType) + " && " + TCSWriter.ToBool(R, Right.ReturnType) + ")";
                case eBinary.Or: return "(" + TCSWriter.ToBool(L, Left.ReturnType) + " || " + TCSWriter.ToBool(R, Right.ReturnType) + ")";
            }
            // Power, comparisons, Join, Xor and mixed types all go through TRuntime.Binary, named
            // by the enum's text, and the result is cast to ReturnType.
            return TCSWriter.Cast("global::Equations4.TRuntime.Binary(global::Equations4.eBinary." + Op + ", " + L + ", " + R + ")", ReturnType);
        }
    }

    public enum eUnary { Negate, Not, Plus }

    [Serializable]
    public class TUnaryOperation : TSDFExpression
    {
        public eUnary Op;
        public TSDFExpression Operand;

        public TUnaryOperation(eUnary Op, TSDFExpression Operand)
        {
            this.Op = Op;
            this.Operand = Operand;
        }

        public override int Priority { get { return 8; } }
        /// <summary>
        /// Plus is not a no-op: it converts its operand to double, and Negate does the same before
        /// changing the sign.
        /// </summary>
        public override Type ReturnType { get { return Op == eUnary.Not ? typeof(bool) : typeof(double); } }
        public override IEnumerable<TOperation> Children { get { yield return Operand; } }

        protected override object Evaluate(TContext Context)
        {
            object V = Operand.GetResult(Context);
            switch (Op)
            {
                case eUnary.Not: return !TRuntime.ToBool(V);
                case eUnary.Negate: return -TRuntime.ToDouble(V);
                default: return TRuntime.ToDouble(V);
            }
        }

        public override string CS(TCSWriter W)
        {
            string V = Operand.CS(W);
            switch (Op)
            {
                // Each operand is converted to the type that its operator needs before the
                // operator is applied.
                case eUnary.Not: return "(!" + TCSWriter.ToBool(V, Operand.ReturnType) + ")";
                case eUnary.Negate: return "(-" + TCSWriter.ToDouble(V, Operand.ReturnType) + ")";
                default: return TCSWriter.ToDouble(V, Operand.ReturnType);
            }
        }

        public override string Text(TContext Context) { return (Op == eUnary.Not ? "!" : Op == eUnary.Negate ? "-" : "+") + Operand.Text(Context); }
    }

    /// <summary>Subclass of a division, so the report knows to draw brackets under it.</summary>
    [Serializable]
    public class Divide : TBinaryOperation
    {
        /// <summary>
        /// Evaluation and C# are those of the base division; only the type differs.
        /// </summary>
        public Divide(TSDFExpression Left, TSDFExpression Right) : base(eBinary.Divide, Left, Right) { }
    }

    /// <summary>Joins two values as text (the '&' operator).</summary>
    [Serializable]
    public class StrOp_Join : TBinaryOperation
    {
        /// <summary>
        /// The result type is always string, whatever the operands are.
        /// </summary>
        public StrOp_Join(TSDFExpression Left, TSDFExpression Right) : base(eBinary.Join, Left, Right) { }
    }

    /// <summary>Condition ? value : value.</summary>
    [Serializable]
    public class TConditional : TSDFExpression
    {
        public TSDFExpression Condition, IfTrue, IfFalse;

        public TConditional(TSDFExpression Condition, TSDFExpression IfTrue, TSDFExpression IfFalse)
        {
            this.Condition = Condition;
            this.IfTrue = IfTrue;
            this.IfFalse = IfFalse;
        }

        /// <summary>
        /// Lowest priority of all: a conditional binds more loosely than any operator.
        /// </summary>
        public override int Priority { get { return 0; } }
        /// <summary>
        /// Only equal branch types carry through; a double branch and a string branch give object.
        /// </summary>
        public override Type ReturnType { get { return IfTrue.ReturnType == IfFalse.ReturnType ? IfTrue.ReturnType : typeof(object); } }
        public override IEnumerable<TOperation> Children { get { yield return Condition; yield return IfTrue; yield return IfFalse; } }
        /// <summary>
        /// Only the chosen branch is evaluated.
        /// </summary>
        protected override object Evaluate(TContext Context) { return TRuntime.ToBool(Condition.GetResult(Context)) ? IfTrue.GetResult(Context) : IfFalse.GetResult(Context); }

        public override string CS(TCSWriter W)
        {
            string T = IfTrue.CS(W), F = IfFalse.CS(W);
            // Both branches are boxed when their types differ, because a C# conditional needs a
            // common type and would not compile with a double branch and a string branch.
            if (ReturnType == typeof(object)) { T = "(object)" + T; F = "(object)" + F; }
            return "(" + TCSWriter.ToBool(Condition.CS(W), Condition.ReturnType) + " ? " + T + " : " + F + ")";
        }

        public override string Text(TContext Context) { return Condition.Text(Context) + " ? " + IfTrue.Text(Context) + " : " + IfFalse.Text(Context); }
    }
}
