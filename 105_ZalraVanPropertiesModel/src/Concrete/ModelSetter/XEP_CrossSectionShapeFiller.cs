/*
 * Builds the cross-section shapes of a shape manager from the cross-section file of a directory
 * and, where it can, replaces the raw polygons with one parametric shape. Fill first loads every
 * polygon with its material. It then hands the first polygon to a resolved recognizer, and the
 * recognized type picks one of the static Fill4 methods. Each of those reads bounds or geometry
 * and the first item's material from the manager, clears it, and adds a single resolved shape.
 * When recognition throws, the polygons are reloaded and the section is marked unrecognized.
 */
using System;
using System.Linq;
using System.Windows;

using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Extensions;
using XEP_Prism.Interfaces;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using JalteRex.EmdData.Inputs.Abstract;
using JalteRex.EmdDirectory.Interface;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Implementation.ShapeRecognition;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.ModelSetter
{
    public class XEP_CrossSectionShapeFiller : IXEP_CrossSectionShapeFiller
    {
        private readonly string m_errorMesssage;
        /// <summary>
        /// Each resolver is called once in the matching branch of Fill, and it supplies the shape
        /// object that is then added to the manager.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ShapeRectangle> m_resShapeRect;
        private readonly IXEP_Resolver<IXEP_ShapeCircle> m_resShapeCircle;
        private readonly IXEP_Resolver<IXEP_ShapeT> m_resShapeT;
        private readonly IXEP_Resolver<IXEP_ShapeL> m_resShapeL;
        private readonly IXEP_Resolver<IXEP_GeomShapeRecognizer> m_resShapeRecognizer;

        public XEP_CrossSectionShapeFiller(IXEP_Resolver<IXEP_ShapeRectangle> resShapeRect,
            IXEP_Resolver<IXEP_ShapeCircle> resShapeCircle, IXEP_Resolver<IXEP_ShapeT> resShapeT,
            IXEP_Resolver<IXEP_ShapeL> resShapeL, IXEP_Resolver<IXEP_GeomShapeRecognizer> resShapeRecognizer)
        {
            m_errorMesssage = ResTrans.Language.CROSSECTION_SHAPE_FILLER;
            m_resShapeRect = resShapeRect;
            m_resShapeCircle = resShapeCircle;
            m_resShapeT = resShapeT;
            m_resShapeL = resShapeL;
            m_resShapeRecognizer = resShapeRecognizer;
        }

        #region IXEP_CrossSectionShapeFiller Members
        /// <summary>
        /// Reads the polygons of the cross-section file, then replaces them with the standard
        /// shape that the first one is recognized as; an unrecognized section keeps the polygons.
        /// </summary>
        public void Fill(IXEP_ShapeManager shapeManager, IXEP_EmdDirectory emdDir)
        {
            shapeManager.Clear();
            Fill4Unrecognized(shapeManager, emdDir);
            IXEP_GeomShape geomShape = RecognizeGeomShape(shapeManager, emdDir);
            // A null shape comes from a caught recognition failure and matches no case, so the
            // loaded polygons stay and CrossSectionType keeps the value set in the catch. A
            // recognized type outside these four cases also leaves the polygons in place, but
            // CrossSectionType is not assigned here.
            switch (geomShape?.Type)
            {
                case XEP_eGeomShapeType.eRectangle:
                    // Resolve is passed as a factory, so the shape is only created after the
                    // bounds and material have been read.
                    Fill4Rectangle(shapeManager, m_resShapeRect.Resolve);
                    shapeManager.CrossSectionType = XEP_eCrossSectionType.eRectangle;
                    break;
                case XEP_eGeomShapeType.eCircle:
                    Fill4Circle(shapeManager, m_resShapeCircle.Resolve);
                    shapeManager.CrossSectionType = XEP_eCrossSectionType.eCircle;
                    break;
                case XEP_eGeomShapeType.eTShape:
                    Fill4T(shapeManager, m_resShapeT.Resolve, geomShape);
                    shapeManager.CrossSectionType = XEP_eCrossSectionType.eTShape;
                    break;
                case XEP_eGeomShapeType.eLShape:
                    Fill4L(shapeManager, m_resShapeL.Resolve, geomShape);
                    shapeManager.CrossSectionType = XEP_eCrossSectionType.eLShape;
                    break;
            }
        }

        private IXEP_GeomShape RecognizeGeomShape(IXEP_ShapeManager shapeManager, IXEP_EmdDirectory emdDir)
        {
            // The check is given whether the manager has no items, because First() below needs at
            // least one. Only that first polygon is recognized, whatever follows it. The check
            // stands outside the try, so its outcome is not turned into an unrecognized result.
            XEP_Exceptions.CheckBool<InvalidOperationException>(!shapeManager.Items.Any());
            IXEP_Polygon2D shapePolygon = shapeManager.Items.First().Value.Polygon;

            try
            {
                IXEP_GeomShapeRecognizer shapeRecognizer = m_resShapeRecognizer.Resolve();
                IXEP_GeomShape result = shapeRecognizer.RecognizeFromPolygon(shapePolygon);
                return result;
            }
            catch
            {
                // Any exception from resolving or recognizing ends here. The polygons are loaded
                // again from the file, the type is set to eUnrecognized, and null is returned,
                // which Fill's switch treats as no match.
                Fill4Unrecognized(shapeManager, emdDir);
                shapeManager.CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
                return null;
            }
        }

        private void Fill4Unrecognized(IXEP_ShapeManager shapeManager, IXEP_EmdDirectory emdDir)
        {
            var shapesIO = emdDir.CrossSectionFile.GetShapes();
            // IDs run in file order from zero, so a file with three shapes yields IDs 0, 1 and 2.
            int shapeID = 0;
            foreach (var shapeIO in shapesIO.Shapes)
            {
                // Each shape's material reference is turned into a material name before it is
                // stored with the polygon.
                shapeManager.SetPolygon(shapeID, CreatePolygon(shapeIO),
                    emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(shapeIO.RefMaterial));

                shapeID++;
            }
        }

        public static void Fill4Rectangle(IXEP_ShapeManager shapeManager, Func<IXEP_ShapeRectangle> resShapeRect)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(!shapeManager.Items.Any());
            // Bounds and material must be read before Clear, which empties the items they come
            // from. For example, bounds from (0,0) to (0.3,0.5) give width 0.3 and height 0.5.
            Rect bounds = shapeManager.GetBounds();
            double width = bounds.Width;
            double height = bounds.Height;
            Point center = bounds.GetCenter();
            // Only the first item's material is kept, and the single new shape replaces all items
            // whatever materials they had.
            string commonMaterial = shapeManager.Items.First().Value.Material;
            shapeManager.Clear();

            var shape = resShapeRect();
            shape.Create(center, width, height, commonMaterial);
            shapeManager.Items.AddCorrectlyWithID(shape);
        }

        public static void Fill4Circle(IXEP_ShapeManager shapeManager, Func<IXEP_ShapeCircle> resShapeCircle)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(!shapeManager.Items.Any());
            Rect bounds = shapeManager.GetBounds();
            // The diameter is taken from the bounds width alone, and the height is not used.
            double diameter = bounds.Width;
            Point center = bounds.GetCenter();
            string commonMaterial = shapeManager.Items.First().Value.Material;
            shapeManager.Clear();

            var shape = resShapeCircle();
            shape.Create(center, diameter, 36, commonMaterial);
            shapeManager.Items.AddCorrectlyWithID(shape);
        }

        public static void Fill4T(IXEP_ShapeManager shapeManager, Func<IXEP_ShapeT> resShapeT,
            IXEP_GeomShape geomShape)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(!shapeManager.Items.Any());
            // The T shape takes its dimensions from the recognized geomShape rather than from
            // bounds; only the material comes from the manager.
            string commonMaterial = shapeManager.Items.First().Value.Material;
            shapeManager.Clear();

            var shape = resShapeT();
            shape.Create(commonMaterial, geomShape);
            shapeManager.Items.AddCorrectlyWithID(shape);
        }

        public static void Fill4L(IXEP_ShapeManager shapeManager, Func<IXEP_ShapeL> resShapeL,
            IXEP_GeomShape geomShape)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(!shapeManager.Items.Any());
            // As with the T shape, the dimensions come from geomShape and only the material from
            // the first item.
            string commonMaterial = shapeManager.Items.First().Value.Material;
            shapeManager.Clear();

            var shape = resShapeL();
            shape.Create(commonMaterial, geomShape);
            shapeManager.Items.AddCorrectlyWithID(shape);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Copies every point of the file shape, by X and Y, into a new point collection and builds
        /// a factory-created polygon from it.
        /// </summary>
        private static IXEP_Polygon2D CreatePolygon(IXEP_ShapeIO shapeIO)
        {
            var points = new System.Windows.Media.PointCollection();
            foreach (Point point in shapeIO.Shape)
            {
                points.Add(new Point(point.X, point.Y));
            }
            var polygon = XEP_GeometryFactory.CreatePolygon2D();
            polygon.CreateFrom(points);
            return polygon;
        }
        #endregion
    }
}
