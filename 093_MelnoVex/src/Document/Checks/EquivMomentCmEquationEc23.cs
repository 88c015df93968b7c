/*
 * Builds a one-line document equation that shows the equivalent moment factor Cm for one bending
 * direction as Cm = max(0.6 + 0.4·rm, 0.4), using values already stored on the direction's result
 * view model, then attaches the reference label "O.7.2 (2)". The constructor runs CreateEquation
 * at once. CreateEquation asks two virtual hooks for the variable symbols and for the numbers, so
 * a subclass can show another set of results without changing the layout of the formula.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentCmEquationEc23 : HtmlEquation
    {
        /// <summary>
        /// Because CreateEquation runs from this constructor, any override of the two hooks is
        /// called before a subclass constructor body executes, so overrides should rely only on
        /// their parameters.
        /// </summary>
        public EquivMomentCmEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                         SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings  documentSettings, Variables variables) : base(documentSettings, variables)
        {
 	        CreateEquation(secondOrderEffectResultVM, direction);
        }

        private void CreateEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            EnumVariable cmEnum = EnumVariable.EquivMomentCmY;
            EnumVariable rmEnum = EnumVariable.Rmy;
            // The starting values only satisfy definite assignment. GetVariablesEnum sets both
            // outputs on every path: the Y symbols unless direction is Z.
            GetVariablesEnum(direction, ref rmEnum, ref cmEnum);
            // Any direction other than Z reads DirY. The `as` cast yields null if the stored
            // direction object is not of the EC23 direction type.
            SecondOrderEffectResultDirectionEC23VM directionVM = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                directionVM = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            }

            double rm = 0;
            double cm = 0;
            // cm is read from the results, not recomputed here, so the left-hand side shows the
            // stored value. For rm = 0.5 the right side reads max(0.6 + 0.4·0.5, 0.4) = 0.8, and
            // for rm = -0.5 both terms give 0.4.
            GetVariableValues(directionVM, ref rm, ref cm);

            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(this.Variables.Variable(cmEnum), cm),
                new DocumentLaTeXMax(
                new DocumentLaTeXPlus(
                new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 0.6, 1), 
                new DocumentLaTeXTimes(new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 0.4, 1), 
                                       new DocumentDoubleValue(this.Variables.Variable(rmEnum), rm))), 
                                       new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 0.4, 1)));
            this.AddEquation(equation);
            this.AddReference("", "O.7.2 (2)");
        }

        /// <summary>
        /// Picks the symbols for rm and Cm: Rmy and EquivMomentCmY by default, Rmz and
        /// EquivMomentCmZ when direction is Z.
        /// </summary>
        protected virtual void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
                                         ref EnumVariable rmEnum, ref EnumVariable cmEnum)
        {
            rmEnum = EnumVariable.Rmy;
            cmEnum = EnumVariable.EquivMomentCmY;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                rmEnum = EnumVariable.Rmz;
                cmEnum = EnumVariable.EquivMomentCmZ;
            }
        }

        /// <summary>
        /// Default source of rm and Cm. Subclasses override this to read another combination's
        /// fields.
        /// </summary>
        protected virtual void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM,
                                                  ref double rm, ref double cm)
        {
            rm = directionVM.EquivMomentRm;
            cm = directionVM.EquivMomentCm;
        }
    }
}
