/*
 * Contract for a mutable list of geometry items to draw.
 */
using System.Collections.Generic;

namespace XEP_DrawFramework.Shared.Abstract
{
  public interface IXEP_GeometryDrawingData
  {
    List<IXEP_GeometryDrawingDataItem> GeometryInfo { get; }
  }
}
