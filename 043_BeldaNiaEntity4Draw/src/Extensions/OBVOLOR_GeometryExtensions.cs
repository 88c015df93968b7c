/*
 * Turns any WPF Geometry into a drawing-data item holding a closed rectangle along that geometry's
 * axis-aligned bounds, tagged with the given name and ID.
 */
using System.Windows;
using System.Windows.Media;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_GeometryUtils.Infrastructure;

namespace BeldaNia.Entity4Draw.Extensions
{
    public static class OBVOLOR_GeometryExtensions
    {
        public static IXEP_GeometryDrawingDataItem CreateBoundingBox(this Geometry geoReal, string name, int index)
        {
            PathGeometry myPathGeometry = XEP_GeometryFactory.CreatePathGeometry();
            PointCollection myPointCollection = new PointCollection();
            myPointCollection.Add(geoReal.Bounds.BottomLeft);
            myPointCollection.Add(geoReal.Bounds.BottomRight);
            myPointCollection.Add(geoReal.Bounds.TopRight);
            myPointCollection.Add(geoReal.Bounds.TopLeft);
            // Repeating the first corner closes the outline so the figure ends where it began; the
            // corners run bottom-left, bottom-right, top-right, top-left.
            myPointCollection.Add(geoReal.Bounds.BottomLeft);
            myPathGeometry.Figures.Add(XEP_GeometryOperations.Create(myPointCollection));
            myPathGeometry.FillRule = FillRule.EvenOdd;

            IXEP_GeometryDrawingDataItem result = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            result.Geometry = myPathGeometry;
            result.Name = name;
            result.ID = index;
            return result;
        }
    }
}
