/*
 * Shows the rebar-spacing check value Ut in one of two forms: as the ratio of provided to required
 * spacing with a percentage factor, or as the bare value.
 */
using System.Collections.Generic;
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class CrackUtSEquation : HtmlEquation
    {
        public CrackUtSEquation(AashtoCrackRebarSpacing aASHTOCrackRebarSpacing, DocumentSettings documentSettings, Variables variables, List<NonconformityItemVM> nonconformities) : base(documentSettings, variables )
        {
            // Both lookups run before the null check on the spacing result, so the nonconformity
            // list must be non-null even when there is no result to show.
            var nonE233 = nonconformities.Find(c => c.Id == ENonconformityId.E233);
            var nonE255 = nonconformities.Find(c => c.Id == ENonconformityId.E255);
            if (aASHTOCrackRebarSpacing != null)
            {
                // The fraction is shown when both E233 and E255 are listed or when Srequired is
                // positive. For example, Srequired of 0 with only E233 listed falls to the else
                // branch, which prints Ut alone.
                if ((nonE255 != null && nonE233 != null) || (aASHTOCrackRebarSpacing.Srequired>0))
                {
                    var distributionEquation = new DocumentEquationInLine(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), aASHTOCrackRebarSpacing.Ut),
                   AppendPercentageFactor(variables,
                       new DocumentLaTeXfraction(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SprovidedAashto), aASHTOCrackRebarSpacing.Sprovided),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SrequiredAashto), aASHTOCrackRebarSpacing.Srequired))));
                    AddEquation(distributionEquation);
                }
                else
                {
                    var distributionEquation = new DocumentExpressValue(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), aASHTOCrackRebarSpacing.Ut));
                    AddEquation(distributionEquation);
                }
            }
        }
    }
}
