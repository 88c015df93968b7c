/*
 * Selects the diagram course shape; zero, the default, is None.
 */
namespace Results64Enums {
  public enum eDiagramCourse {
    eDiagramCourse_None = 0,
    eDiagramCourse_Precise = 1,
    eDiagramCourse_Trapezoidal = 2,
    eDiagramCourse_Average = 3,
    eDiagramCourse_Resultant = 4
  }
}
