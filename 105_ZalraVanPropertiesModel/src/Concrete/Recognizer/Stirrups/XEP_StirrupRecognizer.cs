/*
 * Builds stirrup data from the stirrup zone in the directory's reinforcement file.
 * RecognizeStirrupsData checks cut count, shape count, branch orientation and branch distance in
 * that order. As soon as one step is not fully recognized, it returns a newly resolved stirrups
 * container with no stirrup added, and the out result gives the reason. Once all checks pass, it
 * copies the angle, detailing, diameter, spacing, mandrel and material, then wraps the single
 * stirrup in a container under key 0. Open stirrups are still returned with full data but flagged
 * eUnknownLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.Stirrups;
using ZalraVanProperties.Model.Infrastructure;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdData.Inputs;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Stirrups
{
    class XEP_StirrupRecognizer : IXEP_StirrupRecognizer
    {
        /// <summary>
        /// The distance within which a shape's first and last points count as the same point, which
        /// makes the shape closed.
        /// </summary>
        const double c_pointPrecision = 0.000001;

        /// <summary>
        /// The resolvers supply new data objects, so each early exit returns its own fresh
        /// container rather than a shared one.
        /// </summary>
        readonly IXEP_Resolver<ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupData> m_stirrupDataRes;
        readonly IXEP_Resolver<ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupsData> m_stirrupsDataRes;
        readonly IXEP_BranchOrientationRecognizer m_branchOrientRecognizer;
        readonly IXEP_BranchDistanceRecognizer m_branchDistRecognizer;

        public XEP_StirrupRecognizer(IXEP_Resolver<ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupData> stirrupDataRes, 
                                     IXEP_Resolver<ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupsData> stirrupsDataRes, 
                                     IXEP_BranchOrientationRecognizer branchOrientRecognizer,
                                     IXEP_BranchDistanceRecognizer branchDistRecognizer)
        {
            m_stirrupDataRes = stirrupDataRes;
            m_stirrupsDataRes = stirrupsDataRes;
            m_branchOrientRecognizer = branchOrientRecognizer;
            m_branchDistRecognizer = branchDistRecognizer;
        }

        public ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupsData RecognizeStirrupsData(IXEP_EmdDirectory emdDir, 
                                                                                                                          XEP_eMemberType memberType, 
                                                                                                                          XEP_eCrossSectionType cssType,
                                                                                                                          IXEP_ShapeManager shapeMgr,
                                                                                                                          out IXEP_eReinfRecognitionResult recognizeResult)
        {
            var zoneIO = emdDir.ReinforcementFile.GetStirrupZoneIO();

            var stirrupData = m_stirrupDataRes.Resolve();
            // recognizeResult is assigned here, before any early return, so every exit path passes
            // a value out.
            stirrupData.CutsType = RecognizeCutsType(zoneIO.NumCut, out  recognizeResult);
            if (recognizeResult !=  IXEP_eReinfRecognitionResult.eRecognized_Fully)
                return m_stirrupsDataRes.Resolve();

            // A two-cut stirrup must come from exactly one shape. In the four-cut case, the
            // orientation recognizer decides how many shapes it accepts.
            if (stirrupData.CutsType == XEP_eNumberOfCutsType.eTwo && zoneIO.Shapes.Count != 1)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return m_stirrupsDataRes.Resolve();
            }

            // This also guards the four-cut case, because the orientation and distance recognizers
            // both work on this shape list.
            if(zoneIO.Shapes.Count == 0)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return m_stirrupsDataRes.Resolve();
            }

            // Orientation must be found before distance, because the distance recognizer takes the
            // orientation as input.
            stirrupData.BranchOrientation = m_branchOrientRecognizer.RecognizeBranchOrientation(zoneIO.Shapes, cssType, shapeMgr, out recognizeResult);
            if (recognizeResult != IXEP_eReinfRecognitionResult.eRecognized_Fully)
                return m_stirrupsDataRes.Resolve();

            stirrupData.BranchDistance = m_branchDistRecognizer.RecognizeBranchDistance(zoneIO.Shapes, cssType, stirrupData.BranchOrientation, out recognizeResult);
            if (recognizeResult != IXEP_eReinfRecognitionResult.eRecognized_Fully)
                return m_stirrupsDataRes.Resolve();

            // Beams take their angle from the setup file. All other member types get PI/2, a right
            // angle in radians.
            stirrupData.Angle = RecognizeStirrupsAngle(emdDir, memberType);
            // Only the first detailing flag is used, and an empty list gives false.
            stirrupData.Detailing = RecognizeDetailing(zoneIO.DetailingInfo);
            stirrupData.StirrupsDiameter = zoneIO.StirrupDiameter;
            stirrupData.Spacing = zoneIO.Spacing;
            stirrupData.Mandrel = zoneIO.Mandrel;
            stirrupData.Material = zoneIO.RefMaterial;
            stirrupData.IsOpenStirrup = IsOpenStirrup(emdDir);
            stirrupData.IsUniformSpacing = zoneIO.IsUniformSpacing;

            // Marking open stirrups here, after all fields are filled, means callers get a
            // complete container together with a result that is not fully recognized.
            if (stirrupData.IsOpenStirrup)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
            }

            var stirrupDataList = new List<ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupData>();
            stirrupDataList.Add(stirrupData);

            var stirratupsData = m_stirrupsDataRes.Resolve();
            int index = 0;

            // The list always holds exactly one stirrup, so the container ends up with a single
            // entry under key 0.
            foreach(var su in stirrupDataList)
                stirratupsData.Items.Add(index++, su);
             
            return stirratupsData;
        }

        bool RecognizeDetailing(List<bool> detailingInfo)
        {
            return detailingInfo.FirstOrDefault();
        }

        ZalraVanProperties.Model.Infrastructure.XEP_eNumberOfCutsType RecognizeCutsType(int numCut, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            // Any count other than 2 or 4, for example 3, is unrecognized. RecognizeStirrupsData
            // exits on the result, so the eTwo returned here is not used.
            if(numCut != 2 && numCut != 4)
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return XEP_eNumberOfCutsType.eTwo;
            }
            
            recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
            return GetCutsTypeFromNumCut(numCut);
        }

        ZalraVanProperties.Model.Infrastructure.XEP_eNumberOfCutsType GetCutsTypeFromNumCut(int numCut)
        {
            switch (numCut)
            {
                case 2:
                    return XEP_eNumberOfCutsType.eTwo;
                case 4:
                    return XEP_eNumberOfCutsType.eFour;
            }

            // Not reached from RecognizeCutsType, which passes only 2 or 4 to this method.
            return XEP_eNumberOfCutsType.eTwo;
        }

        double RecognizeStirrupsAngle(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType)
        {
            if (memberType == XEP_eMemberType.eBeam)
            {
                return emdDir.MemberDataFromSetupFile.GetBeamStirrupsAlpha();
            }
            else
            {
                return Math.PI/2;
            }
        }

        bool IsOpenStirrup(IXEP_EmdDirectory emdDir)
        {
            var zoneIO = emdDir.ReinforcementFile.GetStirrupZoneIO();

            foreach (var shape in zoneIO.Shapes)
            {
                // Shapes with two or fewer points are skipped, so a single straight segment never
                // marks the stirrup as open.
                if (shape.Count <= 2)
                    continue;

                var firstPoint = shape.First();
                var lastPoint = shape.Last();

                // A shape whose last point does not return to its first within 1e-6 is open, and
                // one such shape makes the whole stirrup open. For example, a rectangle listed as
                // four distinct corners, without repeating the first corner, counts as open.
                if (firstPoint.IsEqual(lastPoint, c_pointPrecision) == false)
                    return true;
            }
            return false;
        }
    }
}
