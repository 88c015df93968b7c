/*
 * Turns the text of an ExtendedTextBox into a list of tokens and hands them to a parser one at a
 * time as integer token codes. ReadTokens runs one combined regex over the text and names each
 * match by its first non-empty named group. It maps each match back to a Range through the Places
 * table, stores a Token in TokenList and resets the cursor. GetNextToken then moves Index past
 * space, remark and directive tokens, fills TokenValue and TokenLocation, and returns a Tokens
 * code or a character code. ReadTokens must run before GetNextToken, and ReadIDs reuses the regex
 * only to collect ID matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using ControlsLibrary;

namespace Parser
{
	public class TLexer
	{
		/// <summary>
		/// Built as one alternation, so at each position the first alternative that matches wins:
		/// strings, GUID-shaped IDs and remarks are tried before numbers, keywords and the general
		/// ID, and "unknown" takes any single character left over.
		/// </summary>
		private Regex LexerRegex;
		private string[] GroupNames;

		public ValueType TokenValue;
		public LexLocation TokenLocation;

		private Dictionary<string, int> TokenMap = new Dictionary<string, int>();
		/// <summary>
		/// A value of -1 means no token has been read yet; CurrentToken returns null whenever Index
		/// is outside TokenList.
		/// </summary>
		private int Index = -1;

		public List<Token> TokenList = new List<Token>();

		public Token CurrentToken
		{
			get
			{
				if(Index >= 0 && Index < TokenList.Count)
				{
					return TokenList[Index];
				}

				return null;
			}
		}

		public TLexer()
		{
			var list = new List<string>();

            list.Add(@"(?<STRING>""[^\r\n]*?""" + ")");
            list.Add(@"(?<ID>[0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})");
            list.Add(@"(?<remark>//.*?[\r\n]*\n←?|//.*?$|/\*.*?\*/)");
            list.Add(@"(?<directive>#region.*?\n|#endregion.*?\n)");
			// Spaces are allowed around the dot, as in "3 . 5f", and ReadTokens strips them to
			// give "3.5f".
			list.Add(@"(?<NUMBER>\d+\s*\.?\s*\d*[f]?)");
			list.Add(@"\b(?<BOOL>true|false)\b");
			list.Add(@"\b(?<TYPE>DOUBLE\s*\[\]|STRING\s*\[\]|BOOL\s*\[\]|OBJECT\s*\[\]|DOUBLE\s|STRING\s|BOOL\s|STRUCT\s|ARRAY\s|OBJECT\s|VOID\s|DOUBLE<.*?>)");
			list.Add(@"\b(?<MODIFIER>private|protected|internal|public)\b");
			list.Add(@"(?<OP>=>|>=|<=|==|!=|\+=|-=|\*=|/=|&&|\|\||\.|\(|\[|\)|\]|\+\+|--|\+|-|!|\*|/|↑|←|<|>|&|\||\{|\}|;|:|,|'|\^|\?)");
			list.Add(@"(?<EQ>=)");
			// The lookaheads check for a following "(" (or "{" for BLOCK) without consuming it, so
			// a bare TEXT without a bracket falls through to ID.
			list.Add(@"\b(?<VC>TEXT(?=\s*\()|IMG(?=\s*\()|BLOCK(?=\s*[\(\{])|PAGEBREAK(?=\s*\())\b");
			// The lookbehind stops a word right after a dot, such as ".set", from being a keyword,
			// so it is matched as an ID instead.
			list.Add(@"\b(?<!\.)(?<KEYWORD>new|this|if|else|for|foreach|in|out|while|switch|case|default|return|class|set|get|IO)\b");
			list.Add(@"(?<REF>@REF)");
			// The lazy quantifier makes each whitespace character its own match, so every newline
			// can be seen on its own.
			list.Add(@"(?<space>[\s\n]+?)");
			list.Add(@"(?<ID>\w+(?<ID>↓[^\r\n]*?←|[\w\d_]*)*)");
			list.Add(@"(?<unknown>.+?)");

			var Text = string.Join("|", list.ToArray());
			LexerRegex = new Regex(Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
			GroupNames = LexerRegex.GetGroupNames();

			// Multi-character operators get codes from this map, while single-character ones are
			// returned as their character code.
			TokenMap.Add("==", (int)Tokens.EE);
			TokenMap.Add("!=", (int)Tokens.NE);
			TokenMap.Add("<=", (int)Tokens.LE);
			TokenMap.Add(">=", (int)Tokens.GE);
			TokenMap.Add("&&", (int)Tokens.AND);
			TokenMap.Add("||", (int)Tokens.OR);
			TokenMap.Add("&|", (int)Tokens.XOR);
			TokenMap.Add("++", (int)Tokens.PP);
			TokenMap.Add("--", (int)Tokens.MM);
			TokenMap.Add("+=", (int)Tokens.PlusEq);
			TokenMap.Add("-=", (int)Tokens.MinusEq);
			TokenMap.Add("*=", (int)Tokens.MultiEq);
			TokenMap.Add("/=", (int)Tokens.DivEq);
			TokenMap.Add("=>", (int)Tokens.Lambda);
		}

		public int GetNextToken()
		{
			try
			{
				Index++;

				while(Index < TokenList.Count && (TokenList[Index].Type == "space" || TokenList[Index].Type == "remark" || TokenList[Index].Type == "directive"))
				{
					Index++;
				}

				if(Index >= TokenList.Count)
				{
					return (int)Tokens.EOF;
				}

				TokenValue.Token = TokenList[Index];
				TokenLocation = new LexLocation(TokenList[Index].Start, TokenList[Index].End);
				TokenValue.S = TokenList[Index].Content;

				switch(TokenList[Index].Type)
				{
					case "NUMBER":
					// A trailing f selects single precision: "2.5f" has its last character cut off
					// and "2.5" is converted with ToSingle.
					if(char.ToLowerInvariant(TokenList[Index].Content[TokenList[Index].Content.Length - 1]) == 'f')
					{
						TokenValue.D = Convert.ToSingle(TokenList[Index].Content.Substring(0, TokenList[Index].Content.Length - 1), CultureInfo.InvariantCulture);
					}
					else if(TokenList[Index].Content.Contains("."))
					{
						TokenValue.D = Convert.ToDouble(TokenList[Index].Content, CultureInfo.InvariantCulture);
					}
					else
					{
						// Whole numbers keep the smallest fitting integer type: "42" goes through
						// Int32, while "5000000000" is above int.MaxValue and goes through Int64.
						double val = Convert.ToDouble(TokenList[Index].Content, CultureInfo.InvariantCulture);

						if(Math.Abs(val) <= int.MaxValue)
						{
							TokenValue.D = Convert.ToInt32(val);
						}
						else if(Math.Abs(val) <= long.MaxValue)
						{
							TokenValue.D = Convert.ToInt64(val);
						}
						else
						{
							TokenValue.D = val;
						}
					}

					return (int)Tokens.NUMBER;

					case "STRING":
					// Removes the surrounding quotes, so the content "\"abc\"" yields "abc".
					TokenValue.S = TokenList[Index].Content.Substring(1, TokenList[Index].Content.Length - 2);
					return (int)Tokens.STRING;

					case "BOOL":
					TokenValue.B = TokenList[Index].Content.ToUpper() == "TRUE";
					return (int)Tokens.BOOL;

					case "ID":
					TokenValue.S = TokenList[Index].Content;
					return (int)Tokens.ID;

					case "MODIFIER":
					TokenValue.S = TokenList[Index].Content;
					return (int)Tokens.MODIFIER;

					case "TYPE":
					string Type = TokenList[Index].Content.ToUpper();

					// Content is overwritten in TokenList itself, so later reads of this token see
					// "object".
					if(Type == "STRUCT" || Type == "ARRAY")
					{
						TokenList[Index].Content = "object";
					}

					if(Type == "STRUCT[]" || Type == "ARRAY[]")
					{
						TokenList[Index].Content = "object[]";
					}

					TokenValue.S = TokenList[Index].Content;
					return (int)Tokens.TYPE;

					case "OP":
					if(TokenList[Index].Content.Length == 1)
					{
						// A single character such as ';' returns its code, 59.
						return (int)TokenList[Index].Content[0];
					}
					else
					{
						// An operator with no entry here throws KeyNotFoundException, and the
						// catch turns that into UNKNOWN.
						return TokenMap[TokenList[Index].Content];
					}

					case "EQ":
					return (int)TokenList[Index].Content[0];

					case "VC":
					// The upper-cased word must name a Tokens member; otherwise Enum.Parse throws
					// and the result is UNKNOWN.
					return (int)Enum.Parse(typeof(Tokens), TokenList[Index].Content.ToUpper());

					case "KEYWORD":
					return (int)Enum.Parse(typeof(Tokens), TokenList[Index].Content.ToUpper());

					case "REF":
					return (int)Tokens.REF;

					case "space":
					throw new Exception("Inner exception in method GetNextToken.");

					case "remark":
					throw new Exception("Inner exception in method GetNextToken.");

					case "directive":
					throw new Exception("Inner exception in method GetNextToken.");

					default:
					return (int)Tokens.UNKNOWN;
				}
			}
			catch
			{
				return (int)Tokens.UNKNOWN;
			}
		}

		public void ReadTokens(ExtendedTextBox ETB)
		{
			ETB.GetMaxVC_ID();
            // Places converts offsets in Text to positions in the box, and the Range end is looked
            // up at the offset just after each match.
            ETB.Range.GetText(out var Text, out var Places);

            string GroupName = "";
			TokenList.Clear();
			Index = -1;

			var Matches = LexerRegex.Matches(Text);

			for(int i = 0; i < Matches.Count; i++)
			{
				var R = new Range(ETB, Places[Matches[i].Index], Places[Matches[i].Index + Matches[i].Length]);

				// Group 0 is the whole match, so the search starts at 1 and takes the first named
				// group that captured text.
				for(int j = 1; j < Matches[i].Groups.Count; j++)
				{
					if(Matches[i].Groups[j].Length > 0)
					{
						GroupName = GroupNames[j];
						break;
					}
				}
								
				switch(GroupName)
				{
					case "space":
                        // Only single newline matches are kept; other whitespace is dropped
                        // entirely.
                        if (Matches[i].Value == "\n")
						{
							TokenList.Add(new Token(GroupName, Matches[i].Value, R, ""));
						}

						break;

					case "NUMBER":
					TokenList.Add(new Token(GroupName, Matches[i].Value.Replace(" ", ""), R, ""));
					break;

					case "TYPE":
					// Passes whether the previous match is "." and whether the next one is "(",
					// which chooses how Reformat looks up the name.
					TokenList.Add(new Token(GroupName, Reformat(Matches[i].Value, i > 0 && Matches[i - 1].Value == ".", i + 1 < Matches.Count && Matches[i + 1].Value == "("), R, R.GetVC_ID(false)));
					break;

					case "KEYWORD":
					TokenList.Add(new Token(GroupName, Matches[i].Value.ToUpper(), R, R.GetVC_ID(false)));
					break;

					case "VC":
					TokenList.Add(new Token(GroupName, Matches[i].Value.ToUpper(), R, R.GetVC_ID(false)));
					break;

					case "ID":
					TokenList.Add(new Token(GroupName, Reformat(Matches[i].Value, i > 0 && Matches[i - 1].Value == ".", i + 1 < Matches.Count && Matches[i + 1].Value == "("), R, R.GetVC_ID(false)));
					break;

					case "remark":
					// Remarks are stored with TextWithIDs rather than the raw matched text.
					TokenList.Add(new Token(GroupName, R.TextWithIDs, R, ""));
					break;

					default:
					TokenList.Add(new Token(GroupName, Matches[i].Value, R, R.GetVC_ID(false)));
					break;
				}
			}
        }

		public List<string> ReadIDs(Range R)
		{
			List<string> List = new List<string>();
			string GroupName = "";

			var Matches = LexerRegex.Matches(R.Text);

			// Visits every match, including the last one.
			for(int i = 0; i < Matches.Count; i++)
			{
				for(int j = 1; j < Matches[i].Groups.Count; j++)
				{
					if(Matches[i].Groups[j].Length > 0)
					{
						GroupName = GroupNames[j];
						break;
					}
				}

				if(GroupName == "ID")
				{
					List.Add(Matches[i].Value);
				}
			}

			return List;
		}

		/// <summary>
		/// Returns text after a dot unchanged. Otherwise it removes spaces and returns the casing
		/// stored in FunctionList, using the key with "(" appended when a call follows, or the
		/// spaceless text if there is no entry.
		/// </summary>
		private string Reformat(string S, bool PrevIsDot, bool NextIsBracket)
		{
			if(PrevIsDot)
			{
				return S;
			}

			string NewCase = S.Replace(" ", "");

			if(NextIsBracket)
			{
				if(Equations4.Constants.FunctionList.TryGetValue(NewCase + "(", out string RightCase))
				{
					return RightCase;
				}
			}
			else
			{
				if(Equations4.Constants.FunctionList.TryGetValue(NewCase, out string RightCase))
				{
					return RightCase;
				}
			}

			return NewCase;
		}
	}
}
