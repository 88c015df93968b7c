/*
 * Selects the coordinate system results are expressed in; zero is local.
 */
namespace Results64Enums {
  public enum eCoordSystem {
    eCoordSys_Local = 0,
    eCoordSys_Global = 1,
    eCoordSys_User = 2,
    eCoordSys_Principal = 3,
    eCoordSys_ByMember = 4
  }
}
