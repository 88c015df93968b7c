/*
 * Lists the inputs of the moment transformation for a second-order result: the main-axis angle,
 * the original My and Mz, and the L0CssAxis values of the Y and Z direction results. The
 * constructor adds five single-value entries in a fixed order, and GetStringEquation joins them
 * into one line.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Write the values to calculate second order effect ec
    /// </summary>
    public class MomentTransformationVariablesEquationEc2:HtmlEquation
    {
        public MomentTransformationVariablesEquationEc2(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // The order of these five AddEquation calls defines the indices that GetStringEquation
            // reads.
            var alpha = new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), secondOrderEffectResultVM.MainAxisAngle);
            var equationAlpha = new DocumentExpressValue(alpha, UnitSystem.NONE);
            AddEquation(equationAlpha);

            var my = new DocumentDoubleValue(Variables.Variable(EnumVariable.M_y), secondOrderEffectResultVM.OriginalForces.My);
            equationAlpha = new DocumentExpressValue(my, UnitSystem.NONE);
            AddEquation(equationAlpha);
            var mz = new DocumentDoubleValue(Variables.Variable(EnumVariable.M_z), secondOrderEffectResultVM.OriginalForces.Mz);
            equationAlpha = new DocumentExpressValue(mz, UnitSystem.NONE);
            AddEquation(equationAlpha);

            var l0Y = new DocumentDoubleValue(Variables.Variable(EnumVariable.L0y), secondOrderEffectResultVM.DirY.L0CssAxis);
            equationAlpha = new DocumentExpressValue(l0Y, UnitSystem.NONE);
            AddEquation(equationAlpha);
            var l0Z = new DocumentDoubleValue(Variables.Variable(EnumVariable.L0z), secondOrderEffectResultVM.DirZ.L0CssAxis);
            equationAlpha = new DocumentExpressValue(l0Z, UnitSystem.NONE);
            AddEquation(equationAlpha);
        }

        /// <summary>
        /// Reads equations[0] to equations[4] by index, so it depends on the constructor having
        /// added these five entries in this order. Each part, including the last, is followed by a
        /// semicolon and a space.
        /// </summary>
        public override string GetStringEquation()
        {
            var completeEquation = equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                  equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                  equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                  equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                  equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;

            return completeEquation;
        }
    }
}
