/*
 * Turns a parsed spreadsheet formula tree into code text through GetCode, which each node
 * implements by recursing into its children. IsRoot marks a top-level statement, which gets the
 * context's indent and a trailing semicolon, while nested nodes return bare fragments.
 * TCodeContext carries the indentation shared by one generation pass. Cell references are renamed
 * through the static VarNames map, shared by every variable node, so it must be filled before code
 * is generated.
 */
using System.Collections.Generic;

namespace CalcEditor.ExcelImport.Parser
{
	internal abstract class XLS_Expression
	{
		public abstract string GetCode(TCodeContext Context, bool IsRoot);
	}

	internal class TCodeContext
	{
		public void IncreaseIndent() { Indent += "  "; }

		/// <summary>
		/// Drops the two characters added by IncreaseIndent; calling it on an empty Indent throws,
		/// so every call must follow a matching increase.
		/// </summary>
		public void DecreaseIndent() { Indent = Indent.Substring(2); }

		public string Indent = "";
	}

	internal class XLS_Error : XLS_Expression
	{
		private string Value;

		public XLS_Error(string _Value)
		{
			Value = _Value;
		}

		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			if (!IsRoot) return Value;
			return Context.Indent + Value + ";";
		}
	}

	internal class XLS_Variable : XLS_Expression
	{
		private string Cell;

		public XLS_Variable(string _Cell)
		{
			Cell = _Cell;
		}

		static internal Dictionary<string, string> VarNames = new Dictionary<string, string>();

		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			// Cells with no entry in VarNames are emitted as their raw reference text.
			string Var = VarNames.ContainsKey(Cell) ? VarNames[Cell] : Cell;
			if (!IsRoot) return Var;
			return Context.Indent + Var + ";";
		}

	}

	internal class XLS_Const : XLS_Expression
	{
		private string Value;

		public XLS_Const(string _Value)
		{
			Value = _Value;
		}

		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			if (!IsRoot) return Value;
			return Context.Indent + "TEXT(" + Value + ");";
		}
	}


	internal class XLS_Assignment : XLS_Expression
	{
		private XLS_Expression E1;

		private XLS_Expression E2;

		public XLS_Assignment(XLS_Expression _E1, XLS_Expression _E2)
		{
			E1 = _E1;
			E2 = _E2;
			// Pushes the assignment into every IF parameter after the first, so X = IF(c, a, b)
			// becomes IF(c, X = a, X = b).
			if (E2 is XLS_IF)
				for (int c = 1; c < (E2 as XLS_IF).Params.Count; c++)
				{
					(E2 as XLS_IF).Params[c] = new XLS_Assignment(E1, (E2 as XLS_IF).Params[c]);
				}
		}

		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			// The IF node now holds the assignments, so it emits the whole statement.
			if (E2 is XLS_IF) return E2.GetCode(Context, IsRoot);
			if (IsRoot) return Context.Indent + E1.GetCode(Context, false) + " = " + E2.GetCode(Context, false) + ";";
			// Inside an expression, a formula's "=" means comparison, so it becomes "==".
			return E1.GetCode(Context, false) + " == " + E2.GetCode(Context, false);
		}
	}


	internal class XLS_Operator : XLS_Expression
	{
		private string Operator;
		private XLS_Expression E1;
		private XLS_Expression E2;

		public XLS_Operator(XLS_Expression _E1, string _Operator, XLS_Expression _E2)
		{
			Operator = _Operator;
			E1 = _E1;
			E2 = _E2;
		}


		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			string Code = E1.GetCode(Context, false) + Operator + E2.GetCode(Context, false);
			if (!IsRoot) return Code;
			return Context.Indent + Code + ";";
		}
	}

}
