/*
 * Gives result dimensions and kinds; no member is zero, so default values match no name.
 */
namespace Results64Enums {
  public enum eDimension {
    eDim_undefined = -1,
    eDim_1D = 1,
    eDim_2D = 2,
    eDim_3D = 3,
    eDim_reactionsPoint = 4,
    eDim_reactionsLine = 5,
    eDim_2DSection = 6,
    eDim_1DSection = 7,
    eDim_Storey = 8
  }
}
