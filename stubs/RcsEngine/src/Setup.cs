// Stand-in for the RCS engine's concrete setup to EN 1992 (GALVENO.Services.Setup): the setup values by key, and the
// register of non-conformity issues. Not the real engine.
using System;
using System.Collections.Generic;

namespace GALVENO.Services.Setup
{
  public partial interface ICalculationSetup
  {
    GALVENO.Services.NonConformity.INonConformityProvider NonConformity { get; }
  }
}

namespace GALVENO.Services.Setup.Concrete.Ec2
{
  /// <summary>The concrete setup: a value for each setup key that has been set.</summary>
  public partial class ConcSetupEc2 : ICalculationSetup
  {
    private readonly Dictionary<SetupValue, object> values = new Dictionary<SetupValue, object>();

    public ConcSetupEc2()
    {
      NonConformity = new GALVENO.Services.NonConformity.NonConformityProvider();
    }

    /// <summary>The setup keys; the number in a key's name is its value.</summary>
    public enum SetupValue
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

    public GALVENO.Services.NonConformity.INonConformityProvider NonConformity { get; private set; }

    public IEnumerable<KeyValuePair<SetupValue, object>> Values
    {
      get { return values; }
    }

    public void SetValue(SetupValue key, object value)
    {
      values[key] = value;
    }

    public void Reset()
    {
      values.Clear();
    }

    public bool TryGetValue(SetupValue key, out object value)
    {
      return values.TryGetValue(key, out value);
    }
  }
}

namespace GALVENO.Services.NonConformity
{
  public partial interface INonConformityIssue
  {
    string Description { get; }
    NonConformitySeverity Severity { get; }
  }

  public partial interface INonConformityProvider
  {
    INonConformityIssue GetNonConformityIssue(Guid guid);
  }

  /// <summary>The non-conformity issues the checks can raise, by their code.</summary>
  public partial class NonConformityProvider : INonConformityProvider
  {
    private readonly Dictionary<Guid, INonConformityIssue> issues = new Dictionary<Guid, INonConformityIssue>();

    public void Register(Guid guid, INonConformityIssue issue)
    {
      issues[guid] = issue;
    }

    public INonConformityIssue GetNonConformityIssue(Guid guid)
    {
      INonConformityIssue issue;
      issues.TryGetValue(guid, out issue);
      return issue;
    }
  }
}

namespace GALVENO.Services.NonConformity.Concrete.Ec2
{
  /// <summary>The non-conformity issues of the concrete checks to EN 1992 that the stand-in registers (none: its capacity check raises none).</summary>
  public partial class NonConformitySetupEc2
  {
    private readonly Dictionary<Guid, INonConformityIssue> issues = new Dictionary<Guid, INonConformityIssue>();

    public Dictionary<Guid, INonConformityIssue> GetNonConformityIssues()
    {
      return new Dictionary<Guid, INonConformityIssue>(issues);
    }
  }
}
