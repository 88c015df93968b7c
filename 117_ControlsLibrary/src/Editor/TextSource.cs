using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ControlsLibrary
{
    /// <summary>
    /// A character of the code box: the character, its script (normal, upper or lower index),
    /// the id of the visual component it belongs to ("" for none) and the brush the highlighter
    /// gave it (null: the box's fore colour).
    /// </summary>
    public struct Char
    {
        public char c;
        public eCharScript Script;
        public string VC_ID;
        public Brush Style;
        public bool Underline;

        public Char(char c, eCharScript Script, string VC_ID)
        {
            this.c = c;
            this.Script = Script;
            this.VC_ID = VC_ID ?? "";
            Style = null;
            Underline = false;
        }
    }

    /// <summary>A line of the code box: its characters.</summary>
    public class Line : List<Char>
    {
        /// <summary>Hidden inside a collapsed block.</summary>
        public bool Hidden;

        public Line() { }
        public Line(IEnumerable<Char> Chars) : base(Chars) { }

        /// <summary>The characters without their scripts and ids.</summary>
        public string Text { get { return new string(this.Select(C => C.c).ToArray()); } }
    }

    /// <summary>The lines of a code box.</summary>
    public class TextSource : List<Line> { }

    /// <summary>The range of the text that changed.</summary>
    public class RangeChangedEventArgs : EventArgs
    {
        public Range ChangedRange;
        public RangeChangedEventArgs(Range ChangedRange) { this.ChangedRange = ChangedRange; }
    }

    /// <summary>Colours the characters of a range of a code box.</summary>
    public abstract class SyntaxHighlighter
    {
        public abstract void HighlightSyntax(Range Range);

        /// <summary>Gives every match of the pattern in the range's lines the brush.</summary>
        protected static void Colour(Range Range, Regex Pattern, Brush Brush)
        {
            foreach (Range R in Range.GetRanges(Pattern)) R.SetStyle(Brush);
        }
    }

    /// <summary>No colours: the box's fore colour everywhere.</summary>
    public class NoHighlighter : SyntaxHighlighter
    {
        public override void HighlightSyntax(Range Range) { Range.SetStyle(null); }
    }

    /// <summary>A test log: errors and failures red, passes green, headings blue.</summary>
    public class LogHighlighter : SyntaxHighlighter
    {
        static readonly Regex Error = new Regex(@"^.*\b(ERROR|Error|FAILED|Failed|FAIL)\b.*$", RegexOptions.Multiline);
        static readonly Regex Passed = new Regex(@"^.*\b(PASSED|Passed|OK)\b.*$", RegexOptions.Multiline);
        static readonly Regex Heading = new Regex(@"^\s*[^\s{}][^{}\r\n]*\{\s*$", RegexOptions.Multiline);

        public override void HighlightSyntax(Range Range)
        {
            Range.SetStyle(null);
            Colour(Range, Heading, Brushes.Blue);
            Colour(Range, Passed, Brushes.Green);
            Colour(Range, Error, Brushes.Red);
        }
    }

    /// <summary>
    /// The calculation script: key words blue, built-in functions and types teal, texts brown,
    /// numbers dark cyan, comments green.
    /// </summary>
    public class SDFHighlighter : SyntaxHighlighter
    {
        public Font Font;

        static readonly Regex Keywords = new Regex(@"\b(if|else|for|foreach|in|while|switch|case|default|return|break|continue|new|class|public|private|get|set|this|null|true|false)\b");
        static readonly Regex Types = new Regex(@"\b(double|string|bool|object|void|var)\b");
        static readonly Regex Functions = new Regex(@"\b[A-Z][A-Z0-9]+(?=\s*\()");
        static readonly Regex Numbers = new Regex(@"\b\d+(\.\d+)?([eE][+-]?\d+)?\b");
        static readonly Regex Strings = new Regex("\"[^\"\\n]*\"?");
        static readonly Regex Comments = new Regex(@"//.*$", RegexOptions.Multiline);

        public SDFHighlighter(Font Font) { this.Font = Font; }

        public override void HighlightSyntax(Range Range)
        {
            Range.SetStyle(null);
            Colour(Range, Numbers, Brushes.DarkCyan);
            Colour(Range, Types, Brushes.Teal);
            Colour(Range, Functions, Brushes.Teal);
            Colour(Range, Keywords, Brushes.Blue);
            Colour(Range, Strings, Brushes.Brown);
            Colour(Range, Comments, Brushes.Green);
        }
    }

    /// <summary>Latin and Greek letters of the same key (a ↔ α ...).</summary>
    public static class Alphabet
    {
        const string Latin = "abgdezhqiklmnxoprstufcywABGDEZHQIKLMNXOPRSTUFCYW";
        const string Greek = "αβγδεζηθικλμνξοπρστυφχψωΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩ";

        static string Map(string Text, string From, string To)
        {
            StringBuilder SB = new StringBuilder(Text);
            for (int i = 0; i < SB.Length; i++)
            {
                int k = From.IndexOf(SB[i]);
                if (k >= 0) SB[i] = To[k];
            }
            return SB.ToString();
        }

        public static string ConvertToGreek(string Text) { return Map(Text ?? "", Latin, Greek); }
        public static string ConvertToLatin(string Text) { return Map(Text ?? "", Greek, Latin); }
    }
}
