/*
 * Builds a one-line document equation. The left side is wtot_freq_rel under WTOTFREQ_REL, and the
 * right side is a right-nested DocumentLaTeXPlus chain of wc, w1_rel, w2_rel and w3_freq_rel. The
 * wc term keeps the same EnumVariable.wc symbol as the absolute equation, while the other three
 * use the _REL variables. The total is displayed as given, not computed here.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks.Deflection;
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class WTotFreqRelDeflEquationEC23 : HtmlEquation
    {
        public WTotFreqRelDeflEquationEC23(double wc, double w1_rel, double w2_rel, double w3_freq_rel,
            double wtot_freq_rel, DocumentSettings settings, Variables vars)
            : base(settings, vars)
        {
            AddEquation(new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.WTOTFREQ_REL), wtot_freq_rel),
                new DocumentLaTeXPlus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc),
                    new DocumentLaTeXPlus(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.W1_REL),
                            w1_rel),
                        new DocumentLaTeXPlus(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.W2_REL),
                                w2_rel),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.W3Freq_REL), w3_freq_rel)
                            )))));
        }
    }
}
