/*
 * Builds a one-line document equation. The left side is the wtot_freq_abs value under the
 * WTOTFREQ_ABS variable. The right side is a right-nested chain of DocumentLaTeXPlus nodes holding
 * wc, w1_abs, w2_abs and w3_freq_abs, in that order. The total is shown exactly as passed in,
 * because nothing here adds up the four terms.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks.Deflection;
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class WTotFreqAbsDeflEquationEC23 : HtmlEquation
    {
        public WTotFreqAbsDeflEquationEC23(double wc, double w1_abs, double w2_abs, double w3_freq_abs,
            double wtot_freq_abs, DocumentSettings settings, Variables vars)
            : base(settings, vars)
        {
            AddEquation(new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.WTOTFREQ_ABS), wtot_freq_abs),
                new DocumentLaTeXPlus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc),
                    new DocumentLaTeXPlus(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.W1_ABS), w1_abs),
                        new DocumentLaTeXPlus(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.W2_ABS),
                                w2_abs),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.W3Freq_ABS), w3_freq_abs)
                            )))));
        }
    }
}
