using System;
using System.Globalization;
using IxveTix;

namespace MelnoVex
{
    public class DependentValue
    {
        public DependentValue() { }

        /// <summary>
        /// Builds a copy of the given value with its unit replaced; this is used by
        /// ChangeSettingsUnitTo.
        /// </summary>
        public DependentValue(DependentValue dependentValue, UnitBase unit)
        {
            Unit = unit;
            abbreviation = dependentValue.HtmlAbbrevitation;
            _explanation = dependentValue.Explanation;
            teXAbbreviation = dependentValue.TeXAbbrevitation;
            SourceString = dependentValue.SourceString;
        }
        public DependentValue(UnitBase settingsUnitBase, Tuple<string, string, VALTETIAStringTranslate> abbreviations)
        {
            Unit = settingsUnitBase;
            abbreviation = abbreviations.Item1;
            teXAbbreviation = abbreviations.Item2;
            // The third item of the tuple is stored as the explanation and SourceString stays
            // null, so HTML rendering adds no dt-k.
            _explanation = abbreviations.Item3;
        }

        public DependentValue(UnitBase unit, string htmlAbbreviation, string laTeXAbbreviation, VALTETIAStringTranslate explanation)
        {
            Unit = unit;
            abbreviation = htmlAbbreviation;
            _explanation = explanation;
            teXAbbreviation = laTeXAbbreviation;
        }
        public DependentValue(UnitBase unit, string htmlAbbreviation, string laTeXAbbreviation)
        {
            Unit = unit;
            abbreviation = htmlAbbreviation;
            _explanation = null;
            teXAbbreviation = laTeXAbbreviation;
        }

        /// <summary>
        /// Открытая сущность вместо строки (рекомендуется использовать вместо перегрузки (UnitBase unit, string htmlAbbreviation, string laTeXAbbreviation)
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="htmlAbbreviation"></param>
        /// <param name="laTeXAbbreviation"></param>
        public DependentValue(UnitBase unit, VALTETIAString htmlAbbreviation, VALTETIAString laTeXAbbreviation)
        {
            Unit = unit;
            abbreviation = htmlAbbreviation.Value;
            _explanation = null;
            teXAbbreviation = laTeXAbbreviation.Value;
            // SourceString keeps the HTML VALTETIAString so renderers can emit a dt-k translation
            // key when it is a VALTETIAStringTranslate.
            SourceString = htmlAbbreviation;
        }

        /// <summary>
        /// HTML-аббревиатура без единиц измерения
        /// </summary>
        /// <param name="htmlAbbreviation"></param>
        public DependentValue(VALTETIAString htmlAbbreviation)
        {
            Unit = null;
            abbreviation = htmlAbbreviation.Value;
            _explanation = null;
            // No TeX abbreviation is stored here, so TeXAbbrevitation returns null.
            teXAbbreviation = null;
            SourceString = htmlAbbreviation;
        }

        // количество значащих цифр
        public int Numdigits
        {
            // This throws when Unit is null, as it is for the abbreviation-only constructor.
            get { return Unit.NumberOfDigits; }
        }
        public UnitBase Unit { get; private set; }
        private string teXAbbreviation { get; set; }
        private string abbreviation { get; set; }
        private VALTETIAStringTranslate _explanation { get; set; }
        public VALTETIAString SourceString { get; private set; }
        // строка LaTeX аббревиатуры
        public string TeXAbbrevitation
        {
            get { return teXAbbreviation; }
        }
        // строка TeX единица измерения
        public string TeXUnitAbbrevitation
        {
            get { return Unit?.TexAbbreviation; }
        }
        // строка HTML единица измерения
        public string HtmlUnitAbbrevitation
        {
            get { return Unit?.HtmlAbbreviation; }
        }
        // длина строки значения
        public int LengthOfValue
        {
            get { return 0; }
        }

        // длина строки пояснения
        public int LengthOfDescription
        {
            get { return 0; }
        }

        public DependentValue ChangeSettingsUnitTo(UnitBase unitBase)
        {
            return new DependentValue(this, unitBase);
        }

        public string HtmlAbbrevitation {
            get { return abbreviation; }
        }

        public VALTETIAStringTranslate Explanation { get => _explanation; }
        public UnitSystem UnitSystem { get => Unit?.UnitSystem ?? UnitSystem.NONE; }
        /// <summary>
        /// Without a Unit this is the invariant culture, as for a unit without settings.
        /// </summary>
        public CultureInfo DocumentCultureInfo => Unit?.DocumentCultureInfo ?? CultureInfo.InvariantCulture;

        /// <summary>
        /// Закрытая сущность (только для Html output)
        /// </summary>
        public virtual string RenderAbbreviation { get { return TeXAbbrevitation; } }
        /// <summary>
        /// Закрытая сущность (только для Html output)
        /// </summary>
        public virtual string RenderUnitAbbreviation { get { return TeXUnitAbbrevitation; } }
    }
}
