/*
 * Shared base for the stirrup entities. The constructor sets the stirrup brush and the
 * not-selected, detailing and selected pens on DrawHelp, which subclasses may then replace.
 * CreateExactShape turns a branch polygon into a filled band by offsetting its points to both
 * sides and combining the two outlines under the even-odd rule. SelectBrushPen picks colours from
 * a branch's detailing flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.General;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Infrastructure;
using XEP_GeometryUtils.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Stirrups
{
    internal abstract class OBVOLOR_StirrupEntity4DrawBase : OBVOLOR_BaseShapeEntity4Draw
    {
        public OBVOLOR_StirrupEntity4DrawBase(string visualObjectName, Abstract.Shared.IXEP_Entity4DrawContext context)
            :base(visualObjectName, context)
        { 
            DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.StirrupBrush();
            SetBrush(DrawHelp.BrushHelp.NotSelected);

            DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.StirrupPen();
            DrawHelp.PenHelp.Detailing = OBVOLOR_ColorsDefinition.StirrupDetailingPen();
            DrawHelp.PenHelp.Selected = OBVOLOR_ColorsDefinition.StirrupSelectedPen();
            SetPen(DrawHelp.PenHelp.NotSelected);
        }

        #region Private members
        /// <summary>
        /// Looks up the branch by using branchCounter as a key. If no branch has that key, or that
        /// branch is not detailing, the not-selected brush and pen are returned.
        /// </summary>
        protected KeyValuePair<Brush, Pen> SelectBrushPen(int branchCounter, IXEP_Stirrup stirrup, IXEP_DrawColorHelp drawHelp)
        {
            Brush brush = drawHelp.BrushHelp.NotSelected;
            Pen pen = drawHelp.PenHelp.NotSelected;
            if (stirrup.Items.ContainsKey(branchCounter) 
                && stirrup.Items[branchCounter].IsDetailing)
            {
                brush = drawHelp.BrushHelp.Detailing;
                pen = drawHelp.PenHelp.Detailing;
            }
            return new KeyValuePair<Brush, Pen>(brush, pen);
        }

        protected IXEP_GeometryDrawingDataItem CreateExactShape(IXEP_StirrupBranch branch, double offset)
        {
            IXEP_GeometryDrawingDataItem geoItem = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();

            PathGeometry pathGeo = XEP_GeometryFactory.CreatePathGeometry();
            // Under EvenOdd, where the +offset and -offset outlines nest, the area between them is
            // filled and the inside of the inner one stays empty.
            pathGeo.FillRule = FillRule.EvenOdd;
            PointCollection shapePoints = branch.Polygon.Points;

            // A polygon with zero or one point yields an empty PathGeometry, but the item still
            // carries the branch name and ID.
            if (shapePoints.Count > 1)
            {
                double delta = 0.000001; //is in Meters (i.e. distance tolerance is 0.001 mm)

                // First and last points within 0.000001 of each other mark a closed loop, and both
                // outlines are then plain offsets and closed. An open branch uses rounded offsets,
                // and only its second figure is closed.
                if (XEP_PointExtensions.IsEqual(shapePoints.First(), shapePoints.Last(), delta))
                {
                    pathGeo.Figures.Add(CreatePathFigure(shapePoints, offset, false, true, true));
                    pathGeo.Figures.Add(CreatePathFigure(shapePoints, -offset, false, true, true));
                }
                else
                {
                    pathGeo.Figures.Add(CreatePathFigure(shapePoints, offset, true, true, false));
                    pathGeo.Figures.Add(CreatePathFigure(shapePoints, -offset, true, true, true));
                }
            }
            geoItem.Geometry = pathGeo;
            geoItem.Name = branch.Name;
            geoItem.ID = branch.ID;
            return geoItem;
        }

        private PathFigure CreatePathFigure(PointCollection pointCol, double offset, bool rounded, bool isFilled, bool isClosed)
        {
            var pathFigure = XEP_GeometryOperations.Create(rounded ? pointCol.OffSetRounded(offset, 10000) : pointCol.OffSet(offset, 10000));
            pathFigure.IsFilled = isFilled;
            pathFigure.IsClosed = isClosed;
            return pathFigure;
        }
        #endregion
    }
}
