/*
 * Turns stored values into document text and HTML cells. DocumentValueBase formats a number. With
 * a unit it converts from the basic unit, zeroes magnitudes below 1e-6, and formats by a
 * significant-digit or decimal count, by an explicit format string, or by the unit's digit count.
 * Without a unit it writes the raw value with fixed decimals. DocumentDoubleValue wraps that text
 * in metadata lines for the value and its unit, and DocumentDoubleValueHtml wraps the dependent
 * value for HTML and exposes data attributes. DocumentStringValue and DocumentPictureValue render
 * text, headers or a picture name instead, and throw from ConvertedValue.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace MelnoVex
{
    public class DocumentValueBase : DocumentValue
    {
        /// <summary>
        /// Holds the number in the basic unit when a unit is present; display converts it with
        /// FromBasic.
        /// </summary>
        protected double value;
        /// <summary>
        /// Null selects the format-string or unit-digit path. Zero or negative means fixed decimals
        /// taken from its absolute value, and positive means that many significant digits.
        /// </summary>
        protected int? auto;
        /// <summary>
        /// A .NET numeric format string used only when auto is null; null or empty falls back to
        /// the dependent value's digit count.
        /// </summary>
        protected string exponencialFormat;

        public DocumentValueBase(DependentValue baseValue, double value) : base(baseValue)
        {
            this.value = value;
            this.auto = null;
        }

        public DocumentValueBase(DependentValue baseValue, double value, int? auto) : base(baseValue)
        {
            this.value = value;
            this.auto = auto;
        }

        public DocumentValueBase(DependentValue baseValue, double value, string exponencialFormat) : base(baseValue)
        {
            this.value = value;
            this.exponencialFormat = exponencialFormat;
        }

        public override string Value
        {
            get
            {
                // Only with a unit are conversion, zeroing of tiny values and the auto and format
                // options applied.
                if (this.DependentValue.Unit != null)
                {
                    return FormatValueBasedOnUnit();
                }
                else
                {
                    return FormatValueAsFixed();
                }
            }
        }

        private string FormatValueAsFixed()
        {
            // Without a unit the stored value is written unconverted, with Numdigits decimals in
            // the document culture.
            return value.ToString("F" + this.DependentValue.Numdigits.ToString(), this.DependentValue.DocumentCultureInfo);
        }

        private string FormatValueBasedOnUnit()
        {

            double numberValue = ProcessNumberValue();

            // The constructor that takes a format string leaves auto null, so that format is used
            // here.
            if (!auto.HasValue)
            {
                return FormatValueWithExponential(numberValue);
            }
            else
            {
                return FormatValueWithAuto(numberValue);
            }
        }

        private double ProcessNumberValue()
        {
            // Convert the basic unit value to the displayed unit.

            double numberValue = this.DependentValue.Unit.FromBasic(value);

            // Magnitudes below 1e-6 become exactly 0.0, so a leftover such as 3e-9 prints as zero
            // under any format, including exponential ones.
            if (Math.Abs(numberValue) < 1e-6)
            {
                numberValue = 0.0;
            }
            return numberValue;
        }

        private string FormatValueWithAuto(double numberValue)
        {
            // Zero or below gives fixed decimals from the absolute value, e.g. auto -2 gives
            // format F2 and 3.14159 prints as 3.14 in a '.' culture; infinity prints as &infin;.
            if (auto.Value <= 0)
            {
                return FormatInfinityOrFixed(numberValue, "F" + Math.Abs(auto.Value).ToString());
            }
            else
            {
                // A positive auto is a significant-digit count, passed with the document culture's
                // number format.
                return IxveTix.SignificantDigits.SignificantDigitsToString(
                    numberValue,
                    DependentValue.DocumentCultureInfo.NumberFormat,
                    auto.Value);
            }
        }

        private string FormatValueWithExponential(double numberValue)
        {
            if (!string.IsNullOrEmpty(exponencialFormat))
            {
                // An explicit format string such as "E3" is applied in the document culture, with
                // infinity shown as &infin;.
                return FormatInfinityOrFixed(numberValue, exponencialFormat);
            }
            else
            {
                // Infinity is not special-cased on this path and prints as the culture's infinity
                // symbol.
                return numberValue.ToString("F" + this.DependentValue.Numdigits.ToString(), this.DependentValue.DocumentCultureInfo);
            }
        }

        private string FormatInfinityOrFixed(double numberValue, string format)
        {
            // &infin; is an HTML entity; EquationMetadata.RenderedLength decodes it and counts it
            // as one character.
            if (double.IsInfinity(numberValue))
            {
                var stringOfInifinity = "&infin;";
                return stringOfInifinity;
            }
            else
            {
                return numberValue.ToString(format, this.DependentValue.DocumentCultureInfo);
            }
        }

        /// <summary>
        /// Rounds half away from zero, e.g. 2.5 at 0 digits gives 3 and -2.5 gives -3. A result
        /// equal to 0, including -0.0, is returned as positive 0.0.
        /// </summary>
        private double RoundedNumber(double numberValue, int digits)
        {
            double y = Math.Round(numberValue, digits, MidpointRounding.AwayFromZero);
            if (y == 0)
            {
                return 0.0;
            }
            else
            {
                return y;
            }
        }

        /// <summary>
        /// Uses the virtual Value, so overriding Value changes this length unless LengthOfValue is
        /// overridden as well, as DocumentDoubleValue does.
        /// </summary>
        public override int LengthOfValue => Value.Length;

        public override int LengthOfDescription
        {
            get { return this.DependentValue.LengthOfDescription; }
        }

        public override double ConvertedValue
        {
            get
            {
                // Unlike Value, this accepts a null dependent value and returns the stored number
                // unconverted. With a unit it converts but skips the 1e-6 zeroing.
                if (this.DependentValue == null || this.DependentValue.Unit == null)
                {
                    return this.value;
                }
                else
                {
                    return this.DependentValue.Unit.FromBasic(this.value);
                }

            }
        }

        /// <summary>
        /// The stored number before any unit conversion.
        /// </summary>
        public double NumberValue => this.value;
    } //DocumentValueBase

    public class DocumentDoubleValue : DocumentValueBase
    {
        public DocumentDoubleValue(DependentValue baseValue, double value) : base(baseValue, value)
        {
        }

        public DocumentDoubleValue(DependentValue baseValue, double value, int? auto) : base(baseValue, value, auto)
        {
        }

        public DocumentDoubleValue(DependentValue baseValue, double value, string exponencialFormat) : base(baseValue, value, exponencialFormat)
        {
        }

        /// <summary>
        /// When units are shown, this gives the metadata line, then the number, a space, the unit
        /// metadata, and the unit on its own line. Otherwise it gives the metadata line and the
        /// number only, or just the number when there is no unit.
        /// </summary>
        public override string Value
        {
            get
            {
                // With no unit there is no metadata at all, because Metadata reads the unit's
                // abbreviation and name.
                if (DependentValue?.Unit == null)
                {
                    return base.Value;
                }

                if (EquationFormatConfig.ShowUnitsInSubstitution)
                {
                    var unitMetadataString = UnitMetadata;
                    var teXUnitAbbrevitationString = TeXUnitAbbrevitation;
                    // The unit part is added only when both the unit metadata and the TeX unit
                    // text are non-empty; otherwise the result falls back to the metadata and
                    // number alone.
                    if (!string.IsNullOrEmpty(unitMetadataString) && !string.IsNullOrEmpty(teXUnitAbbrevitationString))
                    {
                        return Metadata + "\n" + base.Value + Symbols.NumberUnitSpace + UnitMetadata + "\n" + teXUnitAbbrevitationString;
                    }
                }

                return Metadata + '\n' + base.Value;
            }
        }

        public override int LengthOfValue
        {
            get
            {
                // Counts only the formatted number from the base class, not the metadata and unit
                // lines that Value adds.
                return base.Value.Length;
            }
        }

        public string Metadata
        {
            get
            {
                // Records the exact stored value, in basic units, with '.' as the separator.
                var numberValueToString = NumberValue.ToString("G17", System.Globalization.CultureInfo.InvariantCulture);
                var teXUnitAbbrevitationString = WebUtility.HtmlDecode(DependentValue.Unit.HtmlAbbreviation);
                // The HTML abbreviation is entity-decoded and stripped of tags, e.g. m<sup>2</sup>
                // becomes m2.
                teXUnitAbbrevitationString = Regex.Replace(teXUnitAbbrevitationString, "<[^>]+>", "");
                var unitName = DependentValue.Unit.Name;
                // The record is wrapped in % signs, and a bare % unit is written as the word
                // percent instead.
                if (teXUnitAbbrevitationString == "%")
                {
                    teXUnitAbbrevitationString = "percent";
                }
                // dt-l is the length of the base number text, counted in text elements after HTML
                // decoding.
                var lenghtOfValue = EquationMetadata.RenderedLength(base.Value);
                // The result has the form %{dt-v:…,dt-u:…,dt-t:…,dt-l:…}%; the doubled braces
                // produce literal { and }.
                return $"%{{{"dt-v"}:{numberValueToString},{"dt-u"}:{teXUnitAbbrevitationString},{"dt-t"}:{unitName},{"dt-l"}:{lenghtOfValue}}}%";
            }
        }

        /// <summary>
        /// This is the unit record of Metadata without the number. It is empty when there is no
        /// unit.
        /// </summary>
        public string UnitMetadata
        {
            get
            {
                if (DependentValue?.Unit == null)
                {
                    return string.Empty;
                }
                var teXUnitAbbrevitationString =  WebUtility.HtmlDecode(DependentValue.Unit.HtmlAbbreviation);
                teXUnitAbbrevitationString = Regex.Replace(teXUnitAbbrevitationString, "<[^>]+>", "");
                var unitName = DependentValue.Unit.Name;
                if (teXUnitAbbrevitationString == "%")
                {
                    teXUnitAbbrevitationString = "percent";
                }
                // The length is taken from TeXUnitAbbrevitation, the text actually shown, not from
                // the stripped abbreviation stored in the record.
                var lenghtOfValue = EquationMetadata.RenderedLength(TeXUnitAbbrevitation);
                return $"%{{{"dt-u"}:{teXUnitAbbrevitationString},{"dt-t"}:{unitName},{"dt-l"}:{lenghtOfValue}}}%";
            }
        }
    } //DocumentDoubleValue


    public class DocumentDoubleValueHtml : DocumentValueBase
    {
        /// <summary>
        /// Each constructor wraps the given dependent value and its unit in a DependentValueHtml
        /// before passing it to the base; a null baseValue passes a null unit through ?.Unit.
        /// </summary>
        public DocumentDoubleValueHtml(DependentValue baseValue, double value) : base(new DependentValueHtml(baseValue, baseValue?.Unit), value)
        {
        }

        public DocumentDoubleValueHtml(DependentValue baseValue, double value, int? auto) : base(new DependentValueHtml(baseValue, baseValue?.Unit), value, auto)
        {
        }

        public DocumentDoubleValueHtml(DependentValue baseValue, double value, string exponencialFormat) : base(new DependentValueHtml(baseValue, baseValue?.Unit), value, exponencialFormat)
        {
        }

        public override string TeXAbbrevitation
        {
            get
            {
                if (DependentValue == null)
                {
                    return string.Empty;
                }
                else
                {
                    // Despite the TeX name, this returns the HTML abbreviation, so this type
                    // yields markup for HTML output.
                    return DependentValue.HtmlAbbrevitation;
                }

            }
        }

        public override string TeXUnitAbbrevitation
        {
            get
            {
                if (DependentValue.Unit == null)
                {
                    return string.Empty;
                }
                else
                {
                    // Returns the unit's HTML abbreviation, not its TeX form.
                    return this.DependentValue.Unit.HtmlAbbreviation;
                }

            }
        }

        /// <summary>
        /// Builds a new dictionary on each read. It holds class convert and dt-v as the G17
        /// invariant stored value. dt-u and dt-t come from the unit's TeX abbreviation and name,
        /// and they are empty strings when there is no unit or either value is null. Unlike
        /// DocumentDoubleValue.Metadata, the abbreviation here is not stripped of tags and % is not
        /// spelled out.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> Attributes
        {
            get
            {
                var dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("class", "convert");
                dic.Add("dt-v", NumberValue.ToString("G17", System.Globalization.CultureInfo.InvariantCulture));
                if (DependentValue?.Unit != null)
                {
                    dic.Add("dt-u", DependentValue.Unit.TexAbbreviation ?? string.Empty);
                    dic.Add("dt-t", DependentValue.Unit.Name ?? string.Empty);
                }
                else
                {
                    dic.Add("dt-u", string.Empty);
                    dic.Add("dt-t", string.Empty);
                }

                return dic;
            }
        }
    } //DocumentDoubleValueHtml


    /// <summary>
    /// A table or header cell. It draws from a VALTETIAString, a dependent value, or both.
    /// </summary>
    public class DocumentStringValue : DocumentValue, IDocumentValue
    {
        /// <summary>
        /// The text source; null means only the dependent value, if any, supplies content.
        /// </summary>
        private readonly VALTETIAString _valtetiaString;
        /// <summary>
        /// Chooses which form of the dependent value is shown; it is None when not given.
        /// </summary>
        private EPresentedStrings _ePresentedStrings;

        public DocumentStringValue() : base(null)
        {
            _valtetiaString = null;
        }

        public DocumentStringValue(VALTETIAString value) : base(null)
        {
            _valtetiaString = value;
        }

        public DocumentStringValue(DependentValue baseValue, VALTETIAString value, EPresentedStrings ePresentedStrings = EPresentedStrings.None) : base(baseValue)
        {
            _ePresentedStrings = ePresentedStrings;
            _valtetiaString = value;
        }

        public DocumentStringValue(DependentValue baseValue, EPresentedStrings ePresentedStrings = EPresentedStrings.None) : base(baseValue)
        {
            _ePresentedStrings = ePresentedStrings;
            _valtetiaString = null;
        }

        public override string Value
        {
            get
            {
                // Order of resolution: with neither source the text is empty, and with both it is
                // the VALTETIAString text. With only the string it is that string's text. With
                // only the dependent value it is built from _ePresentedStrings, e.g.
                // TeXAbbreviationWithUnitInSquareBrackets with symbol f and unit MPa gives "f
                // [MPa]".
                if (_valtetiaString == null && this.DependentValue == null)
                {
                    return string.Empty;
                }

                if (_valtetiaString != null && this.DependentValue != null)
                {
                    return _valtetiaString.Value;
                }

                if (this.DependentValue == null)
                {
                    return _valtetiaString.Value;
                }

                switch (_ePresentedStrings)
                {
                    case EPresentedStrings.HtmlAbbreviation:
                        return TeXAbbrevitation;
                    case EPresentedStrings.TeXAbbreviationWithUnitInSquareBrackets:
                        return TeXAbbrevitation + " [" + TeXUnitAbbrevitation + "]";
                    // Any other option, including None and the unit-only options, gives empty text
                    // here, even though a dependent value exists.
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Null unless there is a dependent value and the option includes a unit; all four
        /// unit-bearing options return RenderUnitAbbreviation.
        /// </summary>
        public string HeaderUnitAbbreviation
        {
            get
            {
                if (DependentValue == null)
                {
                    return null;
                }

                switch (_ePresentedStrings)
                {
                    case EPresentedStrings.Unit:
                    case EPresentedStrings.UnitInSquareBrackets:
                    case EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets:
                    case EPresentedStrings.TeXAbbreviationWithUnitInSquareBrackets:
                        return DependentValue.RenderUnitAbbreviation;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Maps an option to the symbol part of a header whose unit goes in its own row. Options
        /// that combine symbol and unit keep only the HTML abbreviation, unit-only options show
        /// nothing, and any other option passes through unchanged.
        /// </summary>
        private static EPresentedStrings HeaderSymbolPresentedStrings(EPresentedStrings ePresentedStrings)
        {
            switch (ePresentedStrings)
            {
                case EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets:
                case EPresentedStrings.TeXAbbreviationWithUnitInSquareBrackets:
                    return EPresentedStrings.HtmlAbbreviation;

                case EPresentedStrings.Unit:
                case EPresentedStrings.UnitInSquareBrackets:
                    return EPresentedStrings.None;

                default:
                    return ePresentedStrings;
            }
        }

        /// <summary>
        /// Each branch opens and closes one th element. The unit row holds the bracketed unit,
        /// where HeaderUnitAbbreviation may be null. Otherwise the cell is empty when there is no
        /// content. Here the dependent value wins over the VALTETIAString when both exist, the
        /// reverse of Value.
        /// </summary>
        public void WriteHeaderContent(System.Web.UI.HtmlTextWriter writer, EHeaderRowPart headerRowPart)
        {
            if (headerRowPart == EHeaderRowPart.Unit)
            {
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Th);
                HtmlWriterHelper.WriteUnitInSquareBrackets(writer, HeaderUnitAbbreviation, DependentValue?.Unit?.Name);
                writer.RenderEndTag();
            }
            else if (_valtetiaString == null && this.DependentValue == null)
            {
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Th);
                writer.Write(string.Empty);
                writer.RenderEndTag();
            }
            else
            {
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Th);
                if (this.DependentValue != null)
                {
                    HtmlWriterHelper.RenderPresentedString(writer, this.DependentValue, HeaderSymbolPresentedStrings(_ePresentedStrings));
                }
                else
                {
                    _valtetiaString.WriteContent(writer, System.Web.UI.HtmlTextWriterTag.Th);
                }

                writer.RenderEndTag();
            }
        }

        public void WriteContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.HtmlTextWriterTag htmlTextWriterTag)
        {
            if (_valtetiaString == null && this.DependentValue == null)
            {
                // With tag Unknown, an empty cell writes nothing at all.
                if (htmlTextWriterTag != HtmlTextWriterTag.Unknown)
                {
                    writer.RenderBeginTag(htmlTextWriterTag);
                    writer.Write(string.Empty);
                    writer.RenderEndTag();
                }
            }
            else if (_valtetiaString != null && this.DependentValue != null)
            {
                // With both sources, a th cell shows the dependent value per _ePresentedStrings
                // and any other cell shows the VALTETIAString.
                if (htmlTextWriterTag == HtmlTextWriterTag.Th)
                {
                    // This literal matches HtmlElementStyles.CellLeftAlignment but does not
                    // reference it, so changing that constant does not change this output.
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "cellLeftAlignment");
                    writer.RenderBeginTag(htmlTextWriterTag);
                    HtmlWriterHelper.RenderPresentedString(writer, this.DependentValue, _ePresentedStrings);
                    writer.RenderEndTag();
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "cellLeftAlignment");
                    writer.RenderBeginTag(htmlTextWriterTag);
                    _valtetiaString.WriteContent(writer, htmlTextWriterTag);
                    writer.RenderEndTag();
                }
            }
            else if (this.DependentValue == null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "cellLeftAlignment");
                writer.RenderBeginTag(htmlTextWriterTag);
                _valtetiaString.WriteContent(writer, htmlTextWriterTag);
                writer.RenderEndTag();
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "cellLeftAlignment");
                writer.RenderBeginTag(htmlTextWriterTag);
                HtmlWriterHelper.RenderPresentedString(writer, this.DependentValue, _ePresentedStrings);
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Returns the HTML abbreviation despite the TeX name; it is empty when there is no
        /// dependent value.
        /// </summary>
        public override string TeXAbbrevitation
        {
            get
            {
                if (this.DependentValue == null)
                {
                    return string.Empty;
                }
                else
                {
                    return this.DependentValue.HtmlAbbrevitation;
                }
            }
        }

        public VALTETIAString VALTETIAString => _valtetiaString;

        /// <summary>
        /// Translation metadata for the dependent value's source string, which supplies the symbol.
        /// </summary>
        public string SymbolTranslationKeyMetadata => GetTranslationMetadataForVALTETIAString(DependentValue?.SourceString);

        public string ValueTranslationKeyMetadata => GetTranslationMetadataForVALTETIAString(_valtetiaString);

        /// <summary>
        /// Only translatable pieces produce metadata. A single VALTETIAStringTranslate gives one
        /// record, and a composite gives one record per direct translatable child, joined with no
        /// separator. Child composites, other kinds and null give nothing.
        /// </summary>
        private static string GetTranslationMetadataForVALTETIAString(VALTETIAString valtetiaString)
        {
            if (valtetiaString == null)
            {
                return string.Empty;
            }
            else if (valtetiaString is VALTETIAStringTranslate translate)
            {
                return TranslationMetadata(translate);
            }
            else if (valtetiaString is VALTETIAStringItConsistsOf consistsOf)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                foreach (var x in consistsOf.Strings)
                {
                    if (x is VALTETIAStringTranslate isTranslation)
                    {
                        builder.Append(TranslationMetadata(isTranslation));
                    }
                }

                return builder.ToString();
            }

            return string.Empty;
        }

        private static string TranslationMetadata(VALTETIAStringTranslate translate)
        {
            var lengthtOfValue = EquationMetadata.RenderedLength(translate.Value);
            // The record has the form %{dt-k:key,dt-l:length}%, where length counts the translated
            // text's text elements after HTML decoding.
            return $"%{{{"dt-k"}:{translate.KeyValue},{"dt-l"}:{lengthtOfValue}}}%";
        }

        public override double ConvertedValue
        {
            get
            {
                // Text cells have no numeric value, so reading this always throws.
                throw new NotSupportedException();
            }
        }

    }


    public class DocumentPictureValue : DocumentValue, IDocumentValue
    {
        private readonly string pictureName;

        /// <summary>
        /// There is no dependent value; Value is the picture name as given, and ConvertedValue
        /// always throws.
        /// </summary>
        public DocumentPictureValue(string pictureName) : base(null)
        {
            this.pictureName = pictureName;
        }

        public override string Value
        {
            get
            {
                return pictureName;
            }
        }

        public override double ConvertedValue
        {
            get
            {
                throw new NotSupportedException();
            }
        }
    } //DocumentPictureValue
}
