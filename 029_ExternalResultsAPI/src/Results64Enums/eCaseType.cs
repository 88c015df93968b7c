/*
 * Classifies result cases by their source, such as load cases, combinations, dynamics, stability
 * or time analysis.
 */
namespace Results64Enums {
  public enum eCaseType {
    eCaseType_Undefined = 0,
    eCaseType_LoadCase = 1,
    eCaseType_OtherCombination = 2,
    eCaseType_NonlinCombination = 3,
    eCaseType_InfluenceArea = 4,
    eCaseType_IterationFromSoilin = 5,
    eCaseType_Superload = 6,
    eCaseType_Dynamics = 7,
    eCaseType_Stability = 8,
    eCaseType_Reinforcement = 9,
    eCaseType_DimMagnReinforcement = 10,
    eCaseType_TimeAnalysis = 11,
    /// <summary>
    /// Numbering skips 12 to 14 and 17 to 19, so values are not contiguous.
    /// </summary>
    eCaseType_DynamicsBeams = 15,
    eCaseType_LoadCaseForRedistribution = 16,
    eCaseType_Singularity = 20
  }
}
