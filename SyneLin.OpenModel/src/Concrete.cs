/*
 * Declares the data model that carries concrete checks: check sections with their load extremes,
 * EN 1992 member and section data, the concrete project data and setup, and the OpenModel
 * container that lists every kind of model entity. Data nests downward by reference:
 * OpenModel.ConcreteCheckSection holds CheckSection objects, each section holds
 * CheckSectionExtreme entries, and each extreme holds LoadingULS, LoadingSLS and FatigueLoading
 * objects built from ResultOfInternalForces. The abstract bases carry XmlInclude attributes so
 * XmlSerializer can write and read their subclasses through base-typed properties and lists. Most
 * classes are partial and gain further members in their other partial declarations. Several enums
 * give alias names that share the value of an earlier member.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyneLin.OpenModel.Concrete
{
  using SyneLin.OpenModel.Concrete.Load;

  /// <summary>National annexes; the names by standard body stand for the same annexes as the names by country.</summary>
  public enum NationalAnnexCode
  {
    /// <summary>
    /// Members without initializers are numbered from 0 in declaration order. Default is 0, so an
    /// unset Annex reads Default; Austria is 1, CzechRepublic 2 and Germany 5. Inserting a member
    /// in the middle shifts the number of every member after it.
    /// </summary>
    Default, Austria, CzechRepublic, France, UnitedKingdom, Germany, Netherlands, Norway7, Turkey, Other, NBN, PN, SIG, STN,
    /// <summary>
    /// Each alias is assigned an earlier member, so CSN == CzechRepublic and DIN == Germany compare
    /// true, and a switch can hold only one label from each pair. A new member appended after
    /// Norway without an initializer would take Norway7 + 1, which is 8, the value of Turkey, and
    /// would silently alias it.
    /// </summary>
    CSN = CzechRepublic, DIN = Germany, NEN = Netherlands, NF = France, ONORM = Austria, Norway = Norway7,
  }

  /// <summary>A section of a check member where the concrete checks are made, with its load extremes.</summary>
  [XmlInclude(typeof(StandardCheckSection))]
  [XmlInclude(typeof(StagedCheckSection))]
  public abstract partial class CheckSection : OpenElementId
  {
    /// <summary>
    /// The constructor is protected because the class is abstract. It runs for both subclasses and
    /// gives every new section an empty Extremes list, so callers can add extremes without a null
    /// check. The public setter can still replace the list with null.
    /// </summary>
    protected CheckSection()
    {
      Extremes = new List<CheckSectionExtreme>();
    }

    public string Description { get; set; }
    /// <summary>
    /// CheckMember and ReinfSection are ReferenceElement values rather than object fields of those
    /// types. OpenModel keeps separate CheckMember and ReinforcedCrossSection lists of its own.
    /// </summary>
    public ReferenceElement CheckMember { get; set; }
    public ReferenceElement ReinfSection { get; set; }
    /// <summary>
    /// The list is typed by the abstract CheckSectionExtreme, whose XmlInclude attributes let
    /// standard and staged extremes be stored in it. Nothing here ties the kind of extreme to the
    /// kind of section, so a StandardCheckSection can hold StagedCheckSectionExtreme entries.
    /// </summary>
    public List<CheckSectionExtreme> Extremes { get; set; }
  }

  [OpenModelClass("CI.Concrete.SingleCheckProject.StandardSection,RcsEngine", "GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection,RcsEngine")]
  public partial class StandardCheckSection : CheckSection
  {
  }

  /// <summary>A section checked through its construction stages.</summary>
  [OpenModelClass("CI.Concrete.SingleCheckProject.StagedSection,RcsEngine", "GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection,RcsEngine")]
  public partial class StagedCheckSection : CheckSection
  {
    /// <summary>
    /// Null until set. Once a StagesLoading is created, it starts with empty lists from the
    /// initializers in its other partial declaration.
    /// </summary>
    public StagesLoading StagesLoading { get; set; }
  }

  /// <summary>The internal forces of one extreme of a section, by kind of combination.</summary>
  [XmlInclude(typeof(StandardCheckSectionExtreme))]
  [XmlInclude(typeof(StagedCheckSectionExtreme))]
  public abstract partial class CheckSectionExtreme : OpenObject
  {
    /// <summary>
    /// Each combination slot is a separate reference that stays null until assigned. A null slot is
    /// not the same as one holding zero forces, so readers must check each slot before use.
    /// </summary>
    public LoadingULS Fundamental { get; set; }
    public LoadingULS Accidental { get; set; }
    public LoadingSLS Characteristic { get; set; }
    public LoadingSLS QuasiPermanent { get; set; }
    public LoadingSLS Frequent { get; set; }
    /// <summary>
    /// Both ends of the fatigue range, MaxLoading and MinLoading, are LoadingULS objects.
    /// </summary>
    public FatigueLoading Fatigue { get; set; }
  }

  public partial class StandardCheckSectionExtreme : CheckSectionExtreme
  {
  }

  public partial class StagedCheckSectionExtreme : CheckSectionExtreme
  {
    /// <summary>
    /// Time is a plain double that defaults to 0, so a staged extreme whose Time was never set sits
    /// at 0.
    /// </summary>
    public double Time { get; set; }
  }

  [XmlInclude(typeof(ConcreteMemberDataEc2))]
  public abstract partial class ConcreteMemberData : OpenAttribute
  {
  }

  /// <summary>Concrete data of a check member to EN 1992, attached to the member it references.</summary>
  [OpenModelClass("GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2,RcsEngine")]
  public partial class ConcreteMemberDataEc2 : ConcreteMemberData
  {
  }

  /// <summary>Shear and torsion data of a reinforced section to EN 1992, attached to the section it references.</summary>
  [OpenModelClass("GALVENO.Services.MemberData.Concrete.Ec2.ReinfSectionDataEc2,RcsEngine")]
  public partial class ReinforcedSectionDataEc2 : OpenAttribute
  {
  }

  [XmlInclude(typeof(ProjectDataConcreteEc2))]
  public abstract partial class ProjectDataConcrete : OpenObject
  {
  }

  [OpenModelClass("CI.ProjectData.ProjectDataConcreteEc2,RcsEngine", "CI.ProjectData.ProjectDataConcreteEc2,RcsEngine")]
  public partial class ProjectDataConcreteEc2 : ProjectDataConcrete
  {
  }

  [XmlInclude(typeof(ConcreteSetupEc2))]
  public abstract partial class ConcreteSetup : OpenObject
  {
  }

  /// <summary>The concrete setup to EN 1992 as a list of values by their Id.</summary>
  public partial class ConcreteSetupEc2 : ConcreteSetup
  {
    /// <summary>
    /// SetupValues starts as an empty list, so a new setup has no values, and Annex reads
    /// NationalAnnexCode.Default (0).
    /// </summary>
    public ConcreteSetupEc2()
    {
      SetupValues = new List<SetupValue>();
    }

    public NationalAnnexCode Annex { get; set; }

    /// <summary>
    /// Entries are typed by the abstract SetupValue, so each one is a subclass named in
    /// SetupValue's XmlInclude list. Nothing here stops two entries from sharing an Id or keeps the
    /// list in any order.
    /// </summary>
    public List<SetupValue> SetupValues { get; set; }

    /// <summary>The Ids of the setup values.</summary>
    public enum SetupValueId
    {
      /// <summary>
      /// Numbering is implicit and runs from LimitingStrainCheck = 0 in declaration order:
      /// InterDiagMethod is 2 and AngleOfNeutralAxis is 5. An int stored for one of these members
      /// would refer to a different member if one were inserted or removed above it.
      /// </summary>
      LimitingStrainCheck,
      LimitingStrainCoefficients,
      InterDiagMethod,
      DivisionOfStrain,
      NumberOfPointsInVerticalCut,
      AngleOfNeutralAxis,
      AngleOfCompressionStrut,
      TypeStrengthForCrackingForces,
      MaxTotalDeflection1D,
      MaxAdditionalDeflection1D,
      Beam_CheckMinBarDistances,
      Beam_CheckMaxBarTorsions,
      Beam_CheckMinPercentages,
      Beam_CheckMaxPercentages,
      Beam_CheckMinClearVertSpacings,
      Beam_CheckMinMandelDiameters,
      Beam_CheckMaxLongSpacingDueToShears,
      Beam_CheckMaxTransvSpacingDueToShears,
      Stirrups_CheckMinPercentages,
      Stirrups_CheckMaxPercentages,
      Col_CheckMinPercentages,
      Col_CheckMaxPercentages,
      Col_CheckMinBarDiameters,
      Col_CheckMinNumBars,
      Col_CheckMaxLongSpacings,
      Transverse_CheckMinBarDiameters,
      Slab_CheckMinRatioPrincipalReinf,
      Slab_CheckMaxRatioPrincipalReinf,
      Slab_CheckMintransverseRatioSecondaryReinf,
      Slab_CheckMaxSpacingPrincipalLongitudinalReinfs,
      Slab_CheckMaxSpacingSecondaryLongitudinalReinfs,
      Disk_CheckMinRatioShearReinf,
      Disk_CheckMaxSpacingShearLinks,
      Disk_CheckMinRatioVerticalReinf,
      Disk_CheckMaxRatioVerticalReinf,
      Disk_CheckMaxSpacingVerticalReinf,
      Disk_CheckMinRatioHorizontalReinf,
      Disk_CheckMaxSpacingHorizontalReinf,
      Disk_CheckMinRatioReinfs,
      Disk_CheckMaxSpacingReinfs,
      Pre_CheckMinClearHorizSpacings,
      Pre_CheckMinClearVertSpacings,
      Post_CheckMinClearHorizSpacings,
      Post_CheckMinClearVertSpacings,
      Stirrups_CheckMinRadiiBentUpRibbedBars,
      SafetyFactorsEC6,
      SafetyFactorsEC8,
      SafetyFactorsEC9,
      NTC_Gamma_P_fav,
      NTC_Gamma_P_unfav,
      Alpha_cc,
      Alpha_ct,
      X_E_x_echuk,
      k,
      Xe_EPS_ud_X_EPS_uk,
      StressStrainDiagram_theta_0,
      StressStrainDiagram_k_1,
      StressStrainDiagram_k_3,
      StressStrainDiagram_k_5,
      StressStrainDiagram_k_6,
      StressStrainDiagram_k_5_10_2_1_1_k_1,
      StressStrainDiagram_k_5_10_2_1_1_k_2,
      StressStrainDiagram_k_5_10_3_2_k_7,
      StressStrainDiagram_k_5_10_3_2_k_8,
      NonLinConcrete_r_inf_postTen,
      NonLinConcrete_r_inf_preTen,
      NonLinConcrete_r_sup_postTen,
      NonLinConcrete_r_sup_preTen,
      LambdaMod,
      Lmv,
      StrutAngleMin_CSN,
      StrutAngleMax_CSN,
      Lim_N_Ed_y_compared_with_N_c_without_fsk_Factor,
      Nu1,
      StrutAngleF_Min_Comp,
      StrutAngleF_Min_Tens,
      StrutAngleF_Max_Comp,
      NBN_k1,
      EC_1992_1_1_k_1,
      EC_1992_1_1_k_2,
      NBN_k3,
      NBN_k4,
      NBN_k5,
      NBN_k6,
      NBN_k7,
      NEN_Alpha_cc_pl,
      NEN_Alpha_ct_pl,
      NBN_k11,
      EC_1992_2_AlphaCC,
      EC_1992_2_AlphaCT,
      EC_1992_2_S6_2_Consider_WrapReInforcementBarMinDiam,
      EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst,
      EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1,
    }
  }

  /// <summary>One value of the concrete setup.</summary>
  public abstract partial class SetupValue : OpenObject
  {
    /// <summary>
    /// Id is a plain int, so it accepts numbers that match no SetupValueId member. Casting such a
    /// number gives an enum value that Enum.IsDefined rejects.
    /// </summary>
    public int Id { get; set; }
  }

  /// <summary>
  /// Adds only a Name to its base; OpenModel keeps tendons in a list of their own.
  /// </summary>
  public class Tendon : OpenElementId
  {
    public string Name { get; set; }
  }

  /// <summary>
  /// Adds only a Name to its base; OpenModel keeps reinforcements in a list of their own.
  /// </summary>
  public class Reinforcement : OpenElementId
  {
    public string Name { get; set; }
  }
}

namespace SyneLin.OpenModel.Concrete.Load
{
  using SyneLin.OpenModel.Result;

  /// <summary>Internal forces of an ultimate limit state combination: the main set and the sets for the ends, second order and imperfection.</summary>
  public partial class LoadingULS : OpenObject
  {
    /// <summary>
    /// All six are independent references and none is derived from another here. A writer that
    /// fills only InternalForces leaves the other five null.
    /// </summary>
    public ResultOfInternalForces InternalForces { get; set; }
    public ResultOfInternalForces InternalForcesVariable { get; set; }
    public ResultOfInternalForces InternalForcesBegin { get; set; }
    public ResultOfInternalForces InternalForcesEnd { get; set; }
    public ResultOfInternalForces InternalForces2ndOrder { get; set; }
    public ResultOfInternalForces InternalForcesImperfection { get; set; }
  }

  public partial class LoadingSLS : OpenObject
  {
    /// <summary>
    /// The SLS loading has three sets and the ULS loading has six. The two classes share only
    /// OpenObject as a base, so code that handles both must treat them separately.
    /// </summary>
    public ResultOfInternalForces InternalForces { get; set; }
    public ResultOfInternalForces InternalForcesVariable { get; set; }
    public ResultOfInternalForces InternalForcesImperfection { get; set; }
  }

  /// <summary>The loads of a staged section through time: tendon and component loads, permanent and prestress loads.</summary>
  public partial class StagesLoading : OpenObject
  {
  }

  public partial class FatigueLoading : OpenObject
  {
    /// <summary>
    /// Both ends reuse LoadingULS, so each end carries all six internal-force slots.
    /// </summary>
    public LoadingULS MaxLoading { get; set; }
    public LoadingULS MinLoading { get; set; }
  }
}

namespace SyneLin.OpenModel.Result
{
  public partial class ResultOfInternalForces : OpenObject
  {
    /// <summary>
    /// All six components are doubles that default to 0. Because the class is a reference type, a
    /// missing set is null rather than six zeros.
    /// </summary>
    public double N { get; set; }
    public double Qy { get; set; }
    public double Qz { get; set; }
    public double Mx { get; set; }
    public double My { get; set; }
    public double Mz { get; set; }
  }
}

namespace SyneLin.OpenModel
{
  using SyneLin.OpenModel.Concrete;
  using SyneLin.OpenModel.Connection;
  using SyneLin.OpenModel.CrossSection;
  using SyneLin.OpenModel.Detail;
  using SyneLin.OpenModel.Geometry3D;
  using SyneLin.OpenModel.Loading;
  using SyneLin.OpenModel.Material;
  using SyneLin.OpenModel.Model;

  public partial class OpenModel
  {
    /// <summary>
    /// None of these lists has an initializer, so on a new OpenModel every list is null until
    /// assigned. Code that adds to a list must create it first.
    /// </summary>
    public List<Point3D> Point3D { get; set; }
    public List<LineSegment3D> LineSegment3D { get; set; }
    public List<ArcSegment3D> ArcSegment3D { get; set; }
    public List<PolyLine3D> PolyLine3D { get; set; }
    public List<Region3D> Region3D { get; set; }
    public List<MatConcrete> MatConcrete { get; set; }
    public List<MatReinforcement> MatReinforcement { get; set; }
    public List<MatSteel> MatSteel { get; set; }
    public List<MatPrestressSteel> MatPrestressSteel { get; set; }
    /// <summary>
    /// The element type is written as CrossSection.CrossSection because, inside namespace
    /// SyneLin.OpenModel, the simple name CrossSection binds to the sibling namespace before it
    /// reaches any type imported by a using directive.
    /// </summary>
    public List<CrossSection.CrossSection> CrossSection { get; set; }
    public List<ReinforcedCrossSection> ReinforcedCrossSection { get; set; }
    public List<HingeElement1D> HingeElement1D { get; set; }
    public List<Opening> Opening { get; set; }
    public List<DappedEnd> DappedEnd { get; set; }
    public List<PatchDevice> PatchDevice { get; set; }
    public List<Element1D> Element1D { get; set; }
    public List<Beam> Beam { get; set; }
    public List<Member1D> Member1D { get; set; }
    public List<Element2D> Element2D { get; set; }
    public List<Wall> Wall { get; set; }
    public List<Member2D> Member2D { get; set; }
    public List<RigidLink> RigidLink { get; set; }
    public List<PointOnLine3D> PointOnLine3D { get; set; }
    public List<PointSupportNode> PointSupportNode { get; set; }
    public List<LineSupportSegment> LineSupportSegment { get; set; }
    public List<LoadInPoint> LoadsInPoint { get; set; }
    public List<LoadOnLine> LoadsOnLine { get; set; }
    public List<StrainLoadOnLine> StrainLoadsOnLine { get; set; }
    public List<PointLoadOnLine> PointLoadsOnLine { get; set; }
    public List<LoadOnSurface> LoadsOnSurface { get; set; }
    public List<Settlement> Settlements { get; set; }
    public List<TemperatureLoadOnLine> TemperatureLoadsOnLine { get; set; }
    public List<LoadGroup> LoadGroup { get; set; }
    public List<LoadCase> LoadCase { get; set; }
    public List<CombiInput> CombiInput { get; set; }
    /// <summary>
    /// Typed by OpenAttribute, so the list can hold ConcreteMemberDataEc2 and
    /// ReinforcedSectionDataEc2 objects, since both derive from it.
    /// </summary>
    public List<OpenAttribute> Attribute { get; set; }
    public List<ConnectionPoint> ConnectionPoint { get; set; }
    public List<ConnectionData> Connections { get; set; }
    public List<InitialImperfectionOfPoint> InitialImperfectionOfPoint { get; set; }
    public List<Tendon> Tendon { get; set; }
    public List<Reinforcement> Reinforcement { get; set; }
    public List<ISDModel> ISDModel { get; set; }
    public List<ResultClass> ResultClass { get; set; }
    public List<CheckMember> CheckMember { get; set; }
    /// <summary>
    /// Typed by the abstract CheckSection; its XmlInclude attributes let StandardCheckSection and
    /// StagedCheckSection objects be serialized through this list.
    /// </summary>
    public List<CheckSection> ConcreteCheckSection { get; set; }
    public ProjectData ProjectData { get; set; }
    /// <summary>
    /// ProjectDataConcrete and ConcreteSetup are abstract, so any non-null value here is a
    /// subclass. ProjectDataConcreteEc2 and ConcreteSetupEc2 are the subclasses their XmlInclude
    /// attributes name.
    /// </summary>
    public ProjectDataConcrete ProjectDataConcrete { get; set; }
    public ConcreteSetup ConcreteSetup { get; set; }
  }
}

namespace SyneLin.OpenModel.Concrete.CheckResult
{
  /// <summary>The kinds of concrete check; the short names stand for the same checks as the long ones.</summary>
  public enum CheckResultType
  {
    /// <summary>
    /// Values follow declaration order, from UltimateResponse = 0 to ServiceabilityBrittleFailure =
    /// 11. An unset ResultType reads UltimateResponse.
    /// </summary>
    UltimateResponse,
    UltimateCapacityDiagram,
    UltimateShear,
    UltimateTorsion,
    UltimateInteraction,
    ServiceabilityStressLimitation,
    ServiceabilityCrackWidth,
    UltimateFatigue,
    UltimateDetailing,
    ServiceabilityStiffness,
    ServiceabilityStateOfCrossSection,
    ServiceabilityBrittleFailure,
    /// <summary>
    /// Each alias shares the value of the member it names, so Response, ResponseRatio and
    /// UltimateResponse are all 0 and compare equal. A member added after CheckStateOfCrossSection
    /// without an initializer would take 11 and collide with ServiceabilityBrittleFailure.
    /// </summary>
    Response = UltimateResponse,
    ResponseRatio = UltimateResponse,
    Capacity = UltimateCapacityDiagram,
    Shear = UltimateShear,
    Ec2_ULS_Shear = UltimateShear,
    Torsion = UltimateTorsion,
    Ec2_ULS_Torsion = UltimateTorsion,
    Interaction = UltimateInteraction,
    Ec2_ULS_InteractionTorsionShear = UltimateInteraction,
    StressLimitationEc2 = ServiceabilityStressLimitation,
    Ec2_SLS_StressLimitation = ServiceabilityStressLimitation,
    SLSCrackWidth = ServiceabilityCrackWidth,
    Detailing = UltimateDetailing,
    CheckStateOfCrossSection = ServiceabilityStateOfCrossSection,
  }

  /// <summary>The kinds of combination a result is for; names of the same kind of combination share a value.</summary>
  public enum CombinationType
  {
    /// <summary>
    /// The first five members, Ultimate = 0 through ServiceabilityQuasiPermanent = 4, are the
    /// targets of every alias below. An unset CombiType reads Ultimate.
    /// </summary>
    Ultimate,
    Accidental,
    ServiceabilityRare,
    ServiceabilityFrequent,
    ServiceabilityQuasiPermanent,
    UnityCheckMainResult,
    Raw_Value,
    DesignCombinationXF_Eurocode,
    DesignCombined_ConcreteFractile_Eurocode,
    DesignCombination_ConcreteFractile_Eurocode,
    DesignCombined_YieldBoundary_Eurocode,
    DesignCombination_YieldBoundary_Eurocode,
    ActionsAtSLS_Eurocode,
    ActionsAtULS_Eurocode,
    /// <summary>
    /// The members from UnityCheckMainResult to ULS_Transient_CZ take their own values, 5 to 22. So
    /// ULS_Fundamental_CZ (18) is not equal to FUNDAMENTAL or to any other alias of Ultimate.
    /// </summary>
    General_SLS_CZ,
    SeismicCombination_Limit_SLS_CZ,
    Frequent_SLS_CZ,
    ULS_Dilatation_CZ,
    ULS_Fundamental_CZ,
    ULS_Seismic_10_CZ,
    ULS_Seismic_11_CZ,
    ULS_Special_CZ,
    ULS_Transient_CZ,
    /// <summary>
    /// Every alias is assigned one of the first five members. A new member without an initializer
    /// placed after QuasiPermanent_Short_Term would get 5 and alias UnityCheckMainResult.
    /// </summary>
    FUNDAMENTAL = Ultimate,
    General_ULS_Eurocode = Ultimate,
    ULS_Combination = Ultimate,
    _ULS_Basic_STR_SLS = Ultimate,
    ACCIDENTAL = Accidental,
    AccidentalCombination_Eurocode = Accidental,
    Accidental_Combination_1 = Accidental,
    Accidental_Combination_2 = Accidental,
    CHARACTERISTIC = ServiceabilityRare,
    CharacteristicCombination_Eurocode = ServiceabilityRare,
    RareCombination_Eurocode = ServiceabilityRare,
    Characteristic = ServiceabilityRare,
    Characteristic_Basic = ServiceabilityRare,
    Characteristic_Short_Term = ServiceabilityRare,
    Characteristic_Combination = ServiceabilityRare,
    FREQUENT = ServiceabilityFrequent,
    FrequentCombination_Eurocode = ServiceabilityFrequent,
    Frequent = ServiceabilityFrequent,
    Frequent_Basic = ServiceabilityFrequent,
    Frequent_Short_Term = ServiceabilityFrequent,
    Frequent_Combination = ServiceabilityFrequent,
    FrequentInf = ServiceabilityFrequent,
    QUASI_PERMANENT = ServiceabilityQuasiPermanent,
    QuasiPermanentCombination_Eurocode = ServiceabilityQuasiPermanent,
    QuasiPermanent = ServiceabilityQuasiPermanent,
    QuasiPermanent_Basic = ServiceabilityQuasiPermanent,
    QuasiPermanent_Short_Term = ServiceabilityQuasiPermanent,
  }
}
