/*
 * Holds moment-transformation equations that differ only in which moments and document variables
 * they hand to their base classes. Each class overrides the by-ref methods GetValuesAndEnums,
 * which supplies my, mz and their variables, and GetMResValueEnum, which supplies the resulting
 * moment and its variable. Depending on transformBack, each override either supplies its own
 * values or defers to the base. MtransformationEquationBase and
 * M0edEqvMomentTransformationEquationEC23 call CreateEquation in their constructors, while the two
 * EC23 M0Ed classes only forward their arguments to MtransformationEquationEC23.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// A concrete form of MtransformationEquation with no overrides; it builds its equation
    /// straight away in the constructor.
    /// </summary>
    public class MtransformationEquationBase : MtransformationEquation
    {
        public MtransformationEquationBase(SecondOrderEffectResultVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultECVM, direction, transformBack);
        }
    }

    public class M0edTransformationEquationEC23 : MtransformationEquationEC23
    {
        public M0edTransformationEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultECVM, direction, transformBack, documentSettings, variables)
        {
        }

        protected override void GetValuesAndEnums(SecondOrderEffectResultVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double my,
            ref double mz, ref EnumVariable myEnum, ref EnumVariable mzEnum)
        {
            // Back-transformation crosses the axes: my is read from the Z direction's M0Ed and
            // labelled M0Ed_Z_ULS, and mz is read from the Y direction's M0Ed and labelled
            // M0Ed_Y_ULS. The direction argument is unused in this branch.
            if (transformBack)
            {
                my = secondOrderEffectResultECVM.DirZ.M0Ed;
                myEnum = EnumVariable.M0Ed_Z_ULS;
                mz = secondOrderEffectResultECVM.DirY.M0Ed;
                mzEnum = EnumVariable.M0Ed_Y_ULS;
            }
            else
            {
                base.GetValuesAndEnums(secondOrderEffectResultECVM, direction, transformBack, ref my, ref mz, ref myEnum, ref mzEnum);
            }
        }
    }

    public class M0edLongTermTransformationEquationEC23 : M0edTransformationEquationEC23
    {
        public M0edLongTermTransformationEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultECVM, direction, transformBack, documentSettings, variables)
        {
        }

        protected override void GetValuesAndEnums(SecondOrderEffectResultVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double my,
            ref double mz, ref EnumVariable myEnum, ref EnumVariable mzEnum)
        {
            // Unlike its base class, this back branch never falls back to the short-term M0Ed
            // values.
            if (transformBack)
            {
                var resultDirYEC23 = secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM;
                var resultDirZEC23 = secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionEC23VM;

                // If either direction result is not the EC23 type, my, mz and their variables stay
                // as passed in.
                if (resultDirYEC23 != null && resultDirZEC23 != null)
                {
                    my = resultDirZEC23.M0EdLongTerm;
                    myEnum = EnumVariable.M0Ed_Z_LongTerm_ULS;
                    mz = resultDirYEC23.M0EdLongTerm;
                    mzEnum = EnumVariable.M0Ed_Y_LongTerm_ULS;
                }
            }
            else
            {
                base.GetValuesAndEnums(secondOrderEffectResultECVM, direction, transformBack, ref my, ref mz, ref myEnum, ref mzEnum);
            }
        }

        protected override void GetMResValueEnum(SecondOrderEffectResultVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double mRes,
            ref EnumVariable mResEnum)
        {

            if (transformBack)
            {
                // The whole result, not a direction, is cast here. A result that is not the EC23
                // type leaves mRes and its variable as passed in.
                var resultDirEC23 = secondOrderEffectResultECVM as SecondOrderEffectResultEC23VM;
                if (resultDirEC23 != null)
                {

                    // Labels are crossed against the forces: Y reports FinalLongTermForces.My
                    // under M0Ed_Z_LongTerm, and Z reports Mz under M0Ed_Y_LongTerm, the same
                    // crossing as in GetValuesAndEnums above.
                    if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    {
                        mRes = resultDirEC23.FinalLongTermForces.My;
                        mResEnum = EnumVariable.M0Ed_Z_LongTerm;
                    }
                    else
                    {
                        mRes = resultDirEC23.FinalLongTermForces.Mz;
                        mResEnum = EnumVariable.M0Ed_Y_LongTerm;
                    }
                }
            }
            else
            {
                base.GetMResValueEnum(secondOrderEffectResultECVM, direction, transformBack, ref mRes, ref mResEnum);
            }

        }
    }

    /// <summary>
    /// Derives from MtransformationEquation directly. Forward transformation replaces the inputs
    /// with equivalent moments, and back-transformation uses the base values unchanged.
    /// </summary>
    public class M0edEqvMomentTransformationEquationEC23 : MtransformationEquation
    {
        public M0edEqvMomentTransformationEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultECVM, direction, transformBack);
        }

        protected override void GetValuesAndEnums(SecondOrderEffectResultVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double my,
            ref double mz, ref EnumVariable myEnum, ref EnumVariable mzEnum)
        {
            if (transformBack)
            {
                base.GetValuesAndEnums(secondOrderEffectResultECVM, direction, transformBack, ref my, ref mz, ref myEnum, ref mzEnum);
            }
            else
            {
                // Forward inputs are the equivalent moments of both directions, with crossed
                // labels: DirY's EquivMoment is labelled M0Edz and DirZ's is labelled M0Edy. The
                // casts are used unchecked, so both directions are expected to be the EC23 type.
                my = (secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM).EquivMoment;
                myEnum = EnumVariable.M0Edz;
                mz = (secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionEC23VM).EquivMoment;
                mzEnum = EnumVariable.M0Edy;
            }
        }

        protected override void GetMResValueEnum(SecondOrderEffectResultVM secondOrderEffectResultECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack,
            ref double mRes,
            ref EnumVariable mResEnum)
        {
            if (transformBack)
            {
                base.GetMResValueEnum(secondOrderEffectResultECVM, direction, transformBack, ref mRes, ref mResEnum);
            }
            else
            {
                // The forward result is the stored M0Ed of the requested direction under its ULS
                // variable. Only Y selects DirY; any other direction uses DirZ.
                if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                {
                    mRes = secondOrderEffectResultECVM.DirY.M0Ed;
                    mResEnum = EnumVariable.M0Ed_Y_ULS;
                }
                else
                {
                    mRes = secondOrderEffectResultECVM.DirZ.M0Ed;
                    mResEnum = EnumVariable.M0Ed_Z_ULS;
                }
            }
        }
    }
}
