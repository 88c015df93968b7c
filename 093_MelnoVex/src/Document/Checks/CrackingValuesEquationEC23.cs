/*
 * Builds an inline display of the cracking axial force and the two cracking moments, Ncr, Mcr_y
 * and Mcr_z, as named values. Any value the stiffness set leaves null is skipped. The constructor
 * fills the equations list in that fixed order, and GetStringEquation reads the list back in the
 * same order, joining the items into one TeX string.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Displays cracking loads with numeric values for EC23.
    /// </summary>
    public class CrackingValuesEquationEC23 : HtmlEquation
    {
        public CrackingValuesEquationEC23(StiffnessSetVM stiffnessSet, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Each value is added only when present, so the list holds between zero and three
            // equations, always in the order Ncr, Mcr_y, Mcr_z.
            if (stiffnessSet.Ncr.HasValue)
            {
                var eqNcr = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.N_cr), stiffnessSet.Ncr.Value),
                    default(UnitSystem));
                AddEquation(eqNcr);
            }

            if (stiffnessSet.Mcr_y.HasValue)
            {
                var eqMcrY = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Mcr_y), stiffnessSet.Mcr_y.Value),
                    default(UnitSystem));
                AddEquation(eqMcrY);
            }

            if (stiffnessSet.Mcr_z.HasValue)
            {
                var eqMcrZ = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Mcr_z), stiffnessSet.Mcr_z.Value),
                    default(UnitSystem));
                AddEquation(eqMcrZ);
            }
        }

        public override string GetStringEquation()
        {
            // When none of the three values is present, the result is an empty string rather than
            // a lone separator.
            if (equations.Count == 0)
                return string.Empty;

            string result = equations[0].GetStringEquation();
            // Starting at index 1 puts the separator only between items. With Ncr and Mcr_z
            // present, the result is the Ncr equation, a semicolon, a space, then the Mcr_z
            // equation, with no trailing separator.
            for (int i = 1; i < equations.Count; i++)
            {
                result += Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[i].GetStringEquation();
            }
            return result;
        }
    }
}
