/*
 * Adds to the report an inline equation showing BetaS of the decisive crack-width calculation as
 * the quotient of its face and rebar values. Nothing is added when the result is null or when
 * either nonconformity E233 or E255 is listed.
 */
using System.Collections.Generic;
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class BetasEquation : HtmlEquation
    {
        public BetasEquation(CrackWidthResultAashtoVm crackWidthResultVM, DocumentSettings documentSettings, Variables variables, List<NonconformityItemVM> nonconformities) : base(documentSettings, variables )
        {
           
            // List.Find returns null when no item has the id, so the list itself must be non-null;
            // a null list throws here before the result is checked.
            var nonE233 = nonconformities.Find(c => c.Id == ENonconformityId.E233);
            var nonE255 = nonconformities.Find(c => c.Id == ENonconformityId.E255);
            if (crackWidthResultVM != null && nonE255 == null && nonE233==null)
            {
                var betasEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.BetaSAashto), crackWidthResultVM.DecisiveCalculation.BetaS),
                new DocumentLaTeXDivide(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaFaceAashto), crackWidthResultVM.DecisiveCalculation.Eps_face),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaRebarAashto), crackWidthResultVM.DecisiveCalculation.Eps_rebar)));
                AddEquation(betasEquation);
            }
        }
    }
}
