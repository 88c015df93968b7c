/*
 * Holds the output of stress limitation checks for the report: a result with a table of lines,
 * code-specific results that add tendon and principal-stress tables, and line classes that carry
 * each check's type and extra coefficients. Each line constructor hands the shared values (names,
 * forces, stress, limit, utilisation, ids and response) to a base constructor and stores only what
 * its own level adds. Check types and constructor-set extras have private setters, so they keep
 * their constructor values. The result exposes the forces of its lines to the forces tables and
 * asks for input forces with the flexure flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Results
{
    /// <summary>
    /// Stress limitation result (EC2 and its annexes): one line per component, combination and
    /// extreme, and the fibre state of the decisive point.
    /// </summary>
    public class StressLimitationResultVM : BaseCheckResultVM
    {
        /// <summary>
        /// Starts empty; Forces below reads it afresh on every enumeration, so lines added later
        /// still appear there.
        /// </summary>
        public List<StressLimitationResultsLineVM> ResultTable { get; set; } = new List<StressLimitationResultsLineVM>();

        /// <summary>
        /// Starts empty rather than null, as do the other list properties here.
        /// </summary>
        public List<ModulusResultsTableVM> AllMaterialsTable { get; set; } = new List<ModulusResultsTableVM>();

        public List<Point2D> FibreStateCrackedPoints { get; set; } = new List<Point2D>();

        /// <summary>
        /// FibreStateStress and FibreStateStressLim default to 0 until assigned, so for a result
        /// that never set them their ratio is 0/0 = NaN.
        /// </summary>
        public double FibreStateStress { get; set; }

        public double FibreStateStressLim { get; set; }

        public bool NoncSLSCheckStressLimitationNoTendons { get; set; }

        /// <summary>
        /// Sends this result to the stress limitation chapter; no subclass here overrides it, so
        /// the EC, EC23 and AASHTO results land there too.
        /// </summary>
        public override OutputType OutputType => OutputType.StressLimitationChapter;

        /// <summary>
        /// JsonIgnore keeps it out of serialized output. Where and Select are deferred, so each
        /// enumeration rescans ResultTable and skips lines with null Forces; three lines with one
        /// lacking forces yield two.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces => ResultTable.Where(l => l.Forces != null).Select(l => l.Forces);

        /// <summary>
        /// Passes eFlexure, eN | eMy | eMz = 1 + 16 + 32 = 49, so the shear, torsion and name bits
        /// are not part of the request.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eFlexure);
    }

    /// <summary>
    /// EC2 stress limitation with the tendon checks of 5.10.2.1 and 5.10.3 (2).
    /// </summary>
    public class StressLimitationResultECVM : StressLimitationResultVM
    {
        /// <summary>
        /// No initializer: this and MaxPrestressForceCheck stay null until assigned, unlike the
        /// lists, so a reader that dereferences them needs a null test.
        /// </summary>
        public StressLimitationResultsLineEC_MaxStressForce_VM MaximumStressingForce { get; set; }

        public StressLimitationResultsLineEC_MaxPrestressForce_VM MaxPrestressForceCheck { get; set; }
    }

    public class StressLimitationResultEC23VM : StressLimitationResultVM
    {
    }

    /// <summary>
    /// AASHTO stress limits: concrete lines in ResultTable, principal stresses and the tendon
    /// lines prior to anchorage.
    /// </summary>
    public class StressLimitationResultAASHTOVM : StressLimitationResultVM
    {
        /// <summary>
        /// The three AASHTO tables start empty and take lines without a null check;
        /// PrincipalStressResult has no initializer and stays null until set.
        /// </summary>
        public List<StressLimitationResultsLineVM> ConcretePrincipalStressTable { get; set; } = new List<StressLimitationResultsLineVM>();

        public List<StressLimitationResultsLineVM> TendonPAResultTable { get; set; } = new List<StressLimitationResultsLineVM>();

        public List<StressLimitationResultsLineVM> TendonPTResultTable { get; set; } = new List<StressLimitationResultsLineVM>();

        public PrincipalStressResultsVM PrincipalStressResult { get; set; }
    }

    /// <summary>
    /// Maximum tendon stress during tensioning (EC2 5.10.2.1).
    /// </summary>
    public class StressLimitationResultsLineEC_MaxStressForce_VM : StressLimitationResultsLineECVM
    {
        /// <summary>
        /// Forwards every argument except increasePMax to the EC line constructor unchanged, in the
        /// same order, and keeps only that flag itself.
        /// </summary>
        public StressLimitationResultsLineEC_MaxStressForce_VM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeEC stressLimitCheckType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, double k1SetupValue, double k2SetupValue, double k3SetupValue, double k4SetupValue, double k5SetupValue,
            double k6SetupValue, int idComponent, int ownerId, int type, ResponseResultVM responseResult, bool pretensionDuringTens, bool increasePMax)
            : base(combiName, extremeName, modelTypeDescr, stressLimitCheckType, forces, sigma, sigma_lim, uc, k1SetupValue, k2SetupValue, k3SetupValue, k4SetupValue, k5SetupValue, k6SetupValue, idComponent, ownerId, type, responseResult, pretensionDuringTens)
        {
            IncreasePMax = increasePMax;
        }

        /// <summary>
        /// The private setter is reachable only from this class, so the value stays as the
        /// constructor set it.
        /// </summary>
        public bool IncreasePMax { get; private set; }
    }

    /// <summary>
    /// The German annex form of the maximum tendon stress, with the friction loss terms.
    /// </summary>
    public class StressLimitationResultsLineEC_MaxStressForce_DIN_VM : StressLimitationResultsLineEC_MaxStressForce_VM
    {
        /// <summary>
        /// Takes the MaxStressForce arguments, then the four friction terms; the first group goes
        /// to the base, which in turn keeps increasePMax and forwards the rest.
        /// </summary>
        public StressLimitationResultsLineEC_MaxStressForce_DIN_VM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeEC stressLimitCheckType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, double k1SetupValue, double k2SetupValue, double k3SetupValue, double k4SetupValue, double k5SetupValue,
            double k6SetupValue, int idComponent, int ownerId, int type, ResponseResultVM responseResult, bool pretensionDuringTens, bool increasePMax,
            double coeffKMi, double frictionCoeff, double cumulativeAngle, double kappa)
            : base(combiName, extremeName, modelTypeDescr, stressLimitCheckType, forces, sigma, sigma_lim, uc, k1SetupValue, k2SetupValue, k3SetupValue, k4SetupValue, k5SetupValue, k6SetupValue, idComponent, ownerId, type, responseResult, pretensionDuringTens, increasePMax)
        {
            // Stored as given, with no range or sign check in this constructor.
            CoeffKMi = coeffKMi;
            FrictionCoeff = frictionCoeff;
            CumulativeAngle = cumulativeAngle;
            Kappa = kappa;
        }

        public double CoeffKMi { get; private set; }
        public double FrictionCoeff { get; private set; }
        public double CumulativeAngle { get; private set; }
        public double Kappa { get; private set; }
    }

    /// <summary>
    /// Maximum prestress force after transfer (EC2 5.10.3 (2)), with its k7 and k8 factors.
    /// </summary>
    public class StressLimitationResultsLineEC_MaxPrestressForce_VM : StressLimitationResultsLineECVM
    {
        /// <summary>
        /// Same leading arguments as the EC line, then k7 and k8, which are kept here and not
        /// passed to the base.
        /// </summary>
        public StressLimitationResultsLineEC_MaxPrestressForce_VM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeEC stressLimitCheckType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, double k1SetupValue, double k2SetupValue, double k3SetupValue, double k4SetupValue, double k5SetupValue,
            double k6SetupValue, int idComponent, int ownerId, int type, ResponseResultVM responseResult, bool pretensionDuringTens, double k7SetupValue, double k8SetupValue)
            : base(combiName, extremeName, modelTypeDescr, stressLimitCheckType, forces, sigma, sigma_lim, uc, k1SetupValue, k2SetupValue, k3SetupValue, k4SetupValue, k5SetupValue, k6SetupValue, idComponent, ownerId, type, responseResult, pretensionDuringTens)
        {
            K7SetupValue = k7SetupValue;
            K8SetupValue = k8SetupValue;
        }

        public double K7SetupValue { get; private set; }
        public double K8SetupValue { get; private set; }
    }

    /// <summary>
    /// The German annex concrete check of 7.2 (106).
    /// </summary>
    public class StressLimitationResultsLineEC_DIN_VM : StressLimitationResultsLineECVM
    {
        /// <summary>
        /// Adds no members or logic; it differs from its base only by its type.
        /// </summary>
        public StressLimitationResultsLineEC_DIN_VM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeEC stressLimitCheckType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, double k1SetupValue, double k2SetupValue, double k3SetupValue, double k4SetupValue, double k5SetupValue,
            double k6SetupValue, int idComponent, int ownerId, int type, ResponseResultVM responseResult, bool pretensionDuringTens)
            : base(combiName, extremeName, modelTypeDescr, stressLimitCheckType, forces, sigma, sigma_lim, uc, k1SetupValue, k2SetupValue, k3SetupValue, k4SetupValue, k5SetupValue, k6SetupValue, idComponent, ownerId, type, responseResult, pretensionDuringTens)
        {
        }
    }

    /// <summary>
    /// One line of the EC2 (2023) stress limitation: the check, the moduli and the coefficients of
    /// the stressing limits.
    /// </summary>
    public class StressLimitationResultsLineEC23VM : StressLimitationResultsLineVM
    {
        /// <summary>
        /// Uses the base constructor that takes no EC check type and stores the EC23 check type
        /// here, so EC23 lines draw on EStressLimitCheckTypeEC23 instead of
        /// EStressLimitCheckTypeEC.
        /// </summary>
        public StressLimitationResultsLineEC23VM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeEC23 checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
            CheckType = checkType;
        }

        public EStressLimitCheckTypeEC23 CheckType { get; private set; }
        /// <summary>
        /// Starts as NaN, while the other numbers here start at 0. Every comparison with NaN is
        /// false, so only double.IsNaN tells an unassigned modulus from a set one.
        /// </summary>
        public double Emod { get; set; } = double.NaN;
        public double EcmTref { get; set; }
        public double FiTTref { get; set; }
        /// <summary>
        /// Defaults to false; OverstressingCoeff and the stressing coefficients below default to 0
        /// until assigned.
        /// </summary>
        public bool IsOverstressing { get; set; }
        public double OverstressingCoeff { get; set; }
        public double MaxStressingFpkCoeff { get; set; }
        public double MaxStressingFp01KCoeff { get; set; }
        public double MaxStressTransferFpkCoeff { get; set; }
        public double MaxStressTransferFp01KCoeff { get; set; }
        /// <summary>
        /// No initializer, so null until assigned.
        /// </summary>
        public SecondOrderEffectResultEC23VM GeomImperfectionResults { get; set; }
    }

    /// <summary>
    /// Powers of two that combine: AtSpanImmed | AfterLosses | Strand is 2 + 4 + 8 = 14, and
    /// HasFlag(Strand) is true for it; no member is 0.
    /// </summary>
    [Flags]
    public enum ETendonStressLimitTypeAAs
    {
        AtAnchorageImmed = 1,
        AtSpanImmed = 2,
        AfterLosses = 4,
        Strand = 8
    }

    /// <summary>
    /// C1 | C2 is 3; the default value 0 matches no named member.
    /// </summary>
    [Flags]
    public enum ESegmentExposureClassAAs
    {
        C1 = 1,
        C2 = 2
    }

    /// <summary>
    /// One line of the AASHTO stress limitation.
    /// </summary>
    public class StressLimitationResultsLineAASHTOVM : StressLimitationResultsLineVM
    {
        /// <summary>
        /// Same pattern as the EC23 line: the AASHTO check type is stored here and all else goes to
        /// the base.
        /// </summary>
        public StressLimitationResultsLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
            CheckType = checkType;
        }

        /// <summary>
        /// Private setter: fixed after construction.
        /// </summary>
        public EStressLimitCheckTypeAAs CheckType { get; private set; }

        /// <summary>
        /// Concrete strength the limit is taken from (f'c or f'ci).
        /// </summary>
        public double Fc { get; set; }

        /// <summary>
        /// Fc and Lambda default to 0 until assigned.
        /// </summary>
        public double Lambda { get; set; }
    }

    /// <summary>
    /// Adds nothing to its base; it and the sibling line classes below differ by type and, for
    /// some, by a few extra settable properties.
    /// </summary>
    public class StressLimitationConcreteResultsLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationConcreteResultsLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }
    }

    /// <summary>
    /// Same shape as the concrete line above; nothing is added.
    /// </summary>
    public class StressLimitationConcreteResultsBeforeLossesLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationConcreteResultsBeforeLossesLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }
    }

    public class StressLimitationConcretePressResultsLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationConcretePressResultsLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        public double PhiW { get; set; }
    }

    /// <summary>
    /// The constructor forwards all arguments; ExistUnbondedTendon and ExposureClass are set
    /// afterwards.
    /// </summary>
    public class StressLimitationConcreteTensResultsLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationConcreteTensResultsLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }

        public bool ExistUnbondedTendon { get; set; }

        /// <summary>
        /// Starts as 0, which is neither C1 nor C2, until assigned; it can also hold both.
        /// </summary>
        public ESegmentExposureClassAAs ExposureClass { get; set; }
    }

    public class StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }

        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        public bool ExistBondedReinforcement { get; set; }
    }

    public class StressLimitationConcretePrincipalStressLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationConcretePrincipalStressLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }
    }

    /// <summary>
    /// The constructor passes everything, check type included, to the AASHTO line base.
    /// </summary>
    public class StressLimitationTendonResultsLineAASHTOVM : StressLimitationResultsLineAASHTOVM
    {
        public StressLimitationTendonResultsLineAASHTOVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeAAs checkType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
            : base(combiName, extremeName, modelTypeDescr, checkType, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
        }

        /// <summary>
        /// Can hold several kinds at once, e.g. AtAnchorageImmed | Strand = 9; starts as 0, which
        /// is no named kind.
        /// </summary>
        public ETendonStressLimitTypeAAs StressType { get; set; }

        /// <summary>
        /// Fpy and Fpu default to 0 until assigned.
        /// </summary>
        public double Fpy { get; set; }

        public double Fpu { get; set; }
    }
}
