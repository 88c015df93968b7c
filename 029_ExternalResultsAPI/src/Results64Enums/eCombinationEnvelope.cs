/*
 * Selects the minimum or maximum side of a combination envelope.
 */
namespace Results64Enums {
  public enum eCombinationEnvelope {
    eMinimum = 0,
    eMaximum = 1
  }
}
