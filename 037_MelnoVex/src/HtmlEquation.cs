/*
 * Base for equation items that collect DocumentEquation parts and render the parts matching the
 * document's unit system as KaTeX-ready text. On the first read, HtmlString runs the OnInitilize
 * hook, joins the matching parts and maps symbols to TeX. It then checks the result: a unit-system
 * clash logs a warning and colours the text blue, and a failed substitution check logs a warning
 * and colours it red, which wins over blue. Without either failure the text is only escaped and
 * delimited. A non-empty result is cached, so parts added after that first read do not show.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex
{
    public abstract class HtmlEquation : IHtmlDocumentItem
    {
        protected readonly UnitSystem _equationUnitSystem;
        protected UnitSystem EquationUnitSystem => _equationUnitSystem;
        protected readonly Variables Variables;
        protected readonly DocumentSettings _documentSettings;
        private string _name;
        private string _htmlString;
        /// <summary>
        /// Pairs of code and clause in insertion order; an empty code marks a bare clause.
        /// </summary>
        private readonly List<Tuple<string, string>> _references = new List<Tuple<string, string>>();

        protected string EquationCssClass { get; set; }
        protected string ReferenceCssClass { get; set; }

        /// <summary>
        /// Parts in insertion order. Only parts that pass IsEquationInCorrectUnitSystem are
        /// rendered or checked for conversion.
        /// </summary>
        protected List<DocumentEquation> equations = new List<DocumentEquation>();


        protected HtmlEquation(DocumentSettings documentSettings, Variables variables)
        {
            _documentSettings = documentSettings;
            // The unit system is read here without a null check, so documentSettings must be
            // non-null, even though AddEquation and HtmlString guard against null.
            _equationUnitSystem = documentSettings.UnitSystem;
            Variables = variables;
            EquationCssClass = "equation-block";
            ReferenceCssClass = "equation-reference";
        }

        /// <summary>
        /// Returns body unchanged when the units are a ratio. Otherwise it wraps body in a times
        /// node with the constant 100, so a body of 0.25 becomes 0.25 × 100.
        /// </summary>
        public static IDocumentValue AppendPercentageFactor(Variables variables, IDocumentValue body)
        {
            //If the variable is a ratio make no modifications.
            if (variables.Units.UTIL.IsRatio)
            {
                return body;
            }

            return new DocumentLaTeXTimes(body, new DocumentKConstantValue(variables.Variable(EnumVariable.OnlySettings), "100", true));
        }

        /// <summary>
        /// True when the part has no unit system, or when its system equals the document's for
        /// METRIC or IMPERIAL. A part flagged with both systems matches neither branch, and a NONE
        /// document accepts only NONE parts.
        /// </summary>
        protected bool IsEquationInCorrectUnitSystem(UnitSystem documentValueUnitSystem)
        {
            //if ``none`` is the case, it will be used anyway, there is the case when the ``unitSystem`` is ``NONE`` the statement before will always be true
            if (documentValueUnitSystem == UnitSystem.NONE || (documentValueUnitSystem == UnitSystem.METRIC && _equationUnitSystem == UnitSystem.METRIC) || (documentValueUnitSystem == UnitSystem.IMPERIAL && _equationUnitSystem == UnitSystem.IMPERIAL))
            {
                return true;
            }

            return false;
        }

        #region Virtual Methods

        /// <summary>
        /// Hook run on each HtmlString read that finds no cached text, before the parts are joined;
        /// it does nothing by default.
        /// </summary>
        protected virtual void OnInitilize()
        {
        }

        /// <summary>
        /// Concatenates the strings of the matching parts with no separator between them.
        /// </summary>
        public virtual string GetStringEquation()
        {
            var equationString = new StringBuilder();
            foreach (var equation in equations)
            {
                if (IsEquationInCorrectUnitSystem(equation.UnitSystem))
                {
                    equationString.Append(equation.GetStringEquation());
                }
            }

            return equationString.ToString();
        }

        /// <summary>
        /// Returns false as soon as any matching part reports it is not converted; an empty list
        /// returns true.
        /// </summary>
        public virtual bool CheckItselfConverted()
        {
            foreach (var equation in equations)
            {
                if (IsEquationInCorrectUnitSystem(equation.UnitSystem) && !equation.CheckItselfConverted())
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Also tests parts whose flags merely contain the document's system. A METRIC document
        /// fails on any such part that is also flagged IMPERIAL, and the reverse holds for
        /// IMPERIAL. For example, a METRIC document with a METRIC|IMPERIAL part passes the HasFlag
        /// test and then returns false.
        /// </summary>
        public bool CheckEquationUnits()
        {
            // Compliance with values with two unit systems(flag enum)
            for (int i = 0; i < equations.Count; i++)
            {
                var equation = equations[i];
                if (IsEquationInCorrectUnitSystem(equation.UnitSystem) || equation.UnitSystem.HasFlag(_equationUnitSystem))
                {
                    switch (_equationUnitSystem)
                    {
                        case UnitSystem.METRIC:
                            if (equation.UnitSystem.HasFlag(UnitSystem.IMPERIAL))
                            {
                                return false;
                            }
                            break;

                        case UnitSystem.IMPERIAL:
                            if (equation.UnitSystem.HasFlag(UnitSystem.METRIC))
                            {
                                return false;
                            }
                            break;

                        case UnitSystem.NONE:
                            break;
                    }
                }
            }

            return true;
        }

        protected void AddReference(string code, string clause)
        {
            _references.Add(new Tuple<string, string>(code, clause));
        }

        protected void AddReference(string clause)
        {
            _references.Add(new Tuple<string, string>(string.Empty, clause));
        }

        /// <summary>
        /// Copies the document's maximum present value, cast to int, onto the part before storing
        /// it; with no settings or no maximum, the part keeps its own value.
        /// </summary>
        protected void AddEquation(DocumentEquation equation)
        {
            if (_documentSettings?.MaximumPresentValue != null)
            {
                equation.MaxPresentValue = (int)_documentSettings.MaximumPresentValue;
            }
            equations.Add(equation);
        }

        /// <summary>
        /// Entries are joined with no separator; an entry with a code reads as "code: clause".
        /// </summary>
        public string GetStringReferences()
        {
            var references = new StringBuilder();

            foreach (var reference in _references)
            {
                if (!string.IsNullOrEmpty(reference.Item1))
                    references.Append(reference.Item1 + ": " + reference.Item2);
                else
                    references.Append(reference.Item2);
            }

            return references.ToString();
        }

        public string Title { get => _name; set => _name = value; }

        public string HtmlString
        {
            get
            {
                // A non-empty result is built once and cached. An empty result is rebuilt on every
                // read, and each rebuild runs OnInitilize again.
                if (string.IsNullOrEmpty(_htmlString))
                {
                    OnInitilize();
                    _htmlString = Symbols.ReplaceHtmlByTex(GetStringEquation());

                    // Check that units in equation corresponds
                    var checkConversions = CheckItselfConverted();
                    var checkUnits = CheckEquationUnits();

                    var htmlColor = Color.Black;

                    if (checkUnits == false)
                    {
                        htmlColor = Color.Blue;
                        _documentSettings?.Logger?.WriteLine(LoggerType.WARNING, "Equation unit system mismatch: " + GetType().Name, _htmlString);
                    }

                    // Checked after the unit test so red overrides blue when both fail; both
                    // warnings are still logged.
                    if (checkConversions == false)
                    {
                        htmlColor = Color.Red;
                        _documentSettings?.Logger?.WriteLine(LoggerType.WARNING, "Equation substitution mismatch: " + GetType().Name, _htmlString);
                    }

                    // Coloured output becomes a styled div around the delimited TeX. Plain output
                    // is only escaped and delimited, with no div.
                    if (htmlColor != Color.Black)
                    {
                        _htmlString = KatexHelper.InsertInsideWithColors(_htmlString, htmlColor);
                    }
                    else
                    {
                        _htmlString = KatexHelper.InsertInside(_htmlString);
                    }
                }

                return _htmlString;
            }
        }
        public string ReferencesX => GetStringReferences();

        public HtmlDocumentItemType Type => HtmlDocumentItemType.eEquation;

        /// <summary>
        /// Builds a new paragraph on each read, holding the joined references as untranslated text
        /// with the equation-reference class.
        /// </summary>
        public IHtmlDocumentItem References => new HtmlParagraph(new VALTETIAStringDoesNotTranslate(GetStringReferences()), "equation-reference", false);

        /// <summary>
        /// Joins the given list, not the instance's own, with no unit-system filter. A formatted
        /// semicolon follows every part, the last one included.
        /// </summary>
        public string GetStringEquationUsingStringBuilder(List<DocumentEquation> equations)
        {
            var equationString = new StringBuilder();
            foreach (var equation in equations)
            {
                equationString.Append(equation.GetStringEquation() + Symbols.FormattedSemicolon);
            }

            return equationString.ToString();
        }
    }
}
