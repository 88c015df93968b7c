/*
 * Builds a one-line equation that gives the equivalent first-order moment of one direction as M0Ed
 * = Cm·M02, with all three numbers read from the stored direction results, and appends the
 * reference label "O.7.2 (2)". CreateEquation runs from the constructor and asks two virtual
 * hooks, first for the symbols and then for the values. This lets a subclass display another set
 * of results with the same formula.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentM0EdEquationEc23 : HtmlEquation
    {
        public EquivMomentM0EdEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                         SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        private void CreateEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            EnumVariable cmEnum = EnumVariable.EquivMomentCmY;
            EnumVariable M02Enum = EnumVariable.MomentM02y;
            EnumVariable M0EdEnum = EnumVariable.BendingMomentM0Edy;
            // The starting values only satisfy definite assignment; GetVariablesEnum overwrites
            // all three.
            GetVariablesEnum(direction, ref cmEnum, ref M02Enum, ref M0EdEnum);
            // Direction Z selects DirZ and anything else selects DirY. A result object that is not
            // of the EC23 direction type casts to null.
            SecondOrderEffectResultDirectionEC23VM directionVM = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                directionVM = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            }

            double cm = 0;
            double m02 = 0; 
            double m0Ed = 0;
            // The left side is the stored EquivMoment, not a product computed here. With Cm = 0.8
            // and M02 = 100 the right side reads 0.8·100, which a stored value of 80 matches.
            GetVariableValues(directionVM, ref cm, ref m02, ref m0Ed);

            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(this.Variables.Variable(M0EdEnum), m0Ed),
                new DocumentLaTeXTimes(
                new DocumentDoubleValue(this.Variables.Variable(cmEnum), cm), 
                new DocumentDoubleValue(this.Variables.Variable(M02Enum), m02)));
            this.AddEquation(equation);
            this.AddReference("", "O.7.2 (2)");
        }

        /// <summary>
        /// Uses the Y symbols by default and replaces all three with the Z symbols when direction
        /// is Z, so the three always belong to one direction.
        /// </summary>
        protected virtual void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
                                         ref EnumVariable cmEnum, ref EnumVariable M02Enum, ref EnumVariable M0EdEnum)
        {
            cmEnum = EnumVariable.EquivMomentCmY;
            M02Enum = EnumVariable.MomentM02y;
            M0EdEnum = EnumVariable.BendingMomentM0Edy;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                cmEnum = EnumVariable.EquivMomentCmZ;
                M02Enum = EnumVariable.MomentM02z;
                M0EdEnum = EnumVariable.BendingMomentM0Edz;
            }
        }

        /// <summary>
        /// m0Ed comes from EquivMoment, while cm and m02 come from EquivMomentCm and M02.
        /// </summary>
        protected virtual void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM,
                                                  ref double cm, ref double m02, ref double m0Ed)
        {
            cm = directionVM.EquivMomentCm;
            m02 = directionVM.M02;
            m0Ed = directionVM.EquivMoment;
        }
    }
}
