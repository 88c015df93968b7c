/*
 * Merges every item geometry of a drawing-data set into one new PathGeometry, so the whole set can
 * be measured or drawn as a single shape.
 */
using System.Windows.Media;
using XEP_DrawFramework.Shared.Abstract;

namespace BeldaNia.Entity4Draw.Extensions
{
    public static class GeometryDrawingDataExtensions
    {
        public static Geometry GetGeometry(this IXEP_GeometryDrawingData geoData)
        {
            PathGeometry result = new PathGeometry();
            foreach (IXEP_GeometryDrawingDataItem item in geoData.GeometryInfo)
            {
                result.AddGeometry(item.Geometry);
            }
            return result;
        }
    }
}
