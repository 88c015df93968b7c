/*
 * Builds a one-line report equation for creep deflection: uLTLT times (k_lt_t minus k_st_t). The
 * caller supplies every number, including the result dCreep, and nothing here recomputes it.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class DCreepDeflEquationEC23 : HtmlEquation
    {
        public DCreepDeflEquationEC23(double uLong, double kltlt, double kstlt, double dCreep, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The parentheses node makes the difference print as a single factor. For example,
            // uLong 10, kltlt 3 and kstlt 1 read as 10 × (3 − 1), next to a dCreep of 20.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.delta_creep_uLTLT), dCreep), 
                                                    new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.uLTLT), uLong),
                                                    new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_lt_t), kltlt),
                                                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.k_st_t), kstlt)))), UnitSystem.NONE));
        }
    }
}
