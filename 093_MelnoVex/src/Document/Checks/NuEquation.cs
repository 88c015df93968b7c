/*
 * Documents one inline equation showing n_sec_nu as a constant term plus Omega, with the left
 * value read from SecondOrder_nu, no unit system, and the subclass's reference added after it.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class NuEquation : HtmlEquation
    {
        protected NuEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Adds the nuEdEquations
        /// </summary>
        /// <param name="secondOrderEffectResultVM"></param>
        protected void AddEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            //Original
            DocumentEquationInLine orig = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.n_sec_nu), secondOrderEffectResultVM.SecondOrder_nu),
                new DocumentLaTeXPlus(
                new DocumentConstantValue(Variables.Variable(EnumVariable.constant_1000), 1, 0),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Omega), secondOrderEffectResultVM.Omega)),
                UnitSystem.NONE);
             // This call passes the built equation, so it goes to the AddEquation overload that
             // takes an equation rather than back into this result-based overload.
             AddEquation(orig);
           
            AddReference();
        }

        protected abstract void AddReference();
    }
}
