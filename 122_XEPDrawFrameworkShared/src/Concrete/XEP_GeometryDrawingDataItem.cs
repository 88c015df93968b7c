/*
 * One drawable geometry and its flags. A new item gets a path geometry from XEP_GeometryFactory,
 * is not text, takes part in bound recalculation and uses the special position eNotUsed. Its ID
 * and name come from the XEP_IHaveNameID base.
 */
using System.Diagnostics.CodeAnalysis;

using PrideLor.SharedConcrete;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_GeometryUtils.Infrastructure;

using Geo = System.Windows.Media.Geometry;

namespace XEP_DrawFramework.Shared.Concrete
{
  [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate",
                               Justification = "Reviewed. Suppression is OK here.")]
  class XEP_GeometryDrawingDataItem : XEP_IHaveNameID, IXEP_GeometryDrawingDataItem
  {
    public XEP_GeometryDrawingDataItem()
      : base()
    {
      Geometry = XEP_GeometryFactory.CreatePathGeometry();
      IsText = false;
      Is4BoundRecalculation = true;
      SpecialPosition = XEP_eVisualElementSpecialPosition.eNotUsed;
    }

    public Geo Geometry { get; set; }
    public bool IsText { get; set; }
    public bool Is4BoundRecalculation { get; set; }
    public XEP_eVisualElementSpecialPosition SpecialPosition { get; set; }
  }
}
