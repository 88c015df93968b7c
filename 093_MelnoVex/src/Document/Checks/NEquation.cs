/*
 * Documents the relative axial force as two inline equations built from the same result. One has
 * the constant shown as 1000 in the denominator and uses the metric unit system; the other omits
 * it and uses UnitSystem.NONE. AddEquations adds both and then calls the abstract AddReference, so
 * each subclass decides only which reference follows the equations.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class NEquation : HtmlEquation
    {
        protected NEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Adds the nEdEquations
        /// </summary>
        /// <param name="secondOrderEffectResultVM"></param>
        protected void AddEquations(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            DocumentLaTeXTimes TimesPart = new DocumentLaTeXTimes(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), secondOrderEffectResultVM.Ac),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), secondOrderEffectResultVM.Fcd),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.constant_1000), "1000", true));
            DocumentLaTeXparen TimesPart2 = new DocumentLaTeXparen(TimesPart);


            //Original
            IDocumentValue nMinus = new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), -secondOrderEffectResultVM.NEd);
            // The numerator is NEd negated, so a result NEd of −500 appears as 500. The left-hand
            // n value is read from SecondOrder_n, not evaluated here.
            DocumentLaTeXDivide multiNEd = new DocumentLaTeXDivide(nMinus, TimesPart2);
             DocumentEquationInLine orig = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.n_sec), secondOrderEffectResultVM.SecondOrder_n), multiNEd, UnitSystem.METRIC);
            AddEquation(orig);
            // The second equation gets its own NEd node and a denominator of Ac × Fcd without the
            // constant.
            IDocumentValue nMinus2 = new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), -secondOrderEffectResultVM.NEd);
            DocumentLaTeXparen TimesPart4 = new DocumentLaTeXparen(
                 new DocumentLaTeXTimes(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), secondOrderEffectResultVM.Ac),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), secondOrderEffectResultVM.Fcd)));
           
            
            DocumentLaTeXDivide multiNEd2 = new DocumentLaTeXDivide(nMinus2, TimesPart4);
            DocumentEquationInLine orig2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.n_sec), secondOrderEffectResultVM.SecondOrder_n), multiNEd2, UnitSystem.NONE);
            AddEquation(orig2);
            AddReference();
        }

        protected abstract void AddReference();
    }
}
