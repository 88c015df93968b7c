/*
 * Holds a list of geometry items that starts empty. The class is internal, so other assemblies get
 * instances from XEP_DrawingSharedFactory.
 */
using System.Collections.Generic;

using XEP_DrawFramework.Shared.Abstract;

namespace XEP_DrawFramework.Shared.Concrete
{
  class XEP_GeometryDrawingData : IXEP_GeometryDrawingData
  {
    public XEP_GeometryDrawingData()
    {
      GeometryInfo = new List<IXEP_GeometryDrawingDataItem>();
    }

    public List<IXEP_GeometryDrawingDataItem> GeometryInfo { get; set; }
  }
}
