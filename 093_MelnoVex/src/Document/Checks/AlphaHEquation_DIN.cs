/*
 * Renders the alpha_h value already stored on the result as a one-term document equation and tags
 * it with a DIN reference; nothing is computed here.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class AlphaHEquation_DIN : HtmlEquation
    {
        public AlphaHEquation_DIN(SecondOrderEffectResultECVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentExpressValue secondOrderEffectEq = new DocumentExpressValue(
             new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaH), secondOrderEffectResultECVM.Alphah)
             );

            AddEquation(secondOrderEffectEq);

            AddReference("DIN 2", "5.1 (105)");
        }
    }
}
