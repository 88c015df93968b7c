/*
 * Presents a DependentValue in HTML form: each constructor hands its arguments unchanged to the
 * base, and the two overrides switch RenderAbbreviation to the HTML abbreviation and
 * RenderUnitAbbreviation to the unit's HTML abbreviation, where the base returns the TeX strings.
 * HtmlWriterHelper's DependentValue overload writes whatever these properties return, so choosing
 * this subclass is what puts HTML text into its spans.
 */
using System;

namespace MelnoVex
{
    public class DependentValueHtml : DependentValue
    {
        public DependentValueHtml() { }

        public DependentValueHtml(DependentValue dependentValue, IxveTix.UnitBase unit)
            : base(dependentValue, unit)
        { }
        public DependentValueHtml(IxveTix.UnitBase settingsUnitBase, Tuple<string, string, VALTETIAStringTranslate> abbreviations)
            : base(settingsUnitBase, abbreviations)
        { }

        public DependentValueHtml(IxveTix.UnitBase unit, string htmlAbbreviation, string laTeXAbbreviation, VALTETIAStringTranslate explanation)
            : base(unit, htmlAbbreviation, laTeXAbbreviation, explanation)
        { }
        public DependentValueHtml(IxveTix.UnitBase unit, string htmlAbbreviation, string laTeXAbbreviation)
          : base(unit, htmlAbbreviation, laTeXAbbreviation)
        { }

        public DependentValueHtml(VALTETIAString htmlAbbreviation)
          : base(htmlAbbreviation)
        { }

        public override string RenderAbbreviation
        {
            get { return HtmlAbbrevitation; }
        }
        public override string RenderUnitAbbreviation { get { return HtmlUnitAbbrevitation; } }
    }
}
