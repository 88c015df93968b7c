/*
 * Holds the shared display alpha = arctg(|Mz|/|My|)·180/π for the alpha equation classes;
 * subclasses decide which moments and symbols to pass in.
 */
using System;
using MelnoVex;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class AlphaEquationBase : HtmlEquation
    {
        protected AlphaEquationBase(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// The left side is the precomputed SecondOrder_AlphaMRes, and the right side only shows
        /// the inputs, so my = 0 causes no division here. mz goes in the numerator and my in the
        /// denominator, both in absolute value. Example: |Mz| = 100 and |My| = 100 give
        /// arctg(1)·180/π = 45. The 180 is shown as fixed text, and π is shown with its double
        /// value.
        /// </summary>
        protected void CreateEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, double my, double mz, EnumVariable myEnum, EnumVariable mzEnum)
        {
            var documentEquation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaCoeff), secondOrderEffectResultVM.SecondOrder_AlphaMRes),
               new DocumentLaTeXDivide(
                   new DocumentLaTeXTimes(
                       new DocumentLaTeXArctg(
                           new DocumentLaTeXDivide(
                               new DocumentLaTeXAbs(
                                   new DocumentDoubleValue(Variables.Variable(mzEnum), mz)
                                   ),
                               new DocumentLaTeXAbs(
                                   new DocumentDoubleValue(Variables.Variable(myEnum), my)
                                   )
                               )
                           ),
                       new DocumentKConstantValue(Variables.Variable(EnumVariable.Number), "180", false)
                       ),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.PI), Math.PI)
                   ),
               UnitSystem.NONE
               );
            AddEquation(documentEquation);
        }
    }
}
