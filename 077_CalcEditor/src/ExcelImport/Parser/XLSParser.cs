/*
 * Turns a spreadsheet formula string into text in another expression syntax. TXLS_Lexer.ReadTokens
 * first splits the whole formula into typed tokens with one regular expression, then GetNextToken
 * hands them out one at a time, skipping whitespace and putting each token's text in TokenValue.S.
 * TXLS_Parser is a table-driven shift-reduce parser whose static State and Rule tables decide when
 * to shift a token and when to reduce. Each reduction in DoAction builds an XLS_* node from the
 * values on the stack. Calling GetCode on the resulting tree emits the output text, with a shared
 * TCodeContext carrying the current indentation down the recursion.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace CalcEditor.ExcelImport.Parser
{
	/// <summary>
	/// Exponentiation node: when the exponent is an XLS_Const, it is written between the '↑' and
	/// '←' markers; any other exponent is written after a plain '^'.
	/// </summary>
	internal class XLS_UpperIndex : XLS_Expression
	{
		XLS_Expression E1,E2;

		public XLS_UpperIndex(XLS_Expression _E1, XLS_Expression _E2)
		{
			E1=_E1;
			E2=_E2;
		}
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			string Result;

			// Only the node type is tested, so A1^2 takes this branch and A1^B1 takes the other.
			// Both branches add the indent and the ';' only at the root.
			if (E2 is XLS_Const)
			{
				Result=E1.GetCode(Context, false) + '↑' + E2.GetCode(Context, false) + '←';

				if (!IsRoot) return Result;

				return Context.Indent + Result + ";";
			}
			else
			{
				Result=E1.GetCode(Context, false) + '^' + E2.GetCode(Context, false);

				if (!IsRoot) return Result;

				return Context.Indent + Result + ";";
			}
		}
	}

	/// <summary>
	/// Keeps explicit parentheses from the formula so the output groups its operands the same way.
	/// </summary>
	internal class XLS_Bracket : XLS_Expression
	{
		XLS_Expression E;

		public XLS_Bracket(XLS_Expression _E)
		{
			E=_E;
		}
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			string Result;

			Result="(" + E.GetCode(Context, false) + ")";

			if (!IsRoot) return Result;

			return Context.Indent + Result + ";";
		}
	}

	/// <summary>
	/// Argument list built by the parser for function calls; the list is filled in place as each
	/// comma-separated argument is reduced.
	/// </summary>
	internal class XLS_ExpressionList : XLS_Expression
	{
		internal XLS_Expression this[int Index]
		{
			get
			{
				return Expressions[Index];
			}
			set
			{
				Expressions[Index]=value;
			}
		}

		internal int Count
		{
			get
			{
				return Expressions.Count;
			}
		}

		internal List<XLS_Expression> Expressions=new List<XLS_Expression>();

		public XLS_ExpressionList()
		{
		}

		/// <summary>
		/// IsRoot is passed through unchanged, so a root-level list renders every element as its
		/// own statement, separated by commas; an empty list gives "".
		/// </summary>
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			return string.Join(",", Expressions.Select((E) => { return E.GetCode(Context, IsRoot); }));
		}

		public void AddExpression(XLS_Expression E)
		{
			Expressions.Add(E);
		}
	}

	/// <summary>
	/// Generic function call, written as Name(arguments). Name keeps the case it had in the
	/// formula.
	/// </summary>
	internal class XLS_Command : XLS_Expression
	{
		internal string Name;
		internal XLS_ExpressionList Params;

		public XLS_Command(string _Name, XLS_ExpressionList _E)
		{
			Name=_Name;
			Params=_E;
		}
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			string Result;

			Result=Name + "(" + Params.GetCode(Context, false) + ')';

			if (!IsRoot) return Result;

			return Context.Indent + Result + ";";
		}
	}

	internal class XLS_IF : XLS_Command
	{
		public XLS_IF(XLS_ExpressionList _E) : base("IF", _E)
		{
		}

		/// <summary>
		/// Needs at least two parameters, because Params[1] is read unconditionally. A third
		/// parameter, if present, becomes the ELSE branch, and any further ones are ignored.
		/// </summary>
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			string Condition,ThenText,ElseText;

			Condition=Params[0].GetCode(Context, false);

			// The branches are rendered between IncreaseIndent and DecreaseIndent, so nodes that
			// prefix Context.Indent pick up the deeper level. The returned text then adds the
			// restored outer indent in front of each branch as well.
			Context.IncreaseIndent();

			ThenText=Params[1].GetCode(Context, true);
			// Branches are rendered with IsRoot true, so command branches come back as indented
			// statements ending in ';'.
			ElseText=Params.Expressions.Count>=3 ? Params[2].GetCode(Context, true) : "";

			Context.DecreaseIndent();

			// The IF text always starts with Context.Indent and has no trailing ';', whatever
			// IsRoot is.
			if (Params.Expressions.Count>=3)
				return Context.Indent + "IF(" + Condition + ") {\n" + Context.Indent + ThenText + "\n" + Context.Indent + "} ELSE {\n" + Context.Indent + ElseText + "\n" + Context.Indent + "}";
			else
				return Context.Indent + "IF(" + Condition + ") {\n" + Context.Indent + ThenText + "\n" + Context.Indent + "}";
		}
	}

	internal class XLS_AND : XLS_Command
	{
		public XLS_AND(XLS_ExpressionList _E) : base("AND", _E)
		{
		}

		/// <summary>
		/// IsRoot is ignored, so AND never gets an indent or ';'. Its arguments are joined with "
		/// &amp;&amp; ", for example three arguments give "a &amp;&amp; b &amp;&amp; c", and zero
		/// arguments give "".
		/// </summary>
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			return string.Join(" && ", Params.Expressions.Select((E) => { return E.GetCode(Context, false); }));
		}
	}

	internal class XLS_OR : XLS_Command
	{
		public XLS_OR(XLS_ExpressionList _E) : base("OR", _E)
		{
		}

		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			return string.Join(" || ", Params.Expressions.Select((E) => { return E.GetCode(Context, false); }));
		}
	}

	/// <summary>
	/// Two-operand exclusive-or, written with " &amp;| " between the operands. IsRoot is ignored.
	/// </summary>
	internal class XLS_XOR : XLS_Expression
	{
		XLS_Expression E1,E2;

		public XLS_XOR(XLS_Expression _E1, XLS_Expression _E2)
		{
			E1=_E1;
			E2=_E2;
		}
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			return E1.GetCode(Context, false) + " &| " + E2.GetCode(Context, false);
		}
	}

	/// <summary>
	/// Negation that always wraps its operand in "!(...)", so no extra bracket is needed for
	/// compound operands.
	/// </summary>
	internal class XLS_NOT : XLS_Expression
	{
		XLS_Expression E;

		public XLS_NOT(XLS_Expression _E)
		{
			E=_E;
		}
		public override string GetCode(TCodeContext Context, bool IsRoot)
		{
			return "!(" + E.GetCode(Context, false) + ")";
		}
	}

	static class XLS_ParserFunctions
	{
		/// <summary>
		/// Maps a function name from the formula to a node, comparing names in upper case so "if"
		/// and "If" both give XLS_IF. XOR reads Params[0] and Params[1], and NOT reads Params[0];
		/// with fewer arguments, the List indexer throws.
		/// </summary>
		public static XLS_Expression GetFunction(string ID, XLS_ExpressionList Params)
		{
			switch (ID.ToUpper())
			{
				case "AND":
					return new XLS_AND(Params);
				case "OR":
					return new XLS_OR(Params);
				case "XOR":
					return new XLS_XOR(Params[0], Params[1]);
				case "NOT":
					return new XLS_NOT(Params[0]);
				case "IF":
					return new XLS_IF(Params);
				default:  //Any other classic Equations4 functions
					// Unrecognised names keep their original spelling, so "sum" stays "sum" in the
					// output.
					return new XLS_Command(ID, Params);
			}
		}
	}

	/// <summary>
	/// Regex tokenizer. ReadTokens must run before GetNextToken, because GetNextToken only walks
	/// the list that ReadTokens filled.
	/// </summary>
	internal class TXLS_Lexer
	{

		/// <summary>
		/// Receives the text of the token that GetNextToken last returned, including operators,
		/// because S is set before the switch.
		/// </summary>
		public ValueType TokenValue;

		public TXLS_Token CurrentToken
		{
			get
			{
				if (Index>=0 && Index<TokenList.Count)
					return TokenList[Index];
				else
					return null;
			}
		}

		private Regex LexerRegex;
		private string[] GroupNames;
		private Dictionary<string, int> TokenMap=new Dictionary<string, int>();
		/// <summary>
		/// -1 means no token has been consumed yet; GetNextToken increments before reading, so the
		/// first call lands on index 0.
		/// </summary>
		private int Index=-1;

		internal List<TXLS_Token> TokenList=new List<TXLS_Token>();

		public TXLS_Lexer()
		{
			List<string> SList=new List<string>();

			SList.Add("(?<STRING>\"[^\r\n]*?\")");										// Matches quoted strings that cannot contains "
			SList.Add("(?<STRING>'[^\r\n]*?')");										// Matches quoted strings that cannot contains '
			SList.Add("(?<NUMBER>\\d+\\s*\\.?\\s*\\d*[f]?)");							// Matches unsigned floats and integers (1, 3.14, 2.34f etc.)
			SList.Add(@"\b(?<BOOL>true|false)\b");						// Matches keyword "true" and "false"
			SList.Add("(?<OP>=|>=|<=|<>|\\(|\\)|\\+|-|\\*|/|<|>|&|;|:|,|\\^|\\?" + ")");	// One char symbols: + - * / ( ) < > & (concatenation) ;  and : ,
			// The lazy '+?' matches a single whitespace character, so a run of spaces yields one
			// "space" token per character; GetNextToken skips them.
			SList.Add(@"(?<space>[\s\n]+?)");													// Ignore whitespaces
			// Listed before CMD so that "A1" becomes a cell reference rather than a command. With
			// IgnoreCase, "a1" matches too.
			SList.Add(@"(?<VAR>[A-Z]+[0-9]+)");											// Variable (Excel calc)
			// The trailing lazy ".*?" matches nothing at the end of an alternative, so a CMD token
			// is just a run of word characters, such as "SUM" in "SUM(".
			SList.Add(@"(?<CMD>\w+.*?)");												// Commands and functions
			SList.Add(@"(?<unknown>.+?)");											// Other unknown chars

			// Alternatives are tried left to right at each position, so list order decides ties.
			// For example, at "true" the BOOL alternative wins before CMD.
			string S=string.Join("|", SList);

			LexerRegex=new Regex(S, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

			// Both STRING alternatives share one group name, so names are looked up by group
			// number through this array rather than by position in SList.
			GroupNames=LexerRegex.GetGroupNames();

			//Init token map for two chars operators

			TokenMap.Add("<>", (int)Tokens.NE);
			// Only the three two-character operators the OP pattern can produce need entries;
			// single characters are returned as their own character code.
			TokenMap.Add("<=", (int)Tokens.LE);
			TokenMap.Add(">=", (int)Tokens.GE);
		}

		/// <summary>
		/// Returns the next token code: CONST for numbers, strings and booleans, VAR, CMD, a
		/// character code or a TokenMap code for operators, EOF past the end, and error for
		/// "unknown" tokens.
		/// </summary>
		public int GetNextToken()
		{
			string s;

			try
			{
				// Leading whitespace tokens are skipped here, so the parser never sees them. Index
				// stays past the end once EOF is reached.
				Index+=1;

				while (Index<TokenList.Count && TokenList[Index].Type=="space") Index+=1;

				if (Index>=TokenList.Count) return (int)Tokens.EOF;

				TokenValue.S=TokenList[Index].Content;

				switch (TokenList[Index].Type)
				{
					case "NUMBER":
						TokenValue.S=TokenList[Index].Content;

						return (int)Tokens.CONST;
					case "STRING":
						TokenValue.S=TokenList[Index].Content;

						return (int)Tokens.CONST;
					case "BOOL":
						TokenValue.S=TokenList[Index].Content;

						return (int)Tokens.CONST;
					case "VAR":
						TokenValue.S=TokenList[Index].Content;

						return (int)Tokens.VAR;
					case "CMD":
						TokenValue.S=TokenList[Index].Content;

						return (int)Tokens.CMD;
					case "OP":
						// For example, "+" returns the character code of '+', while "<>" returns
						// (int)Tokens.NE from TokenMap.
						s=TokenList[Index].Content;

						if (s.Length==1)  //\r\n { } ( ) , ; = + - * / %
							return s[0];
						else
							return TokenMap[s];
					case "space":
						throw (new System.Exception("Inner exception in method GetNextToken."));
					default:
						return (int)Tokens.error;
				}
			}
			catch  //Something is wrong
			{
				// Any exception inside the method is reported to the parser as an error token
				// rather than propagated.
				return (int)Tokens.error;
			}
		}

		/// <summary>
		/// Rebuilds the token list from scratch and rewinds Index, so one lexer can be reused for
		/// several formulas. For example, "A1+2" yields VAR "A1", OP "+" and NUMBER "2".
		/// </summary>
		internal void ReadTokens(string Code)
		{
			string S="";

			TokenList.Clear();

			Index=-1;

			MatchCollection MC=LexerRegex.Matches(Code);

			for (int Idx=0; Idx<MC.Count; Idx++)
			{
				// Group 0 is the whole match and is skipped. Every alternative consumes at least
				// one character, so exactly one named group is non-empty and supplies the token
				// type.
				for (int iGroup=1; iGroup<MC[Idx].Groups.Count; iGroup++)
				{
					if (MC[Idx].Groups[iGroup].Length>0)
					{
						S=GroupNames[iGroup];

						break;
					}
				}

				TokenList.Add(new TXLS_Token(S, MC[Idx].Value));
			}
		}
	}

	internal class TXLS_Token
	{
		public string Type;
		public string Content;

		public TXLS_Token(string _Type, string _Content)
		{
			Type=_Type;
			Content=_Content;
		}

		public override string ToString()
		{
			return Type + "; " + Content;
		}
	}

	/// <summary>
	/// Shift-reduce parser whose tables are built once in the static constructor and handed to the
	/// base class by Initialize.
	/// </summary>
	internal class TXLS_Parser : ShiftReduceParser
	{
		static Rule[] rules=new Rule[24];
		static State[] states=new State[43];
		static string[] nonTerms=new string[] { "Program", "Expression", "ExpressionList", "$accept", };

		static TXLS_Parser()
		{
			// In each State, the first array holds token/action pairs: a positive action shifts to
			// that state, and a negative one reduces by that rule number. The second array maps a
			// nonterminal to the state reached after it. A lone number is a default reduction, for
			// example state 29 reduces rule 8 after a VAR.
			states[0]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37,(int)Tokens.error,42 }, new int[]{-1,1,-2,3});
			states[1]=new State(new int[] { (int)Tokens.EOF,2 });
			states[2]=new State(-1);
			states[3]=new State(new int[] { (int)Tokens.EOF,4,'=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',17,(int)Tokens.NE,19,(int)Tokens.GE,21,(int)Tokens.LE,23,'>',25,'<',27,(int)Tokens.error,41 });
			states[4]=new State(-2);
			states[5]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,6});
			// After "E = E", every operator shifts, so '=' binds loosest and groups to the right:
			// A1=B1=C1 becomes A1=(B1=C1).
			states[6]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',17,(int)Tokens.NE,19,(int)Tokens.GE,21,(int)Tokens.LE,23,'>',25,'<',27,(int)Tokens.EOF,-11,(int)Tokens.error,-11,')',-11,',',-11 });
			states[7]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,8});
			// After "E ^ E", everything except '=' reduces, so '^' groups to the left with '*' and
			// '/'.
			states[8]=new State(new int[] { '=',5,'^',-12,'+',-12,'-',-12,'*',-12,'/',-12,'&',-12,(int)Tokens.NE,-12,(int)Tokens.GE,-12,(int)Tokens.LE,-12,'>',-12,'<',-12,(int)Tokens.EOF,-12,(int)Tokens.error,-12,')',-12,',',-12 });
			states[9]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,10});
			// '+' and '-' shift on '*', '/' and '^', so A1+B1*C1 becomes A1+(B1*C1); on '+', '-',
			// '&' or a comparison they reduce first.
			states[10]=new State(new int[] { '=',5,'^',7,'+',-14,'-',-14,'*',13,'/',15,'&',-14,(int)Tokens.NE,-14,(int)Tokens.GE,-14,(int)Tokens.LE,-14,'>',-14,'<',-14,(int)Tokens.EOF,-14,(int)Tokens.error,-14,')',-14,',',-14 });
			states[11]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,12});
			states[12]=new State(new int[] { '=',5,'^',7,'+',-15,'-',-15,'*',13,'/',15,'&',-15,(int)Tokens.NE,-15,(int)Tokens.GE,-15,(int)Tokens.LE,-15,'>',-15,'<',-15,(int)Tokens.EOF,-15,(int)Tokens.error,-15,')',-15,',',-15 });
			states[13]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,14});
			states[14]=new State(new int[] { '=',5,'^',-16,'+',-16,'-',-16,'*',-16,'/',-16,'&',-16,(int)Tokens.NE,-16,(int)Tokens.GE,-16,(int)Tokens.LE,-16,'>',-16,'<',-16,(int)Tokens.EOF,-16,(int)Tokens.error,-16,')',-16,',',-16 });
			states[15]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,16});
			states[16]=new State(new int[] { '=',5,'^',-17,'+',-17,'-',-17,'*',-17,'/',-17,'&',-17,(int)Tokens.NE,-17,(int)Tokens.GE,-17,(int)Tokens.LE,-17,'>',-17,'<',-17,(int)Tokens.EOF,-17,(int)Tokens.error,-17,')',-17,',',-17 });
			states[17]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,18});
			states[18]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',-18,(int)Tokens.NE,19,(int)Tokens.GE,21,(int)Tokens.LE,23,'>',25,'<',27,(int)Tokens.EOF,-18,(int)Tokens.error,-18,')',-18,',',-18 });
			states[19]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,20});
			states[20]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',-19,(int)Tokens.NE,-19,(int)Tokens.GE,-19,(int)Tokens.LE,-19,'>',-19,'<',-19,(int)Tokens.EOF,-19,(int)Tokens.error,-19,')',-19,',',-19 });
			states[21]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,22});
			states[22]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',-20,(int)Tokens.NE,-20,(int)Tokens.GE,-20,(int)Tokens.LE,-20,'>',-20,'<',-20,(int)Tokens.EOF,-20,(int)Tokens.error,-20,')',-20,',',-20 });
			states[23]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,24});
			states[24]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',-21,(int)Tokens.NE,-21,(int)Tokens.GE,-21,(int)Tokens.LE,-21,'>',-21,'<',-21,(int)Tokens.EOF,-21,(int)Tokens.error,-21,')',-21,',',-21 });
			states[25]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,26});
			states[26]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',-22,(int)Tokens.NE,-22,(int)Tokens.GE,-22,(int)Tokens.LE,-22,'>',-22,'<',-22,(int)Tokens.EOF,-22,(int)Tokens.error,-22,')',-22,',',-22 });
			states[27]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,28});
			states[28]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',-23,(int)Tokens.NE,-23,(int)Tokens.GE,-23,(int)Tokens.LE,-23,'>',-23,'<',-23,(int)Tokens.EOF,-23,(int)Tokens.error,-23,')',-23,',',-23 });
			states[29]=new State(-8);
			states[30]=new State(-9);
			// A CMD token must be followed by '('; any other token has no action here.
			states[31]=new State(new int[] { '(',32 });
			// ')' or ',' right after '(' reduces the empty list rule 5, so "NOW()" parses with
			// zero arguments.
			states[32]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37,')',-5,',',-5 }, new int[]{-3,33,-2,40});
			states[33]=new State(new int[] { ')',34,',',35 });
			states[34]=new State(-10);
			states[35]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,36});
			states[36]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',17,(int)Tokens.NE,19,(int)Tokens.GE,21,(int)Tokens.LE,23,'>',25,'<',27,')',-7,',',-7 });
			states[37]=new State(new int[] { (int)Tokens.VAR,29,(int)Tokens.CONST,30,(int)Tokens.CMD,31,'(',37 }, new int[]{-2,38});
			states[38]=new State(new int[] { ')',39,'=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',17,(int)Tokens.NE,19,(int)Tokens.GE,21,(int)Tokens.LE,23,'>',25,'<',27 });
			states[39]=new State(-13);
			states[40]=new State(new int[] { '=',5,'^',7,'+',9,'-',11,'*',13,'/',15,'&',17,(int)Tokens.NE,19,(int)Tokens.GE,21,(int)Tokens.LE,23,'>',25,'<',27,')',-6,',',-6 });
			states[41]=new State(-3);
			states[42]=new State(-4);

			// The base parser needs each state to know its own index in the array.
			for (int sNo=0; sNo<states.Length; sNo++) states[sNo].number=sNo;

			// In rules, negative numbers are nonterminals in nonTerms order (-1 Program, -2
			// Expression, -3 ExpressionList, -4 $accept). Positive numbers are terminal codes,
			// with single-character operators given by their character code.
			rules[1]=new Rule(-4, new int[]{-1,96});
			rules[2]=new Rule(-1, new int[]{-2,96});
			rules[3]=new Rule(-1, new int[]{-2,95});
			rules[4]=new Rule(-1, new int[]{95});
			rules[5]=new Rule(-3, new int[]{});
			rules[6]=new Rule(-3, new int[]{-2});
			rules[7]=new Rule(-3, new int[]{-3,44,-2});
			rules[8]=new Rule(-2, new int[]{97});
			rules[9]=new Rule(-2, new int[]{99});
			rules[10]=new Rule(-2, new int[]{98,40,-3,41});
			rules[11]=new Rule(-2, new int[]{-2,61,-2});
			rules[12]=new Rule(-2, new int[]{-2,94,-2});
			rules[13]=new Rule(-2, new int[]{40,-2,41});
			rules[14]=new Rule(-2, new int[]{-2,43,-2});
			rules[15]=new Rule(-2, new int[]{-2,45,-2});
			rules[16]=new Rule(-2, new int[]{-2,42,-2});
			rules[17]=new Rule(-2, new int[]{-2,47,-2});
			rules[18]=new Rule(-2, new int[]{-2,38,-2});
			rules[19]=new Rule(-2, new int[]{-2,103,-2});
			rules[20]=new Rule(-2, new int[]{-2,100,-2});
			rules[21]=new Rule(-2, new int[]{-2,101,-2});
			rules[22]=new Rule(-2, new int[]{-2,62,-2});
			rules[23]=new Rule(-2, new int[]{-2,60,-2});
		}

		/// <summary>
		/// The order of calls registers the error and EOF codes before the tables that refer to
		/// them.
		/// </summary>
		protected override void Initialize()
		{
			InitSpecialTokens((int)Tokens.error, (int)Tokens.EOF);
			InitStates(states);
			InitRules(rules);
			InitNonTerminals(nonTerms);
		}

		/// <summary>
		/// Runs when the parser reduces by rule number action. ValueStack[Depth-1] is the rightmost
		/// symbol of that rule, so for a three-symbol rule, Depth-3 is the left operand.
		/// </summary>
		protected override void DoAction(int action)
		{
			switch (action)
			{
				case 2: // program -> expression
				{
					// Depth-1 holds the EOF token, so the expression sits one slot below it.
					Result=ValueStack[ValueStack.Depth-2].Exp;
					Accept();
					break;
				}
				case 3: // program -> expression, error
				{
					Abort();
					break;
				}
				case 4: // program -> error
				{
					Abort();
					break;
				}
				case 5: // expressionList -> 
				{
						// Starts an empty argument list for calls such as "NOW()".
						CurrentSemanticValue.Exp=new XLS_ExpressionList();
					break;
				}
				case 6: // expressionList -> expression
				{
					CurrentSemanticValue.Exp=new XLS_ExpressionList();
					(CurrentSemanticValue.Exp as XLS_ExpressionList).AddExpression(ValueStack[ValueStack.Depth-1].Exp);
					break;
				}
				case 7: // expressionList -> expressionList, expression
				{
					// The existing list is reused and extended, so one list object collects every
					// argument of a call.
					CurrentSemanticValue.Exp=ValueStack[ValueStack.Depth-3].Exp;
					(ValueStack[ValueStack.Depth-3].Exp as XLS_ExpressionList).AddExpression(ValueStack[ValueStack.Depth-1].Exp);
					break;
				}
				case 8: // expression -> VARIABLE
				{
					CurrentSemanticValue.Exp=new XLS_Variable(ValueStack[ValueStack.Depth-1].S);
					// Besides building the node, the cell reference is recorded through
					// AddVariable.
					AddVariable(ValueStack[ValueStack.Depth-1].S);
					break;
				}
				case 9: // expression -> Const
				{
					CurrentSemanticValue.Exp=new XLS_Const(ValueStack[ValueStack.Depth-1].S);
					break;
				}
				case 10: // expression -> COMMAND, (OptExpression)
				{
					// Depth-4 is the CMD token, Depth-3 '(', Depth-2 the argument list and Depth-1
					// ')'.
					CurrentSemanticValue.Exp=XLS_ParserFunctions.GetFunction(ValueStack[ValueStack.Depth-4].S, ValueStack[ValueStack.Depth-2].Exp as XLS_ExpressionList);
					break;
				}
				case 11: // expression -> expression = expression
				{
					CurrentSemanticValue.Exp=new XLS_Assignment(ValueStack[ValueStack.Depth-3].Exp, ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 12: // expression -> expression ^ expression
				{
					CurrentSemanticValue.Exp=new XLS_UpperIndex(ValueStack[ValueStack.Depth-3].Exp, ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 13: // expression -> (expression)
				{
					CurrentSemanticValue.Exp=new XLS_Bracket(ValueStack[ValueStack.Depth-2].Exp);
					break;
				}
				case 14: // expression -> expression + expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"+",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 15: // expression -> expression - expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"-",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 16: // expression -> expression * expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"*",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 17: // expression -> expression / expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"/",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 18: // expression -> expression & expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"&",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 19: // expression -> expression != expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"!=",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 20: // expression -> expression >= expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							">=",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 21: // expression -> expression <= expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"<=",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 22: // expression -> expression > expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							">",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}
				case 23: // expression -> expression < expression
				{
					CurrentSemanticValue.Exp=new XLS_Operator(
							ValueStack[ValueStack.Depth-3].Exp,
							"<",
							ValueStack[ValueStack.Depth-1].Exp);

					break;
				}

			}
		}

		protected override string TerminalToString(int terminal)
		{
			// An enum value without a named member prints as its number. A name that differs from
			// the invariant number therefore marks a named token; otherwise the code is treated as
			// a character, such as '+'.
			if (((Tokens)terminal).ToString() != terminal.ToString(CultureInfo.InvariantCulture))
				return ((Tokens)terminal).ToString();
			else
				return CharToString((char)terminal);
		}

		public TXLS_Parser(TXLS_Lexer L) : base(L)
		{
		}
	}

	/// <summary>
	/// One parser state. ParserTable maps lookahead tokens to actions, Goto maps nonterminals to
	/// next states, and defaultAction is set only when no per-token table is given.
	/// </summary>
	internal class State
	{
		internal int number;
		internal Dictionary<int, int> ParserTable;
		internal Dictionary<int,int> Goto;
		internal int defaultAction;

		/// <summary>
		/// Arrays are read as pairs, so they must have even length; a repeated key makes
		/// Dictionary.Add throw.
		/// </summary>
		public State (int[] actions, int[] goToList) : this(actions)
		{
			Goto = new Dictionary<int,int>();
			for (int i = 0; i < goToList.Length; i += 2)
				Goto.Add(goToList[i], goToList[i + 1]);
		}

		public State(int[] actions)
		{
			ParserTable = new Dictionary<int, int>();
			for (int i = 0; i < actions.Length; i += 2)
				ParserTable.Add(actions[i], actions[i + 1]);
		}
		
		/// <summary>
		/// ParserTable stays null here, so the state acts through defaultAction alone.
		/// </summary>
		public State(int defaultAction)
		{
			this.defaultAction = defaultAction;
		}

		public State(int defaultAction, int[] goToList) : this(defaultAction)
		{
			Goto = new Dictionary<int,int>();
			for (int i = 0; i < goToList.Length; i += 2)
				Goto.Add(goToList[i], goToList[i + 1]);
		}
		
	}

	/// <summary>
	/// LeftHandSide is the negative nonterminal that is produced; RightHandSide lists the symbols
	/// that are replaced, and is empty for rule 5.
	/// </summary>
	internal class Rule
	{
		internal int LeftHandSide;
		internal int[] RightHandSide;
		public Rule(int left, int[] right)
		{
			LeftHandSide=left;
			RightHandSide=right;
		}
	}

	// This is to comfort the generic parser skeleton that depends on these exact class/method names :-\

	internal class PushdownPrefixState<T>
	{
		/// <summary>
		/// Index 0 is the bottom of the stack, and tos counts the items, so tos-1 is the top.
		/// </summary>
		private T[] array=new T[8];
		private int tos= ( 0 );

		public T this[int index]
		{
			get
			{
				return array[index];
			}
		}

		public int Depth
		{
			get
			{
				return tos;
			}
		}

		/// <summary>
		/// When the array is full, its capacity doubles (8, 16, 32 and so on), and the first tos
		/// items are copied over.
		/// </summary>
		internal void Push(T value)
		{

			if (tos>=array.Length)
			{
				T[] newArray=new T[array.Length*2];
				System.Array.Copy(array, newArray, tos);
				array=newArray;
			}

			array[tos++]=value;
		}

		internal T Pop()
		{
			// The vacated slot is reset to default so the stack no longer refers to the popped
			// value. On an empty stack, --tos makes the index -1 and the array access throws.
			T value=array[--tos];
			array[tos]=default(T);
			return value;
		}

		/// <summary>
		/// Like Pop, this requires a non-empty stack.
		/// </summary>
		internal T TopElement()
		{
			return array[tos-1];
		}

		internal bool IsEmpty()
		{
			return tos==0;
		}

		internal void Clear()
		{
			array=new T[8];
			tos=0;
		}
	}
}
