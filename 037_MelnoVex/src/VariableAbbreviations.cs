/*
 * Maps a pair of variable and design code to that variable's symbol as HTML-formatted text, as
 * LaTeX, and as a translate object. The constructor fills the whole table once.
 * GetAbbreviationByCode then answers lookups by trying the exact pair, then the same variable
 * under EC2, and finally returning a placeholder. VariableAbbreviationKey does not override Equals
 * or GetHashCode. The dictionary therefore relies on VariableAbbreviationKeyComparer, so a freshly
 * built key can find an entry added with a different key instance.
 */
using System;
using System.Collections.Generic;
using IxveTix;

namespace MelnoVex
{
    /// <summary>
    /// Immutable once built; both parts are set only through the constructor.
    /// </summary>
    public class VariableAbbreviationKey
    {
        private readonly EnumVariable _indexVariable;
        private readonly Code _code;

        public VariableAbbreviationKey(EnumVariable indexVariable, Code code)
        {
            _indexVariable = indexVariable;
            _code = code;
        }

        public EnumVariable IndexVariable => _indexVariable;

        public Code Code => _code;
    }

    /// <summary>
    /// Gives keys value equality on their two parts, so keys built at lookup time match the keys
    /// stored in the table.
    /// </summary>
    public class VariableAbbreviationKeyComparer : IEqualityComparer<VariableAbbreviationKey>
    {
        public bool Equals(VariableAbbreviationKey x, VariableAbbreviationKey y)
        {
            // Returns false if either key is null, including when both are null.
            return
                x != null && y != null &&
                x.Code == y.Code &&
                x.IndexVariable == y.IndexVariable
            ;
        }

        public int GetHashCode(VariableAbbreviationKey obj)
        {
            // XORs the int values of the two parts. For example, values 3 and 5 hash to 6, the
            // same as 6 and 0. Such collisions only cost speed, because Equals still compares both
            // parts. A null key hashes to 0.
            return obj != null ? ((int)obj.Code ^ (int)obj.IndexVariable) : default;
        }
    }

    public class VariableAbbreviations
	{
		/// <summary>
		/// Tuple items are the HTML text (entities plus &lt;sub&gt; tags), the LaTeX source, and a
		/// translate object. Every entry added here leaves the translate object null.
		/// </summary>
		private readonly Dictionary<VariableAbbreviationKey, Tuple<string/* VALTETIAString */, string/* LaTeX */, VALTETIAStringTranslate>> values
            = new Dictionary<VariableAbbreviationKey, Tuple<string/* VALTETIAString */, string/* LaTeX */, VALTETIAStringTranslate>>(new VariableAbbreviationKeyComparer());

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a key already present under the comparer.
        /// Each variable and code pair may therefore appear only once across all the regions below,
        /// even though the EC and AASHTO regions repeat.
        /// </summary>
        public VariableAbbreviations()
        {

            #region EC

            // The HTML column writes the symbol as a numeric character entity, paired with the
            // LaTeX \sigma in the second column.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.Stress, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("&#963;", "\\sigma", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.StressLimit, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("&#963;<sub>lim</sub>", "\\sigma_{lim}", null)
            );

            #endregion EC

            #region AASTHO

            // AASHTO entries use a plain Latin letter where the EC2 entries use the sigma entity.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.Stress, Code.AASHTO), 
                new Tuple<string, string, VALTETIAStringTranslate>("f", "f", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.StressLimit, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("f<sub>lim</sub>", "f_{lim}", null)
            );

            #endregion AASTHO

            #region EC
            // EC2 names use Ed for acting values and Rd for resistance values, written as
            // subscripts in both HTML and LaTeX.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.MEd, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>Ed</sub>", "M_{Ed}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.MRd, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>Rd</sub>", "M_{Rd}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NEd, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>Ed</sub>", "N_{Ed}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NRd, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>Rd</sub>", "N_{Rd}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Ed, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("E<sub>d</sub>", "E_{d}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Rd1, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("R<sub>d1</sub>", "R_{d1}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Rd2, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("R<sub>d2</sub>", "R_{d2}", null)
            );

            // Combined terms keep both subscripts, for example E<sub>d</sub>+P<sub>p</sub> and
            // E_{d}+P_{p}.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.EdPp, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("E<sub>d</sub>+P<sub>p</sub>", "E_{d}+P_{p}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.MRd1, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>Rd1</sub>", "M_{Rd1}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.MRd2, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>Rd2</sub>", "M_{Rd2}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NRd1, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>Rd1</sub>", "N_{Rd1}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NRd2, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>Rd2</sub>", "N_{Rd2}", null)
            );


            #endregion EC

            #region AASTHO

            // The AASHTO counterparts swap the Ed and Rd subscripts for u and r.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.MEd, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>u</sub>", "M_{u}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.MRd, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>r</sub>", "M_{r}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NEd, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>u</sub>", "N_{u}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NRd, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>r</sub>", "N_{r}", null)
            );

            // Ed has no subscript form under AASHTO; it becomes the single letter U, which also
            // carries into the EdPp entry below.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.Ed, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("U", "U", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Rd1, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("R<sub>1</sub>", "R_{1}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Rd2, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("R<sub>2</sub>", "R_{2}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.EdPp, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("U+P<sub>p</sub>", "U+P_{p}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.MRd1, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>r1</sub>", "M_{r1}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.MRd2, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("M<sub>r2</sub>", "M_{r2}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NRd1, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>r1</sub>", "N_{r1}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.NRd2, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("N<sub>r2</sub>", "N_{r2}", null)
            );

            #endregion AASTHO

            #region EC
            // Although this region is labelled EC, it holds both EC2 and AASHTO keys for the lin,
            // temp and delta variables.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.Stress_lin, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("&#963;<sub>lin</sub>", "\\sigma_{lin}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Stress_lin, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("f<sub>lin</sub>", "f_{lin}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Stress_temp, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("&#963;<sub>temp</sub>", "\\sigma_{temp}", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.Stress_temp, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("f<sub>temp</sub>", "f_{temp}", null)
            );

            // The delta symbol is a second numeric entity placed before the sigma entity. It
            // matches "\Delta \sigma", where the space ends the LaTeX command name.
            values.Add(
                new VariableAbbreviationKey(EnumVariable.DeltaStress, Code.EC2),
                new Tuple<string, string, VALTETIAStringTranslate>("&#916;&#963;", "\\Delta \\sigma", null)
            );

            values.Add(
                new VariableAbbreviationKey(EnumVariable.DeltaStress, Code.AASHTO),
                new Tuple<string, string, VALTETIAStringTranslate>("&#916;f", "\\Delta f", null)
            );

            #endregion EC
        }

        /// <summary>
        /// Always returns a non-null tuple. For example, (Stress_lin, AASHTO) is found directly and
        /// gives "f&lt;sub&gt;lin&lt;/sub&gt;". A code other than EC2 with no entry of its own gets
        /// that variable's EC2 entry. Only when neither exists does the caller get the placeholder.
        /// </summary>
        public Tuple<string, string, VALTETIAStringTranslate> GetAbbreviationByCode(EnumVariable enumVariable, Code code)
        {
            #region Specific designs
            // A new key is built for each lookup; it matches a stored entry only through the
            // comparer's value equality.
            if (values.TryGetValue(new VariableAbbreviationKey (enumVariable, code), out var result))
            {
                return result;
            }
            else
            {
                // No retry when the request was already for EC2, because that lookup has just
                // failed.
                if (Code.EC2 != code)
                {
                    if (values.TryGetValue(new VariableAbbreviationKey(enumVariable, Code.EC2), out result))
                    {
                        return result;
                    }
                }
                // Unlike stored entries, the placeholder carries a non-null translate object. Its
                // three texts are identical, so a missing symbol shows up visibly in any of the
                // three output forms.
                return new Tuple<string, string, VALTETIAStringTranslate>("Not found/defined", "Not found/defined", new VALTETIAStringTranslate ("Not found/defined"));
            }
            #endregion
        }
    }
}
