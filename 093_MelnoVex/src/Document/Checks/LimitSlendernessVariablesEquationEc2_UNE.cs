/*
 * Lists the inputs of the limit-slenderness check as one row: Fyd under the Fy variable, then Ac,
 * then the radii of gyration and M0Eqp moments of both directions. Outside main-axis calculation
 * it also appends the end moments M01 and M02 of each direction whose moments are not both zero.
 * The constructor records which blocks it added in the protected fields. GetStringEquation reads
 * those fields to know which indexes exist, so the constructor and GetStringEquation must change
 * together.
 */
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public class LimitSlendernessVariablesEquationEc2_UNE : HtmlEquation
    {
        /// <summary>
        /// Tells GetStringEquation whether the list holds only the six main-axis entries or the
        /// longer non-main-axis list.
        /// </summary>
        protected bool calculationInMainAxis;
        /// <summary>
        /// Both flags start true and stay true on the main-axis path, which returns before they are
        /// recomputed; GetStringEquation ignores them in that mode.
        /// </summary>
        protected bool addDirY = true;
        protected bool addDirZ = true;

        public LimitSlendernessVariablesEquationEc2_UNE(SecondOrderEffectResultECVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentEquation equation;

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), secondOrderEffectResultVM.Fyd));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), secondOrderEffectResultVM.Ac));
            AddEquation(equation);

            // Indexes 0 and 1 are always Fyd and Ac; the direction values start at index 2.
            calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            if (calculationInMainAxis)
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iy), secondOrderEffectResultVM.DirY.Gyration_i));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iz), secondOrderEffectResultVM.DirZ.Gyration_i));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0EqpY), (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M0Eqp));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0EqpZ), (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M0Eqp));
                AddEquation(equation);
                // The main-axis list ends here at six entries, indexes 0 to 5.
                return;
            }

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.gyration_i), secondOrderEffectResultVM.DirZ.Gyration_i));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.gyration_iProp), secondOrderEffectResultVM.DirY.Gyration_i));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0Eqp), (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M0Eqp));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0EqpProp), (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M0Eqp));
            AddEquation(equation);

            // A direction counts when Numeric.IsMore, with tolerance 1e-6, finds |M01| or |M02|
            // above zero. For example, M01 = 0 and M02 = -0.5 gives |M02| = 0.5, so the direction
            // is added.
            addDirY = Numeric.IsMore(Math.Abs((secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M01), 0, 1e-6) || Numeric.IsMore(Math.Abs((secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M02), 0, 1e-6);
            addDirZ = Numeric.IsMore(Math.Abs((secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M01), 0, 1e-6) || Numeric.IsMore(Math.Abs((secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M02), 0, 1e-6);

            // Z's moments are added before Y's and take the plain M01/M02 variables, while Y's
            // take the prop ones; this order fixes the indexes GetStringEquation reads.
            if (addDirZ)
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M01), (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M01));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M02), (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M02));
                AddEquation(equation);
            }
            if (addDirY)
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M01prop), (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M01));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M02prop), (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M02));
                AddEquation(equation);
            }
        }

        /// <summary>
        /// Joins the equations with a semicolon after each; every index it reads must exist in the
        /// list the constructor built.
        /// </summary>
        public override string GetStringEquation()
        {
            string formula = string.Empty;
            // Main-axis list: Fyd, Ac, two radii and two moments, at indexes 0 to 5.
            if (calculationInMainAxis)
            {
                formula = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                         equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
            }
            else
            {
                // The sixth entry gets no trailing space here because each block that follows
                // begins with its own.
                formula = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                     equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                     equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                     equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                     equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                     equations[5].GetStringEquation() + Symbols.Semicolon.Tex;
                // With Z moments present they sit at indexes 6 and 7, and Y's, if also present, at
                // 8 and 9, giving ten entries in total.
                if (addDirZ)
                {
                    formula += Symbols.Space.Tex + equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                        equations[7].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
                    if (addDirY)
                    {
                        formula += equations[8].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                            equations[9].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
                    }
                }
                else if (addDirY)
                {
                    // With no Z moments, the Y moments move up to indexes 6 and 7, giving eight
                    // entries in total.
                    formula += Symbols.Space.Tex + equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                        equations[7].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
                }
                else
                {
                    // With no end moments, only the space closing the sixth entry is added, so
                    // every path ends with a space.
                    formula += Symbols.Space.Tex;
                }
            }

            return formula;
        }
    }
}
