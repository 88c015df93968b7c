/*
 * Holds second-order check results as plain data objects, one family per code variant: an AASHTO
 * pair, and EC-based families built on the abstract SecondOrderEffectResultVM and
 * SecondOrderEffectResultDirectionVM. Each result object owns two direction objects, DirY and
 * DirZ, assigned in a constructor. Derived result constructors run after their base and overwrite
 * these with their own direction subtype, so a cast of DirY to a subtype depends on which result
 * class built it. Nonconformities collect in a list created once per object.
 * EvaluateNominalCurvature compares each direction's Lambda with its limit, and the EC23 result
 * can suppress that outcome from recorded nonconformity ids.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Results
{
    /// <summary>
    /// Per-direction AASHTO data; the member result keeps one instance each for DirY and DirZ.
    /// Numbers start at 0 and the system type starts as Braced, so an unfilled direction reads as
    /// braced with zero values.
    /// </summary>
    public class SecondOrderEffectResultDirectionAASHTOVM
    {
        public SecondOrderEffectResultDirectionAASHTOVM()
        {
            BracesSystem = EBracedSystem.Braced;
            Ig = 0;
            Is = 0;
            RatioOfGyration = 0;
            EffectiveLength = 0;
            Slenderness = 0;
            LimitSlenderness = 0;
            M1 = 0;
            M2 = 0;
            BetaD = 0;
            BetaDFromN = false;
            EI_1 = 0;
            EI_2 = 0;
            Pe = 0;
            CheckPe = false;
            DeltaB = 0;
            DeltaS = 0;
            Cm = 0;
            M2b = 0;
            M2s = 0;
            Mc = 0;
        }

        public EBracedSystem BracesSystem { get; set; }
        public double Ig { get; set; }
        public double Is { get; set; }
        public double RatioOfGyration { get; set; }
        public double EffectiveLength { get; set; }
        public double Slenderness { get; set; }
        public double LimitSlenderness { get; set; }
        public double M1 { get; set; }
        public double M2 { get; set; }
        public double BetaD { get; set; }
        public bool BetaDFromN { get; set; }
        public double EI_1 { get; set; }
        public double EI_2 { get; set; }
        public double Pe { get; set; }
        public bool CheckPe { get; set; }
        public double DeltaB { get; set; }
        public double DeltaS { get; set; }
        public double Cm { get; set; }
        public double Mtotal { get; set; }
        public double Mpermanent { get; set; }
        public double M2b { get; set; }
        public double M2s { get; set; }
        public double Mc { get; set; }
    }

    /// <summary>
    /// Member-level AASHTO result: material and section values, the Ratio_ and Check_ pairs, the
    /// axial totals, the two direction objects, and the nonconformity list. It does not derive from
    /// the EC base classes.
    /// </summary>
    public class SecondOrderEffectResultAASHTOVM
    {
        public SecondOrderEffectResultAASHTOVM()
        {
            // DirY and DirZ are separate instances, so filling one never changes the other. The
            // force objects and the list are likewise non-null on a fresh result.
            DirY = new SecondOrderEffectResultDirectionAASHTOVM();
            DirZ = new SecondOrderEffectResultDirectionAASHTOVM();
            OriginalForces = new InternalForcesVM();
            DesignForces = new InternalForcesVM();
            Nonconformities = new List<Nonconformities.NonconformityItemVM>();
            Ag = 0;
            As = 0;
            As_tension = 0;
            Aps = 0;
            Fy = 0;
            Es = 0;
            Fpu = 0;
            Fc = 0;
            Ec = 0;
            Wc = 0;
            Ratio_5642_1_4 = 0;
            Check_5642_1 = false;
            Ratio_5642_2 = 0;
            Check_5642_2 = false;
            Ratio_5642_3 = 0;
            Check_5642_3 = false;
            Check_5642_4 = false;
            Ntotal = 0;
            Npermanent = 0;
        }

        public SecondOrderEffectResultDirectionAASHTOVM DirY { get; set; }
        public SecondOrderEffectResultDirectionAASHTOVM DirZ { get; set; }
        public InternalForcesVM OriginalForces { get; set; }
        public InternalForcesVM DesignForces { get; set; }
        public double Ag { get; set; }
        public double As { get; set; }
        public double As_tension { get; set; }
        public double Aps { get; set; }
        public double Fy { get; set; }
        public double Es { get; set; }
        public double Fpu { get; set; }
        public double Fc { get; set; }
        public double Wc { get; set; }
        public double Ec { get; set; }
        public double Ratio_5642_1_4 { get; set; }
        public bool Check_5642_1 { get; set; }
        public double Ratio_5642_2 { get; set; }
        public double SumApsFpe { get; set; }
        public bool Check_5642_2 { get; set; }
        public double Ratio_5642_3 { get; set; }
        public bool Check_5642_3 { get; set; }
        public bool Check_5642_4 { get; set; }
        public bool Provide_Check_5642_4 { get; set; }
        public double Ntotal { get; set; }
        public double Npermanent { get; set; }
        /// <summary>
        /// Created in the constructor behind a private setter, so the list itself cannot be
        /// replaced from outside. Items can still be added through the IList as well as through
        /// AddNonconformity.
        /// </summary>
        public IList<Nonconformities.NonconformityItemVM> Nonconformities { get; private set; }
        /// <summary>
        /// Appends without checking for duplicates, so adding the same item twice lists it twice.
        /// </summary>
        public void AddNonconformity(Nonconformities.NonconformityItemVM nonc)
        {
            Nonconformities.Add(nonc);
        }
    }

    /// <summary>
    /// EC23 direction data. The base constructor zeroes the shared fields first, then this one
    /// zeroes the imperfection, equivalent-moment and Qp-suffixed values. Mtop, Mbottom, MtopQp and
    /// MbottomQp are not assigned here and keep their default 0.
    /// </summary>
    public class SecondOrderEffectResultDirectionEC23VM : SecondOrderEffectResultDirectionVM
    {
        public SecondOrderEffectResultDirectionEC23VM()
        {
            Thetai = 0;
            Alpham = 0;
            BearingMembersNumber = 0;
            SecondOrder_c = 0;
            IsBraced = false;
            EdMin = 0;
            IsEdMinUsed = false;
            EquivMoment = 0;
            EquivMomentRm = 0;
            EquivMomentCm = 0;
            EquivMomentQp = 0;
            EquivMomentQpRm = 0;
            EquivMomentQpCm = 0;
            M01Qp = 0;
            M02Qp = 0;
            GeomImperfectionEta = 0;
            BaseCurvatureForRectangleCss = false;
            EffectiveDepth = 0;
            PressReinfCover = 0;
            E0LongTerm = 0;
            M0EdLongTerm = 0;
        }

        public double Thetai { get; set; }
        public double Alpham { get; set; }
        public int BearingMembersNumber { get; set; }
        public double SecondOrder_c { get; set; }
        public double Mtop { get; set; }
        public double Mbottom { get; set; }
        public bool IsBraced { get; set; }
        public double EdMin { get; set; }
        public bool IsEdMinUsed { get; set; }
        public double EquivMoment { get; set; }
        public double EquivMomentRm { get; set; }
        public double EquivMomentCm { get; set; }
        public double EquivMomentQp { get; set; }
        public double EquivMomentQpRm { get; set; }
        public double EquivMomentQpCm { get; set; }
        public double M01Qp { get; set; }
        public double M02Qp { get; set; }
        public double MtopQp { get; set; }
        public double MbottomQp { get; set; }
        public double GeomImperfectionEta { get; set; }
        public bool BaseCurvatureForRectangleCss { get; set; }
        public double EffectiveDepth { get; set; }
        public double PressReinfCover { get; set; }
        public double E0LongTerm { get; set; }
        public double M0EdLongTerm { get; set; }
    }

    /// <summary>
    /// Section sizes and flags for the biaxial check. All five are fixed by the constructor because
    /// their setters are private, so a change needs a new instance.
    /// </summary>
    public class BiaxialCheckVM
    {
        public BiaxialCheckVM(double b, double h, bool isRectangle, bool notUsedE2Y, bool notUsedE2Z)
        {
            B = b;
            H = h;
            IsRectangle = isRectangle;
            NotUsedE2Y = notUsedE2Y;
            NotUsedE2Z = notUsedE2Z;
        }

        public double B { get; private set; }
        public double H { get; private set; }
        public bool IsRectangle { get; private set; }
        public bool NotUsedE2Y { get; private set; }
        public bool NotUsedE2Z { get; private set; }
    }

    /// <summary>
    /// EC23 member-level result. The base constructor runs first and creates the force objects and
    /// the nonconformity list. This constructor then creates EC23 direction objects for DirY and
    /// DirZ, which the base leaves unset.
    /// </summary>
    public class SecondOrderEffectResultEC23VM:SecondOrderEffectResultVM
    {
        public SecondOrderEffectResultEC23VM(bool isColumn, double totalColumnHeight, ECoordinateSystem coordinateSystem)
        {
            // IsColumn, TotalColumnHeight and CoordinateSystem have private setters, so they keep
            // the values given here for the object's lifetime.
            IsColumn = isColumn;
            TotalColumnHeight = totalColumnHeight;
            DirY = new SecondOrderEffectResultDirectionEC23VM();
            DirZ = new SecondOrderEffectResultDirectionEC23VM();
            IsIsolatedMember = false;
            // The biaxial data and all three long-term force sets start null, so readers must
            // handle null until they are assigned.
            BiaxialCheckVM = null;
            FirstOrderAsEquivMoment = false;
            BiggerSlendernessGeomImperfection = false;
            CoordinateSystem = coordinateSystem;
            // Output selection starts at eAll and can be narrowed later through the public setter.
            OutputType = ESecondOrderEffectOutput.eAll;
            OrigLongTermForces = null;
            DesignLongTermForces = null;
            FinalLongTermForces = null;
        }

        public bool IsColumn { get; private set; }
        public double TotalColumnHeight { get; private set; }

        /// <summary>
        /// If any recorded nonconformity has id N499 or W483, the result is None whatever the
        /// slenderness values; otherwise the base comparison decides. Nonconformities must
        /// therefore be added before this is called for them to take effect.
        /// </summary>
        public override ENominalCurvatures EvaluateNominalCurvature()
        {
            if (Nonconformities.Any(c => c.Id == MelnoVex.Nonconformities.ENonconformityId.N499 || c.Id == MelnoVex.Nonconformities.ENonconformityId.W483))
                return ENominalCurvatures.None;

            return base.EvaluateNominalCurvature();
        }

        public bool IsIsolatedMember { get; set; }
        public BiaxialCheckVM BiaxialCheckVM { get; set; }
        public bool FirstOrderAsEquivMoment { get; set; }
        public bool BiggerSlendernessGeomImperfection { get; set; }
        public ECoordinateSystem CoordinateSystem { get; private set; }
        public ESecondOrderEffectOutput OutputType { get; set; }
        public InternalForcesVM OrigLongTermForces { get; set; }
        public InternalForcesVM DesignLongTermForces { get; set; }
        public InternalForcesVM FinalLongTermForces { get; set; }
    }

    /// <summary>
    /// EC direction data that adds BetaFiEf and E to the shared fields. Its empty constructor
    /// leaves them at 0.
    /// </summary>
    public class SecondOrderEffectResultDirectionECVM : SecondOrderEffectResultDirectionVM
    {
        public SecondOrderEffectResultDirectionECVM()
        {
        }

        public double BetaFiEf { get; set; }
        public double E { get; set; }
    }

    /// <summary>
    /// EC member-level result. Its constructor fills the unset base DirY and DirZ with EC direction
    /// objects, and the DIN and UNE subclasses below then replace those with their own types.
    /// </summary>
    public class SecondOrderEffectResultECVM:SecondOrderEffectResultVM
    {
        public SecondOrderEffectResultECVM()
        {
            DirY = new SecondOrderEffectResultDirectionECVM();
            DirZ = new SecondOrderEffectResultDirectionECVM();
            Thetai = 0;
        }

        public double Thetai { get; set; }
        public double ABC { get; set; }
        public double SecondOrder_r { get; set; }
        public double SecondOrder_c { get; set; }
        public double Beq { get; set; }
        public double Heq { get; set; }
        public bool IsCode1992_2 { get; set; }
    }

    /// <summary>
    /// DIN direction variant that adds K1_E2, a value computed from the shared Lambda rather than
    /// stored.
    /// </summary>
    public class SecondOrderEffectResultDirectionEC_DIN_VM : SecondOrderEffectResultDirectionECVM
    {
        /// <summary>
        /// Lambda / 10 - 2.5 when Numeric.IsInInterval accepts Lambda for the bounds 25 and 35 with
        /// tolerance 1E-6; otherwise NaN, which compares false with every number, so callers must
        /// test it with double.IsNaN. Example: Lambda 30 gives 3.0 - 2.5 = 0.5; if the bounds are
        /// accepted, 25 gives 0 and 35 gives 1.0.
        /// </summary>
        public double K1_E2
        {
            get
            {
                if (Numeric.IsInInterval(25, 35, Lambda, 1E-6))
                    return Lambda / 10.0 - 2.5;
                else
                    return double.NaN;
            }
        }

        public SecondOrderEffectResultDirectionEC_DIN_VM()
        {
        }
    }

    /// <summary>
    /// Runs after the EC constructor and overwrites DirY and DirZ with DIN directions. On objects
    /// built here, casting DirY to SecondOrderEffectResultDirectionEC_DIN_VM to read K1_E2
    /// therefore succeeds.
    /// </summary>
    public class SecondOrderEffectResultEC_DIN_VM : SecondOrderEffectResultECVM
    {
        public SecondOrderEffectResultEC_DIN_VM()
        {
            DirY = new SecondOrderEffectResultDirectionEC_DIN_VM();
            DirZ = new SecondOrderEffectResultDirectionEC_DIN_VM();
        }
    }

    /// <summary>
    /// UNE direction variant; CoefficientC, EndsE1 and EndsE2 stay 0 until set.
    /// </summary>
    public class SecondOrderEffectResultDirectionEC_UNE_VM : SecondOrderEffectResultDirectionECVM
    {
        public double CoefficientC { get; set; }
        public double EndsE1 { get; set; }
        public double EndsE2 { get; set; }

        public SecondOrderEffectResultDirectionEC_UNE_VM()
        {
        }
    }

    /// <summary>
    /// Runs after the EC constructor and replaces both directions with UNE objects, so their extra
    /// values are reachable by casting DirY or DirZ.
    /// </summary>
    public class SecondOrderEffectResultEC_UNE_VM : SecondOrderEffectResultECVM
    {
        public SecondOrderEffectResultEC_UNE_VM()
        {
            DirY = new SecondOrderEffectResultDirectionEC_UNE_VM();
            DirZ = new SecondOrderEffectResultDirectionEC_UNE_VM();
        }
    }

    /// <summary>
    /// Shared per-direction fields for the EC-family results; EvaluateNominalCurvature reads Lambda
    /// and Lambda_lim from here. CssHeight is not assigned in the constructor and keeps its default
    /// 0.
    /// </summary>
    public abstract class SecondOrderEffectResultDirectionVM
    {
        protected SecondOrderEffectResultDirectionVM()
        {
            L0CssAxis = 0;
            Lambda = 0;
            Gyration_i = 0;
            Lambda_lim = 0;
            L0 = 0;
            E0 = 0;
            Ei = 0;
            Eiinit = 0;
            M0Ed = 0;
            M0Eqp = 0;
            Rm = 0;
            M01 = 0;
            M02 = 0;
            Fief = 0;
            A = 0;
            C = 0;
            One_r = 0;
            One_r0 = 0;
            Beta = 0;
            Kfi = 0;
            E2 = 0;
            E2Calc = 0;
            M2 = 0;
            MEd = 0;
        }

        public double L0CssAxis { get; set; }
        public double Lambda { get; set; }
        public double Gyration_i { get; set; }
        public double Lambda_lim { get; set; }
        public double L0 { get; set; }
        public double CssHeight { get; set; }
        public double E0 { get; set; }
        public double Ei { get; set; }
        public double Eiinit { get; set; }
        public double M0Ed { get; set; }
        public double M0Eqp { get; set; }
        public double Rm { get; set; }
        public double M01 { get; set; }
        public double M02 { get; set; }
        public double Fief { get; set; }
        public double A { get; set; }
        public double C { get; set; }
        public double One_r { get; set; }
        public double One_r0 { get; set; }
        public double Beta { get; set; }
        public double Kfi { get; set; }
        public double E2 { get; set; }
        public double E2Calc { get; set; }
        public double M2 { get; set; }
        public double MEd { get; set; }

        /// <summary>
        /// Two values, Y and Z, paralleling the DirY and DirZ properties of the result classes.
        /// </summary>
        public enum SecondOrderEffectDirection
        {
            Y,
            Z
        }

        /// <summary>
        /// Explicit values 0 to 2. NoDefined (0) is what the result base constructor assigns, and
        /// it is also what an unset field of this type reads as.
        /// </summary>
        public enum ImperfectionDirectionType
        {
            NoDefined = 0,
            MomentResultant = 1,
            BiggerSlenderness = 2
        }
    }

    /// <summary>
    /// Abstract member-level result for the EC families. Its constructor creates the three force
    /// objects and the nonconformity list but not DirY or DirZ. EvaluateNominalCurvature
    /// dereferences both, so every concrete subclass must assign them, as each one shown does.
    /// </summary>
    public abstract class SecondOrderEffectResultVM
    {
        protected SecondOrderEffectResultVM()
        {
            OriginalForces = new InternalForcesVM();
            Forces = new InternalForcesVM();
            DesignForces = new InternalForcesVM();
            Nonconformities = new List<Nonconformities.NonconformityItemVM>();
            CombinationType = 0;
            CalculationInMainAxis = false;
            MainAxisAngle = 0;
            MemberLength = 0;
            L0res = 0;
            As = 0;
            Ac = 0;
            Omega = 0;
            Fyd = 0;
            Es = 0;
            Fcd = 0;
            Fck = 0;
            Alphah = 0;
            Theta0 = 0;
            Theta0Coeff = 0;
            SecondOrder_AlphaMRes = 0;
            Eires = 0;
            Imperfections = SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.NoDefined;
            NEd = 0;
            SecondOrder_n = 0;
            Fi_inf_t0 = 0;
            PhiEffCalculationError = false;
            B = 0;
            Kr = 0;
            SecondOrder_nu = 0;
            SecondOrder_n_bal = 0;
        }

        public SecondOrderEffectResultDirectionVM DirY { get; set; }
        public SecondOrderEffectResultDirectionVM DirZ { get; set; }
        public InternalForcesVM OriginalForces { get; set; }
        public InternalForcesVM Forces { get; set; }
        public InternalForcesVM DesignForces { get; set; }
        public int CombinationType { get; set; }
        public bool CalculationInMainAxis { get; set; }
        public double MainAxisAngle { get; set; }
        public double MemberLength { get; set; }
        public double L0res { get; set; }
        public double As { get; set; }
        public double Ac { get; set; }
        public double Omega { get; set; }
        public double Fyd { get; set; }
        public double Es { get; set; }
        public double Fcd { get; set; }
        public double Fck { get; set; }
        public double Alphah { get; set; }
        public double Theta0 { get; set; }
        public double Theta0Coeff { get; set; }
        public double SecondOrder_AlphaMRes { get; set; }
        public double Eires { get; set; }
        public SecondOrderEffectResultDirectionVM.ImperfectionDirectionType Imperfections { get; set; }
        public double NEd { get; set; }
        public double SecondOrder_n { get; set; }
        public double Fi_inf_t0 { get; set; }
        public bool PhiEffCalculationError { get; set; }
        public double B { get; set; }
        public double Kr { get; set; }
        public double SecondOrder_nu { get; set; }
        public double SecondOrder_n_bal { get; set; }

        /// <summary>
        /// ORs DirectionY and DirectionZ into None for each direction whose Lambda strictly exceeds
        /// its Lambda_lim; equality does not set the flag. Example: DirY Lambda 42 against 35, and
        /// DirZ Lambda 35 against 35, give DirectionY only.
        /// </summary>
        public virtual ENominalCurvatures EvaluateNominalCurvature()
        {
            var curv = ENominalCurvatures.None;

            if(DirY.Lambda > DirY.Lambda_lim)
                curv |= ENominalCurvatures.DirectionY;

            if (DirZ.Lambda > DirZ.Lambda_lim)
                curv |= ENominalCurvatures.DirectionZ;

            return curv;
        }

        /// <summary>
        /// Created once in the constructor behind a private setter. AddNonconformity appends
        /// without de-duplication, and the EC23 override scans this list by Id.
        /// </summary>
        public IList<Nonconformities.NonconformityItemVM> Nonconformities { get; private set; }
        public void AddNonconformity(Nonconformities.NonconformityItemVM nonc)
        {
            Nonconformities.Add(nonc);
        }
    }
}
