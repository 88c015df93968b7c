/*
 * Creates the internal geometry data classes and returns them as interfaces, so other assemblies
 * can get new instances with their constructor defaults.
 */
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Concrete;

namespace XEP_DrawFramework.Shared.Infrastructure
{
  public static class XEP_DrawingSharedFactory
  {
    public static IXEP_GeometryDrawingDataItem CreateGeometryDrawingDataItem()
    {
      return new XEP_GeometryDrawingDataItem();
    }

    public static IXEP_GeometryDrawingData CreateGeometryDrawingData()
    {
      return new XEP_GeometryDrawingData();
    }
  }
}
