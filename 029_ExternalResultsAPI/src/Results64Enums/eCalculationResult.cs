/*
 * Names calculation outcomes; zero means failure, so a default value reads as failed.
 */
namespace Results64Enums {
  public enum eCalculationResult {
    eCalculationFailed = 0,
    eCalculationOK = 1,
    eCalculationCanceled = 2,
    eCalculationNoFEMResults = 3
  }
}
