/*
 * Builds the documented equation that rotates a pair of moments by the main axis angle and shows
 * the result as one inline equation. CreateEquation drives the flow: CreateRightSide asks
 * GetValuesAndEnums for the two input moments and their labels and combines them with the angle.
 * GetMResValueEnum then supplies the left-hand value and label, and the pair is added through
 * AddEquation. Both getters are virtual, so subclasses change which result fields and labels
 * appear without touching the trigonometric layout. The transformBack flag selects between the
 * forward and the back transformation.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class MtransformationEquation : HtmlEquation
    {
        protected MtransformationEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Creates the transform equation of the forces.
        /// </summary>
        /// <param name="secondOrderEffectResultECVM"></param>
        /// <param name="direction"></param>
        /// <param name="transformBack"></param>
        protected void CreateEquation(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack)
        {
            // These starting values are replaced in every branch of the base GetMResValueEnum;
            // they stay only if an override leaves the ref parameters untouched.
            double mRes = 0;
            EnumVariable mResEnum = EnumVariable.M0Ed;
            var rightSide = CreateRightSide(secondOrderEffectResultECVM, direction, transformBack);

            GetMResValueEnum(secondOrderEffectResultECVM, direction, transformBack, ref mRes, ref mResEnum);

            // The left-hand side is the moment already held in the result, passed in as mRes, so
            // both sides are shown as independent values rather than one being evaluated from the
            // other.
            var mInitialEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(mResEnum), mRes),
                rightSide);
            AddEquation(mInitialEquation);
        }

        /// <summary>
        /// Gets the calculated moment value and its enum for the specific direction.
        /// </summary>
        /// <param name="secondOrderEffectResultECVM"></param>
        /// <param name="direction"></param>
        /// <param name="transformBack"></param>
        /// <param name="mRes"></param>
        /// <param name="mResEnum"></param>
        protected virtual void GetMResValueEnum(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double mRes, ref EnumVariable mResEnum)
        {
            // Direction Y picks My and any other direction picks Mz; transformBack selects
            // DesignForces over Forces. The labels are M0Ed for Y back, M0Edy for Y forward,
            // MtotalZ for Z back and M0Edz for Z forward.
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                if (transformBack)
                {
                    mRes = secondOrderEffectResultECVM.DesignForces.My;
                    mResEnum = EnumVariable.M0Ed;
                }
                else
                {
                    mRes = secondOrderEffectResultECVM.Forces.My;
                    mResEnum = EnumVariable.M0Edy;
                }
            }
            else
            {
                if (transformBack)
                {
                    mRes = secondOrderEffectResultECVM.DesignForces.Mz;
                    mResEnum = EnumVariable.MtotalZ;
                }
                else
                {
                    mRes = secondOrderEffectResultECVM.Forces.Mz;
                    mResEnum = EnumVariable.M0Edz;
                }
            }
        }

        /// <summary>
        /// Creates the right side of the equation.
        /// </summary>
        protected IDocumentValue CreateRightSide(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack)
        {
            double my = 0, mz = 0;
            // The defaults MyEd and MzEd match what the base hook assigns in the forward case;
            // GetValuesAndEnums overwrites them before use.
            EnumVariable myEnum = EnumVariable.MyEd, mzEnum = EnumVariable.MzEd;
            GetValuesAndEnums(secondOrderEffectResultECVM, direction, transformBack, ref my, ref mz, ref myEnum, ref mzEnum);

            // The angle is read from the result and negated for the forward case only. For
            // example, a MainAxisAngle of 30 is shown as -30 when transformBack is false and as 30
            // when it is true.
            double angle = secondOrderEffectResultECVM.MainAxisAngle;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                if (!transformBack)
                {
                    angle = -angle; //MainAngle is also used for force transformation, that direction is -> That's why with negative angle.
                }

                // Direction Y is shown as my·cos(angle) − mz·sin(angle). With my = 10, mz = 4,
                // angle 30 and transformBack false, the display reads 10·cos(−30) − 4·sin(−30).
                return new DocumentLaTeXMinus(
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(myEnum), my),
                        new DocumentLaTeXCos(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Angle), angle), 1)),
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(mzEnum), mz),
                        new DocumentLaTeXSin(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Angle), angle), 1)));
            }
            else
            {
                if (!transformBack)
                {
                    angle = -angle; //MainAngle is also used for force transformation, that direction is -> That's why with negative angle.
                }
                // Any direction other than Y is shown as my·sin(angle) + mz·cos(angle), the second
                // row of the same rotation, with the same sign treatment of the angle.
                return new DocumentLaTeXPlus(
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(myEnum), my),
                        new DocumentLaTeXSin(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Angle), angle), 1)),
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(mzEnum), mz),
                        new DocumentLaTeXCos(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Angle), angle), 1)));
            }
        }

        /// <summary>
        /// Resolve the moments and its enums - used by <seealso cref="CreateRightSide(SecondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection, bool)"/>
        /// </summary>
        /// <param name="secondOrderEffectResultECVM"></param>
        /// <param name="direction"></param>
        /// <param name="transformBack"></param>
        /// <param name="my"></param>
        /// <param name="mz"></param>
        /// <param name="myEnum"></param>
        /// <param name="mzEnum"></param>
        protected virtual void GetValuesAndEnums(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double my, ref double mz, ref EnumVariable myEnum, ref EnumVariable mzEnum)
        {
            // Both direction branches assign identically, so the result depends only on
            // transformBack. The back case takes DirZ.MEd as my and DirY.MEd as mz, labelled M0Edz
            // and M0Edy. The forward case takes OriginalForces.My and OriginalForces.Mz, labelled
            // MyEd and MzEd.
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                if (transformBack)
                {
                    my = secondOrderEffectResultECVM.DirZ.MEd;
                    myEnum = EnumVariable.M0Edz;
                    mz = secondOrderEffectResultECVM.DirY.MEd;
                    mzEnum = EnumVariable.M0Edy;
                }
                else
                {
                    my = secondOrderEffectResultECVM.OriginalForces.My;
                    myEnum = EnumVariable.MyEd;
                    mz = secondOrderEffectResultECVM.OriginalForces.Mz;
                    mzEnum = EnumVariable.MzEd;
                }
            }
            else
            {
                if (transformBack)
                {
                    my = secondOrderEffectResultECVM.DirZ.MEd;
                    myEnum = EnumVariable.M0Edz;
                    mz = secondOrderEffectResultECVM.DirY.MEd;
                    mzEnum = EnumVariable.M0Edy;
                }
                else
                {
                    my = secondOrderEffectResultECVM.OriginalForces.My;
                    myEnum = EnumVariable.MyEd;
                    mz = secondOrderEffectResultECVM.OriginalForces.Mz;
                    mzEnum = EnumVariable.MzEd;

                }
            }
        }
    }
}
