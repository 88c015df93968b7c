/*
 * Measures the spacing of stirrup branches from one or two branch outlines. The spacing is the
 * width or height of each outline's bounding box, depending on the branch orientation.
 * RecognizeBranchDistance screens the input first: a circular section needs no distance and counts
 * as fully recognized, no shapes means a free shear layout, and any count other than one or two is
 * unknown. Each remaining shape is checked by the XEP_BranchShapeChecker, which also supplies its
 * bounding box. When there are two shapes, both must give the same distance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PrideLor.Math;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.Stirrups;
using ZalraVanProperties.Model.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Stirrups
{
    public class XEP_BranchDistanceRecognizer : IXEP_BranchDistanceRecognizer
    {

        #region Declarations
        private XEP_BranchShapeChecker m_shapeChecker;
        /// <summary>
        /// Tolerance passed to CompareDouble when the distances of the two stirrups are compared.
        /// </summary>
        private readonly double m_branchDistPrecision = 1e-05;
        #endregion

        #region Constructor
        public XEP_BranchDistanceRecognizer(XEP_BranchShapeChecker shapeChecker)
        {
            m_shapeChecker = shapeChecker;
        }
        #endregion

        #region Public
        public double RecognizeBranchDistance(List<List<Point>> shapes, XEP_eCrossSectionType cssType, XEP_eBranchOrientation orientation, out IXEP_eReinfRecognitionResult recognizeResult)
        {        
            // Every screening branch returns 0 as the distance, so only the result value tells
            // whether a distance was actually found.
            if(cssType == XEP_eCrossSectionType.eCircle)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
                return 0;
            }

            if(shapes.Count == 0)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eFreeLayoutShear;
                return 0;            
            }

            if (shapes.Count != 1 && shapes.Count != 2)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return 0;
            }
           
            return RecognizeDistance(shapes, orientation, out recognizeResult);
        }

        private double RecognizeDistance(List<List<Point>> shapes, XEP_eBranchOrientation orientation, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            // The result reported is the one from the last shape checked, or unknown when the two
            // distances differ; the distance returned is always the first shape's.
            double branchDist1 = CalculateBranchDistance(shapes.First(), orientation, out recognizeResult);
            if (shapes.Count > 1)
            {
                double branchDist2 = CalculateBranchDistance(shapes[1], orientation, out recognizeResult);
                if (!XEP_MathUtils.CompareDouble(branchDist1, branchDist2, m_branchDistPrecision))
                {
                    recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout; //diff. distance in both stirrups                
                }
            }

            return branchDist1;
        }

        private double CalculateBranchDistance(List<Point> branchShape, XEP_eBranchOrientation orientation, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            Rect bbox = m_shapeChecker.CreateBBox(branchShape);
            // A shape that fails the check yields distance 0 with eUnknownLayout, and no
            // bounding-box measure is taken.
            if (!m_shapeChecker.CheckBranchShape(branchShape, bbox))
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return 0;
            }

            recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
            return CalcBranchDistanceFromBBox(bbox, orientation);
        }

        private double CalcBranchDistanceFromBBox(Rect bbox, XEP_eBranchOrientation orientation)
        {
            // Horizontal branches use the bounding-box width and any other orientation uses its
            // height; for a box 0.3 wide and 0.5 tall this gives 0.3 when horizontal and 0.5
            // otherwise.
            if (orientation == XEP_eBranchOrientation.eHorizontal)
            {
                return (bbox.BottomLeft - bbox.BottomRight).Length;
            }

            return (bbox.TopLeft - bbox.BottomLeft).Length;
        }

        #endregion
    }
}
