/*
 * Represents a physical unit as seven SI exponents plus a factor to SI, and reads unit text into
 * that form. SIUnit combines dimensions by adding, subtracting or scaling its exponent arrays.
 * TUnit pairs a dimension with its factor and display text, and saves to XML by writing only the
 * text and parsing it again on load. UnitParser builds a table of named units once, then reads
 * text by recursive descent: ParseProduct calls ParsePower, which calls ParseFactor, which calls
 * ParseProduct again for a bracket. Syntax errors surface as FormatException, which Parse turns
 * into false.
 */
using System;
using System.Globalization;

namespace Equations4
{
    /// <summary>
    /// The dimension of a unit as exponents of the SI base units, in the order length, mass,
    /// time, electric current, temperature, amount of substance and luminous intensity.
    /// </summary>
    [Serializable]
    public struct SIUnit : IEquatable<SIUnit>
    {
        /// <summary>
        /// Always seven entries, indexed in the order of the constructor's parameters; Power,
        /// Combine and Equals loop over exactly seven.
        /// </summary>
        public readonly int[] Exp;

        public SIUnit(int m, int kg, int s, int A, int K, int mol, int cd) { Exp = new[] { m, kg, s, A, K, mol, cd }; }

        public static SIUnit Empty { get { return new SIUnit(0, 0, 0, 0, 0, 0, 0); } }

        /// <summary>
        /// Multiplying units adds exponents and dividing subtracts them, e.g. N (1,1,-2,…) / m↑2←
        /// (2,0,0,…) gives (-1,1,-2,…), the dimension of Pa.
        /// </summary>
        public static SIUnit operator *(SIUnit U1, SIUnit U2) { return Combine(U1, U2, 1); }
        public static SIUnit operator /(SIUnit U1, SIUnit U2) { return Combine(U1, U2, -1); }

        public SIUnit Power(int N)
        {
            // Starts from Empty so the result gets a fresh array rather than sharing this one.
            SIUnit R = Empty;
            for (int i = 0; i < 7; i++) R.Exp[i] = Exp[i] * N;
            return R;
        }

        static SIUnit Combine(SIUnit U1, SIUnit U2, int Sign)
        {
            SIUnit R = Empty;
            for (int i = 0; i < 7; i++) R.Exp[i] = U1.Exp[i] + Sign * U2.Exp[i];
            return R;
        }

        public bool Equals(SIUnit Other)
        {
            for (int i = 0; i < 7; i++) if (Exp[i] != Other.Exp[i]) return false;
            return true;
        }

        public override bool Equals(object obj) { return obj is SIUnit && Equals((SIUnit)obj); }
        public override int GetHashCode() { int H = 0; foreach (int E in Exp) H = H * 31 + E; return H; }
        public override string ToString() { return "(" + string.Join(", ", Exp) + ")"; }
    }

    /// <summary>
    /// A unit: its dimension, the factor that turns a value in this unit into SI base units, and
    /// its text as shown in the report (powers written as ↑n←, products with '∙').
    /// </summary>
    [Serializable]
    public class TUnit : IEquatable<TUnit>
    {
        public SIUnit Dim;
        /// <summary>
        /// Multiplier from a value in this unit to SI base units, e.g. 1e3 for kN, 1e-3 for mm.
        /// </summary>
        public double Coef;
        public string Text;

        public TUnit(SIUnit Dim, double Coef, string Text)
        {
            this.Dim = Dim;
            this.Coef = Coef;
            this.Text = Text;
        }

        /// <summary>Units are equal when dimension, text and factor (to 1e-9 relative) agree.</summary>
        public bool Equals(TUnit Other)
        {
            // The factor is compared relatively, so 1000 and 1000.0000001 differ by 1e-7, within
            // 1e-9·1000 = 1e-6, and count as equal.
            return Other != null && Dim.Equals(Other.Dim) && Text == Other.Text && Math.Abs(Coef - Other.Coef) <= 1e-9 * Math.Max(Math.Abs(Coef), Math.Abs(Other.Coef));
        }

        public override bool Equals(object obj) { return Equals(obj as TUnit); }
        /// <summary>
        /// Coef is left out of the hash because Equals tolerates small factor differences, so equal
        /// units must still hash alike.
        /// </summary>
        public override int GetHashCode() { return Dim.GetHashCode() ^ (Text ?? "").GetHashCode(); }
        /// <summary>The unit's text, as UnitParser reads it back.</summary>
        public override string ToString() { return Text; }

        /// <summary>A unit saved by SaveToXml: &lt;Unit Text=..&gt;, read back through UnitParser.</summary>
        public TUnit(System.Xml.XmlNode N)
        {
            // Parsing gives back the dimension and factor; Text becomes the parser's normalised
            // form of the saved text.
            if (!UnitParser.UnitParser.Parse(N.Attributes["Text"].Value, out TUnit U))
                throw new Exception(string.Format(SM.Get("UnitError"), N.Attributes["Text"].Value));
            Dim = U.Dim;
            Coef = U.Coef;
            Text = U.Text;
        }

        public void SaveToXml(System.Xml.XmlNode Parent)
        {
            var E = (System.Xml.XmlElement)Parent.AppendChild(Parent.OwnerDocument.CreateElement("Unit"));
            E.SetAttribute("Text", Text);
        }
    }
}

namespace Equations4.UnitParser
{
    using System.Collections.Generic;

    /// <summary>
    /// Reads unit texts such as "kN/m↑2←", "kg*m*s↑-2←", "0.001*m↑2←/m" or "(kPa/m↑2←)/(m*mm)".
    /// '*' and '∙' multiply, '/' divides the next factor or bracket, "↑n←" (or "^n") raises the
    /// factor before it, a number scales. The text kept is the input with '*' shown as '∙' and
    /// brackets left out.
    /// </summary>
    public static class UnitParser
    {
        /// <summary>
        /// Keyed by the exact unit name; a name is looked up whole, so "kN" is its own entry, not a
        /// prefix on "N".
        /// </summary>
        static readonly Dictionary<string, TUnit> BaseUnits = new Dictionary<string, TUnit>();

        static void Add(string Name, double Coef, int m, int kg, int s, int A = 0, int K = 0, int mol = 0, int cd = 0)
        {
            BaseUnits[Name] = new TUnit(new SIUnit(m, kg, s, A, K, mol, cd), Coef, Name);
        }

        static UnitParser()
        {
            Add("", 1, 0, 0, 0);
            Add("-", 1, 0, 0, 0);
            Add("%", 0.01, 0, 0, 0);
            Add("‰", 0.001, 0, 0, 0);
            Add("rad", 1, 0, 0, 0);
            Add("°", Math.PI / 180, 0, 0, 0);
            Add("deg", Math.PI / 180, 0, 0, 0);
            foreach (var L in new[] { ("m", 1.0), ("mm", 1e-3), ("cm", 1e-2), ("dm", 1e-1), ("km", 1e3) }) Add(L.Item1, L.Item2, 1, 0, 0);
            foreach (var M in new[] { ("kg", 1.0), ("g", 1e-3), ("t", 1e3) }) Add(M.Item1, M.Item2, 0, 1, 0);
            foreach (var T in new[] { ("s", 1.0), ("min", 60.0), ("h", 3600.0), ("d", 86400.0) }) Add(T.Item1, T.Item2, 0, 0, 1);
            foreach (var F in new[] { ("N", 1.0), ("kN", 1e3), ("MN", 1e6) }) Add(F.Item1, F.Item2, 1, 1, -2);
            foreach (var P in new[] { ("Pa", 1.0), ("kPa", 1e3), ("MPa", 1e6), ("GPa", 1e9) }) Add(P.Item1, P.Item2, -1, 1, -2);
            foreach (var J in new[] { ("J", 1.0), ("kJ", 1e3), ("Nm", 1.0), ("kNm", 1e3), ("MNm", 1e6) }) Add(J.Item1, J.Item2, 2, 1, -2);
            Add("A", 1, 0, 0, 0, 1);
            Add("K", 1, 0, 0, 0, 0, 1);
            // Only a factor is kept, so °C converts with the same factor as K and has no offset.
            Add("°C", 1, 0, 0, 0, 0, 1);
            Add("mol", 1, 0, 0, 0, 0, 0, 1);
            Add("cd", 1, 0, 0, 0, 0, 0, 0, 1);
        }

        public static bool Parse(string Text, out TUnit Unit)
        {
            Unit = null;
            try
            {
                int Pos = 0;
                // Spaces are dropped before parsing and are absent from the stored text.
                string Source = (Text ?? "").Replace(" ", "");
                TUnit U = ParseProduct(Source, ref Pos);
                // Input left unread means trailing text the grammar cannot take, e.g. "m)" stops
                // at ')' and is rejected.
                if (Pos != Source.Length) return false;
                // Parts built while parsing carry empty text; only the whole result gets a text,
                // with '*' shown as '∙' and brackets removed.
                Unit = new TUnit(U.Dim, U.Coef, Source.Replace("*", "∙").Replace("(", "").Replace(")", ""));
                return true;
            }
            catch (FormatException) { return false; }
        }

        static TUnit ParseProduct(string S, ref int Pos)
        {
            TUnit Result = ParsePower(S, ref Pos);
            while (Pos < S.Length && (S[Pos] == '*' || S[Pos] == '∙' || S[Pos] == '/'))
            {
                bool Divide = S[Pos++] == '/';
                TUnit F = ParsePower(S, ref Pos);
                // Operators apply left to right, so "kN/m↑2←" becomes kN (coef 1e3, (1,1,-2))
                // divided by m↑2← (coef 1, (2,0,0)), giving coef 1e3 with (-1,1,-2).
                Result = Divide ? new TUnit(Result.Dim / F.Dim, Result.Coef / F.Coef, "") : new TUnit(Result.Dim * F.Dim, Result.Coef * F.Coef, "");
            }
            return Result;
        }

        static TUnit ParsePower(string S, ref int Pos)
        {
            TUnit F = ParseFactor(S, ref Pos);
            // A power applies only to the single factor or bracket just before it.
            if (Pos < S.Length && (S[Pos] == '↑' || S[Pos] == '^'))
            {
                bool Arrow = S[Pos] == '↑';
                // The exponent runs over digits and '-', so "m^-2" gives -2; a malformed run makes
                // int.Parse throw FormatException.
                int Start = ++Pos;
                while (Pos < S.Length && (char.IsDigit(S[Pos]) || S[Pos] == '-')) Pos++;
                int N = int.Parse(S.Substring(Start, Pos - Start), CultureInfo.InvariantCulture);
                if (Arrow)
                {
                    // The arrow form needs its closing '←'; the '^' form has none.
                    if (Pos >= S.Length || S[Pos] != '←') throw new FormatException();
                    Pos++;
                }
                // The factor is raised along with the dimension, e.g. mm↑2← gives (1e-3)² = 1e-6.
                F = new TUnit(F.Dim.Power(N), Math.Pow(F.Coef, N), "");
            }
            return F;
        }

        static TUnit ParseFactor(string S, ref int Pos)
        {
            if (Pos < S.Length && S[Pos] == '(')
            {
                Pos++;
                TUnit Inner = ParseProduct(S, ref Pos);
                if (Pos >= S.Length || S[Pos] != ')') throw new FormatException();
                Pos++;
                return Inner;
            }
            int Start = Pos;
            // A leading digit or '.' makes the factor a plain dimensionless number, such as the
            // 0.001 in "0.001*m↑2←".
            if (Pos < S.Length && (char.IsDigit(S[Pos]) || S[Pos] == '.'))
            {
                while (Pos < S.Length && (char.IsDigit(S[Pos]) || S[Pos] == '.' || S[Pos] == 'E' || S[Pos] == 'e')) Pos++;
                return new TUnit(SIUnit.Empty, double.Parse(S.Substring(Start, Pos - Start), CultureInfo.InvariantCulture), "");
            }
            while (Pos < S.Length && "*∙/()↑^".IndexOf(S[Pos]) < 0) Pos++;
            // An unknown name is a syntax error that Parse reports as false.
            if (!BaseUnits.TryGetValue(S.Substring(Start, Pos - Start), out TUnit U)) throw new FormatException();
            return new TUnit(U.Dim, U.Coef, "");
        }
    }
}
