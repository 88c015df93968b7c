/*
 * Draws the concrete outline of the cross-section from the shapes held by the model manager.
 * Circular sections yield one circle item per shape, keyed by the shape's dictionary key. Every
 * other section type merges all shape polygons into a single path geometry item. The brush and pen
 * come from the shape colour definitions, set once in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Shared;
using PrideLor.Exceptions;
using System.Collections.Generic;
using PrideLor.Utility;
using PrideLor.Services;
using PrideLor.SharedInterface;
using XEP_GeometryUtils.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using BeldaNia.Entity4Draw.ResTrans;
using BeldaNia.Entity4Draw.Extensions;
using BeldaNia.Entity4Draw.Infrastructure;
using XEP_Prism.Interfaces;

namespace BeldaNia.Entity4Draw.Concrete.CrossSection
{
    internal class OBVOLOR_ConcreteShapeEntity4Draw : XEP_Entity4DrawBase, IXEP_ConcreteShapeEntity4Draw
    {
        /// <summary>
        /// CreateGeoData reads the section type and the shapes from this manager on each call.
        /// </summary>
        private readonly IZalraVanManager m_modelManager;

        public OBVOLOR_ConcreteShapeEntity4Draw(IXEP_Resolver<IXEP_VisualObjectData> resVisualBase, IZalraVanManager modelManager, IXEP_DialogService dialogService)
            : base(resVisualBase, dialogService)
        {
            m_modelManager = modelManager;
            VisualObjectName = "OBVOLOR_DrawFramework_entity4DrawCssShape";
            SetBrush(OBVOLOR_ColorsDefinition.ShapeBrush());
            SetPen(OBVOLOR_ColorsDefinition.ShapePen());
        }

        public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
        {
            // A null context throws ArgumentException, while a missing manager throws
            // InvalidOperationException, so the two failures are told apart by exception type.
            XEP_Exceptions.CheckNull<ArgumentException>(Language.DRAWING_CONTEXT_IS_NULL, context);
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.MANAGER_IS_NOT_SET, m_modelManager);

            IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

            if (m_modelManager.ShapeManager.CrossSectionType == XEP_eCrossSectionType.eCircle)
            {
                // for circle sections create circle for each shape
                foreach (KeyValuePair<int, IXEP_Shape> shape in m_modelManager.ShapeManager.Items)
                {
                    IXEP_GeometryDrawingDataItem item = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
                    IXEP_ShapeCircle circle = shape.Value as IXEP_ShapeCircle;
                    // Each circle item is built from the circle's centre and diameter and takes
                    // the shape key as its ID, so every item maps back to its shape.
                    item.PrepareFrom(circle.Center, circle.Diameter, shape.Key);
                    geoData.GeometryInfo.Add(item);
                }
            } else
            {
                // for irregular cross sections create one geometry for all shapes and to have it together
                PathGeometry pathGeo = XEP_GeometryFactory.CreatePathGeometry();

                foreach (IXEP_Shape shape in m_modelManager.ShapeManager.Items.Values)
                {
                    pathGeo.Figures.Add(shape.Polygon.Points.Create());
                }
                // Under the Nonzero rule a point is filled when the winding count of the figures
                // around it is not zero, so overlapping figures with the same winding fill as one
                // area.
                pathGeo.FillRule = System.Windows.Media.FillRule.Nonzero;
                // prepare drawing data item
                IXEP_GeometryDrawingDataItem item = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
                item.Geometry = pathGeo;
                item.Name = string.Empty;
                // The merged item stands for all shapes at once, so it has no name and ID -1
                // instead of a shape key.
                item.ID = -1;
                geoData.GeometryInfo.Add(item);
            }

            return geoData;
        }
    }
}
