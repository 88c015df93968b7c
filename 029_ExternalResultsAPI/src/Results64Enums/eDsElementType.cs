/*
 * Tags the kind of data-source element a result refers to, covering members, supports, load cases,
 * combinations, analyses and tendons. Values run without gaps from 0 to 37, with zero meaning
 * none.
 */
namespace Results64Enums {
  public enum eDsElementType {
    /// <summary>
    /// None is zero, so an uninitialised value reads as no element type.
    /// </summary>
    eDsElementType_None = 0,
    eDsElementType_Beam = 1,
    eDsElementType_Slab = 2,
    eDsElementType_LoadCase = 3,
    eDsElementType_Combination = 4,
    eDsElementType_CombiKey = 5,
    eDsElementType_NonlinearCombination = 6,
    eDsElementType_Storey = 7,
    eDsElementType_Class = 8,
    eDsElementType_Node = 9,
    eDsElementType_MassCombination = 10,
    eDsElementType_SubSlab = 11,
    eDsElementType_Stability = 12,
    eDsElementType_SectionOnSlab = 13,
    eDsElementType_Boundary = 14,
    /// <summary>
    /// Storey_RN is a distinct value from Storey, so checks on Storey do not match it.
    /// </summary>
    eDsElementType_Storey_RN = 15,
    eDsElementType_PointSupportPoint = 16,
    eDsElementType_PointSupportLine = 17,
    eDsElementType_LineSupportLine = 18,
    eDsElementType_LineSupportSurface = 19,
    eDsElementType_Connection = 20,
    eDsElementType_IntegrationStrip = 21,
    eDsElementType_Independent = 22,
    eDsElementType_IntegrationMember = 23,
    eDsElementType_SurfaceSupportSurface = 24,
    eDsElementType_Tendon = 25,
    eDsElementType_TendonStrand = 26,
    eDsElementType_ForceConnection = 27,
    eDsElementType_NonlinearStability = 28,
    eDsElementType_GlobalImperfection = 29,
    eDsElementType_ConstructionStage = 30,
    eDsElementType_SoilinCalculation = 31,
    eDsElementType_Analysis = 32,
    eDsElementType_FEMNode = 33,
    eDsElementType_ControlPerimeter = 34,
    eDsElementType_FreeTendon = 35,
    /// <summary>
    /// MovingLoad and MovingLoad2D are distinct values; a test for one does not match the other.
    /// </summary>
    eDsElementType_MovingLoad = 36,
    eDsElementType_MovingLoad2D = 37
  }
}
