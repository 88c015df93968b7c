/*
 * Gathers the input values listed before a limiting slenderness check: Fyd, Ac, the radii of
 * gyration and, depending on the mode, equivalent and end moments. The constructor adds these as
 * value entries in a fixed order. GetStringEquation then reads them back by position and joins
 * them with semicolons and spaces. Because of this, the constructor's order of AddEquation calls
 * and the indices used in GetStringEquation must stay in step.
 */
using System;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LimitSlendernessVariablesEquationEc2 : HtmlEquation
    {
        /// <summary>
        /// Stored so that GetStringEquation can pick the same layout the constructor built.
        /// </summary>
        protected bool calculationInMainAxis;

        /// <summary>
        /// These flags start true and are reassigned only outside main-axis mode. In main-axis mode
        /// GetStringEquation ignores them.
        /// </summary>
        protected bool addDirY = true;
        protected bool addDirZ = true;

        public LimitSlendernessVariablesEquationEc2(SecondOrderEffectResultECVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) :base(documentSettings, variables)
        {
            // Fyd and Ac always occupy positions 0 and 1.
            var equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), secondOrderEffectResultECVM.Fyd));
            AddEquation(equat);
            equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), secondOrderEffectResultECVM.Ac));
            AddEquation(equat);

            calculationInMainAxis = secondOrderEffectResultECVM.CalculationInMainAxis;
            // The `as` cast yields null when a direction is not a
            // SecondOrderEffectResultDirectionECVM. The member reads below then throw, so both
            // directions must be of that type.
            var directionY = secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionECVM;
            var directionZ = secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionECVM;

            // Main-axis mode adds exactly four entries after Fyd and Ac, for six in total: i_y,
            // i_z, M0Eqp_y and M0Eqp_z.
            if (calculationInMainAxis)
            {
                equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_i_yMainAxis), secondOrderEffectResultECVM.DirY.Gyration_i));
                AddEquation(equat);
                
                equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_i_zMainAxis), secondOrderEffectResultECVM.DirZ.Gyration_i));
                AddEquation(equat);

                equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0Eqp_yMainAxis), directionY.M0Eqp));
                AddEquation(equat);

                equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0Eqp_zMainAxis), directionZ.M0Eqp));
                AddEquation(equat);
            }
            else
            {
                // Outside main-axis mode, iz is added before the Y radius of gyration, so they sit
                // at positions 2 and 3.
                equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iz), directionZ.Gyration_i));
                AddEquation(equat);
                equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_i), directionY.Gyration_i));
                AddEquation(equat);

                // A direction is included only if the magnitude of M01 or M02 exceeds 0 by
                // Numeric.IsMore with tolerance 0.000001. For example, M01 = 0 and M02 = -5 gives
                // true, while both zero gives false.
                addDirY = Numeric.IsMore(Math.Abs(directionY.M01), 0, 0.000001) || Numeric.IsMore(Math.Abs(directionY.M02), 0, 0.000001);
                addDirZ = Numeric.IsMore(Math.Abs(directionZ.M01), 0, 0.000001) || Numeric.IsMore(Math.Abs(directionZ.M02), 0, 0.000001);

                // The Z triple (M01z, M02z, M0Eqp_z) is added before the Y triple. This order
                // fixes which indices GetStringEquation reads for each direction.
                if (addDirZ)
                {
                    equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M01z), directionZ.M01));
                    AddEquation(equat);
                    equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M02z), directionZ.M02));
                    AddEquation(equat);
                    equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0Eqp_z), directionZ.M0Eqp));
                    AddEquation(equat);
                }

                if (addDirY)
                {
                    equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M01y), directionY.M01));
                    AddEquation(equat);
                    equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M02y), directionY.M02));
                    AddEquation(equat);
                    equat = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0Eqp_y), directionY.M0Eqp));
                    AddEquation(equat);
                }
            }
        }

        /// <summary>
        /// Concatenates entries by index. Each entry is followed by a semicolon, and a space
        /// separates consecutive entries.
        /// </summary>
        public override string GetStringEquation()
        {
            var str = string.Empty;
            if (calculationInMainAxis)
            {
                str = $"{equations[0].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[1].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[2].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[3].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[4].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[5].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}";
            }
            else
            {
                // Outside main-axis mode the entry count is 4, 7 or 10. For example, with addDirZ
                // false and addDirY true there are 7 entries, and positions 4 to 6 hold the Y
                // triple, which the else-if branch reads.
                str = $"{equations[0].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[1].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[2].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[3].GetStringEquation()}{Symbols.Semicolon.Tex}";
                if (addDirZ)
                {
                    str += $"{Symbols.Space.Tex}{equations[4].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[5].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[6].GetStringEquation()}{Symbols.Semicolon.Tex}";
                    // With both triples present, Z sits at positions 4–6 and Y at 7–9.
                    if (addDirY)
                        str += $"{Symbols.Space.Tex}{equations[7].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[8].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[9].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}";
                }
                else if (addDirY)
                    str += $"{Symbols.Space.Tex}{equations[4].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[5].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[6].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}";
                else
                    str += Symbols.Space.Tex;
            }
            // The string ends with a space in every case except when Z is present and Y is absent;
            // then it ends with a semicolon.
            return str;
        }
    }
}
