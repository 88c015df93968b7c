/*
 * Defines the small data types the shift-reduce parser passes around: lexed tokens with their text
 * range and visual-component ID, source locations that merge into covering spans, the terminal
 * token codes, and the semantic value kept on the parser's value stack.
 */
using System;
using Equations4;
using ControlsLibrary;

namespace Parser
{    
    /// <summary>
    /// SDF token.
    /// holds all necessary information
    /// about wanted token
    /// </summary>
    public class Token
    {
        public string Type;
        public string VC_ID;
        public string Content;
        /// <summary>
        /// With a non-empty VC_ID, the arrow marker and the ID are put in front of the content;
        /// with a null or empty ID, the content is returned alone.
        /// </summary>
        public string ContentWithID { get { return string.IsNullOrEmpty(VC_ID) ? Content : "→" + VC_ID + Content; } }
        public Place Start;
        public Place End;

        public Token(string _Type, string _Content, Range R, string _VC_ID)
        {
            Type = _Type;
            Content = _Content;
            Start = R.Start;
            End = R.End;
            VC_ID = _VC_ID;
        }

        public override string ToString()
        {
            return Type + "; " + ContentWithID;
        }
    }

    public class LexLocation
    {
        public Place Start;
        public Place End;

        public LexLocation(Place _Start, Place _End)
        {
            Start = _Start;
            End = _End;
        }

        public LexLocation Merge(LexLocation L) { return this + L; }

        /// <summary>
        /// Yields the smallest span covering both: the earlier start and the later end, compared
        /// with Place's operators. When two starts or two ends are equal, the value from L2 is
        /// taken.
        /// </summary>
        public static LexLocation operator +(LexLocation L1, LexLocation L2)
        {
            Place MinStart = L1.Start < L2.Start ? L1.Start : L2.Start;
            Place MaxtEnd = L1.End > L2.End ? L1.End : L2.End;
            return new LexLocation(MinStart, MaxtEnd);
        }

        public override string ToString()
        {
            return Start.ToString() + ":" + End.ToString();
        }
    }

    public enum Tokens
    {
        error = 8594, EOF = 8595, ID = 8596, STRING = 8597, TYPE = 8598, MODIFIER = 8599, NUMBER = 8600, BOOL = 8601, NEW = 8602, THIS = 8603, IF = 8604, ELSE = 8605, FOR = 8606, FOREACH = 8607, IN = 8608, WHILE = 8609, SWITCH = 8610,
        CASE = 8611, DEFAULT = 8612, RETURN = 8613, CLASS = 8614, OUT = 8615, IO = 8616, SET = 8617, GET = 8618, TEXT = 8619, IMG = 8620, BLOCK = 8621, PAGEBREAK = 8622, REF = 8623,
        PlusEq = 8624, MinusEq = 8625, MultiEq = 8626, DivEq = 8627, Lambda = 8628, AND = 8629, OR = 8630, XOR = 8631, GE = 8632, LE = 8633, EE = 8634, NE = 8635, PP = 8636, MM = 8637, UMINUS = 8638, UNKNOWN = 8639,
    }

    /// <summary>
    /// This struct holds the semantic value of a grammar symbol in the LALR(1) parser
    /// </summary>
    public struct ValueType
    {
        public object D;
        public string S;
        public bool B;
        public TOperation Op;
        public object O;
        public Instruction Inst;
        /// <summary>
        /// The parser reads this field from stack entries in GetCodeLine and GetVCSetting, and
        /// clears its VC_ID there, so an entry used that way must carry a Token.
        /// </summary>
        public Token Token;
    }
}
