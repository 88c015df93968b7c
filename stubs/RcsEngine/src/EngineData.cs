// Stand-in for the RCS engine's data types (GALVENO concrete services and the CI concrete project, setup, analysis and
// result libraries): the members that 111 and 081 use, as plain data. Not the real engine.
namespace CI.Analysis
{
  public partial interface ISectStiffnesses
  {
    double Alfa { get; set; }
    double EAx { get; set; }
    double EccX { get; set; }
    double EccY { get; set; }
    double EccZ { get; set; }
    double EIy { get; set; }
    double EIz { get; set; }
    double EDyz { get; set; }
    double GAy { get; set; }
    double GAz { get; set; }
    double GIx { get; set; }
  }

}

namespace CI.Concrete.Results
{
  public partial class Bar
  {
  }

  public partial interface IResultPolygonComponent : GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint
  {
  }

  public partial interface IResultReinforcementComponent
  {
    GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint Bar { get; set; }
    double Cover { get; set; }
  }

  public partial interface IResultTendonComponent
  {
    GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint Bar { get; set; }
    double Cover { get; set; }
  }

}

namespace CI.Concrete.SingleCheckProject
{
  public partial class ActionStages
  {
    public CI.Concrete.SingleCheckProject.CssEffectType CssEffectType { get; set; }
    public CI.Concrete.SingleCheckProject.PrestressInputType PrestressInputType { get; set; }
    public CI.Concrete.SingleCheckProject.InitialDetermination InitialDetermination { get; set; }
    public CI.Concrete.SingleCheckProject.ReinfInitialType ReinfInitialType { get; set; }
    public System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoadInComponent> TendonStress { get; set; } = new System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoadInComponent>();
    public System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoadInComponent> ConcreteForces { get; set; } = new System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoadInComponent>();
    public System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoad> PermanentLoad { get; set; } = new System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoad>();
    public System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoad> PrestressLoad { get; set; } = new System.Collections.Generic.List<CI.Concrete.SingleCheckProject.InputLoad>();
  }

  public enum CssEffectType
  {
    ImperfectCompatibility,
    PerfectCompatibility,
  }

  public enum InitialDetermination
  {
    ShortTermLosses,
  }

  public partial class InputLoadLosses
  {
    public GALVENO.Services.Prestress.IShortTermLosses ShortTermLosses { get; set; }
  }

  public enum PrestressInputType
  {
    StressInputDoesNotProduceUnloading,
    ShortTermPrestressLosses,
  }

  public enum ReinfInitialType
  {
    StressIsZero,
  }

  public partial class StagedSection
  {
    public CI.Concrete.SingleCheckProject.ActionStages ActionStages { get; set; } = new CI.Concrete.SingleCheckProject.ActionStages();
  }

}

namespace CI.Results.Checks
{
  public enum CalculationType
  {
    Positive,
    Negative,
    AnalysisType,
    InterpolationPlastic,
    InterpolationPlasticForCompression,
    AxialForceCheckType,
    RVysT,
    Rpiext,
    Rtwint,
    Tpiext,
    Ttwint,
    Rtz71,
    Rtz81,
    Rtz91,
    Ttz81,
    Ttz91,
    Ttz10,
    Ttz11,
    Ttz13,
    Ttz14,
    TPlus122,
    TPlus151,
    TPlus152,
    TPlus153,
    Megc4_1,
    Megc4_104,
    Megc4_108,
    Megc4_110,
    Megc5_2,
    Megc5_4_10_12,
    MII135,
    MII137,
    MII139,
    MII123,
    MII124,
    MII125,
    MII126,
    MII127,
    MIII131,
    MIII133,
    MIII135,
    MIII143,
    RZRAD22,
  }

}

namespace GALVENO.Services.Concrete
{
  public enum StateOfCrackCrossSection
  {
    Uncracked,
    Cracked,
    Failure,
    ErrorNorm,
    Equilibrium,
  }

}

namespace GALVENO.Services.Concrete.Ec2
{
  public enum EffectConsideredType
  {
    AllEffects,
    OnlySingleMemberEffect,
  }

  public enum SecondOrderEffectMethodEc2
  {
    CurvatureBasedMethod,
    NominalStiffnessMethodA,
  }

  public enum TypeDeflectionSheme
  {
    L,
    Le,
    Leff,
    Ls,
    LCE2x4,
    LCEs,
    R,
    Rs,
    AVR2x3,
    AVRs,
    None,
  }

  public enum TypeOfCalculationDeflection
  {
    UserLimits,
    SpanL600,
    SpanL400,
    SpanL250,
  }

  public enum ValueTypec
  {
    Expression2x2,
    User,
    Zero,
  }

  public enum ValueTypec0
  {
    ExpressionH,
    ExpressionH2,
    User,
    Zero,
  }

}

namespace GALVENO.Services.Concrete.ServicePoint
{
  public enum CheckDetailingType
  {
    MinLongReinfPercentage,
    MaxLongReinfPercentage,
    MinLongReinfDistance,
    MaxLongReinfDistance,
    MinLongReinfDiameter,
    MinLongReinfNumber,
    MinShearReinfPercentage,
    MaxShearReinfPercentage,
    MaxShearReinfDistance,
    MaxShearReinfTransDistance,
    MinShearReinfDiameter,
    MinShearReinfMandrelDiameter,
    MinTendonDistance,
    MinDuctDistance,
    MaxBentUpReinfDist,
  }

}

namespace GALVENO.Services.Concrete.ServicePoint.Calculations
{
  public enum DeterminationType
  {
    None,
    Auto,
    User,
    Buw,
    Autobuw,
  }

  public partial interface IResCreepAndShrinkageOneTimeInterval
  {
    double Automatic { get; set; }
    double T { get; set; }
    double T0 { get; set; }
    double Ts { get; set; }
    double Rh { get; set; }
    bool UseGammalt { get; set; }
    double Ac { get; set; }
    double H0 { get; set; }
  }

  public enum TypeSLSCrackWidthCheck
  {
    ConcreteUnderCompressionInCompression_7_1,
    ConcreteUnderCompressionInCompression_NN_3_2,
    ConcreteUnderCompressionFatigue_7_2,
    ConcreteUnderCompressionRailway_7_101,
    NonPrestressedReinforcementDamageEquivalent_6_3,
    PrestressingReinforcementDamageEquivalentRange_6_3,
    ShearFatigueStrandWeldedIgnored_5_3,
    ShearFatigue_7_4,
    ShearFatigueConcrete_7_2,
  }

  public enum TypeSLSLimitStressCheck
  {
    StrassInConcrete,
    StressLimitationConcrete_5_10_NN_2,
    StressLimitationConcrete_5_11_NN_2,
    StressLimitationReducingNN_2_NA_2_1,
    StressLimitationSteelNN_2,
    StressLimitationReducingNN_2_NA_2_2,
    StressLimitationPrestressingSteelNN_2,
  }

}

namespace GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2
{
  public enum ShearMethod
  {
    NoShearWithNoReinforcement,
    NoShearWithReinforcement,
    LowShearStress,
    HighShearStress,
    MinShearStress,
    InitialCrackFormation1,
    InitialCrackFormation2,
    CompletedCrackFormation,
  }

}

namespace GALVENO.Services.Concrete.ServicePoint.Results
{
  public enum FatigueMethod
  {
    NotIdentified,
    ConcreteUnderCompression_6_8_7_1,
    ConcreteUnderCompression_NN_3_2,
    ConcreteUnderCompression_6_8_7_2,
    ConcreteUnderCompression_6_8_7_101,
    NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3,
    PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3,
    ShearFatigue_6_8_5_3,
    ShearFatigue_6_8_4,
    ShearFatigue_6_8_2,
    ShearFatigue_6_8_7_101_relaxMu_eq_6_25,
    ShearFatigue_6_8_7_101_relaxMu_eq_6_26,
    ShearFatigue_6_8_7_101_relaxMu_eq_6_27,
    ShearFatigue_6_8_7_101_relaxMu_eq_6_28,
    ShearFatigue_6_8_7_101_relaxMu_eq_6_29,
  }

  public partial interface IConcreteFatiguePoint : GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint
  {
    GALVENO.Services.Concrete.ServicePoint.Results.FatigueMethod Method { get; set; }
    double SigmacdMinEqu { get; set; }
    double SigmacdMaxEqu { get; set; }
    double EcdMaxEqu { get; set; }
    double EcdMinEqu { get; set; }
    double Requ { get; set; }
    double Fcdfat { get; set; }
    double SigmacMax { get; set; }
    double SigmacMin { get; set; }
    double Fck { get; set; }
    double Exponent { get; set; }
    double LambdaC0 { get; set; }
  }

  public partial interface IReinforcementFatiguePoint : GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint
  {
    GALVENO.Services.Concrete.ServicePoint.Results.FatigueMethod Method { get; set; }
    double NDash { get; set; }
    double DeltaSigmaRsk { get; set; }
    double DeltaSigmaEqu { get; set; }
    double DeltaSigmaMax { get; set; }
    double CalculationValue { get; set; }
    double LimitationValue { get; set; }
  }

  public partial interface IResCreep : GALVENO.Services.Concrete.ServicePoint.Calculations.IResCreepAndShrinkageOneTimeInterval
  {
    double CreepCoefficient { get; set; }
  }

  public partial interface IResShrinkage : GALVENO.Services.Concrete.ServicePoint.Calculations.IResCreepAndShrinkageOneTimeInterval
  {
    double ShrinkageCoefficient { get; set; }
  }

  public partial interface IResultCheckPoint
  {
    System.Windows.Point Point2D { get; set; }
    CI.Results.Checks.CheckResult Result { get; set; }
    double CheckValue { get; set; }
    double? DistDecomp { get; set; }
    double? LimDistDecomp { get; set; }
    double Strain { get; set; }
    double Stress { get; set; }
    double AddStrain { get; set; }
    double AddStress { get; set; }
    double IniStrain { get; set; }
    double IniStress { get; set; }
    double LimStrain { get; set; }
    double LimStress { get; set; }
    int PointIndex { get; set; }
    double LimitCheckValue { get; set; }
    double Epsc { get; set; }
    double Epsci { get; set; }
    double IncrementStrain { get; set; }
    double IncrementStress { get; set; }
    double IniStressConcrete { get; set; }
    double DeltaSigma { get; set; }
    double DeltaStrain { get; set; }
  }

  public partial class ResStateOfCrossSection
  {
  }

  public partial class ResStateOfCrossSectionOneCombi : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public CI.Common.PlaneDeformation Plane { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.ResultExtremes Extremes { get; set; }
    public System.Collections.Generic.List<object> ComponentResults { get; set; } = new System.Collections.Generic.List<object>();
    public CI.Common.InternalForce Fr { get; set; }
    public CI.Common.PlaneDeformation Plane_uncracked { get; set; }
    public CI.Common.PlaneDeformation Plane_cracked { get; set; }
    public CI.Common.PlaneDeformation Plane_crackResistance { get; set; }
    public GALVENO.Services.Concrete.StateOfCrackCrossSection StateOfSection { get; set; }
    public double Depth { get; set; }
    public double X { get; set; }
  }

  public partial class ResULSCheckResponseOneCombi : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public CI.Common.PlaneDeformation Plane { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.ResultExtremes Extremes { get; set; }
    public System.Collections.Generic.List<object> ComponentResults { get; set; } = new System.Collections.Generic.List<object>();
    public double Xu { get; set; }
    public double Xuini { get; set; }
    public CI.Common.InternalForce Fcc { get; set; }
    public CI.Common.InternalForce Fct { get; set; }
    public CI.Common.InternalForce Frc { get; set; }
    public CI.Common.InternalForce Frt { get; set; }
    public CI.Common.InternalForce Ftc { get; set; }
    public CI.Common.InternalForce Ftt { get; set; }
    public double D { get; set; }
    public double Z { get; set; }
    public double Acc { get; set; }
    public double Act { get; set; }
    public double Arc { get; set; }
    public double Art { get; set; }
    public double Atc { get; set; }
    public double Att { get; set; }
  }

  public enum ResultReducedPrestress
  {
    None,
    ReduceForcesWithPrestress,
    MinAreaConditionRequired,
  }

  public partial class ShrinkageState
  {
    public double S { get; set; }
    public double I { get; set; }
    public double AlfaE { get; set; }
    public double Rsh { get; set; }
  }

}

namespace GALVENO.Services.Concrete.ServicePoint.Results.Ec2
{
  public partial class CheckExtremePoint
  {
    public double Stress { get; set; }
    public double LimStress { get; set; }
  }

  public enum Equation_6_8_7_Shear
  {
    Eq_6_20,
    Eq_6_21,
  }

  public partial interface IResSLSDeflectionEC2
  {
  }

  public partial class ResFatigueEC2
  {
  }

  public partial class ResFatigueOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public GALVENO.Services.Concrete.ServicePoint.Results.FatigueMethod DecissionMethod { get; set; }
    public CI.Common.InternalForce InternalForceMax { get; set; }
    public CI.Common.InternalForce InternalForceMin { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IConcreteFatiguePoint ConcreteUnderCompression_6_8_7_1 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IConcreteFatiguePoint ConcreteUnderCompression_NN_3_2 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IConcreteFatiguePoint ConcreteUnderCompression_6_8_7_2 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IConcreteFatiguePoint ConcreteUnderCompression_6_8_7_101 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IReinforcementFatiguePoint NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IReinforcementFatiguePoint PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IReinforcementFatiguePoint ShearFatigue_6_8_5_3 { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResShearFatigue_6_8_7_4 ShearFatigue_6_8_4 { get; set; } = new GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResShearFatigue_6_8_7_4();
    public GALVENO.Services.Concrete.ServicePoint.Results.IConcreteFatiguePoint ShearFatigue_6_8_2 { get; set; }
    public GALVENO.Services.MemberData.Concrete.Ec2.TypeOfBridgeEc2 Bridge { get; set; }
    public double? Factor { get; set; }
    public double LambdaS { get; set; }
    public double LambdaS1 { get; set; }
    public double LambdaS2 { get; set; }
    public double LambdaS3 { get; set; }
    public double LambdaS4 { get; set; }
    public double LambdaC { get; set; }
    public double LambdaC0 { get; set; }
    public double LambdaC1 { get; set; }
    public double LambdaC23 { get; set; }
    public double LambdaC4 { get; set; }
  }

  public partial class ResShearFatigue_6_8_7_4
  {
    public CI.Results.Checks.CheckResult Result { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.Ec2.Equation_6_8_7_Shear Equation { get; set; }
    public double Fck { get; set; }
    public double VEdMax { get; set; }
    public double VEdMin { get; set; }
    public double VRdc { get; set; }
    public double LeftValue { get; set; }
    public double RightValue { get; set; }
    public double CheckValue { get; set; }
    public double LimitCheckValue { get; set; }
  }

  public partial class ResSLSBrittleFailureEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public CI.Common.InternalForce OriginalPrestressForce { get; set; }
    public CI.Common.InternalForce ReducedPrestressForce { get; set; }
    public CI.Common.InternalForce ForcesWithReducedPrestress { get; set; }
    public CI.Common.InternalForce UltimiteForcesWithReducedPrestress { get; set; }
    public CI.Common.InternalForce CrackingForces { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.ResultReducedPrestress CalculationResult { get; set; }
    public double OriginalPrestressArea { get; set; }
    public double PrestressReductionFactor { get; set; }
    public double ReducedPrestressArea { get; set; }
    public double Fctm { get; set; }
    public double SigmaCt { get; set; }
    public double Z { get; set; }
    public double Asmin { get; set; }
    public double Asinp { get; set; }
    public double Asreq { get; set; }
    public double Fyk { get; set; }
  }

  public partial class ResSLSCrackWidthEC2
  {
  }

  public partial class ResSLSCrackWidthOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck TypeCheck { get; set; }
    public double? W { get; set; }
    public double? Wlim { get; set; }
    public double? Dist { get; set; }
    public double? DistLim { get; set; }
    public double? DeltaSigma { get; set; }
    public double? LimDeltaSigma { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IResCreep CreepCoefficient { get; set; }
    public System.Windows.Vector Dir { get; set; }
    public CI.Common.InternalForce Fp { get; set; }
    public CI.Common.PlaneDeformation Plane { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.ResultExtremes Extremes { get; set; }
    public System.Collections.Generic.List<object> ComponentResults { get; set; } = new System.Collections.Generic.List<object>();
    public double D { get; set; }
    public double Xu { get; set; }
    public double Aceff { get; set; }
    public double Ap_ { get; set; }
    public double Aseff { get; set; }
    public double Hceff { get; set; }
    public double Eps1 { get; set; }
    public double Eps2 { get; set; }
    public double K1 { get; set; }
    public double K2 { get; set; }
    public double K3 { get; set; }
    public double K4 { get; set; }
    public double C { get; set; }
    public double Fi { get; set; }
    public double Es { get; set; }
    public double Alfae { get; set; }
    public double Rop_eff { get; set; }
    public double Ros_eff { get; set; }
    public double Ro_tot { get; set; }
    public double Kt { get; set; }
    public double Epssm { get; set; }
    public double Epscm { get; set; }
    public double EpssmMinusEpscm { get; set; }
    public double Sr_max { get; set; }
    public double As { get; set; }
  }

  public partial class ResSLSDeflectionEC2
  {
  }

  public partial class ResSLSStiffnessEC2
  {
  }

  public partial class ResSLSStiffnessOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public CI.Analysis.ISectStiffnesses LinearStiff { get; set; }
    public CI.Analysis.ISectStiffnesses Stiff { get; set; }
    public CI.Analysis.ISectStiffnesses Stiff_I { get; set; }
    public CI.Analysis.ISectStiffnesses Stiff_II { get; set; }
    public CI.Geometry2D.ISectModelCalcChar Chars_I { get; set; }
    public CI.Geometry2D.ISectModelCalcChar Chars_II { get; set; }
    public CI.Common.InternalForce Fr { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState Shrinkage { get; set; } = new GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState();
    public GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState Shrinkage_I { get; set; } = new GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState();
    public GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState Shrinkage_II { get; set; } = new GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState();
    public CI.Common.PlaneDeformation Plane { get; set; }
    public CI.Common.PlaneDeformation Plane_I { get; set; }
    public CI.Common.PlaneDeformation Plane_II { get; set; }
    public double As { get; set; }
    public double Asc { get; set; }
    public double Ast { get; set; }
    public double Sigma_ss { get; set; }
    public double Sigma_sr { get; set; }
    public double Zeta { get; set; }
    public double Beta { get; set; }
  }

  public partial class ResSLSStressLimitationEC2
  {
  }

  public partial class ResSLSStressLimitationOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public CI.Common.PlaneDeformation Plane { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.ResultExtremes Extremes { get; set; }
    public System.Collections.Generic.List<object> ComponentResults { get; set; } = new System.Collections.Generic.List<object>();
    public GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck TypeCheck { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.Ec2.CheckExtremePoint CheckExtremePoint { get; set; } = new GALVENO.Services.Concrete.ServicePoint.Results.Ec2.CheckExtremePoint();
  }

  public partial class ResULSDetailingEC2
  {
  }

  public partial class ResULSDetailingOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public GALVENO.Services.Concrete.ServicePoint.CheckDetailingType type { get; set; }
    public double CheckValueLongReinf { get; set; }
    public double CheckValueShearReinf { get; set; }
    public double CheckValuePrestress { get; set; }
    public double bw { get; set; }
    public double d { get; set; }
    public double z { get; set; }
    public double fyk { get; set; }
    public double fyd { get; set; }
    public double fck { get; set; }
    public double fctm { get; set; }
    public double fcd { get; set; }
    public double ac { get; set; }
    public double act { get; set; }
    public double MinLongReinfPercentage { get; set; }
    public double MinLongReinfPercentageCheck { get; set; }
    public double CalcMinLongReinfPercentageCheckValue { get; set; }
    public double MaxLongReinfPercentage { get; set; }
    public double MaxLongReinfPercentageCheck { get; set; }
    public double CalcMaxLongReinfPercentageCheckValue { get; set; }
    public double MinLongReinfDistance { get; set; }
    public double MinLongReinfDistanceCheck { get; set; }
    public double CalcMinLongReinfDistanceCheckValue { get; set; }
    public double MaxLongReinfDistance { get; set; }
    public double MaxLongReinfDistanceCheck { get; set; }
    public double CalcMaxLongReinfDistanceCheckValue { get; set; }
    public double MinLongReinfDiameter { get; set; }
    public double MinLongReinfDiameterCheck { get; set; }
    public double CalcMinLongReinfDiameterCheckValue { get; set; }
    public double MinLongReinfNumber { get; set; }
    public double MinLongReinfNumberCheck { get; set; }
    public double CalcMinLongReinfNumberCheckValue { get; set; }
    public double MinShearReinfPercentage { get; set; }
    public double MinShearReinfPercentageCheck { get; set; }
    public double CalcMinShearReinfPercentageCheckValue { get; set; }
    public double MaxShearReinfPercentage { get; set; }
    public double MaxShearReinfPercentageCheck { get; set; }
    public double CalcMaxShearReinfPercentageCheckValue { get; set; }
    public double MaxShearReinfDistance { get; set; }
    public double MaxShearReinfDistanceCheck { get; set; }
    public double CalcMaxShearReinfDistanceCheckValue { get; set; }
    public double MaxShearReinfTransDistance { get; set; }
    public double MaxShearReinfTransDistanceCheck { get; set; }
    public double CalcMaxShearReinfTransDistanceCheckValue { get; set; }
    public double MinShearReinfDiameter { get; set; }
    public double MinShearReinfDiameterCheck { get; set; }
    public double CalcMinShearReinfDiameterCheckValue { get; set; }
    public double MinShearReinfMandrelDiameter { get; set; }
    public double MinShearReinfMandrelDiameterCheck { get; set; }
    public double CalcMinShearReinfMandrelDiameterCheckValue { get; set; }
    public double MinTendonDistance { get; set; }
    public double MinTendonDistanceCheck { get; set; }
    public double CalcMinTendonDistanceCheckValue { get; set; }
    public double MinDuctDistance { get; set; }
    public double MinDuctDistanceCheck { get; set; }
    public double CalcMinDuctDistanceCheckValue { get; set; }
    public double MaxBentUpReinfDist { get; set; }
    public double MaxBentUpReinfDistCheck { get; set; }
    public double CalcMaxBentUpReinfDistCheckValue { get; set; }
  }

  public partial class ResULSInteractionEC2
  {
  }

  public partial class ResULSInteractionOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearOneCombiEC2 shear { get; set; } = new GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearOneCombiEC2();
    public GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase torsion { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase response { get; set; }
    public CI.Results.Checks.CheckResult ResultConcrete { get; set; }
    public CI.Results.Checks.CheckResult ResultFstw { get; set; }
    public CI.Results.Checks.CheckResult ResultFstl { get; set; }
    public double CheckValueShearAndTorsion { get; set; }
    public double CheckValueShearTorsionAndBending { get; set; }
    public double condition1 { get; set; }
    public double condition2 { get; set; }
    public double CheckValueConcrete { get; set; }
    public double asw { get; set; }
    public double fstw { get; set; }
    public double fstwmax { get; set; }
    public double CheckValueFstw { get; set; }
    public double asl { get; set; }
    public double fstl { get; set; }
    public double fstlmax { get; set; }
    public double CheckValueFstl { get; set; }
    public double fb { get; set; }
    public double fst { get; set; }
    public double epss { get; set; }
    public double epst { get; set; }
    public double InfinityCheckValue { get; set; }
  }

  public partial class ResULSResponseEC2
  {
  }

  public partial class ResULSResponseOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResULSCheckResponseOneCombi
  {
  }

  public partial class ResULSShearEC2
  {
  }

  public partial class ResULSShearOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod method { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod methodVrdc { get; set; }
    public CI.Common.PlaneDeformation Plane { get; set; }
    public System.Windows.Point Point_cc { get; set; }
    public System.Windows.Point Point_rt { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType d_type { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType z_type { get; set; }
    public GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType bw_type { get; set; }
    public CI.Common.InternalForce Fdred { get; set; }
    public double Reduction { get; set; }
    public double ved_notreduced { get; set; }
    public double ved { get; set; }
    public double vrdc { get; set; }
    public double vrdr { get; set; }
    public double vrdmax { get; set; }
    public double vrds { get; set; }
    public double vrd { get; set; }
    public double alpha { get; set; }
    public double theta { get; set; }
    public double asl { get; set; }
    public double asw { get; set; }
    public double fywd { get; set; }
    public double bw { get; set; }
    public double d { get; set; }
    public double z { get; set; }
    public double fs { get; set; }
    public double nc { get; set; }
    public double alphacw { get; set; }
    public double crdc { get; set; }
    public double k { get; set; }
    public double k1 { get; set; }
    public double rhol { get; set; }
    public double sigmacp { get; set; }
    public double vmin { get; set; }
    public double ni { get; set; }
    public double ni1 { get; set; }
    public double iy { get; set; }
    public double sy { get; set; }
    public double alphal { get; set; }
    public double ac { get; set; }
    public double fcvd { get; set; }
    public double kp { get; set; }
    public double fctd { get; set; }
    public double sigmaclim { get; set; }
    public double sigmawd { get; set; }
    public double sigmac { get; set; }
    public double InfinityCheckValue { get; set; }
    public double vcd { get; set; }
    public double vtd { get; set; }
    public double fc { get; set; }
    public double ft { get; set; }
    public double alphaFc { get; set; }
    public double alphaFt { get; set; }
    public double bw_point { get; set; }
    public double reductionFyd { get; set; }
    public double asw_s { get; set; }
    public double asw_b { get; set; }
    public double nc_s { get; set; }
    public double nc_b { get; set; }
    public double vrds_s { get; set; }
    public double vrds_b { get; set; }
    public double c { get; set; }
    public double nb { get; set; }
    public double alphab { get; set; }
  }

  public partial class ResULSTorsionEC2
  {
  }

  public partial class ResULSTorsionOneCombiEC2 : GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase
  {
    public double fywd { get; set; }
    public double ft { get; set; }
    public double ni { get; set; }
    public double alphacw { get; set; }
    public double trdc { get; set; }
    public double trdmax { get; set; }
    public double trds { get; set; }
    public double trd { get; set; }
    public double ak { get; set; }
    public double uk { get; set; }
    public double te { get; set; }
    public double theta { get; set; }
    public double asl { get; set; }
    public double asp { get; set; }
    public double asw { get; set; }
  }

}

namespace GALVENO.Services.MemberData.Concrete
{
  public partial class ConcreteMemberData
  {
  }

  public enum InputValue
  {
    Calculated,
    User,
    Auto,
  }

  public abstract partial class ReinfSectPointBase
  {
  }

  public partial class ReinfSectPointStirrupVert : GALVENO.Services.MemberData.Concrete.ReinfSectPointBase
  {
  }

  public partial class ReinfSectPointYZ : GALVENO.Services.MemberData.Concrete.ReinfSectPointBase
  {
  }

  public enum SupportType
  {
    Free,
    Hinge,
    Fixed,
  }

  public partial class TimeAxis
  {
    public System.Collections.Generic.List<GALVENO.Services.MemberData.Concrete.TimePoint> Times { get; set; } = new System.Collections.Generic.List<GALVENO.Services.MemberData.Concrete.TimePoint>();
    public double CreepTime { get; set; }
  }

  public partial class TimePoint
  {
  }

  public enum TorsionMethod
  {
    None,
    PrideZa,
    Ec2Approach1,
    Ec2Approach2,
  }

  public enum TypeOfSupportConditions
  {
    Cantilever,
    IntermediateSupport,
    AlwaysHinged,
    Continuous,
  }

}

namespace GALVENO.Services.MemberData.Concrete.Ec2
{
  public partial class BeamDataEc2
  {
    public GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection TypeOfCalculation { get; set; }
    public GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions TypeOfSupportLeft { get; set; }
    public GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions TypeOfSupportRight { get; set; }
    public GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme DeflectionSheme { get; set; }
    public double Ln { get; set; }
    public double BeamSpanLength { get; set; }
    public double WidthOfSupportLeft { get; set; }
    public double WidthOfSupportRight { get; set; }
    public bool CheckLimitDeflection { get; set; }
    public bool IsUserLimitDeflection { get; set; }
    public double UserLimitDeflection { get; set; }
    public bool CheckLimitDeflRheoEffects { get; set; }
    public double UserLimitDeflRheoEffects { get; set; }
    public bool IsAbsValueLimitDeflection { get; set; }
    public double RequiredCamber { get; set; }
    public bool IsYDirectionData { get; set; }
  }

  public partial class CalculationSetupEc2
  {
    public bool ULSresponse { get; set; }
    public bool ULSdiagram { get; set; }
    public bool ULSShear { get; set; }
    public bool ULSTorsion { get; set; }
    public bool ULSInteraction { get; set; }
    public bool SLScrack { get; set; }
    public bool SLSstressLimitation { get; set; }
    public bool Detailing { get; set; }
    public bool MNKappaDiagram { get; set; }
    public bool Fatigue { get; set; }
    public bool CrossSectionCharacteristics { get; set; }
    public bool SLSdeflections { get; set; }
    public bool SLSstiffnesses { get; set; }
    public bool SLSBrittleFailure { get; set; }
  }

  public partial class ColumnDataEc2
  {
    public GALVENO.Services.MemberData.Concrete.InputValue ImperfectionsInput { get; set; }
    public GALVENO.Services.MemberData.Concrete.InputValue SecondOrderEffectInput { get; set; }
    public GALVENO.Services.MemberData.Concrete.InputValue EffectiveLength { get; set; }
    public GALVENO.Services.MemberData.Concrete.SupportType SupportTopY { get; set; }
    public GALVENO.Services.MemberData.Concrete.SupportType SupportTopZ { get; set; }
    public GALVENO.Services.MemberData.Concrete.SupportType SupportBottomY { get; set; }
    public GALVENO.Services.MemberData.Concrete.SupportType SupportBottomZ { get; set; }
    public GALVENO.Services.Setup.Concrete.ImperfectionDirection ImperfectionDirection { get; set; }
    public GALVENO.Services.Concrete.Ec2.EffectConsideredType EffectConsidered { get; set; }
    public GALVENO.Services.Concrete.Ec2.SecondOrderEffectMethodEc2 SecondOrderEffectMethod { get; set; }
    public GALVENO.Services.Concrete.Ec2.ValueTypec0 ValueTypeOfc0Y { get; set; }
    public GALVENO.Services.Concrete.Ec2.ValueTypec0 ValueTypeOfc0Z { get; set; }
    public GALVENO.Services.Concrete.Ec2.ValueTypec ValueTypeOfcY { get; set; }
    public GALVENO.Services.Concrete.Ec2.ValueTypec ValueTypeOfcZ { get; set; }
    public bool CalculateY { get; set; }
    public bool CalculateZ { get; set; }
    public double L { get; set; }
    public double L0Y { get; set; }
    public double L0Z { get; set; }
    public bool FEMLenghtFromFlexibleSupport { get; set; }
    public double FEML0Y { get; set; }
    public double FEML0Z { get; set; }
    public bool BracedY { get; set; }
    public bool BracedZ { get; set; }
    public bool GeometricImperfectionsULS { get; set; }
    public bool GeometricImperfectionsSLS { get; set; }
    public double TotalL { get; set; }
    public int NumberOfVerticalMembersY { get; set; }
    public int NumberOfVerticalMembersZ { get; set; }
    public bool Calculation2ndOrderEffect { get; set; }
    public double UserValuec0Y { get; set; }
    public double UserValuec0Z { get; set; }
    public double UserValuecY { get; set; }
    public double UserValuecZ { get; set; }
  }

  public partial class ConcreteMemberDataEc2 : GALVENO.Services.MemberData.Concrete.ConcreteMemberData
  {
    public CI.StructModel.Structure.MemberType MemberType { get; set; }
    public CI.StructModel.Structure.TwoWaySlabType TwoWaySlabType { get; set; }
    public GALVENO.Services.MemberData.Concrete.InputValue CreepCoeffInfinityValue { get; set; }
    public CI.StructModel.Structure.MemberImportance MemberImportance { get; set; }
    public GALVENO.Services.MemberData.Concrete.Ec2.DeflectionRequirementEc2 DeflectionRequirement { get; set; }
    public GALVENO.Services.MemberData.Concrete.Ec2.ExposureClassesDataEc2 ExposureClassesData { get; set; } = new GALVENO.Services.MemberData.Concrete.Ec2.ExposureClassesDataEc2();
    public GALVENO.Services.MemberData.Concrete.Ec2.CalculationSetupEc2 CalculationSetup { get; set; } = new GALVENO.Services.MemberData.Concrete.Ec2.CalculationSetupEc2();
    public double RelativeHumidity { get; set; }
    public double CreepCoeffInfinity { get; set; }
    public double CoeffKxForWmax { get; set; }
  }

  public enum DeflectionRequirementEc2
  {
    StandardRequirementCb,
    HighRequirementCb,
  }

  public partial class ExposureClassesDataEc2
  {
    public GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2 Carbonation { get; set; }
    public GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2 Chlorides { get; set; }
    public GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2 ChloridesFromSea { get; set; }
    public GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2 FreezeAttack { get; set; }
    public GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2 ChemicalAttack { get; set; }
    public bool NoCorrosionCheck { get; set; }
    public bool CarbonationCheck { get; set; }
    public bool ChloridesCheck { get; set; }
    public bool ChloridesFromSeaCheck { get; set; }
    public bool FreezeAttackCheck { get; set; }
    public bool ChemicalAttackCheck { get; set; }
  }

  public partial class ReinfSectionDataEc2
  {
    public GALVENO.Services.MemberData.Concrete.TorsionMethod TorsionCssMethod { get; set; }
    public System.Collections.Generic.List<GALVENO.Services.MemberData.Concrete.ReinfSectPointBase> EffTorsionStirrupPoints { get; set; } = new System.Collections.Generic.List<GALVENO.Services.MemberData.Concrete.ReinfSectPointBase>();
    public GALVENO.Services.MemberData.Concrete.Ec2.ShearCssData ShearCssData { get; set; } = new GALVENO.Services.MemberData.Concrete.Ec2.ShearCssData();
    public GALVENO.Services.MemberData.Concrete.Ec2.TorsionCssData TorsionCssData { get; set; } = new GALVENO.Services.MemberData.Concrete.Ec2.TorsionCssData();
  }

  public partial class ShearCssData
  {
    public double Bw { get; set; }
    public double D { get; set; }
    public bool UserBw { get; set; }
    public bool UserD { get; set; }
    public double Z { get; set; }
  }

  public partial class TorsionCssData
  {
    public CI.StructModel.Libraries.Material.IMatReinforcement StirrupMaterial { get; set; }
    public int StirrupMaterialId { get; set; }
    public double Ak { get; set; }
    public double StirrupDiameter { get; set; }
    public double StirrupDistance { get; set; }
    public double Teff { get; set; }
    public double Uk { get; set; }
  }

  public enum TypeOfBridgeEc2
  {
    NotIdentified,
    BridgeWithTwoOrMoreBridgeBearings,
    BridgeWithOneBridgeBearing,
    PortalFrameBridge,
  }

}

namespace GALVENO.Services.NonConformity
{
  public partial class NonConformityIssue
  {
    public GALVENO.Services.NonConformity.NonConformitySeverity Severity { get; set; }
    public string Description { get; set; }
  }

}

namespace GALVENO.Services.NonConformity.Concrete.Ec2
{
  public partial class NonConformitySetupEc2
  {
  }

}

namespace GALVENO.Services.Prestress
{
  public partial interface IShortTermLosses
  {
  }

}

namespace GALVENO.Services.Setup.Concrete
{
  public enum ImperfectionDirection
  {
    YZ,
    ZY,
    YpZ,
    YmZ,
    ZpY,
  }

}

namespace GALVENO.Services.Setup.Concrete.Ec2
{
  public enum ExposureClassEc2
  {
    XO,
    XC1,
    XC2,
    XC3,
    XC4,
    XD1,
    XD2,
    XD3,
    XF1,
    XF2,
    XF3,
    XF4,
    XA1,
    XA2,
    XA3,
    XS1,
    XS2,
    XS3,
  }

}

