// The open model's concrete member data, setup, loading and check result classes that 081 and 111 exchange with the
// RCS engine, with the members their callers use.
namespace SyneLin.OpenModel.Concrete
{
  public partial class BeamDataEc2
  {
    /// <summary>
    /// None of these properties has an XmlElement attribute, so XmlSerializer uses each property
    /// name as the element name, and renaming a property changes the XML it writes and reads. Enum
    /// fields start at their first member: on a new instance TypeOfCalculation reads UserLimits,
    /// both supports read Cantilever and DeflectionSheme reads L.
    /// </summary>
    public SyneLin.OpenModel.Concrete.TypeOfCalculationDeflection TypeOfCalculation { get; set; }
    public SyneLin.OpenModel.Concrete.TypeOfSupportConditions TypeOfSupportLeft { get; set; }
    public SyneLin.OpenModel.Concrete.TypeOfSupportConditions TypeOfSupportRight { get; set; }
    public SyneLin.OpenModel.Concrete.TypeDeflectionSheme DeflectionSheme { get; set; }
    public double Ln { get; set; }
    /// <summary>
    /// BeamSpanLength and the two support widths are independent doubles that default to 0. Nothing
    /// here relates them or checks that they are positive.
    /// </summary>
    public double BeamSpanLength { get; set; }
    public double WidthOfSupportLeft { get; set; }
    public double WidthOfSupportRight { get; set; }
    /// <summary>
    /// Deflection limits come as flags plus values: CheckLimitDeflection and IsUserLimitDeflection
    /// go with UserLimitDeflection, and CheckLimitDeflRheoEffects goes with
    /// UserLimitDeflRheoEffects. A value is stored whatever its flags read.
    /// </summary>
    public bool CheckLimitDeflection { get; set; }
    public bool IsUserLimitDeflection { get; set; }
    public double UserLimitDeflection { get; set; }
    public bool CheckLimitDeflRheoEffects { get; set; }
    public double UserLimitDeflRheoEffects { get; set; }
    public bool IsAbsValueLimitDeflection { get; set; }
    public double RequiredCamber { get; set; }
    /// <summary>
    /// IsYDirectionData defaults to false, as does every other bool in this class.
    /// </summary>
    public bool IsYDirectionData { get; set; }
  }

  public partial class CalculationSetup
  {
    /// <summary>
    /// One flag per kind of check or output, and every flag reads false on a new instance. Nothing
    /// here ties a flag to a CheckResultType value or to a result class.
    /// </summary>
    public bool UlsResponse { get; set; }
    public bool UlsDiagram { get; set; }
    public bool UlsShear { get; set; }
    public bool UlsTorsion { get; set; }
    public bool UlsInteraction { get; set; }
    public bool SlsCrack { get; set; }
    public bool SlsStressLimitation { get; set; }
    public bool Detailing { get; set; }
    public bool MNKappaDiagram { get; set; }
    public bool Fatigue { get; set; }
    public bool CrossSectionCharacteristics { get; set; }
    public bool SlsDeflections { get; set; }
    public bool SlsStiffnesses { get; set; }
    public bool SlsBrittleFailure { get; set; }
  }

  public partial class ColumnDataEc2
  {
    /// <summary>
    /// The three InputValue fields start at Calculated (0).
    /// </summary>
    public SyneLin.OpenModel.Concrete.InputValue ImperfectionsInput { get; set; }
    public SyneLin.OpenModel.Concrete.InputValue SecondOrderEffectInput { get; set; }
    public SyneLin.OpenModel.Concrete.InputValue EffectiveLength { get; set; }
    /// <summary>
    /// Supports are given per end and per axis. SupportType defaults to Free, so an unset column
    /// reads Free at top and bottom in both axes.
    /// </summary>
    public SyneLin.OpenModel.Concrete.SupportType SupportTopY { get; set; }
    public SyneLin.OpenModel.Concrete.SupportType SupportTopZ { get; set; }
    public SyneLin.OpenModel.Concrete.SupportType SupportBottomY { get; set; }
    public SyneLin.OpenModel.Concrete.SupportType SupportBottomZ { get; set; }
    public SyneLin.OpenModel.Concrete.ImperfectionDirection ImperfectionDirection { get; set; }
    public SyneLin.OpenModel.Concrete.EffectConsideredType EffectConsidered { get; set; }
    public SyneLin.OpenModel.Concrete.SecondOrderEffectMethodEc2 SecondOrderEffectMethod { get; set; }
    /// <summary>
    /// ValueTypeOfc0Y and ValueTypeOfc0Z default to ExpressionH, and ValueTypeOfcY and
    /// ValueTypeOfcZ default to Expression2x2. The matching UserValue fields below are stored
    /// whatever these choices read.
    /// </summary>
    public SyneLin.OpenModel.Concrete.ValueTypec0 ValueTypeOfc0Y { get; set; }
    public SyneLin.OpenModel.Concrete.ValueTypec0 ValueTypeOfc0Z { get; set; }
    public SyneLin.OpenModel.Concrete.ValueTypec ValueTypeOfcY { get; set; }
    public SyneLin.OpenModel.Concrete.ValueTypec ValueTypeOfcZ { get; set; }
    /// <summary>
    /// CalculateY/CalculateZ, BracedY/BracedZ, L0Y/L0Z and FemL0Y/FemL0Z each split the same
    /// setting by axis, and each half is set independently.
    /// </summary>
    public bool CalculateY { get; set; }
    public bool CalculateZ { get; set; }
    public double L { get; set; }
    public double L0Y { get; set; }
    public double L0Z { get; set; }
    public bool FemLenghtFromFlexibleSupport { get; set; }
    public double FemL0Y { get; set; }
    public double FemL0Z { get; set; }
    public bool BracedY { get; set; }
    public bool BracedZ { get; set; }
    public bool GeometricImperfectionsULS { get; set; }
    public bool GeometricImperfectionsSLS { get; set; }
    /// <summary>
    /// TotalL is a double and the two vertical-member counts are ints; all default to 0 and none is
    /// range-checked here.
    /// </summary>
    public double TotalL { get; set; }
    public int NumberOfVerticalMembersY { get; set; }
    public int NumberOfVerticalMembersZ { get; set; }
    /// <summary>
    /// Calculation2ndOrderEffect is a separate flag from SecondOrderEffectInput and
    /// SecondOrderEffectMethod above, and nothing here keeps the three consistent.
    /// </summary>
    public bool Calculation2ndOrderEffect { get; set; }
    public double UserValuec0Y { get; set; }
    public double UserValuec0Z { get; set; }
    public double UserValuecY { get; set; }
    public double UserValuecZ { get; set; }
  }

  public partial class ConcreteMemberData
  {
    /// <summary>
    /// TimeAxis sits on the abstract base, so ConcreteMemberDataEc2 inherits it. It is null until
    /// assigned, and a newly created TimeAxis starts with an empty Times list.
    /// </summary>
    public SyneLin.OpenModel.Concrete.TimeAxis TimeAxis { get; set; }
  }

  public partial class ConcreteMemberDataEc2
  {
    /// <summary>
    /// ColumnData, ExposureClassesData, BeamData and CalculationSetup are separate references, each
    /// null until set. Nothing here ties them to MemberType, so one member can carry column and
    /// beam data at once.
    /// </summary>
    public SyneLin.OpenModel.Concrete.ColumnDataEc2 ColumnData { get; set; }
    public SyneLin.OpenModel.Concrete.ExposureClassesDataEc2 ExposureClassesData { get; set; }
    public SyneLin.OpenModel.Concrete.BeamDataEc2 BeamData { get; set; }
    public SyneLin.OpenModel.Concrete.CalculationSetup CalculationSetup { get; set; }
    /// <summary>
    /// MemberType defaults to Column, TwoWaySlabType to BothDirectionBendingModelCom and
    /// MemberImportance to Normal. DeflectionRequirement defaults to StandardRequirementCb, not
    /// None, because None is value 2.
    /// </summary>
    public SyneLin.OpenModel.Concrete.ConcreteMemberType MemberType { get; set; }
    public SyneLin.OpenModel.Concrete.TwoWaySlabType TwoWaySlabType { get; set; }
    /// <summary>
    /// CreepCoeffInfinityValue and CreepCoeffInfinity are a choice and a number kept side by side,
    /// and nothing here computes one from the other.
    /// </summary>
    public SyneLin.OpenModel.Concrete.InputValue CreepCoeffInfinityValue { get; set; }
    public SyneLin.OpenModel.Concrete.MemberImportance MemberImportance { get; set; }
    public SyneLin.OpenModel.Concrete.DeflectionRequirementEc2 DeflectionRequirement { get; set; }
    /// <summary>
    /// RelativeHumidity and the other doubles default to 0, and no range is checked here.
    /// </summary>
    public double RelativeHumidity { get; set; }
    public double CreepCoeffInfinity { get; set; }
    public double CoeffKxForWmax { get; set; }
  }

  /// <summary>
  /// Values run from Column = 0 to TBeam = 10 in declaration order, so an unset member type reads
  /// Column.
  /// </summary>
  public enum ConcreteMemberType
  {
    Column,
    Beam,
    TwoWaySlabs,
    Circle,
    Wall,
    LBeam,
    ThinWall,
    OpenSection,
    BeamAsHollowCore,
    SlabHollowCore,
    TBeam,
  }

  /// <summary>
  /// None is the last member (2), so an unset requirement reads StandardRequirementCb, not None.
  /// </summary>
  public enum DeflectionRequirementEc2
  {
    StandardRequirementCb,
    HighRequirementCb,
    None,
  }

  /// <summary>
  /// AllEffects (0) is the value of an unset EffectConsidered.
  /// </summary>
  public enum EffectConsideredType
  {
    AllEffects,
    OnlySingleMemberEffect,
    Global,
  }

  /// <summary>
  /// XO, with the letter O, is 0 and the default, while X0, with the digit zero, is the last member
  /// at 18. They are different values, so XO == X0 is false and the two can appear as separate
  /// switch cases.
  /// </summary>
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
    X0,
  }

  public partial class ExposureClassesDataEc2
  {
    /// <summary>
    /// Each exposure group has a class field and a separate Check flag. Classes default to XO and
    /// flags to false. Any ExposureClassEc2 value fits any field, since nothing here limits, for
    /// example, Carbonation to the XC members.
    /// </summary>
    public SyneLin.OpenModel.Concrete.ExposureClassEc2 Carbonation { get; set; }
    public SyneLin.OpenModel.Concrete.ExposureClassEc2 Chlorides { get; set; }
    public SyneLin.OpenModel.Concrete.ExposureClassEc2 ChloridesFromSea { get; set; }
    public SyneLin.OpenModel.Concrete.ExposureClassEc2 FreezeAttack { get; set; }
    public SyneLin.OpenModel.Concrete.ExposureClassEc2 ChemicalAttack { get; set; }
    /// <summary>
    /// NoCorrosionCheck is independent of the five group flags; nothing here clears them when it is
    /// set.
    /// </summary>
    public bool NoCorrosionCheck { get; set; }
    public bool CarbonationCheck { get; set; }
    public bool ChloridesCheck { get; set; }
    public bool ChloridesFromSeaCheck { get; set; }
    public bool FreezeAttackCheck { get; set; }
    public bool ChemicalAttackCheck { get; set; }
  }

  /// <summary>
  /// YZ (0) is the default imperfection direction, and LOADDefinedByUser is 5.
  /// </summary>
  public enum ImperfectionDirection
  {
    YZ,
    ZY,
    YpZ,
    YmZ,
    ZpY,
    LOADDefinedByUser,
  }

  /// <summary>
  /// Calculated is 0, so every unset InputValue field reads Calculated; NotRelevant is 3.
  /// </summary>
  public enum InputValue
  {
    Calculated,
    User,
    Auto,
    NotRelevant,
  }

  /// <summary>
  /// This enum in namespace Concrete is a different type from CheckResult.IntDiagCheckMethod, and
  /// the two share no member names. ConcreteULSCheckResultDiagramCapacity.CheckMethod uses the
  /// other one, so values do not carry over between them by name.
  /// </summary>
  public enum IntDiagCheckMethod
  {
    SecondPropertyFirstDegree,
    RefinedFE,
    FirstPropertyFirstDegree,
  }

  /// <summary>
  /// Normal (0) is the default importance.
  /// </summary>
  public enum MemberImportance
  {
    Normal,
    High,
  }

  public partial class ProjectDataConcreteEc2
  {
    /// <summary>
    /// Two flags for EN 1992 parts and an int working life. DesignWorkingLife defaults to 0 and has
    /// no range check here.
    /// </summary>
    public bool CodeEN1992_2 { get; set; }
    public bool CodeEN1992_3 { get; set; }
    public int DesignWorkingLife { get; set; }
  }

  public partial class ReinforcedSectionDataEc2
  {
    /// <summary>
    /// The list is typed by OpenObject, so it can hold ReinforcedSectionPoint and
    /// ReinforcedSectionPointStirrupVertex entries, since both derive from OpenObject. The
    /// initializer gives each new instance an empty list.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.OpenObject> EffTorsionStirrupPoints { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.OpenObject>();
    /// <summary>
    /// ShearCssData and TorsionCssData are null until set. TorsionCssMethod defaults to
    /// TorsionMethod.None (0).
    /// </summary>
    public SyneLin.OpenModel.Concrete.ShearCssData ShearCssData { get; set; }
    public SyneLin.OpenModel.Concrete.TorsionCssData TorsionCssData { get; set; }
    public SyneLin.OpenModel.Concrete.TorsionMethod TorsionCssMethod { get; set; }
  }

  public partial class ReinforcedSectionPoint : SyneLin.OpenModel.OpenObject
  {
    /// <summary>
    /// Point is the only data this point type adds to OpenObject.
    /// </summary>
    public SyneLin.OpenModel.Geometry2D.Point2D Point { get; set; }
  }

  public partial class ReinforcedSectionPointStirrupVertex : SyneLin.OpenModel.OpenObject
  {
    /// <summary>
    /// A stirrup vertex is identified by two ints, a stirrup Id and a vertex index, rather than by
    /// coordinates. Both default to 0, so an unset vertex cannot be told from vertex 0 of stirrup
    /// 0.
    /// </summary>
    public int StirrupId { get; set; }
    public int VertexInx { get; set; }
  }

  /// <summary>
  /// CurvatureBasedMethod (0) is the default method.
  /// </summary>
  public enum SecondOrderEffectMethodEc2
  {
    CurvatureBasedMethod,
    NominalStiffnessMethodA,
    NominalCurvature,
  }

  public partial class SetupValue2Double : SyneLin.OpenModel.Concrete.SetupValue
  {
    /// <summary>
    /// Each SetupValue subclass fixes a payload shape through its property types. The names Value1
    /// to Value4 carry no meaning of their own, and this code does not say what each slot holds.
    /// </summary>
    public double Value1 { get; set; }
    public double Value2 { get; set; }
  }

  public partial class SetupValueBool : SyneLin.OpenModel.Concrete.SetupValue
  {
    /// <summary>
    /// Holds a single bool named Value, without an index, like SetupValueDouble and SetupValueInt.
    /// </summary>
    public bool Value { get; set; }
  }

  public partial class SetupValueBool2Double : SyneLin.OpenModel.Concrete.SetupValue
  {
    /// <summary>
    /// In the shapes that start with a bool, the bool is Value1 and the doubles follow it, so the
    /// first double is Value2, not Value1.
    /// </summary>
    public bool Value1 { get; set; }
    public double Value2 { get; set; }
    public double Value3 { get; set; }
  }

  public partial class SetupValueBool3Double : SyneLin.OpenModel.Concrete.SetupValue
  {
    /// <summary>
    /// The widest shape: one bool and three doubles, Value2 to Value4.
    /// </summary>
    public bool Value1 { get; set; }
    public double Value2 { get; set; }
    public double Value3 { get; set; }
    public double Value4 { get; set; }
  }

  public partial class SetupValueBoolDouble : SyneLin.OpenModel.Concrete.SetupValue
  {
    public bool Value1 { get; set; }
    public double Value2 { get; set; }
  }

  public partial class SetupValueDouble : SyneLin.OpenModel.Concrete.SetupValue
  {
    public double Value { get; set; }
  }

  /// <summary>
  /// Every member has an explicit number that matches the number in its name, so reordering members
  /// changes no value. The numbering skips 76, 113 to 120, 150 and 196. Casting one of those ints
  /// gives a value with no name, which Enum.IsDefined rejects and ToString prints as the number.
  /// E0Undefined (0) is the default.
  /// </summary>
  public enum SetupValueEc2
  {
    E0Undefined = 0,
    E1Purpose = 1,
    E2ExposureClass = 2,
    E3PositiveMomentM1 = 3,
    E4PositiveMomentM2 = 4,
    E5PositiveMomentM3 = 5,
    E6PositiveMomentM4 = 6,
    E7NegativeMomentNeg1 = 7,
    E8NegativeMomentNeg2 = 8,
    E9NegativeMomentNeg3 = 9,
    E10NegativeMomentNeg4 = 10,
    E11ShearShear = 11,
    E12ULSULS = 12,
    E13WebSpacingWebSpacing = 13,
    E14WebSpacingWx = 14,
    E15WebSpacingWy = 15,
    E16BreakingStrainsBreakingStrains = 16,
    E17BreakingStrainsEpsUk = 17,
    E18BreakingStrainsEpsOt = 18,
    E19FatigueFatigue = 19,
    E20FatigueMinusSignPlus = 20,
    E21FatigueMinusSignMinus = 21,
    E22FatigueMinusSign = 22,
    E23MomentCurvMomentCurv = 23,
    E24DxSectionZ = 24,
    E25DxSectionY = 25,
    E26SectionCharSectionChar = 26,
    E27SCharSStressLim = 27,
    E28SCharSCrack = 28,
    E29SCharSCrackWmax = 29,
    E30SCharSDeformation = 30,
    E31SCharSRheolDef = 31,
    E32BendingMinusLimit = 32,
    E33MaximumM = 33,
    E34MinimumM = 34,
    E35LocNLocN = 35,
    E36LocNEpsTot = 36,
    E37LocNEpsElast = 37,
    E38LocNEpsCr = 38,
    E39LocNFi = 39,
    E40LocNFinf = 40,
    E41LocNPsi = 41,
    E42LocNWp = 42,
    E43LocNWk = 43,
    E44LocNWg = 44,
    E45LocNWt = 45,
    E46LocNT = 46,
    E47LocNTt = 47,
    E48LocNSs = 48,
    E49LocNTavs = 49,
    E50TowardsDown = 50,
    E51TowardsUp = 51,
    E52TowardsRight = 52,
    E53TowardsLeft = 53,
    E54SuppliedValue = 54,
    E55Calculated = 55,
    E56Auto = 56,
    E57NominalStructuresLifetime = 57,
    E58MinimumStructuresLifetime = 58,
    E59DesignServiceLife = 59,
    E60HighestClassOfPouring = 60,
    E61ManufactoryExecutionNoQualityControl = 61,
    E62ManufactoryExecutionWithQualityControl = 62,
    E63SchradSCharSCrack = 63,
    E64Adj1OverlyingItems = 64,
    E65AdjItemsOverlying = 65,
    E66Adj2AdjItemsTails = 66,
    E67Adj2AdjTail = 67,
    E68TransformShear = 68,
    E69ULSCrCrack = 69,
    E70ReductionEps = 70,
    E71ReductionSigma = 71,
    E72Circular = 72,
    E73Rectangle = 73,
    E74Rebar = 74,
    E75Tendon = 75,
    E77User = 77,
    E78Elastic = 78,
    E79ElastoPlastic = 79,
    E80DbGosslForm = 80,
    E81DbGosslPstrF = 81,
    E82Rectangular = 82,
    E83ParabolaRec = 83,
    E84Triangle = 84,
    E85MirroredTriangle = 85,
    E86BezierCurveSec = 86,
    E87BilinearLaw = 87,
    E88TrilinearLaw = 88,
    E89GeneralBezier = 89,
    E90StressStrain = 90,
    E91Data = 91,
    E92EpsCBellow = 92,
    E93EpsCAbove = 93,
    E94SigmaCBellow = 94,
    E95SigmaCAbove = 95,
    E96BreakingStrainEpsCu = 96,
    E97UltimStResEpsUc = 97,
    E98RectangularBlockD = 98,
    E99RecBllockDefBexB = 99,
    E100ParabolaRecDefault = 100,
    E101ParabolaRecDefBExB = 101,
    E102TriangleRecDefault = 102,
    E103TriangleRecDefbExb = 103,
    E104BezierCurveCheck = 104,
    E105BezierCurveCorrection = 105,
    E106TrilinearCapablility = 106,
    E107TrilinearDeformationDiagram = 107,
    E108WithoutPlateau = 108,
    E109WithPlateau = 109,
    E110GeneralBezierCheck = 110,
    E111GeneralBezierCorrection = 111,
    E112GeneralBezierScExist = 112,
    E121StressStrain = 121,
    E122Data = 122,
    E123Elastic = 123,
    E124ForceF = 124,
    E125LinearLawForceF = 125,
    E126BilinearmLaw = 126,
    E127TrilinearLawForceF = 127,
    E128GeneralForceF = 128,
    E129ForceFData = 129,
    E130UltimateStrainEpsUs = 130,
    E131StrainAtMaximumForceTenEpsUt = 131,
    E132StrainAtMaximumForceCompEpsUt = 132,
    E133LoadCarryingCapacityEpsUmGoal = 133,
    E134LoadCarryingCapacityEpsUtGoal = 134,
    E135ReductionFactorRedFactor = 135,
    E136TensionReductionFactorRedFacT = 136,
    E137CompRedFactorRedFacC = 137,
    E138ForcesReductionFactor = 138,
    E139StressReductionFactor = 139,
    E140CompDesignLoad = 140,
    E141TensDesignLoad = 141,
    E142ConcBoundDepth = 142,
    E143BondInAccordanceEC2 = 143,
    E144UserSpacing = 144,
    E145UserBondLength = 145,
    E146BaseFactorBoundingCondition = 146,
    E147VerticalBarsSpacing = 147,
    E148UserConcBoundDepth = 148,
    E149StandbyIn45CrossSection = 149,
    E151UserSpacing = 151,
    E152UserBondLength = 152,
    E153BaseFactorBondingCondition = 153,
    E154VerticalBarsSpacing = 154,
    E155UserConcBondDepth = 155,
    E156StandbyIn45CrossSection = 156,
    E157NoBondAsFloor = 157,
    E158NoReduceByLoad = 158,
    E159TransitionRegionGetBond = 159,
    E160determinedFroAlignment = 160,
    E161determinedByUser = 161,
    E162determinToCrossSection = 162,
    E163nDMinBarDiameter = 163,
    E164xiValue = 164,
    E165TransferLength = 165,
    E166PIn2Leff = 166,
    E167PIn4LBd = 167,
    E168NoTorsion = 168,
    E169InBoldWeb = 169,
    E170InSide = 170,
    E171TorPandTPlusV = 171,
    E172Ultimate = 172,
    E173NotDefined = 173,
    E174Angle = 174,
    E175ExtremeStress = 175,
    E176BondLength = 176,
    E177TransitionLength = 177,
    E178Truss = 178,
    E179ReducedTruss = 179,
    E180WithoutCrackedCrossSection = 180,
    E181Wfc2002 = 181,
    E182Auto = 182,
    E183Line = 183,
    E184PointTriang0Linear = 184,
    E185PointTriang0Both = 185,
    E186PointTriang0r = 186,
    E187PointRectang0Linear = 187,
    E188PointRectang0Both = 188,
    E189PointRectang0r = 189,
    E190PointSpaceInterVind0Is0 = 190,
    E191PointSpaceMainReb0Is0 = 191,
    E192PointSpaceInterVind0Is1394 = 192,
    E193PointSpaceMainReb0Is1394 = 193,
    E194PointSpaceCrackWidth0Is0 = 194,
    E195PointSpaceDeflect0Is0 = 195,
    E197IndepenPartial = 197,
    E198Within2Dg = 198,
    E199OverpartAsRebar = 199,
    E200NoReducteAct = 200,
    E201YesReduceBarLow = 201,
    E202NoBar = 202,
    E203BarWillInterruptFramework = 203,
    E204RadiusChoice = 204,
    E205Auto = 205,
    E206FlanderUser = 206,
    E207YouKnowWhy = 207,
    E208UserUserWeb = 208,
    E209Preview = 209,
  }

  public partial class SetupValueInt : SyneLin.OpenModel.Concrete.SetupValue
  {
    /// <summary>
    /// SetupValueInt holds one int; an Id that expects a double would need SetupValueDouble
    /// instead, since the value types do not convert here.
    /// </summary>
    public int Value { get; set; }
  }

  public partial class SetupValueTableW : SyneLin.OpenModel.Concrete.SetupValue
  {
    /// <summary>
    /// TableValues holds further SetupValue entries, so a table can nest any setup value subclass,
    /// including another SetupValueTableW. The initializer gives each instance an empty list.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.SetupValue> TableValues { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.SetupValue>();
    /// <summary>
    /// Nested in SetupValueTableW and numbered from TableColWmax = 0 to TableColRhoPRed = 7 in
    /// declaration order.
    /// </summary>
    public enum TableColumnIndex
    {
      TableColWmax,
      TableColWmaxU,
      TableColWmaxMinus,
      TableColXMinusU,
      TableColTMinus,
      TableColKmax,
      TableColRhoP,
      TableColRhoPRed,
    }

  }

  public partial class ShearCssData
  {
    /// <summary>
    /// Bw and D each have a User flag beside them (UserBw, UserD), while Z has none. The doubles
    /// are stored whatever the flags read.
    /// </summary>
    public double Bw { get; set; }
    public double D { get; set; }
    public bool UserBw { get; set; }
    public bool UserD { get; set; }
    public double Z { get; set; }
  }

  /// <summary>
  /// Free (0) is the default. Hinge and Pinned are separate values, 1 and 3, so a test for one does
  /// not match the other.
  /// </summary>
  public enum SupportType
  {
    Free,
    Hinge,
    Fixed,
    Pinned,
  }

  public partial class TimeAxis
  {
    /// <summary>
    /// Times starts empty. Nothing here sorts it or rejects repeated Time values, so a reader that
    /// needs time order must sort it.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.TimePoint> Times { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.TimePoint>();
    /// <summary>
    /// CreepTime is a double defaulting to 0, separate from the Time values in the list.
    /// </summary>
    public double CreepTime { get; set; }
  }

  public partial class TimePoint
  {
    /// <summary>
    /// Each TimePoint is a flat record. Stage, Prestressing, LastConstructionStage,
    /// AllowCheckInAgeLess3Days and Fix2DRotation are independent bools, so nothing here stops two
    /// points from both being marked LastConstructionStage.
    /// </summary>
    public string Name { get; set; }
    public double Time { get; set; }
    public string Description { get; set; }
    public bool Stage { get; set; }
    public double Age { get; set; }
    public bool Prestressing { get; set; }
    public bool LastConstructionStage { get; set; }
    public bool AllowCheckInAgeLess3Days { get; set; }
    public bool Fix2DRotation { get; set; }
  }

  public partial class TorsionCssData
  {
    /// <summary>
    /// StirrupMaterial is a ReferenceElement that stays null until set; the five doubles default to
    /// 0. The Ak and Uk here are inputs, separate from the result properties of the same names on
    /// ConcreteULSCheckResultTorsionEc2.
    /// </summary>
    public SyneLin.OpenModel.ReferenceElement StirrupMaterial { get; set; }
    public double Ak { get; set; }
    public double StirrupDiameter { get; set; }
    public double StirrupDistance { get; set; }
    public double Teff { get; set; }
    public double Uk { get; set; }
  }

  /// <summary>
  /// None (0) is the default torsion method.
  /// </summary>
  public enum TorsionMethod
  {
    None,
    PrideZa,
    Ec2Approach1,
    Ec2Approach2,
  }

  /// <summary>
  /// BothDirectionBendingModelCom (0) is the default; SimpleSpanX and SimpleSpanY are 3 and 4.
  /// </summary>
  public enum TwoWaySlabType
  {
    BothDirectionBendingModelCom,
    BothDirectionBendingModelCod,
    BothDirectionBendingModelBox,
    SimpleSpanX,
    SimpleSpanY,
  }

  /// <summary>
  /// L is 0 and the default, and None is 10, so an unset scheme reads L, not None.
  /// </summary>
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
    ConstLoad,
  }

  /// <summary>
  /// UserLimits is 0, so an unset TypeOfCalculation reads UserLimits; SimplifiedLongterm is 4.
  /// </summary>
  public enum TypeOfCalculationDeflection
  {
    UserLimits,
    SpanL600,
    SpanL400,
    SpanL250,
    SimplifiedLongterm,
  }

  /// <summary>
  /// Cantilever (0) is the default for both beam supports.
  /// </summary>
  public enum TypeOfSupportConditions
  {
    Cantilever,
    IntermediateSupport,
    AlwaysHinged,
    Continuous,
    FreeEnd,
  }

  /// <summary>
  /// User sits at a different position in each c choice: it is 1 here and 2 in ValueTypec0. Casting
  /// a ValueTypec0.User to ValueTypec by number therefore gives Zero, not User.
  /// </summary>
  public enum ValueTypec
  {
    Expression2x2,
    User,
    Zero,
    Auto,
  }

  /// <summary>
  /// ExpressionH (0) is the default, and Zero is 3 here but 2 in ValueTypec.
  /// </summary>
  public enum ValueTypec0
  {
    ExpressionH,
    ExpressionH2,
    User,
    Zero,
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValue2Double))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueBool))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueBool2Double))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueBool3Double))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueBoolDouble))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueDouble))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueInt))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.SetupValueTableW))]
  public abstract partial class SetupValue
  {
  }

}

namespace SyneLin.OpenModel.Concrete.CheckResult
{
  /// <summary>
  /// Positive is 0 and the default Check of a result. Members are numbered 0 to 42 in declaration
  /// order, and the digits in their names are not their values: Rtz71 is 11.
  /// </summary>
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

  public partial class CheckDetailingValue
  {
    /// <summary>
    /// Value, LimitValue and Ratio are stored as given, and Check is a separate bool. Nothing here
    /// derives Ratio or Check from the two values, so a writer must fill all four.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.DetailingType DetailingType { get; set; }
    public bool Check { get; set; }
    public double Value { get; set; }
    public double LimitValue { get; set; }
    public double Ratio { get; set; }
  }

  /// <summary>
  /// NotIdentified (0) is the default, so every Result field reads NotIdentified until set; Success
  /// is 1 and Failed is 2.
  /// </summary>
  public enum CheckResult
  {
    NotIdentified,
    Success,
    Failed,
    LimitFailed,
    LimitSuccess,
    Inactive,
    Ignored,
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteFatiguePoint))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ReinforcementFatiguePoint))]
  public partial class CheckResultPoint
  {
    /// <summary>
    /// Point2D is a System.Windows.Point, which is a struct, so it is never null and reads (0,0)
    /// when unset. Using it ties this type to WPF's WindowsBase assembly.
    /// </summary>
    public System.Windows.Point Point2D { get; set; }
    /// <summary>
    /// Result, CheckValue and LimitCheckValue are stored side by side, and nothing here computes
    /// Result from the two values.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult Result { get; set; }
    public double CheckValue { get; set; }
    /// <summary>
    /// The strain and stress fields come as pairs (total, Add, Ini and Lim), all defaulting to 0.
    /// PointIndex is an int that also defaults to 0, so an unset point cannot be told from the
    /// point at index 0.
    /// </summary>
    public double Strain { get; set; }
    public double Stress { get; set; }
    public double AddStrain { get; set; }
    public double AddStress { get; set; }
    public double IniStrain { get; set; }
    public double IniStress { get; set; }
    public double LimStrain { get; set; }
    public double LimStress { get; set; }
    public int PointIndex { get; set; }
    public double LimitCheckValue { get; set; }
  }

  public partial class CheckResultPointConcrete : SyneLin.OpenModel.Concrete.CheckResult.CheckResultPoint
  {
    /// <summary>
    /// Concrete points add Epsc and Epsci and an increment pair to the inherited strain and stress
    /// pairs.
    /// </summary>
    public double Epsc { get; set; }
    public double Epsci { get; set; }
    public double IncrementStrain { get; set; }
    public double IncrementStress { get; set; }
  }

  public partial class CheckResultPointReinforcement : SyneLin.OpenModel.Concrete.CheckResult.CheckResultPoint
  {
    /// <summary>
    /// Reinforcement and tendon points each declare IniStressConcrete, DeltaSigma, DeltaStrain, the
    /// increment pair and Cover instead of sharing a base, so a change to these members in one
    /// class does not reach the other.
    /// </summary>
    public double IniStressConcrete { get; set; }
    public double DeltaSigma { get; set; }
    public double DeltaStrain { get; set; }
    public double IncrementStrain { get; set; }
    public double IncrementStress { get; set; }
    public double Cover { get; set; }
  }

  public partial class CheckResultPointTendon : SyneLin.OpenModel.Concrete.CheckResult.CheckResultPoint
  {
    /// <summary>
    /// Tendon points add DistDecomp with its limit LimDistDecomp, and three concrete strains.
    /// EpscTot is stored as given; it is not summed from EpscIni and EpscAdd here.
    /// </summary>
    public double DistDecomp { get; set; }
    public double LimDistDecomp { get; set; }
    public double IniStressConcrete { get; set; }
    public double DeltaSigma { get; set; }
    public double DeltaStrain { get; set; }
    public double IncrementStrain { get; set; }
    public double IncrementStress { get; set; }
    public double Cover { get; set; }
    public double EpscIni { get; set; }
    public double EpscAdd { get; set; }
    public double EpscTot { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckDetailingEc2))]
  public partial class ConcreteCheckDetailing : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    /// <summary>
    /// Values starts empty. Each entry is one detailing item, and the list can hold several entries
    /// with the same DetailingType.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckDetailingValue> Values { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckDetailingValue>();
  }

  public partial class ConcreteCheckDetailingEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckDetailing
  {
    /// <summary>
    /// The three check values are stored apart from the inherited CheckValue. Nothing here takes
    /// the inherited value as their maximum or sets it from them.
    /// </summary>
    public double CheckValueLongReinf { get; set; }
    public double CheckValueShearReinf { get; set; }
    public double CheckValuePrestress { get; set; }
    public double Bw { get; set; }
    public double D { get; set; }
    public double Z { get; set; }
    /// <summary>
    /// The material and section values are plain doubles defaulting to 0 and are carried with the
    /// result as given.
    /// </summary>
    public double Fyk { get; set; }
    public double Fyd { get; set; }
    public double Fck { get; set; }
    public double Fctm { get; set; }
    public double Fcd { get; set; }
    public double Ac { get; set; }
    public double Act { get; set; }
  }

  public partial class ConcreteCheckPlaneDeformation
  {
    /// <summary>
    /// Three doubles defaulting to 0. Because the class is a reference type, a result that never
    /// received a plane holds null rather than a zero plane.
    /// </summary>
    public double EpsX { get; set; }
    public double EpsY { get; set; }
    public double EpsZ { get; set; }
  }

  public partial class ConcreteCheckResult
  {
    /// <summary>
    /// A ConcreteCheckResult groups results under one ResultType. Nothing here checks that the
    /// runtime types of the entries match that type, so a group marked UltimateShear can hold a
    /// torsion entry.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResultType ResultType { get; set; }
    /// <summary>
    /// The XmlInclude list on ConcreteCheckResultBase lets XmlSerializer write each kind of result
    /// through this base-typed list. The Ec2 subclasses are named by XmlInclude attributes on their
    /// own direct bases.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase> CheckResults { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase>();
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckDetailing))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckStateOfCrossSection))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultBrittleFailure))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultCrackWidth))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultStiffness))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultStressLimitation))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultDiagramCapacity))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultFatigue))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultInteraction))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultResponse))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultShear))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultTorsion))]
  public partial class ConcreteCheckResultBase
  {
    /// <summary>
    /// Every check result shares these members. On a new instance InternalForces is null,
    /// NonConformities is empty, Result reads NotIdentified, Check reads Positive and CombiType
    /// reads Ultimate.
    /// </summary>
    public SyneLin.OpenModel.Result.ResultOfInternalForces InternalForces { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Message.NonConformity> NonConformities { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Message.NonConformity>();
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult Result { get; set; }
    /// <summary>
    /// CheckValue and LimitCheckValue are stored doubles, and Result is not computed from them
    /// here.
    /// </summary>
    public double CheckValue { get; set; }
    public double LimitCheckValue { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CalculationType Check { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CombinationType CombiType { get; set; }
  }

  public partial class ConcreteCheckResultOverall
  {
    /// <summary>
    /// Checks starts empty. Nothing keeps one item per CheckResultType, so the list can hold
    /// several items of the same type.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultOverallItem> Checks { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultOverallItem>();
  }

  public partial class ConcreteCheckResultOverallItem
  {
    public double CheckValue { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult Result { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResultType ResultType { get; set; }
  }

  public partial class ConcreteCheckResults
  {
    /// <summary>
    /// ConcreteCheckResults has two levels: Overall holds summary items, and CheckResults holds the
    /// detailed groups. Overall is null until set, while CheckResults starts empty. Nothing here
    /// derives Overall from CheckResults, so updating one leaves the other unchanged.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultOverall Overall { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResult> CheckResults { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResult>();
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckStateOfCrossSectionEC2))]
  public partial class ConcreteCheckStateOfCrossSection : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    /// <summary>
    /// The three point lists start empty; PlaneDeformation and the three later planes are null
    /// until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneDeformation { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete> Concrete { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement> Reinforcements { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon> Tendons { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon>();
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fr { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneUncracked { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneCracked { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneCrackResistance { get; set; }
    /// <summary>
    /// StateOfSection reads Uncracked (0) until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.StateOfCrackCrossSection StateOfSection { get; set; }
    public double Depth { get; set; }
    public double X { get; set; }
  }

  public partial class ConcreteCheckStateOfCrossSectionEC2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckStateOfCrossSection
  {
  }

  public partial class ConcreteFatiguePoint : SyneLin.OpenModel.Concrete.CheckResult.CheckResultPoint
  {
    /// <summary>
    /// A fatigue point records a FatigueMethod, which reads NotIdentified (0) until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.FatigueMethod Method { get; set; }
    /// <summary>
    /// The paired Max and Min fields are stored separately, and Requ is not computed from them
    /// here.
    /// </summary>
    public double SigmacdMinEqu { get; set; }
    public double SigmacdMaxEqu { get; set; }
    public double EcdMaxEqu { get; set; }
    public double EcdMinEqu { get; set; }
    public double Requ { get; set; }
    public double Fcdfat { get; set; }
    public double SigmacMax { get; set; }
    public double SigmacMin { get; set; }
    public double Fck { get; set; }
    public double Exponent { get; set; }
    public double LambdaC0 { get; set; }
  }

  public partial class ConcreteResultCreep : SyneLin.OpenModel.Concrete.CheckResult.ConcreteResultCreepAndShrinkageOneTimeInterval
  {
    /// <summary>
    /// Creep and shrinkage results share the inputs held by their common base, and each adds one
    /// coefficient.
    /// </summary>
    public double CreepCoefficient { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteResultCreep))]
  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteResultShrinkage))]
  public partial class ConcreteResultCreepAndShrinkageOneTimeInterval
  {
    /// <summary>
    /// The base holds inputs shared by creep and shrinkage, all defaulting to 0 or false. Its
    /// XmlInclude attributes name both subclasses, so either can be written through a base-typed
    /// reference.
    /// </summary>
    public double Automatic { get; set; }
    public double T { get; set; }
    public double T0 { get; set; }
    public double Ts { get; set; }
    public double Rh { get; set; }
    public bool UseGammalt { get; set; }
    public double Ac { get; set; }
    public double H0 { get; set; }
  }

  public partial class ConcreteResultShrinkage : SyneLin.OpenModel.Concrete.CheckResult.ConcreteResultCreepAndShrinkageOneTimeInterval
  {
    /// <summary>
    /// Like CreepCoefficient on the creep result, this is the only member the subclass adds.
    /// </summary>
    public double ShrinkageCoefficient { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultBrittleFailureEc2))]
  public partial class ConcreteSLSCheckResultBrittleFailure : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    /// <summary>
    /// The five force sets are separate references, all null until set. CalculationResult reads
    /// None (0) until set.
    /// </summary>
    public SyneLin.OpenModel.Result.ResultOfInternalForces OriginalPrestressForce { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces ReducedPrestressForce { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces ForcesWithReducedPrestress { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces UltimiteForcesWithReducedPrestress { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces CrackingForces { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ResultReducedPrestress CalculationResult { get; set; }
    /// <summary>
    /// Each of these is stored as given. For example, an OriginalPrestressArea of 1000 and a
    /// PrestressReductionFactor of 0.8 leave ReducedPrestressArea at 0 unless a writer sets it to
    /// 800.
    /// </summary>
    public double OriginalPrestressArea { get; set; }
    public double PrestressReductionFactor { get; set; }
    public double ReducedPrestressArea { get; set; }
    public double Fctm { get; set; }
    public double SigmaCt { get; set; }
    public double Z { get; set; }
    /// <summary>
    /// Asmin, Asinp and Asreq are stored together with Fyk, and nothing here compares them.
    /// </summary>
    public double Asmin { get; set; }
    public double Asinp { get; set; }
    public double Asreq { get; set; }
    public double Fyk { get; set; }
  }

  public partial class ConcreteSLSCheckResultBrittleFailureEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultBrittleFailure
  {
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultCrackWidthEc2))]
  public partial class ConcreteSLSCheckResultCrackWidth : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    /// <summary>
    /// The crack-width result declares its own plane and three point lists instead of inheriting
    /// them from the response or stress-limitation results. Each list starts empty.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneDeformation { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete> Concrete { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement> Reinforcements { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon> Tendons { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon>();
  }

  public partial class ConcreteSLSCheckResultCrackWidthEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultCrackWidth
  {
    /// <summary>
    /// TypeCheck is an enum whose first member, not NotIdentified, is the default.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.TypeSLSCrackWidthCheck TypeCheck { get; set; }
    /// <summary>
    /// CreepCoefficient holds a whole ConcreteResultCreep object, not a double; the number itself
    /// is that object's CreepCoefficient property.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteResultCreep CreepCoefficient { get; set; }
    /// <summary>
    /// Dir is a System.Windows.Vector struct, so it reads (0,0) when unset and is never null.
    /// </summary>
    public System.Windows.Vector Dir { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fp { get; set; }
    /// <summary>
    /// W, Wlim, Dist and DistLim are nullable, so an unset value stays null rather than 0, and
    /// readers can tell a missing value from a zero. The other doubles in this class are not
    /// nullable and read 0.
    /// </summary>
    public double? W { get; set; }
    public double? Wlim { get; set; }
    public double? Dist { get; set; }
    public double? DistLim { get; set; }
    /// <summary>
    /// DeltaSigma and LimDeltaSigma are stored as a pair and not compared here.
    /// </summary>
    public double DeltaSigma { get; set; }
    public double LimDeltaSigma { get; set; }
    public double N { get; set; }
    public double My { get; set; }
    public double Mz { get; set; }
    public double D { get; set; }
    public double Xu { get; set; }
    public double Aceff { get; set; }
    public double Ap { get; set; }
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
    public double RopEff { get; set; }
    public double RosEff { get; set; }
    public double RoTot { get; set; }
    public double Kt { get; set; }
    /// <summary>
    /// All three strains are stored as given. For example, an Epssm of 0.0012 and an Epscm of
    /// 0.0002 leave EpssmMinusEpscm at 0 unless a writer sets it to 0.001.
    /// </summary>
    public double Epssm { get; set; }
    public double Epscm { get; set; }
    public double EpssmMinusEpscm { get; set; }
    public double SrMax { get; set; }
    public double As { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultStiffnessEc2))]
  public partial class ConcreteSLSCheckResultStiffness : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    public SyneLin.OpenModel.Concrete.CheckResult.SectionStiffnesses LinearStiffness { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.SectionStiffnesses Stiffness { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.SectionStiffnesses StiffnessI { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.SectionStiffnesses StiffnessII { get; set; }
    public SyneLin.OpenModel.Geometry2D.SectionCharacteristics CharacteristicsI { get; set; }
    public SyneLin.OpenModel.Geometry2D.SectionCharacteristics CharacteristicsII { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fr { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ShrinkageState Shrinkage { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ShrinkageState ShrinkageI { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ShrinkageState ShrinkageII { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation Plane { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneI { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneII { get; set; }
    public double As { get; set; }
    public double Asc { get; set; }
    public double Ast { get; set; }
    /// <summary>
    /// SigmaSs, SigmaSr, Zeta and Beta are stored doubles defaulting to 0, and none is derived from
    /// another here.
    /// </summary>
    public double SigmaSs { get; set; }
    public double SigmaSr { get; set; }
    public double Zeta { get; set; }
    public double Beta { get; set; }
  }

  public partial class ConcreteSLSCheckResultStiffnessEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultStiffness
  {
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultStressLimitationEc2))]
  public partial class ConcreteSLSCheckResultStressLimitation : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
  }

  public partial class ConcreteSLSCheckResultStressLimitationEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteSLSCheckResultStressLimitation
  {
    /// <summary>
    /// The Ec2 subclass holds the plane and point lists because its base adds nothing to
    /// ConcreteCheckResultBase. Code that holds the base type needs a cast to reach them.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneDeformation { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete> Concrete { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement> Reinforcements { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon> Tendons { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon>();
    /// <summary>
    /// TypeCheck reads StrassInConcrete (0) until set. Stress and LimitStress are stored beside the
    /// inherited CheckValue and LimitCheckValue, with no link between them here.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.TypeSLSLimitStressCheck TypeCheck { get; set; }
    public double Stress { get; set; }
    public double LimitStress { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultDiagramCapacityEc2))]
  public partial class ConcreteULSCheckResultDiagramCapacity : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fu { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fu1 { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fu2 { get; set; }
    /// <summary>
    /// CheckMethod is typed CheckResult.IntDiagCheckMethod, whose default is Idea (0), not the enum
    /// of the same name in namespace Concrete.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.IntDiagCheckMethod CheckMethod { get; set; }
  }

  public partial class ConcreteULSCheckResultDiagramCapacityEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultDiagramCapacity
  {
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultFatigueEc2))]
  public partial class ConcreteULSCheckResultFatigue : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
  }

  public partial class ConcreteULSCheckResultFatigueEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultFatigue
  {
    /// <summary>
    /// DecissionMethod reads NotIdentified until set. Each dedicated slot below is a
    /// ConcreteFatiguePoint, a ReinforcementFatiguePoint or a ResShearFatigue_6_8_7_4, and any slot
    /// that is never set stays null.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.FatigueMethod DecissionMethod { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces InternalForceMax { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces InternalForceMin { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteFatiguePoint ConcreteUnderCompression_6_8_7_1 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteFatiguePoint ConcreteUnderCompression_NN_3_2 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteFatiguePoint ConcreteUnderCompression_6_8_7_2 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteFatiguePoint ConcreteUnderCompression_6_8_7_101 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ReinforcementFatiguePoint NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ReinforcementFatiguePoint PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ReinforcementFatiguePoint ShearFatigue_6_8_5_3 { get; set; }
    /// <summary>
    /// ShearFatigue_6_8_4 holds a ResShearFatigue_6_8_7_4; the property name and the type name
    /// differ, so tracing this result means searching for both.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ResShearFatigue_6_8_7_4 ShearFatigue_6_8_4 { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteFatiguePoint ShearFatigue_6_8_2 { get; set; }
    /// <summary>
    /// Bridge reads NotIdentified (0) until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.TypeOfBridgeEc2 Bridge { get; set; }
    /// <summary>
    /// The Lambda values are stored separately; LambdaS and LambdaC are not computed from their
    /// numbered parts here.
    /// </summary>
    public double Factor { get; set; }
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

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultInteractionEc2))]
  public partial class ConcreteULSCheckResultInteraction : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
  }

  public partial class ConcreteULSCheckResultInteractionEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultInteraction
  {
    /// <summary>
    /// The interaction result carries whole Ec2 shear, torsion and response results as sub-objects,
    /// each null until set. ResultConcrete, ResultFstw and ResultFstl are its own verdicts and read
    /// NotIdentified until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultShearEc2 Shear { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultTorsionEc2 Torsion { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultResponseEc2 Response { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult ResultConcrete { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult ResultFstw { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult ResultFstl { get; set; }
    /// <summary>
    /// Ved, Ned, Medy, Medz and Ted are doubles of their own; they are not read from the inherited
    /// InternalForces.
    /// </summary>
    public double Ved { get; set; }
    public double Ned { get; set; }
    public double Medy { get; set; }
    public double Medz { get; set; }
    public double Ted { get; set; }
    /// <summary>
    /// Each check value here is stored separately from the inherited CheckValue, and nothing sets
    /// the inherited value from them.
    /// </summary>
    public double CheckValueShearAndTorsion { get; set; }
    public double CheckValueShearTorsionAndBending { get; set; }
    public double Condition1 { get; set; }
    public double Condition2 { get; set; }
    public double CheckValueConcrete { get; set; }
    public double Asw { get; set; }
    /// <summary>
    /// Fstw, FstwMax and CheckValueFstw form one group, and Fstl, FstlMax and CheckValueFstl
    /// another. The check value is stored as given: an Fstw of 50 and an FstwMax of 100 leave
    /// CheckValueFstw at 0 unless a writer sets it.
    /// </summary>
    public double Fstw { get; set; }
    public double FstwMax { get; set; }
    public double CheckValueFstw { get; set; }
    public double Asl { get; set; }
    public double Fstl { get; set; }
    public double FstlMax { get; set; }
    public double CheckValueFstl { get; set; }
    public double Fb { get; set; }
    public double Fst { get; set; }
    public double Epss { get; set; }
    public double Epst { get; set; }
    public double InfinityCheckValue { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultResponseEc2))]
  public partial class ConcreteULSCheckResultResponse : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
    /// <summary>
    /// The three point lists start empty, while the plane and the six force sets below are null
    /// until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation PlaneDeformation { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete> Concrete { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointConcrete>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement> Reinforcements { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointReinforcement>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon> Tendons { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.CheckResultPointTendon>();
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fcc { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fct { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Frc { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Frt { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Ftc { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces Ftt { get; set; }
    public double Xu { get; set; }
    public double D { get; set; }
    public double Z { get; set; }
    public double Acc { get; set; }
    public double Act { get; set; }
    public double Arc { get; set; }
    public double Art { get; set; }
    public double Atc { get; set; }
    public double Att { get; set; }
  }

  public partial class ConcreteULSCheckResultResponseEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultResponse
  {
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultShearEc2))]
  public partial class ConcreteULSCheckResultShear : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
  }

  public partial class ConcreteULSCheckResultShearEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultShear
  {
    /// <summary>
    /// Method and MethodVrdc are separate ShearMethod values, each reading
    /// NoShearWithNoReinforcement (0) until set.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.ShearMethod Method { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ShearMethod MethodVrdc { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckPlaneDeformation Plane { get; set; }
    /// <summary>
    /// Pointcc and Pointrt are System.Windows.Point structs, so they read (0,0) when unset and are
    /// never null.
    /// </summary>
    public System.Windows.Point Pointcc { get; set; }
    public System.Windows.Point Pointrt { get; set; }
    /// <summary>
    /// DType, ZType and BwType each hold a DeterminationType that reads None (0) until set. Nothing
    /// here changes the matching doubles when these change.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.DeterminationType DType { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.DeterminationType ZType { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.DeterminationType BwType { get; set; }
    /// <summary>
    /// Fdred is null until set. Reduction, VedNotreduced and Ved are stored separately, so Ved is
    /// not recomputed from VedNotreduced and Reduction here.
    /// </summary>
    public SyneLin.OpenModel.Result.ResultOfInternalForces Fdred { get; set; }
    public double Reduction { get; set; }
    public double VedNotreduced { get; set; }
    public double Ved { get; set; }
    /// <summary>
    /// Vrdc, Vrdr, Vrdmax, Vrds and Vrd are each stored as given; Vrd is not taken here as the
    /// least of the others.
    /// </summary>
    public double Vrdc { get; set; }
    public double Vrdr { get; set; }
    public double Vrdmax { get; set; }
    public double Vrds { get; set; }
    public double Vrd { get; set; }
    public double Alpha { get; set; }
    public double Theta { get; set; }
    public double Asl { get; set; }
    public double Asw { get; set; }
    public double Fywd { get; set; }
    public double Bw { get; set; }
    public double D { get; set; }
    public double Z { get; set; }
    public double Fs { get; set; }
    public double Nc { get; set; }
    public double Alphacw { get; set; }
    public double Crdc { get; set; }
    public double K { get; set; }
    public double K1 { get; set; }
    public double Rhol { get; set; }
    public double Sigmacp { get; set; }
    public double Vmin { get; set; }
    public double Ni { get; set; }
    public double Ni1 { get; set; }
    public double Iy { get; set; }
    public double Sy { get; set; }
    public double Alphal { get; set; }
    public double Ac { get; set; }
    public double Fcvd { get; set; }
    public double Kp { get; set; }
    public double Fctd { get; set; }
    public double SigmacLim { get; set; }
    public double Sigmawd { get; set; }
    public double Sigmac { get; set; }
    public double InfinityCheckValue { get; set; }
    public double Vcd { get; set; }
    public double Vtd { get; set; }
    public double Fc { get; set; }
    public double Ft { get; set; }
    public double AlphaFc { get; set; }
    public double AlphaFt { get; set; }
    public double BwPoint { get; set; }
    public double ReductionFyd { get; set; }
    /// <summary>
    /// Asws/Aswb, Ncs/Ncb and Vrdss/Vrdsb are stored side by side, and no sum of the pairs is kept
    /// here.
    /// </summary>
    public double Asws { get; set; }
    public double Aswb { get; set; }
    public double Ncs { get; set; }
    public double Ncb { get; set; }
    public double Vrdss { get; set; }
    public double Vrdsb { get; set; }
    public double C { get; set; }
    public double Nb { get; set; }
    public double Alphab { get; set; }
  }

  [System.Xml.Serialization.XmlInclude(typeof(SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultTorsionEc2))]
  public partial class ConcreteULSCheckResultTorsion : SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResultBase
  {
  }

  public partial class ConcreteULSCheckResultTorsionEc2 : SyneLin.OpenModel.Concrete.CheckResult.ConcreteULSCheckResultTorsion
  {
    /// <summary>
    /// The torsion result is a separate class from the shear result. Trdc, Trdmax, Trds and Trd are
    /// stored as given, and Trd is not derived from the others here.
    /// </summary>
    public double Fywd { get; set; }
    public double Ft { get; set; }
    public double Ni { get; set; }
    public double Alphacw { get; set; }
    public double Ted { get; set; }
    public double Trdc { get; set; }
    public double Trdmax { get; set; }
    public double Trds { get; set; }
    public double Trd { get; set; }
    public double Ak { get; set; }
    public double Uk { get; set; }
    public double Te { get; set; }
    public double Theta { get; set; }
    public double Asl { get; set; }
    public double Asp { get; set; }
    public double Asw { get; set; }
  }

  /// <summary>
  /// Members are numbered 0 to 23 in declaration order, so an unset DetailingType reads
  /// MinLongReinfPercentage. The digits in the names of the Code members are not their values:
  /// Code8_2_2 is 17.
  /// </summary>
  public enum DetailingType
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
    Code9_2_1_1_3,
    Code9_2_1_1_1,
    Code8_2_2,
    Code9_2_3_4,
    Code9_2_2_5,
    Code9_2_2_6,
    Code9_2_2_8,
    Code8_10_1_3_3,
    Code8_10_1_2_1,
  }

  /// <summary>
  /// None (0) is the default for DType, ZType and BwType.
  /// </summary>
  public enum DeterminationType
  {
    None,
    Auto,
    User,
    Buw,
    Autobuw,
  }

  /// <summary>
  /// Eq_6_20 (0) is the default Equation of a ResShearFatigue_6_8_7_4.
  /// </summary>
  public enum Equation_6_8_7_Shear
  {
    Eq_6_20,
    Eq_6_21,
  }

  /// <summary>
  /// NotIdentified is 0. Each member from ConcreteUnderCompression_6_8_7_1 to ShearFatigue_6_8_2
  /// has a same-named slot in ConcreteULSCheckResultFatigueEc2, while the five
  /// ShearFatigue_6_8_7_101 members have none.
  /// </summary>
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

  /// <summary>
  /// Idea (0) is the default. This enum is a separate type from IntDiagCheckMethod in namespace
  /// Concrete, and the two share no member names.
  /// </summary>
  public enum IntDiagCheckMethod
  {
    Idea,
    Norm,
    Storm,
    Fuji,
    NonCirc,
    NonCirc2,
    Daj,
    Ijs,
  }

  public partial class ReinforcementFatiguePoint : SyneLin.OpenModel.Concrete.CheckResult.CheckResultPoint
  {
    /// <summary>
    /// A reinforcement fatigue point records its FatigueMethod. CalculationValue and
    /// LimitationValue sit beside the inherited CheckValue and LimitCheckValue, with no link
    /// between them here.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.FatigueMethod Method { get; set; }
    public double NDash { get; set; }
    public double DeltaSigmaRsk { get; set; }
    public double DeltaSigmaEqu { get; set; }
    public double DeltaSigmaMax { get; set; }
    public double CalculationValue { get; set; }
    public double LimitationValue { get; set; }
  }

  public partial class ResShearFatigue_6_8_7_4
  {
    /// <summary>
    /// This class derives from neither CheckResultPoint nor ConcreteCheckResultBase, so it carries
    /// its own Result, CheckValue and LimitCheckValue. LeftValue and RightValue are stored as
    /// given.
    /// </summary>
    public SyneLin.OpenModel.Concrete.CheckResult.CheckResult Result { get; set; }
    public SyneLin.OpenModel.Concrete.CheckResult.Equation_6_8_7_Shear Equation { get; set; }
    public double Fck { get; set; }
    public double VEdMax { get; set; }
    public double VEdMin { get; set; }
    public double VRdc { get; set; }
    public double LeftValue { get; set; }
    public double RightValue { get; set; }
    public double CheckValue { get; set; }
    public double LimitCheckValue { get; set; }
  }

  public enum ResultReducedPrestress
  {
    /// <summary>
    /// None (0) is the default CalculationResult.
    /// </summary>
    None,
    ReduceForcesWithPrestress,
    MinAreaConditionRequired,
  }

  public partial class SectionConcreteCheckResult
  {
    /// <summary>
    /// This is the outer level of the result tree. SectionId is an int defaulting to 0, and each
    /// ExtremeResults entry is a ConcreteCheckResults with its own Overall and CheckResults.
    /// Nothing here ties the position of an entry to a particular extreme.
    /// </summary>
    public int SectionId { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResults> ExtremeResults { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.CheckResult.ConcreteCheckResults>();
  }

  public partial class SectionStiffnesses
  {
    /// <summary>
    /// Eleven stiffness values defaulting to 0, none derived from another here.
    /// </summary>
    public double Alfa { get; set; }
    public double EAx { get; set; }
    public double EccX { get; set; }
    public double EccY { get; set; }
    public double EccZ { get; set; }
    public double EIy { get; set; }
    public double EIz { get; set; }
    public double EDyz { get; set; }
    public double GAy { get; set; }
    public double GAz { get; set; }
    public double GIx { get; set; }
  }

  /// <summary>
  /// NoShearWithNoReinforcement (0) is the default for Method and MethodVrdc.
  /// </summary>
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

  public partial class ShrinkageState
  {
    /// <summary>
    /// ShrinkageState holds four doubles defaulting to 0; the stiffness result keeps three of these
    /// objects.
    /// </summary>
    public double S { get; set; }
    public double I { get; set; }
    public double AlfaE { get; set; }
    public double Rsh { get; set; }
  }

  public enum StateOfCrackCrossSection
  {
    /// <summary>
    /// Uncracked (0) is the default, followed by Cracked 1, Failure 2, ErrorNorm 3 and Equilibrium
    /// 4.
    /// </summary>
    Uncracked,
    Cracked,
    Failure,
    ErrorNorm,
    Equilibrium,
  }

  public enum TypeOfBridgeEc2
  {
    /// <summary>
    /// NotIdentified (0) is the default bridge type.
    /// </summary>
    NotIdentified,
    BridgeWithTwoOrMoreBridgeBearings,
    BridgeWithOneBridgeBearing,
    PortalFrameBridge,
  }

  /// <summary>
  /// NotIdentified is 9, not 0, so an unset TypeCheck reads
  /// ConcreteUnderCompressionInCompression_7_1. Decompretion is 10 and CrackWidth is 11.
  /// </summary>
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
    NotIdentified,
    Decompretion,
    CrackWidth,
  }

  /// <summary>
  /// StrassInConcrete (0) is the default TypeCheck of a stress-limitation result; members are
  /// numbered 0 to 10.
  /// </summary>
  public enum TypeSLSLimitStressCheck
  {
    StrassInConcrete,
    StressLimitationConcrete_5_10_NN_2,
    StressLimitationConcrete_5_11_NN_2,
    StressLimitationReducingNN_2_NA_2_1,
    StressLimitationSteelNN_2,
    StressLimitationReducingNN_2_NA_2_2,
    StressLimitationPrestressingSteelNN_2,
    ConcreteReinforcement,
    StressLimits,
    ConcreteComprStress,
    maximum_stress_in_tendons_EN_1992_1_1_7_2_5_NA,
  }

}

namespace SyneLin.OpenModel.Concrete.Load
{
  public partial class CssComponentLoading
  {
    /// <summary>
    /// Groups the loads of one component under an int Id. Each CssComponentTimeLoading pairs a
    /// Loading object with a Time, and nothing here sorts the list by Time or rejects repeated
    /// times.
    /// </summary>
    public int Id { get; set; }
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.CssComponentTimeLoading> Loading { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.CssComponentTimeLoading>();
  }

  public partial class CssComponentTimeLoading
  {
    /// <summary>
    /// Loading is typed OpenObject, so it can hold any OpenObject subclass, and readers must test
    /// its runtime type.
    /// </summary>
    public SyneLin.OpenModel.OpenObject Loading { get; set; }
    public double Time { get; set; }
  }

  public enum CssEffectType
  {
    /// <summary>
    /// ImperfectCompatibility (0) is the default CssEffectType.
    /// </summary>
    ImperfectCompatibility,
    PerfectCompatibility,
    TakenFromCss,
  }

  public partial class PermanentLoading
  {
    /// <summary>
    /// PermanentLoading and PrestressLoading each pair forces with a Time. PermanentForces is null
    /// until set, and Time defaults to 0.
    /// </summary>
    public SyneLin.OpenModel.Result.ResultOfInternalForces PermanentForces { get; set; }
    public double Time { get; set; }
  }

  public enum PrestressInputType
  {
    /// <summary>
    /// StressInputDoesNotProduceUnloading (0) is the default PrestressInputType.
    /// </summary>
    StressInputDoesNotProduceUnloading,
    ShortTermPrestressLosses,
    PrestressingForce,
  }

  public partial class PrestressLoading
  {
    /// <summary>
    /// PrimaryForces and SecondaryForces are two separate references, both null until set; neither
    /// is derived from the other here.
    /// </summary>
    public SyneLin.OpenModel.Result.ResultOfInternalForces PrimaryForces { get; set; }
    public double Time { get; set; }
    public SyneLin.OpenModel.Result.ResultOfInternalForces SecondaryForces { get; set; }
  }

  public partial class StagesLoading
  {
    /// <summary>
    /// The four lists start empty on each new StagesLoading, so callers can fill them with Add
    /// without first creating them. CssEffectType and PrestressInputType read their first members
    /// until set.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.TendonComponentLoading> TendonComponentLoad { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.TendonComponentLoading>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.CssComponentLoading> CssComponentLoad { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.CssComponentLoading>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.PermanentLoading> PermanentLoad { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.PermanentLoading>();
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.PrestressLoading> PrestressLoad { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.PrestressLoading>();
    public SyneLin.OpenModel.Concrete.Load.CssEffectType CssEffectType { get; set; }
    public SyneLin.OpenModel.Concrete.Load.PrestressInputType PrestressInputType { get; set; }
  }

  public partial class TendonComponentLoading
  {
    /// <summary>
    /// Pairs an int Id with one Loading object. Because Loading is typed OpenObject, it can hold a
    /// TendonStressLoading or a TendonLossesLoading, since both derive from OpenObject.
    /// </summary>
    public int Id { get; set; }
    public SyneLin.OpenModel.OpenObject Loading { get; set; }
  }

  public partial class TendonLossesLoading : SyneLin.OpenModel.OpenObject
  {
    /// <summary>
    /// TendonLossesLoading adds only a Time to its base.
    /// </summary>
    public double Time { get; set; }
  }

  public partial class TendonStressLoading : SyneLin.OpenModel.OpenObject
  {
    /// <summary>
    /// Stresses starts empty. Each entry pairs a Stress with a Time, and nothing here sorts the
    /// entries or interpolates between them.
    /// </summary>
    public System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.TendonTimeStressLoading> Stresses { get; set; } = new System.Collections.Generic.List<SyneLin.OpenModel.Concrete.Load.TendonTimeStressLoading>();
  }

  public partial class TendonTimeStressLoading
  {
    public double Stress { get; set; }
    public double Time { get; set; }
  }

}

namespace SyneLin.OpenModel.Geometry2D
{
  public partial class SectionCharacteristics
  {
    /// <summary>
    /// SectionCharacteristics holds 21 doubles, all defaulting to 0. None is computed from the
    /// others here, so a writer must fill each one it needs.
    /// </summary>
    public double A { get; set; }
    public double Sy { get; set; }
    public double Sz { get; set; }
    public double Iy { get; set; }
    public double Iz { get; set; }
    public double Dyz { get; set; }
    public double Cgy { get; set; }
    public double Cgz { get; set; }
    public double Rgy { get; set; }
    public double Rgz { get; set; }
    public double E { get; set; }
    public double Wely { get; set; }
    public double Welz { get; set; }
    public double Wply { get; set; }
    public double Wplz { get; set; }
    public double Iw { get; set; }
    public double It { get; set; }
    public double Y0 { get; set; }
    public double Z0 { get; set; }
    public double Ay { get; set; }
    public double Az { get; set; }
  }

}

namespace SyneLin.OpenModel.Message
{
  public partial class NonConformity
  {
    /// <summary>
    /// NonConformity carries only a Guid and a Severity, while NonConformityIssue adds a
    /// Description. They are separate classes, so one does not convert to the other.
    /// </summary>
    public System.Guid Guid { get; set; }
    public SyneLin.OpenModel.Message.NonConformitySeverity Severity { get; set; }
  }

  public partial class NonConformityIssue
  {
    public System.Guid Guid { get; set; }
    public SyneLin.OpenModel.Message.NonConformitySeverity Severity { get; set; }
    public string Description { get; set; }
  }

  /// <summary>
  /// Severity numbers rise in declaration order, from Information = 0 to CriticalError = 3, so a
  /// numeric test such as severity &gt;= Warning selects Warning, Error and CriticalError. An unset
  /// Severity reads Information.
  /// </summary>
  public enum NonConformitySeverity
  {
    Information,
    Warning,
    Error,
    CriticalError,
  }

}

namespace SyneLin.OpenModel.Result
{
  public partial class ResultOfDeformation : SyneLin.OpenModel.OpenObject
  {
    /// <summary>
    /// Three doubles defaulting to 0. Because the class is a reference type, a missing deformation
    /// result is null rather than zeros.
    /// </summary>
    public double Ux { get; set; }
    public double Fiy { get; set; }
    public double Fiz { get; set; }
  }

}

