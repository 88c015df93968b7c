/*
 * Builds the Ei equation for one direction of an EC23 second-order result, plus a variant that
 * reports Eiinit as the value. The constructor picks the Y or Z direction result and derives the
 * isolated-member flag, the main-axis flag and the coordinate system. It sets all of these before
 * calling CreateEquation with that direction's Thetai, so every override below sees the fields
 * already set. The overrides render an optional isolated-member equation, the absolute sine and
 * cosine of the AlphaMRes angle, and the final Ei line, whose factor depends on the coordinate
 * system.
 */
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Same equation as EiEquationEc23; only the source of the Ei value changes.
    /// </summary>
    public class EiInitEquationEC23 : EiEquationEc23
    {
        public EiInitEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        /// <summary>
        /// Supplies Eiinit wherever the base asks GetEiValue for the value.
        /// </summary>
        protected override double GetEiValue(SecondOrderEffectResultDirectionVM directionVM)
        {
            return directionVM.Eiinit;
        }
    }

    public class EiEquationEc23 : EiEquation
    {
        /// <summary>
        /// True only for an isolated member that is braced in the chosen direction.
        /// </summary>
        private readonly bool presentEquationIzolatedMember;
        private readonly bool isCalculationInMainAxis;
        private readonly ECoordinateSystem coordinateSystem;

        public EiEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The Y direction maps to DirY and any other direction to DirZ.
            SecondOrderEffectResultDirectionEC23VM dirVM = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM : secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
            presentEquationIzolatedMember = secondOrderEffectResultVM.IsIsolatedMember && dirVM.IsBraced;
            // Main-axis presentation is switched off whenever FirstOrderAsEquivMoment is set, even
            // if CalculationInMainAxis is true.
            isCalculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis && !secondOrderEffectResultVM.FirstOrderAsEquivMoment;

            coordinateSystem = secondOrderEffectResultVM.CoordinateSystem;

            // Runs last because the overrides it may call read the fields set above; Thetai comes
            // from the chosen direction, not from the whole result.
            CreateEquation(secondOrderEffectResultVM, direction, dirVM.Thetai);
        }

        protected override void AddEiReference()
        {
            AddReference("", "7.2.1.2 (5)");
        }

        protected override bool CreateEquationIzolatedMember(double eiValue, double l0, EnumVariable eiEnum, EnumVariable l0Enum)
        {
            // Renders Ei = l0/400 times the constant shown as 1000. For example, l0 = 6 gives
            // 6/400 = 0.015 before that factor. The Ei value displayed is the eiValue passed in,
            // not a product computed here.
            if (presentEquationIzolatedMember)
            {
                DocumentEquationInLine equation = new DocumentEquationInLine(
                   new DocumentDoubleValue(Variables.Variable(eiEnum), eiValue),
                   new DocumentLaTeXTimes(
                        new DocumentLaTeXDivide(
                            new DocumentDoubleValue(Variables.Variable(l0Enum), l0),
                            new DocumentConstantValue(Variables.Variable(EnumVariable.None), 400)
                            ),
                        new DocumentKConstantValue(Variables.Variable(EnumVariable.None), "1000", true)
                        ),
                    UnitSystem.METRIC
                    );
                AddEquation(equation);

                AddEiReference();

                // True reports that the isolated-member form and its reference were written; false
                // means nothing was added.
                return true;
            }

            return false;
        }

        protected override IDocumentValue GetSinEiRes(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            // In main-axis mode the angle is measured from the main axis and labelled alfaCritY.
            // For example, AlphaMRes 30 and MainAxisAngle 10 give sin(20). Otherwise AlphaMRes
            // itself is shown under alfaY. The absolute value drops the sign in both cases.
            if (IsCalculationInMainAxis())
            {
                return new DocumentLaTeXAbs(
                    new DocumentLaTeXSin(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.alfaCritY), secondOrderEffectResultVM.SecondOrder_AlphaMRes - secondOrderEffectResultVM.MainAxisAngle),
                        1));
            }
            return new DocumentLaTeXAbs(
                new DocumentLaTeXSin(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.alfaY), secondOrderEffectResultVM.SecondOrder_AlphaMRes),
                    1));
        }

        protected override IDocumentValue GetCosEiRes(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            // Same choice of angle as GetSinEiRes, with cosine instead of sine.
            if (IsCalculationInMainAxis())
            {
                return new DocumentLaTeXAbs(
                    new DocumentLaTeXCos(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.alfaCritY), secondOrderEffectResultVM.SecondOrder_AlphaMRes - secondOrderEffectResultVM.MainAxisAngle),
                        1));
            }
            return new DocumentLaTeXAbs(
                new DocumentLaTeXCos(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.alfaY), secondOrderEffectResultVM.SecondOrder_AlphaMRes),
                    1));
        }

        protected override bool IsCalculationInMainAxis()
        {
            return this.isCalculationInMainAxis;
        }

        protected override void AddEquation(double ei, double eiRes, EnumVariable eiEnum, IDocumentValue sin, IDocumentValue cos, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            switch (coordinateSystem)
            {
                // For eRightZright, the pairing of sine and cosine with the direction is left to
                // the base.
                case ECoordinateSystem.eRightZright:
                    base.AddEquation(ei, eiRes, eiEnum, sin, cos, direction);
                    break;
                case ECoordinateSystem.eRightZUp:
                    // For eRightZUp the line reads ei = Ei_res times a factor: the cosine for the
                    // Y direction and the sine for Z.
                    DocumentEquationInLine equation = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(eiEnum), ei),
                        new DocumentLaTeXTimes(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Ei), eiRes),
                            direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? cos : sin),
                        UnitSystem.NONE
                        );
                    // Calls the single-equation overload, not this override recursively.
                    AddEquation(equation);
                    break;
                // Any other coordinate system throws NotSupportedException while the equation is
                // being built.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
