/*
 * Chooses which extremes to find; the default, zero, finds all of them.
 */
namespace Results64Enums {
  public enum eFindExtremeSettings {
    eFindAll = 0,
    eFindMinimum = 1,
    eFindMaximum = 2,
    eFindAbsoluteMaximum = 3,
    eFindNone = 4
  }
}
