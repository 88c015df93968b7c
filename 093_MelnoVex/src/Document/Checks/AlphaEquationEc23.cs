/*
 * EC23 version of the alpha display. It reads OriginalForces and adapts them to the result's
 * coordinate system before calling CreateEquation.
 */
using IxveTix;
using System;


namespace MelnoVex.Document.Checks
{
    public class AlphaEquationEc23 : AlphaEquationBase
    {
        public AlphaEquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            EnumVariable myEnum = EnumVariable.AlphaM;
            EnumVariable mzEnum = EnumVariable.AlphaMz;

            double my = 0.0;
            double mz = 0.0;

            // eRightZright passes My and Mz unchanged. eRightZUp swaps both the values and the
            // symbols, so My lands in the numerator under the AlphaMz symbol. Any other coordinate
            // system throws NotImplementedException, so the constructor fails and no equation is
            // built.
            switch (secondOrderEffectResultVM.CoordinateSystem)
            {
                case ECoordinateSystem.eRightZright:
                    myEnum = EnumVariable.AlphaM;
                    mzEnum = EnumVariable.AlphaMz;
                    my = secondOrderEffectResultVM.OriginalForces.My;
                    mz = secondOrderEffectResultVM.OriginalForces.Mz;

                    break;
                case ECoordinateSystem.eRightZUp:
                    myEnum = EnumVariable.AlphaMz;
                    mzEnum = EnumVariable.AlphaM;
                    my = secondOrderEffectResultVM.OriginalForces.Mz;
                    mz = secondOrderEffectResultVM.OriginalForces.My;
                    break;
                default:
                    throw new NotImplementedException();
            }

            CreateEquation(secondOrderEffectResultVM, my, mz, myEnum, mzEnum);
        }


    }
}
