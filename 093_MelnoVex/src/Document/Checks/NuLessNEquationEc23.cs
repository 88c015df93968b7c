/*
 * Renders the inequality ν < n from the result's stored ν and n values and attaches a reference.
 * The relation sign is always drawn as less-than, without comparing the two values.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class NuLessNEquationEc23 : HtmlEquation
    { 
        public NuLessNEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentInequationInLine mainEq = new DocumentInequationInLine(
            new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffect_SecondOrder_nu), secondOrderEffectResultVM.SecondOrder_nu),
            new DocumentLaTeXLess(),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffect_SecondOrder_n), secondOrderEffectResultVM.SecondOrder_n)
            );
            AddEquation(mainEq);

            AddReference("", "O.7.3 (3)");
        }
    }
}
