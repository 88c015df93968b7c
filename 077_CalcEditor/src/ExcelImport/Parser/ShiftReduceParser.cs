using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CalcEditor.ExcelImport.Parser
{
	/// <summary>
	/// The shift-reduce engine that TXLS_Parser's tables run on: one Excel formula is read by the
	/// TXLS_Lexer and turned into an XLS_Expression (Result). The cells the formula reads are
	/// collected in Variables. There is no error recovery: the tables shift the lexer's error token
	/// into a rule that aborts, and any token without an action ends the parse as a syntax error.
	/// </summary>
	internal abstract class ShiftReduceParser
	{
		protected abstract void Initialize();

		protected abstract void DoAction(int actionNumber);

		protected abstract string TerminalToString(int terminal);

		/// <summary>The expression of the formula, set when the parse is accepted.</summary>
		public XLS_Expression Result;
		/// <summary>The cells the formula reads, each once, in the order they appear.</summary>
		public List<string> Variables=new List<string>();
		/// <summary>Why the last parse failed; empty after a successful one.</summary>
		public string Error="";
		public TXLS_Lexer Lexer;

		protected ValueType CurrentSemanticValue;
		protected PushdownPrefixState<ValueType> ValueStack=new PushdownPrefixState<ValueType>();
		private PushdownPrefixState<State> StateStack=new PushdownPrefixState<State>();
		private State FsaState;
		private int NextToken;
		private int errorToken;
		private int endOfFileToken;
		private string[] nonTerminals;
		private State[] states;
		private Rule[] rules;
		private int ParsingResult;

		protected ShiftReduceParser(TXLS_Lexer _Lexer)
		{
			Lexer=_Lexer;
		}

		protected void InitRules(Rule[] rules)
		{
			this.rules=rules;
		}

		protected void InitStates(State[] states)
		{
			this.states=states;
		}

		protected void InitSpecialTokens(int err, int end)
		{
			errorToken=err;
			endOfFileToken=end;
		}

		protected void InitNonTerminals(string[] names)
		{
			nonTerminals=names;
		}

		protected void Accept()
		{
			ParsingResult=1;
		}

		protected void Abort()
		{
			ParsingResult=-1;
		}

		protected void AddVariable(string Cell)
		{
			if (!Variables.Contains(Cell)) Variables.Add(Cell);
		}

		/// <summary>
		/// Parses one formula given without its leading '='. True when it was accepted; Result then
		/// holds its expression.
		/// </summary>
		public bool Parse(string Formula)
		{
			Initialize();
			Result=null;
			Error="";
			Variables.Clear();
			ParsingResult=0;

			Lexer.ReadTokens(Formula);
			NextToken=0;
			FsaState=states[0];
			StateStack.Clear();
			StateStack.Push(FsaState);
			ValueStack.Clear();
			ValueStack.Push(CurrentSemanticValue);

			while (true)
			{
				// States without a ParserTable have only a default reduce and need no lookahead.
				int action=FsaState.defaultAction;
				if (FsaState.ParserTable!=null)
				{
					if (NextToken==0) NextToken=Lexer.GetNextToken();
					if (!FsaState.ParserTable.TryGetValue(NextToken, out action)) action=0;
				}

				if (action>0)
					Shift(action);
				else if (action<0)
				{
					Reduce(-action);
					if (ParsingResult!=0) return Finish(ParsingResult==1, "Formula not valid");
					if (action==-1) return Finish(true, "");
				}
				else
					return Finish(false, ErrorMessage());
			}
		}

		private bool Finish(bool Accepted, string Message)
		{
			if (!Accepted) Error=Message;
			return Accepted;
		}

		private void Shift(int stateIndex)
		{
			FsaState=states[stateIndex];
			ValueStack.Push(Lexer.TokenValue);
			StateStack.Push(FsaState);

			// The end-of-file lookahead is kept; any other is cleared so the next one is read.
			if (NextToken!=endOfFileToken) NextToken=0;
		}

		/// <summary>
		/// The action runs while the right-hand side values are still on the stack, so it reads them
		/// relative to Depth; they are popped afterwards and the goto of the left side is taken.
		/// </summary>
		private void Reduce(int ruleNumber)
		{
			Rule rule=rules[ruleNumber];
			CurrentSemanticValue=rule.RightHandSide.Length>0 ? ValueStack.TopElement() : new ValueType();
			DoAction(ruleNumber);

			for (int i=0; i<rule.RightHandSide.Length; i++)
			{
				StateStack.Pop();
				ValueStack.Pop();
			}

			FsaState=StateStack.TopElement();
			if (FsaState.Goto!=null && FsaState.Goto.ContainsKey(rule.LeftHandSide))
				FsaState=states[FsaState.Goto[rule.LeftHandSide]];

			StateStack.Push(FsaState);
			ValueStack.Push(CurrentSemanticValue);
		}

		private string ErrorMessage()
		{
			StringBuilder msg=new StringBuilder();

			msg.AppendFormat("Syntax error, unexpected {0}", TerminalToString(NextToken));
			if (FsaState.ParserTable!=null && FsaState.ParserTable.Count<10)
			{
				bool first=true;
				foreach (int terminal in FsaState.ParserTable.Keys)
				{
					msg.Append(first ? ", expecting " : ", or ");
					msg.Append(TerminalToString(terminal));
					first=false;
				}
			}
			return msg.ToString();
		}

		protected static string CharToString(char input)
		{
			switch (input)
			{
				case '\n':
					return @"'\n'";
				case '\r':
					return @"'\r'";
				case '\t':
					return @"'\t'";
				case '\0':
					return @"'\0'";
				default:
					return String.Format(CultureInfo.InvariantCulture, "'{0}'", input);
			}
		}
	}
}
