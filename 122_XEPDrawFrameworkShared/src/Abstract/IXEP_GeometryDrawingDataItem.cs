/*
 * Contract for one drawable item with an ID and a name. It holds a WPF Geometry, a flag for
 * whether it is text, a flag for whether it takes part in bound recalculation, and a special
 * position.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

using PrideLor.SharedInterface;
using XEP_DrawFramework.Shared.Infrastructure;

namespace XEP_DrawFramework.Shared.Abstract
{
  [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed. Suppression is OK here.")]
  public interface IXEP_GeometryDrawingDataItem : IXEP_IHaveID, IXEP_IHaveName
  {
    Geometry Geometry { get; set; }
    bool IsText { get; set; }
    bool Is4BoundRecalculation { get; set; }
    XEP_eVisualElementSpecialPosition SpecialPosition { get; set; }
  }
}
