/*
 * Marks every vertex of every shape polygon with a small circle of diameter m_diam, using a
 * transparent brush and pen. Items get consecutive IDs across all shapes: a first shape with four
 * points yields IDs 0 to 3, and the next shape continues at 4.
 */
using System;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_DrawFramework.Shared.Abstract;
using System.Windows;
using PrideLor.Exceptions;
using PrideLor.Utility;
using BeldaNia.Entity4Draw.Extensions;
using BeldaNia.Entity4Draw.ResTrans;

namespace BeldaNia.Entity4Draw.Concrete.CrossSection
{
    internal class OBVOLOR_ConcreteShapePointsEntity4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_ConcreteShapePointsEntity4Draw
    {
        /// <summary>
        /// Passed to PrepareFrom as the diameter of every vertex marker.
        /// </summary>
        private readonly double m_diam;

        public OBVOLOR_ConcreteShapePointsEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawCssShapePoints", context)
        {
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.TransparentBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);
            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.TransparentPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
            m_diam = 0.02;
        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            // Only the manager is checked; the context argument is not used by this method.
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
            int index = 0;
            foreach (var item in ModelManager.ShapeManager.Items.Values)
            {
                foreach (Point pointIn in item.Polygon.Points)
                {
                    IXEP_GeometryDrawingDataItem geoItem = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
                    geoItem.PrepareFrom(pointIn, m_diam, index);
                    geoData.GeometryInfo.Add(geoItem);
                    index++;
                }
            }

            return geoData;
        }
    }
}
