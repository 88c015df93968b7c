/*
 * Shows the crack-width check value Ut as the computed width W over the limit Wlim, followed by
 * the factor that AppendPercentageFactor adds. A null crack-width result adds no equation, and
 * unlike the spacing check no nonconformity is consulted.
 */
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class CrackUtWEquation : HtmlEquation
    {
        public CrackUtWEquation(AashtoCrackCrackWidth aASHTOCrackCrackWidth, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables )
        {
           
            if (aASHTOCrackCrackWidth != null)
            {
               
                    // Ut is printed as stored on the result; the fraction only displays W and Wlim
                    // beside it.
                    var distributionEquation = new DocumentEquationInLine(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), aASHTOCrackCrackWidth.Ut),
                   AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.WCracCrackWidth), aASHTOCrackCrackWidth.W),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.WLimitIcrackWWidth), aASHTOCrackCrackWidth.Wlim))));
                    AddEquation(distributionEquation);
                
               
            }
        }
    }
}
