/*
 * Writes the moment ratio rm for one direction, either as a bare value or as rm = M01/M02, and
 * then adds the reference label "O.7.2 (2)". The form is chosen by the same test of |M02| against
 * |0.05·NEd·h| that EquivMomentRmEquationCheckEc23 prints. rm itself is read from the stored
 * results and is never divided here. The constructor calls CreateEquation, which takes symbols and
 * values from two virtual hooks, so a subclass swaps in another combination's data while the
 * branch logic stays shared.
 */
using System;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentRmEquationEc23 : HtmlEquation
    {
        public EquivMomentRmEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                         SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        private void CreateEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            EnumVariable rmEnum = EnumVariable.Rmy;
            EnumVariable M01Enum = EnumVariable.MomentM01y;
            EnumVariable M02Enum = EnumVariable.MomentM02y; 
            // The starting symbols are overwritten on every path of GetVariablesEnum.
            GetVariablesEnum(direction, ref rmEnum, ref M01Enum, ref M02Enum);
            // DirZ is used only for direction Z. The EC23 cast gives null for any other direction
            // type.
            SecondOrderEffectResultDirectionEC23VM directionVM = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                directionVM = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            }

            double rm = 0;
            double m01 = 0;
            double m02 = 0;
            GetVariableValues(directionVM, ref rm, ref m01, ref m02);

            // The threshold uses NEd from the whole result and CssHeight of the chosen direction,
            // compared with a 1e-06 tolerance. With NEd = 1000 and h = 400 the bound is 20000.
            if (Numeric.IsLess(Math.Abs(m02), Math.Abs(0.05 * secondOrderEffectResultVM.NEd * directionVM.CssHeight), 1e-06))
            {
                // Below the bound no quotient is printed, only the stored rm value, so a small M02
                // never appears as a divisor in the document.
                DocumentExpressValue equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(rmEnum), rm));
                this.AddEquation(equation);
            }
            else
            {
                // rm  = M0E1/ M0E2
                DocumentEquationInLine equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(this.Variables.Variable(rmEnum), rm),
                    new DocumentLaTeXDivide(new DocumentDoubleValue(this.Variables.Variable(M01Enum), m01),
                                            new DocumentDoubleValue(this.Variables.Variable(M02Enum), m02)));
                // At or above the bound the document shows rm beside M01/M02 using the stored
                // numbers, for example rm = 0.5 with M01 = 50 and M02 = 100. The quotient is
                // displayed, not evaluated.
                this.AddEquation(equation);
            }

            this.AddReference("", "O.7.2 (2)");
        }

        /// <summary>
        /// Returns the y set by default and the z set when direction is Z, changing all three
        /// together.
        /// </summary>
        protected virtual void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
                                         ref EnumVariable rmEnum, ref EnumVariable M01Enum, ref EnumVariable M02Enum)
        {
            rmEnum = EnumVariable.Rmy;
            M01Enum = EnumVariable.MomentM01y;
            M02Enum = EnumVariable.MomentM02y;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                rmEnum = EnumVariable.Rmz;
                M01Enum = EnumVariable.MomentM01z;
                M02Enum = EnumVariable.MomentM02z;
            }
        }

        /// <summary>
        /// rm comes from EquivMomentRm, and m01 and m02 come from M01 and M02.
        /// </summary>
        protected virtual void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM,
                                                  ref double rm, ref double m01, ref double m02)
        {
            rm = directionVM.EquivMomentRm;
            m01 = directionVM.M01;
            m02 = directionVM.M02;
        }
    }
}
