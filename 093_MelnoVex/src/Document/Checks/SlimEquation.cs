/*
 * Renders the AASHTO crack-control rebar-spacing check from a spacing result and the list of
 * reported nonconformities. When nonconformity E233 or E255 is present, the block shows the failed
 * steel-stress inequality in place of the spacing formula. When neither is present, it shows the
 * required spacing s = 700·γe/(βs·fss) − 2·dc twice, once with no unit system and once in metric
 * form, followed by a reference to 5.6.7-1. A null spacing result yields an empty block.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Nonconformities;
    using MelnoVex.Results;
    using System.Collections.Generic;

    public class SlimEquation : HtmlEquation
    {
        public SlimEquation(AashtoCrackRebarSpacing aASHTOCrackRebarSpacing, DocumentSettings documentSettings, Variables variables, List<NonconformityItemVM> nonconformities) : base(documentSettings, variables)
        {
            // Without a spacing result nothing is added, not even the nonconformity inequalities.
            if (aASHTOCrackRebarSpacing != null)
            {
                // Find returns the first item with this id or null; only whether it is present
                // matters here.
                var found1 = nonconformities.Find(c => c.Id == ENonconformityId.E233);
                if (found1 != null)
                {
                    // Shows 0.6 times LimFss as less than fss, with both values taken from the
                    // spacing result and marked imperial.
                    var eq11 = new DocumentInequationInLine(
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable._0_6), 0.6, 1),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), aASHTOCrackRebarSpacing.LimFss)),
                     new DocumentLaTeXLess(),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.fss), aASHTOCrackRebarSpacing.Fss), UnitSystem.IMPERIAL);
                    this.AddEquation(eq11);
                }
                // This check is independent of the E233 check, so both inequalities can appear
                // together.
                var found = nonconformities.Find(c => c.Id == ENonconformityId.E255);
                if (found != null)
                {
                    // Uses the same layout with a factor of 0.8 and the fy_08 label.
                    var eq12 = new DocumentInequationInLine(
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable._0_6), 0.8, 1),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.fy_08), aASHTOCrackRebarSpacing.LimFss)),
                     new DocumentLaTeXLess(),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.fss), aASHTOCrackRebarSpacing.Fss), UnitSystem.IMPERIAL);
                    this.AddEquation(eq12);
                }
                // The spacing formula is shown only when neither stress inequality was added, so a
                // stress failure takes its place.
                if (found == null && found1 == null)
                {
                    // Both spacing equations display the same stored Srequired on the left; they
                    // differ only in how the right-hand side is rendered.
                    var eq1 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.S),
                     aASHTOCrackRebarSpacing.Srequired),
                    new DocumentLaTeXMinus(new DocumentLaTeXfraction(
                     new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable._0_6), 700, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Gamma_e),
                        aASHTOCrackRebarSpacing.GamaE)),
                     new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Beta_s),
                        aASHTOCrackRebarSpacing.BetaS),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.fss),
                        aASHTOCrackRebarSpacing.Fss)
                     )),
                     new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable._0_6), 2, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.dc),
                        aASHTOCrackRebarSpacing.Dc)
                       )), UnitSystem.NONE);
                    this.AddEquation(eq1);
                    // The metric form multiplies the fraction by a fixed constant given as text
                    // and is tagged METRIC, while the first form carries no unit system.
                    var eq2 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.S),
                     aASHTOCrackRebarSpacing.Srequired),
                    new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentLaTeXfraction(
                     new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable._0_6), 700, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Gamma_e),
                        aASHTOCrackRebarSpacing.GamaE)),
                     new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Beta_s),
                        aASHTOCrackRebarSpacing.BetaS),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.fss),
                        aASHTOCrackRebarSpacing.Fss)
                     )),
                     new DocumentKConstantValue(variables.Variable(EnumVariable._0_6), "174.8851", true)
                     ),
                     new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable._0_6), 2, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.dc),
                        aASHTOCrackRebarSpacing.Dc)
                       )), UnitSystem.METRIC);
                    this.AddEquation(eq2);
                    // The reference is added only together with the spacing equations, never with
                    // the inequalities.
                    this.AddReference("5.6.7-1");
                }
            }
        }
    }
}
