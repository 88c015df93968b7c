/*
 * Lists the inputs of the slenderness limit check as a sequence of expressed values and joins them
 * into one semicolon-separated string. The constructor always adds Fyd and Ac first. It then adds
 * either the two main-axis gyration radii or, for the y and z systems, gyration radii, end
 * moments, equivalent moments and a braced or unbraced label. The two stored flags tell
 * GetStringEquation which of three fixed layouts was added. Its indices depend on the exact order
 * and count of the AddEquation calls, so adding or reordering a call means updating that method
 * too.
 */
using System;
using IxveTix;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <!-- START_XML_TAG -->
    /// <!-- <EquationGroupReference>Myedc23</EquationGroupReference> -->
    /// <!-- <EquationCodeReferenceYZ>DG_EN: 7.3.3</EquationCodeReferenceYZ> -->
    /// <!-- <EquationCodeReferenceY>DG_EN: 7.3.4</EquationCodeReferenceY> -->
    public class LimitSlendernessVariablesEquationEc23 : HtmlEquation
    /// <!-- END_XML_TAG -->
    {
        /// <summary>
        /// Copied from the result in the constructor. When true, only four values were added, and
        /// GetStringEquation joins equations 0 to 3.
        /// </summary>
        protected bool calculationInMainAxis;
        /// <summary>
        /// Copied from FirstOrderAsEquivMoment. When true, the top and bottom moments are left out,
        /// giving 8 entries instead of 12 when not in the main axis.
        /// </summary>
        protected bool equivMoment;
        /// <summary>
        /// Entry order: 0 Fyd, 1 Ac, then 2 and 3 the gyration radii. Outside the main axis, the y
        /// system follows: Mtopy and Mbottomy (only without equivalent moment), then MEqpy and a
        /// braced label. The same group then follows for z.
        /// </summary>
        public LimitSlendernessVariablesEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) :  base(documentSettings, variables)
        {
          
            DocumentExpressValue eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), secondOrderEffectResultECVM.Fyd), UnitSystem.METRIC);
            AddEquation(eq);
            eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_C1), secondOrderEffectResultECVM.Ac), UnitSystem.METRIC);
            AddEquation(eq);

            calculationInMainAxis = secondOrderEffectResultECVM.CalculationInMainAxis;
            equivMoment = secondOrderEffectResultECVM.FirstOrderAsEquivMoment;

            SecondOrderEffectResultDirectionEC23VM resY = secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            SecondOrderEffectResultDirectionEC23VM resZ = secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionEC23VM;

            // The main-axis branch reads DirY and DirZ through the base type, so it does not need
            // the EC23 casts above to succeed.
            if (calculationInMainAxis)
            {
                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_i1), secondOrderEffectResultECVM.DirY.Gyration_i),UnitSystem.METRIC);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_i2), secondOrderEffectResultECVM.DirZ.Gyration_i), UnitSystem.METRIC);
                AddEquation(eq);
            }
            else
            {
                // Outside the main axis, the y-labelled radius comes from the Z result and the
                // z-labelled radius from the Y result. The moments below follow the same pairing,
                // with y labels taking resZ values.
                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iy), resZ.Gyration_i), UnitSystem.METRIC);
                AddEquation(eq);

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iz), resY.Gyration_i), UnitSystem.METRIC);
                AddEquation(eq);

                if (!equivMoment)
                {
                    eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Mtopy), resZ.Mtop), UnitSystem.METRIC);
                    AddEquation(eq);

                    eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Mbottomy), resZ.Mbottom), UnitSystem.METRIC);
                    AddEquation(eq);
                }

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MEqpy), resZ.M0Eqp), UnitSystem.METRIC);
                AddEquation(eq);

                // Adds a text entry pairing the translated system name with braced or unbraced.
                // The state is taken from resY.IsBraced, while the y-labelled moments above come
                // from resZ.
                DependentValue temp = new DependentValue(new VALTETIAStringTranslate("GUI_SYSTEM_Y"));
                VALTETIAStringTranslate eqp = resY.IsBraced ? new VALTETIAStringTranslate("GUI_BRACED") : new VALTETIAStringTranslate("GUI_UNBRACED");
                eq = new DocumentExpressValue(new DocumentStringValue(temp, eqp, EPresentedStrings.None), UnitSystem.METRIC);
                AddEquation(eq);

                if (!equivMoment)
                {
                    eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Mtopz), resY.Mtop), UnitSystem.METRIC);
                    AddEquation(eq);

                    eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Mbottomz), resY.Mbottom), UnitSystem.METRIC);
                    AddEquation(eq);
                }

                eq = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MEqpz), resY.M0Eqp), UnitSystem.METRIC);
                AddEquation(eq);

                // The z system entry mirrors the y one, using resZ.IsBraced. It is always the last
                // entry, at index 7 or 11.
                DependentValue temp2 = new DependentValue(new VALTETIAStringTranslate("GUI_SYSTEM_Z"));
                VALTETIAStringTranslate eqp2 = resZ.IsBraced ? new VALTETIAStringTranslate("GUI_BRACED") : new VALTETIAStringTranslate("GUI_UNBRACED");
                eq = new DocumentExpressValue(new DocumentStringValue(temp2, eqp2, EPresentedStrings.None), UnitSystem.METRIC);
                AddEquation(eq);

            }
        }

        /// Method used to define the equation string.      
        /// <returns> Return the equation string </returns>
        public override string GetStringEquation()
        {
            // Entries are joined as value, semicolon, space. If equations holds fewer entries than
            // the chosen layout expects, the indexing fails, so each layout must match the count
            // its constructor branch adds.
            string result = String.Empty;
            if (calculationInMainAxis)
            {
                // Four entries: Fyd, Ac, i1 and i2. This layout also ends with a space after the
                // last semicolon.
                result = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation() + Symbols.Semicolon.Tex +
                         Symbols.Space.Tex + equations[2].GetStringEquation() + Symbols.Semicolon.Tex +
                         Symbols.Space.Tex + equations[3].GetStringEquation() + Symbols.Semicolon.Tex +
                         Symbols.Space.Tex;

            }
            else
            {
                if (equivMoment)
                {
                    // Equivalent-moment layout, 8 entries: Fyd, Ac, the two radii, then MEqpy and
                    // the y label, then MEqpz and the z label.
                    result = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[2].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[3].GetStringEquation() + Symbols.Semicolon.Tex;

                    result += Symbols.Space.Tex + equations[4].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[5].GetStringEquation() + Symbols.Semicolon.Tex;

                    result += Symbols.Space.Tex + equations[6].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[7].GetStringEquation() + Symbols.Semicolon.Tex;
                }
                else
                {
                    // Full layout, 12 entries. Indices 4 to 7 are Mtopy, Mbottomy, MEqpy and the y
                    // label, and 8 to 11 are the same four for z.
                    result = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[2].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[3].GetStringEquation() + Symbols.Semicolon.Tex;

                    result += Symbols.Space.Tex + equations[4].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[5].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[6].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[7].GetStringEquation() + Symbols.Semicolon.Tex;

                    result += Symbols.Space.Tex + equations[8].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[9].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[10].GetStringEquation() + Symbols.Semicolon.Tex +
                             Symbols.Space.Tex + equations[11].GetStringEquation() + Symbols.Semicolon.Tex;

                }

            }
            return result;
        }
    }
}
