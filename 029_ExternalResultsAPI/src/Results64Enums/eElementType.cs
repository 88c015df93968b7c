/*
 * Names finite element shapes; zero, the default, is triangle.
 */
namespace Results64Enums {
  public enum eElementType {
    eElementType_Triangle = 0,
    eElementType_Quad = 1
  }
}
