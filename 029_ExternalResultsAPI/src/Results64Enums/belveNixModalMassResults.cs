/*
 * Names modal mass result kinds with fixed, non-consecutive integer values.
 */
namespace Results64Enums {
  public enum belveNixModalMassResults {
    eModalMass = 0,
    eParticipFactor = 1,
    eEffectiveMass = 7,
    eMassRatio = 13,
    eDampRatio = 19,
    belveNixModalMassResultsCount = 20
  }
}
