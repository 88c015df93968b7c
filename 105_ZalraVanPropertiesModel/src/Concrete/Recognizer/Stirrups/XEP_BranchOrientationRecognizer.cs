/*
 * Classifies the stirrup branches of a section as horizontal, vertical or tilted. Sections that
 * are not circular, and single-branch layouts, are reported as horizontal at once. For a circle
 * with exactly two branches, the line through the two branch polygon centroids is compared in
 * angle with the first line of the first shape's inner working polygon. An angle near parallel or
 * perpendicular to that line is fully recognized; any other angle gives eTilted with
 * eUnknownLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.Stirrups;
using ZalraVanProperties.Model.Infrastructure;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Stirrups
{
    public class XEP_BranchOrientationRecognizer : IXEP_BranchOrientationRecognizer
    {
        /// <summary>
        /// The tolerance, in degrees, passed to every angle comparison below.
        /// </summary>
        readonly double m_anglePrecisionDeg = 0.1;

        public XEP_eBranchOrientation RecognizeBranchOrientation(List<List<Point>> branches, XEP_eCrossSectionType cssType, 
                                                                 IXEP_ShapeManager shapeMgr, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            if (cssType != XEP_eCrossSectionType.eCircle)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
                return XEP_eBranchOrientation.eHorizontal;
            }

            if (branches.Count == 1)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
                return XEP_eBranchOrientation.eHorizontal;
            }

            // Count is 0 or at least 2 at this point, so branches[1] is read only after Count is
            // known to be 2. A branch with fewer than three points cannot form a polygon for a
            // centroid.
            if (branches.Count == 0 || branches.Count > 2 || branches[0].Count < 3 || branches[1].Count < 3)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return XEP_eBranchOrientation.eNone;
            }

            var p0 = branches[0].ToPointCollection().CalcPolygonCentroid();
            var p1 = branches[1].ToPointCollection().CalcPolygonCentroid();
            var centroidLine = XEP_GeometryFactory.CreateLine2D(p0, p1);
            var cssLCS_Y = GetCssYDir(shapeMgr);
            return EvaluateAngle(CalcAngle2Y(centroidLine, cssLCS_Y), out recognizeResult);
        }

        XEP_GeometryUtils.Interfaces.IXEP_Line2D GetCssYDir(IXEP_ShapeManager shapeMgr)
        {
            // Only the first shape in the manager is used. Its inner working polygon must have
            // exactly four lines, and the first of them serves as the section's local Y direction.
            var actualShape = shapeMgr.Items.First().Value;
            if (actualShape.InnerWorkingPolygon.Lines.Count != 4)
                PrideLor.Exceptions.XEP_Exceptions.Throw<ArgumentException>(
                    "Problem in GetCssYDir method. Inner working polygon has to have 4 lines!");

            return actualShape.InnerWorkingPolygon.Lines[0];
        }


        double CalcAngle2Y(XEP_GeometryUtils.Interfaces.IXEP_Line2D centroidLine, XEP_GeometryUtils.Interfaces.IXEP_Line2D cssLCS_Y)
        {
            // Vector.AngleBetween returns a signed angle in degrees between -180 and 180, so the
            // checks below must allow for negative values.
            return Vector.AngleBetween(centroidLine.LineVector, cssLCS_Y.LineVector);
        }

        XEP_eBranchOrientation EvaluateAngle(double angle, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            // A centroid line parallel to the reference line, at about 0 or 180 degrees, counts as
            // vertical. One perpendicular to it counts as horizontal.
            if (IsVerticalAngle(angle))
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
                return XEP_eBranchOrientation.eVertical;
            }
            else if (IsHorizontalAngle(angle))
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
                return XEP_eBranchOrientation.eHorizontal;
            }
            else
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return XEP_eBranchOrientation.eTilted;
            }
        }

        bool IsVerticalAngle(double angle)
        {
            return PrideLor.Math.XEP_MathUtils.CompareDouble(angle, 0.0, m_anglePrecisionDeg) || PrideLor.Math.XEP_MathUtils.CompareDouble(angle, 180.0, m_anglePrecisionDeg);
        }

        bool IsHorizontalAngle(double angle)
        {
            // Abs folds -90 onto 90, so a perpendicular line counts as horizontal in either
            // direction. For example, -90.05 becomes 90.05, which is within 0.1 of 90.
            return PrideLor.Math.XEP_MathUtils.CompareDouble(Math.Abs(angle), 90.0, m_anglePrecisionDeg) || PrideLor.Math.XEP_MathUtils.CompareDouble(angle, 270.0, m_anglePrecisionDeg);
        }
    }
}
