/*
 * Grades message severity, from error at zero up to note.
 */
namespace Results64Enums {
  public enum eErrorWarningNote {
    eError = 0,
    eWarning = 1,
    eNote = 2
  }
}
