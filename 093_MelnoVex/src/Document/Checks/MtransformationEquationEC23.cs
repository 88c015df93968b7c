/*
 * Chooses how the EC23 moment transformation is documented and, when needed, adds a minimum moment
 * bound to it. The constructor routes to CreateEquationInclEdMin only for a main axis calculation
 * with a nonzero EdMin during the back transformation; every other case uses the inherited
 * CreateEquation. The GetValuesAndEnums override keeps the base values and replaces only the
 * labels, with M_y and M_z, in the back case.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class MtransformationEquationEC23 : MtransformationEquation
    {
        public MtransformationEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)

        {
            if (secondOrderEffectResultECVM.CalculationInMainAxis)
            {
                // The direction result must be a SecondOrderEffectResultDirectionEC23VM; otherwise
                // the as cast gives null, and the EdMin read below would then throw.
                var directionEC23VM = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultECVM.DirY : secondOrderEffectResultECVM.DirZ;
                var directionEC23VMess = directionEC23VM as SecondOrderEffectResultDirectionEC23VM;
   
                // Numeric.IsZero decides whether EdMin counts as present; the early return keeps
                // the plain CreateEquation from adding a second equation.
                if (!Numeric.IsZero(directionEC23VMess.EdMin) && transformBack)
                {
                    CreateEquationInclEdMin(secondOrderEffectResultECVM, directionEC23VMess, direction, transformBack);
                    return;
                }
            }
            CreateEquation(secondOrderEffectResultECVM, direction, transformBack);
        }

        private void CreateEquationInclEdMin(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionEC23VM directionEC23VM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack)
        {
            double mRes = 0;
            EnumVariable mResEnum = EnumVariable.M0Ed;
            var rightSide = CreateRightSide(secondOrderEffectResultVM, direction, transformBack);

            GetMResValueEnum(secondOrderEffectResultVM, direction, transformBack, ref mRes, ref mResEnum);

            // The bound is shown as |NEd| × EdMin × 0.001, where EdMin is passed through
            // TakeSignFrom with mRes; its label is EdMinY or EdMinZ depending on the direction.
            var nEd = secondOrderEffectResultVM.NEd;
            var nEdEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.EdMinY : EnumVariable.EdMinZ;
            var edMin = directionEC23VM.EdMin;


            var edMinValue = new DocumentLaTeXTimes(
                                new DocumentLaTeXAbs(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), nEd)),

                                    new DocumentDoubleValue(Variables.Variable(nEdEnum), edMin.TakeSignFrom(mRes)),
                                    new DocumentKConstantValue(Variables.Variable(EnumVariable.constant_1000), "0.001", true));


            // The sign of mRes picks the envelope. For mRes of 0 or more the result is shown as
            // max(rightSide, bound); for mRes = −12 it is shown as min(rightSide, bound).
            if (Numeric.IsMoreOrEqual(mRes, 0))
            {
                //Minimal moment positive, max function to present rightSide >
                var mInitialEquation = new DocumentEquationInLine(
                                   new DocumentDoubleValue(Variables.Variable(mResEnum), mRes),
                                   new DocumentLaTeXMax(rightSide, edMinValue));
                AddEquation(mInitialEquation);
            }
            else
            {
                //Minimal moment negative, min function to present rightSide >
                var mInitialEquation = new DocumentEquationInLine(
                       new DocumentDoubleValue(Variables.Variable(mResEnum), mRes),
                       new DocumentLaTeXMin(rightSide, edMinValue));
                AddEquation(mInitialEquation);
            }

        }

       

        protected override void GetValuesAndEnums(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double my, ref double mz, ref EnumVariable myEnum, ref EnumVariable mzEnum)
        {
            // After the base call in the back case, my holds DirZ.MEd and mz holds DirY.MEd; only
            // the labels change here, and the values stay.
            base.GetValuesAndEnums(secondOrderEffectResultECVM, direction, transformBack, ref my, ref mz, ref myEnum, ref mzEnum);
            if (transformBack)
            {
                //Do not swap the order - EC23 prescribes correct order in regard to direction
                myEnum = EnumVariable.M_y; //The order is changed unlike EC2
                mzEnum = EnumVariable.M_z;
            }
        }
    }
}
