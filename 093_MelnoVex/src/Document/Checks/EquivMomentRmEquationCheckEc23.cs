/*
 * Shows, for one direction, which side of a threshold the end moment M02 falls on. It prints
 * either |M02| < 0.05·|NEd|·h·0.001 or |M02| ≥ 0.05·|NEd|·h·0.001, chosen by a numeric test on the
 * stored results, and then adds the reference label "O.7.2 (2)". EquivMomentRmEquationEc23 uses
 * the same threshold test to decide whether rm is shown as a quotient. Two virtual hooks supply
 * the M02 symbol and value, so a subclass can run the check on other results.
 */
using System;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentRmEquationCheckEc23 : HtmlEquation
    {
        public EquivMomentRmEquationCheckEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                         SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        private void CreateEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, 
                                    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            // Only the M02 symbol and value go through hooks. The NEd and height symbols are fixed
            // here for both this class and its subclass.
            EnumVariable Mo2Enum = GetM02EnumVariable(direction);
            EnumVariable hEnum = EnumVariable.DimensionY;
            SecondOrderEffectResultDirectionEC23VM directionVM = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                hEnum = EnumVariable.DimensionZ;
                directionVM = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            }

            // The displayed right-hand side is a product of the constant 0.05, |NEd|, the section
            // height of the chosen direction and a factor 0.001.
            IDocumentValue notIn = new DocumentLaTeXTimes(new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 0.05, 2)
                 , new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.NEd), secondOrderEffectResultVM.NEd))
                 , new DocumentDoubleValue(this.Variables.Variable(hEnum), directionVM.CssHeight)
                 , new DocumentKConstantValue(this.Variables.Variable(EnumVariable.Constant), "0.001", true));

            double m01_02 = GetM02(directionVM);

            // Compares |M02| with |0.05·NEd·h| using a tolerance of 1e-06. Example: NEd = 1000 and
            // h = 400 give a bound of 20000, so M02 = 15000 takes the less-than branch and M02 =
            // 25000 takes the other.
            if (Numeric.IsLess(Math.Abs(m01_02), Math.Abs(0.05 * secondOrderEffectResultVM.NEd * directionVM.CssHeight), 1e-06))
            {
                var equation = new DocumentInequationInLine(
                    new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(Mo2Enum), m01_02)),
                    new DocumentLaTeXLess(), notIn);
                this.AddEquation(equation);
            }
            else
            {
                // Every value for which IsLess is false gets the ≥ form, so exactly one inequation
                // is added.
                var equation = new DocumentInequationInLine(
                    new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(Mo2Enum), m01_02)),
                    new DocumentLaTeXGreaterThanOrEqualTo(), notIn);
                this.AddEquation(equation);
            }

            this.AddReference("", "O.7.2 (2)");
        }

        /// <summary>
        /// Any direction other than Y yields the z symbol.
        /// </summary>
        protected virtual EnumVariable GetM02EnumVariable(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                return EnumVariable.MomentM02y;
            }

            return EnumVariable.MomentM02z;
        }

        /// <summary>
        /// Default source of M02; overridden to read another combination.
        /// </summary>
        protected virtual double GetM02(SecondOrderEffectResultDirectionEC23VM directionVM)
        {
            return directionVM.M02;
        }
    }
}
