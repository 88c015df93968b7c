/*
 * Enumerations the result view models use for check types, presentations, force kinds, evaluation
 * modes and outcomes. No member has an explicit value, so each takes its zero-based position. An
 * unset field holds the first member, or an unnamed 0 where the enum is empty. Inserting or
 * reordering members shifts the numbers of every later member, which matters wherever a number is
 * stored or compared.
 */
namespace MelnoVex.Results
{
    /// <summary>
    /// eNotDefined is 11, neither 0 nor last, so an unset field holds
    /// eMinLongReinfAsCrackWidthByDistAndDiam; the members after it run from 12 to 24.
    /// </summary>
    public enum EDetailingRuleCheckType
    {
        eMinLongReinfAsCrackWidthByDistAndDiam,
        eMinColumnLongReinfDiameter,
        eBridgeMinLongReinfDiameter,
        eMaxTotalLongReinfAs,
        eMaxTotalLongReinfAsColumn,
        eMinTotalShearAs,
        eMaxShearStirrupSpacing,
        eMaxColumnShearStirrupSpacing,
        eMaxTorsionStirrupSpacing,
        eMinPostTendonDuctsSpacing,
        eMinPreTendonSpacing,
        eNotDefined,
        eMaxColumnLongReinfDistance,
        eMinTotalLongReinfAs,
        eMinColumnBarNumber,
        eMinColumnStirrupDiameter,
        eMinLongReinfAsCrackWidth,
        eCrackingMomentCheck,
        eMinLongReinfAsBrittleFailure,
        eMaxTorsionLongReinfSpacing,
        eMinLongReinfSpacing,
        eMinTensionLongReinfAs,
        eBridgeMinTotalLongReinfAs,
        eMaxTotalPrestressReinfAs,
        eBridgeMaxLongReinfSpacing
    }

    /// <summary>
    /// None is the last member, 8, so an unset field holds ShearStruct rather than None.
    /// </summary>
    public enum EFatiguePresentations
    {
        ShearStruct,
        Reinforcement,
        Tendon,
        Concrete,
        SteelRelocated,
        SteelCenterOfGravity,
        ConcreteCenterOfGravity,
        ConcreteRelocated,
        None
    }

    public enum EInputIntenalForcesType
    {
        TotalResultantFirstComponent,
        TotalResultant,
        PrestressingAfterLTL,
        OtherByExternal,
        NeglectedForces,
        Total,
        InputFEMBase,
        DesignRecalculated,
        InputLongTermEffect,
        DesignLongTermEffect,
        InputPermanentForces,
        DesignPermanentForces,
        Regular
    }

    /// <summary>
    /// Not_Defined is 4; an unset field holds Min_Stress_Normal.
    /// </summary>
    public enum ELinearStressResultTypeId
    {
        Min_Stress_Normal,
        Max_Stress_Normal,
        Min_Stress_Principal,
        Max_Stress_Principal,
        Not_Defined
    }

    public enum ENiType
    {
        Ni1_EN,
        Ni1_DIN,
        Ni1_DIN_2,
        Ni1_BS,
        Ni1_UNE,
        Ni_EN,
        Ni_DIN
    }

    /// <summary>
    /// None is 0, so an unset field holds None.
    /// </summary>
    public enum ENominalCurvatures
    {
        None,
        DirectionY,
        DirectionZ,
        NominalCurvatureY,
        NominalCurvatureZ
    }

    /// <summary>
    /// None is 1 here, so an unset field holds ReinforcementBar.
    /// </summary>
    public enum EReinfModelItemType
    {
        ReinforcementBar,
        None
    }

    public enum EResistanceType
    {
        Vrdc,
        Vrdmax,
        Vrds
    }

    /// <summary>
    /// eAll is 0 and therefore the default.
    /// </summary>
    public enum ESecondOrderEffectOutput
    {
        eAll,
        eNone,
        eSlendernessOnly
    }

    public enum EStressLimitCheckTypeAAs
    {
        e5_9_2_3_2a_Perm,
        e5_9_2_3_2a_Total,
        e5_9_2_3_2b,
        e5_9_2_3_1a,
        e5_9_2_3_1b,
        e5_9_2_2_2_AfterAnchoring,
        e5_9_2_2_2_PreTendonAtSls,
        e5_9_2_3_3_PrincipalStress,
        e5_9_2_2_2_PriorAnchoring,
        e5_9_2_2_2_PreTendonPt
    }

    public enum EStressLimitCheckTypeEC
    {
        e5_10_2_2,
        e7_2_2_k1,
        e7_2_3_k2,
        e7_2_5_k3,
        e7_2_5_k4,
        e7_2_5_k5,
        e7_2_106_DIN,
        e5_10_2_1
    }

    /// <summary>
    /// eNotDefined is the last member, 15; an unset field holds eConcrete_table_9_2_ShortTot.
    /// </summary>
    public enum EStressLimitCheckTypeEC23
    {
        eConcrete_table_9_2_ShortTot,
        eConcrete_table_9_2_ShortLong,
        eConcrete_table_9_2_Long,
        eReinf_table_9_1_ShortTot,
        eReinf_table_9_1_ShortLong,
        eReinf_table_9_1_Long,
        eConcrete_9_1_4_qpStressCreep_ShortTot,
        eConcrete_9_1_4_qpStressCreep_ShortLong,
        eConcrete_9_1_4_qpStressCreep_Long,
        eConcrete_table_9_2,
        eReinf_table_9_1,
        eConcrete_9_1_4_qpStressCreep,
        eTendon_table_9_1,
        eTendon_table_7_1_maxStressing,
        eTendon_table_7_1_maxStressAfterTransfer,
        eNotDefined
    }

    /// <summary>
    /// Its only member, Braced, is 0.
    /// </summary>
    public enum EBracedSystem
    {
        Braced
    }

    /// <summary>
    /// NotDone is 0, so a result whose field is never assigned reads NotDone rather than Failed or
    /// Passed.
    /// </summary>
    public enum ECheckResult
    {
        NotDone,
        Failed,
        Passed
    }

    public enum BrittleFailureCheckType
    {
        eReducedAreaOfPrestress,
        eMinimumReinforcingSteelArea
    }

    public enum BrittleFailureEc23CheckType
    {
        eReducedAreaOfPrestress
    }

    /// <summary>
    /// NotDone is 0 and the default here as well.
    /// </summary>
    public enum BrittleFailureMomentType
    {
        NotDone,
        CrackingMoment
    }

    /// <summary>
    /// eStandard is 0 and the default.
    /// </summary>
    public enum DecompUcEvalTypes
    {
        eStandard,
        eIterativeEvaluation,
        eIterativeEvaluationNonLin
    }

    /// <summary>
    /// eAll is 0, so an unset component type holds eAll.
    /// </summary>
    public enum FatigueComponentType
    {
        eAll,
        eStressLimitation,
        eTendon,
        eReinfLayer,
        eConcrete,
        eReinfBar
    }

    public enum ItemType
    {
        Tendons,
        ReinforcementLayersTension,
        ReinforcementLayersCompression,
        ReinforcementBarsTension,
        ReinforcementBarsCompression
    }

    /// <summary>
    /// eCss is 0 and the default.
    /// </summary>
    public enum ModulusResultsComponentType
    {
        eCss,
        eReinfLayer,
        eReinfBar,
        eTendon
    }

    /// <summary>
    /// Not a flags enum: eReinAndTendon is 2, a value of its own, while eReinf | eTendon is 0 | 1 =
    /// 1, which is eTendon.
    /// </summary>
    public enum PointType
    {
        eReinf,
        eTendon,
        eReinAndTendon
    }

    public enum StressPointType
    {
        Base,
        PrincipalStress
    }

    public enum TendonAnchorageType
    {
        TransLength,
        CrackLength
    }

    public enum TypeSectionLateralStabilityResult
    {

    }

    /// <summary>
    /// ShortTermTot is 0 and the default.
    /// </summary>
    public enum eCrackWidthCalculationType
    {
        ShortTermTot,
        ShortTermShort,
        LongTermLong
    }
}
