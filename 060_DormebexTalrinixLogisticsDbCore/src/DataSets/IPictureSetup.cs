/*
 * Configures a picture with a transformation matrix and a transparency switch.
 */
namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPictureSetup
  {
    void MultiplyWithMatrix(CMatrix value);
    void SetTransparency(bool value);
  }
}
