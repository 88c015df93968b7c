/*
 * Builds circle geometries for reinforcement bars and wraps them in drawing-data items that carry
 * a name and an ID. Each circle is a PathGeometry holding one ellipse with equal radii, centred on
 * the bar position, with a radius of half the diameter. PrepareFrom fills an existing item in
 * place. The two Create overloads each make a new item, one from a bar in a layer and one from a
 * free bar, and return it.
 */
using System.Windows;
using System.Windows.Media;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Reinforcement4General;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using BeldaNia.Entity4Draw.Abstract.FreeBars;
using BeldaNia.Entity4Draw.Abstract.FreeStirrups;
using BeldaNia.Entity4Draw.Abstract.Stirrups;
using BeldaNia.Entity4Draw.Infrastructure;
using XEP_GeometryUtils.Infrastructure;

namespace BeldaNia.Entity4Draw.Extensions
{
    public static class ZalraVanModelExtension
    {
        public static void PrepareFrom(this IXEP_GeometryDrawingDataItem geoData, Point pos, double diam, int index, string nameID = null)
        {
            PathGeometry myPathGeometry = XEP_GeometryFactory.CreatePathGeometry();
            // Diameter becomes radius, e.g. diam 16 gives radius 8, so the circle spans 16 units
            // across.
            double radius = diam / 2;
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(new Point(pos.X, pos.Y), radius, radius);
            myPathGeometry.AddGeometry(myEllipseGeometry);
            geoData.Geometry = myPathGeometry;
            // With no nameID the index doubles as the name, e.g. index 3 gives Name "3" and ID 3.
            geoData.Name = nameID ?? index.ToString();
            geoData.ID = index;
        }

        public static void PrepareFrom(PathGeometry myPathGeometry, IXEP_Shape shape)
        {
            myPathGeometry.Figures.Add(XEP_GeometryOperations.Create(shape.Polygon.Points));
            // Nonzero fill treats the whole polygon interior as filled even where edges wind over
            // each other.
            myPathGeometry.FillRule = FillRule.Nonzero;

            IXEP_GeometryDrawingDataItem result = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            result.Geometry = myPathGeometry;
            result.Name = shape.ID.ToString();
            result.ID = shape.ID;
        }

        public static IXEP_GeometryDrawingDataItem Create(this IXEP_Bar bar, IXEP_BarsInLayer layer)
        {
            PathGeometry myPathGeometry = XEP_GeometryFactory.CreatePathGeometry();
            double radius = layer.Info.Diameter / 2;
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(new Point(bar.Position.X, bar.Position.Y), radius, radius);
            myPathGeometry.AddGeometry(myEllipseGeometry);

            IXEP_GeometryDrawingDataItem result = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            result.Geometry = myPathGeometry;
            // Name joins the layer and bar names with a pipe, e.g. layer "L1" and bar "B2" give
            // "L1|B2", while ID takes only the bar's own ID.
            result.Name = bar.LayerKey.Name + "|" + bar.BarKey.Name;
            result.ID = bar.BarKey.ID;
            return result;
        }

        public static IXEP_GeometryDrawingDataItem Create(this IXEP_FreeBar freeBar)
        {
            PathGeometry myPathGeometry = XEP_GeometryFactory.CreatePathGeometry();
            double radius = freeBar.Diameter / 2;
            // Free bars store section coordinates as Y and Z; Y becomes the drawing's X and Z
            // becomes its Y.
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(new Point(freeBar.Y, freeBar.Z), radius, radius);
            myPathGeometry.AddGeometry(myEllipseGeometry);

            IXEP_GeometryDrawingDataItem result = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
            result.Geometry = myPathGeometry;
            result.Name = freeBar.Name;
            result.ID = freeBar.ID;
            return result;
        }
    }
}
