/*
 * Sets up the input data for staged prestressed-section calculations on an Eurocode-style concrete
 * model. It builds a symmetric flanged concrete section or a plain rectangle, time axes, tendon
 * layouts, passive reinforcement, action stages and internal forces. Each helper writes into an
 * IReinforcedSection or a CalculationsBase passed in. Test_StagePSG_EstimationStress chains them
 * into one calculation. Order matters: tendons must exist before stresses are put on them, since
 * the stress helpers only loop over the tendons already in the section. Several values line up at
 * 3.1 days: end of curing, the "ta" time, the first action stage and the tendon stressing time.
 */
using System;
using System.Collections.Generic;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.Longitudinal;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.Materials.Services.Common;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.Mathematics;
using GALVENO.Geometry2D;
using GALVENO.StructModel.Structure;
using GALVENO.Communication.Core.Logging;
using GALVENO.Communication.Support.DataTypes;
using GALVENO.Materials.Services.Concrete.Ecc;
using GALVENO.Materials.Services.Concrete.Ec2.Sia;
using GALVENO.MaterialLibrary;
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Analysis.LoadCaseResultsTypes;
using GALVENO.Analysis.LoadCaseResults;
using GALVENO.Services.Concrete.ReinforcedSection.BeamSection;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.TendonGeometry;
using GALVENO.Services.Concrete;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.InteropSupport;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// 
    /// </summary>
    public class StagePSGDataEc2
    {

        /// <summary>
        /// 
        /// </summary>
        public StagePSGDataEc2()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reinfSection"></param>
        /// <param name="matFactory"></param>
        /// <param name="cssFactory"></param>
        public static void BuildCrossSection(IReinforcedSection reinfSection,
            IMaterialFactory matFactory,
            ICssFactory cssFactory)
        {

            // Contour of the beam transfer section
            List<IdaComPoint2D> contourSection = new List<IdaComPoint2D>();
            // Contour points go round the section in order and are symmetric about x = 0. The
            // bottom flange is 0.35 wide (x ±0.175) and the top flange is 0.8 wide (x ±0.4). The
            // web between them is 0.19 wide (x ±0.095). The section spans y from -0.38532343 to
            // 0.25467657, a total depth of 0.64 m.
            contourSection.Add(new IdaComPoint2D(-0.175, -0.20532343));
            contourSection.Add(new IdaComPoint2D(-0.175, -0.38532343));
            contourSection.Add(new IdaComPoint2D(0.175, -0.38532343));
            contourSection.Add(new IdaComPoint2D(0.175, -0.20532343));
            contourSection.Add(new IdaComPoint2D(0.095, -0.17712343));
            contourSection.Add(new IdaComPoint2D(0.095, 0.08987657));
            contourSection.Add(new IdaComPoint2D(0.4, 0.10467657));
            contourSection.Add(new IdaComPoint2D(0.4, 0.25467657));
            contourSection.Add(new IdaComPoint2D(-0.4, 0.25467657));
            contourSection.Add(new IdaComPoint2D(-0.4, 0.10467657));
            contourSection.Add(new IdaComPoint2D(-0.095, 0.08987657));
            contourSection.Add(new IdaComPoint2D(-0.095, -0.17712343));
            // Repeats the first point, so the polygon passed to CreateGeneralShape is explicitly
            // closed (13 points for 12 edges).
            contourSection.Add(new IdaComPoint2D(-0.175, -0.20532343));

            // Concrete
            IMatConcrete matConc1 = matFactory.CreateMatConcrete(
                    (int)MatTypes.TypeEC_InSitu) as IMatConcrete;

            // The factory result is cast to the ECEN interface so the Eurocode properties can be
            // set. Dependent-value calculation is switched off, so the strengths and modulus below
            // are used as given rather than derived from Fck.
            IMatConcreteECEN matConc1ECEN = matConc1 as IMatConcreteECEN;
            matConc1ECEN.CalculateDependentValues = false;
            matConc1ECEN.DiagramType = ConcDiagramType.ectPolygon;
            matConc1ECEN.Fck = 40e6;
            matConc1ECEN.Fcm = 48e6;
            matConc1ECEN.Fctm = 3.5e6;
            matConc1ECEN.Ecm = 35e9;
            // The general modulus E is copied from Ecm. Because dependent values are not
            // recalculated, E would not otherwise follow the Ecm just set.
            matConc1ECEN.E = matConc1ECEN.Ecm;
            matConc1ECEN.CementClass = ConcCementClass.Normal;

            // Cross-section
            reinfSection.CrossSection = cssFactory.CreateGeneralShape(matConc1,
                contourSection, 0, 0, 0);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="memberData"></param>
        public static void SetTimeAxis(IConcreteMemberData memberData)
        {
            // Only time axis 0 is edited. Clearing it first removes any times already present, so
            // the axis holds exactly the four points added below, in increasing order.
            ITimeAxis timeAxis = memberData.GetTimeAxis(0);
            timeAxis.Times.Clear();
            timeAxis.AddTime("t0", 0, "", true, 0, false, false);
            // ta at 3.1 days is the same instant used for EndOfCuring, the first action stage and
            // the tendon stressing in this file. It is the only time with the sixth flag set; t0
            // is the only one with the fourth flag set.
            timeAxis.AddTime("ta", Conversions.DaysToSystem(3.1), "", false, 0, true, false);
            timeAxis.AddTime("tg", Conversions.DaysToSystem(28), "", false, 0, false, false);
            // 36500 days is 100 × 365 days, the long-term end point of the axis.
            timeAxis.AddTime("tinf", Conversions.DaysToSystem(36500), "", false, 0, false, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="memberData"></param>
        public static void SetTimeAxisLessThan3Days(IConcreteMemberData memberData)
        {
            ITimeAxis timeAxis = memberData.GetTimeAxis(0);
            timeAxis.Times.Clear();
            timeAxis.AddTime("t0", 0, "", true, 0, false, false);
            // This differs from SetTimeAxis only in ta, at 2.5 days. The first action stage and
            // the tendon stressing elsewhere in this file still use 3.1 days, so with this axis
            // they fall after ta rather than on it.
            timeAxis.AddTime("ta", Conversions.DaysToSystem(2.5), "", false, 0, true, false);
            timeAxis.AddTime("tg", Conversions.DaysToSystem(28), "", false, 0, false, false);
            timeAxis.AddTime("tinf", Conversions.DaysToSystem(36500), "", false, 0, false, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="matFactory"></param>
        /// <returns></returns>
        public static IMatPrestressSteelECEN GetTendonMaterial(
            IMaterialFactory matFactory)
        {
            // Material of tendon
            IMatPrestressSteelECEN matPrestressSteel =
                matFactory.CreateMatPrestressSteel(
                    (int)MatTypes.TypeEC_PrestressingStrand) as IMatPrestressSteelECEN;

            // Only modulus, characteristic strength, 0.1% proof stress and ultimate strain are
            // set, with a horizontal top branch on the stress-strain diagram. Area is not set
            // here, so it keeps whatever the factory gives.
            matPrestressSteel.E = 195e9; // [Pa] 
            matPrestressSteel.Fpk = 1.86e9; // [Pa] 
            matPrestressSteel.Fp01k = 1.64e9; // [Pa] 
            matPrestressSteel.Epsuk = 0.035; // [-] 
            matPrestressSteel.DiagramType = ReinfDiagramType.slpHorizontal;

            return matPrestressSteel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="matFactory"></param>
        /// <returns></returns>
        public static IMatReinforcementECEN GetReinforcementMaterial(
            IMaterialFactory matFactory)
        {
            // Material of reinforcement
            IMatReinforcementECEN matRebar =
                matFactory.CreateMatReinforcement(
                    (int)MatTypes.TypeEC_ReinfSteel) as IMatReinforcementECEN;

            // The reinforcing steel is returned exactly as the factory creates it; none of its
            // properties are changed.
            return matRebar;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="postTensioned"></param>
        /// <param name="reinfSection"></param>
        /// <param name="matFactory"></param>
        /// <param name="tendonsCssCreator"></param>
        public static void SetOneTendonsToCSS(bool postTensioned,
            IReinforcedSection reinfSection,
            IMaterialFactory matFactory,
            TendonsCssCreator tendonsCssCreator)
        {
            // Material of tendon
            IMatPrestressSteelECEN matPrestressSteel = GetTendonMaterial(matFactory);

            // Tendons
            double tendonDiameter = 2 * Math.Pow(matPrestressSteel.Area * 7 / Math.PI, 0.5);
            // tendonDiameter above is the diameter of a circle whose area equals seven strands of
            // the material's Area. For example, an Area of 1.0e-4 m² gives 2·√(7e-4/π) ≈ 0.0299 m.
            if (postTensioned)
            {
                // There is one tendon on the axis x = 0, at y = -0.20532343 - 0.102714285714286 ≈
                // -0.30804. The 7 passed here matches the seven-strand diameter, and the duct is
                // steel.
                tendonsCssCreator.AddTendonAndDuct(0, -0.20532343 - 0.102714285714286,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 7, 1,
                        reinfSection, 3, 0, 0, -1);
            }
            else
            {
                // The pretensioned branch places the same seven-strand tendon at the same point
                // but without a duct, so no diameter is passed.
                tendonsCssCreator.AddTendon(0, -0.20532343 - 0.102714285714286,
                    matPrestressSteel, 7, 1, reinfSection, 3, 0, 0);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="postTensioned"></param>
        /// <param name="reinfSection"></param>
        /// <param name="matFactory"></param>
        /// <param name="tendonsCssCreator"></param>
        public static void SetSevenTendonsToCSS(bool postTensioned,
            IReinforcedSection reinfSection,
            IMaterialFactory matFactory,
            TendonsCssCreator tendonsCssCreator)
        {
            // Material of tendon
            IMatPrestressSteelECEN matPrestressSteel = GetTendonMaterial(matFactory);

            // Tendons
            double tendonDiameter = 2 * Math.Pow(matPrestressSteel.Area / Math.PI, 0.5);
            // Seven single-strand tendons are used, so the diameter is that of one strand's area.
            // Five sit in a lower row at y ≈ -0.32232 (x = -0.1, 0.1, 0, 0.05, -0.05) and two in
            // an upper row at y ≈ -0.27232 (x = ±0.1). Both branches use the same positions.
            if (postTensioned)
            {
                // The lower row lies 0.117 below the bottom of the web (y = -0.20532343), inside
                // the bottom flange, which reaches down to -0.38532343.
                tendonsCssCreator.AddTendonAndDuct(-0.1, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                // GetLastAddedTendon is called right after each add, so it picks up the tendon
                // just created by that add.
                ITendonBar tendon1 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0.1, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon2 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon3 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0.05, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(-0.05, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon5 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                // The upper row is 0.05 higher than the lower row (0.067 instead of 0.117 below
                // the web bottom).
                tendonsCssCreator.AddTendonAndDuct(-0.1, -0.20532343 - 0.067,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon6 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0.1, -0.20532343 - 0.067,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon7 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
            }
            else
            {
                tendonsCssCreator.AddTendon(-0.1, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon1 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0.1, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon2 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon3 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0.05, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(-0.05, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon5 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(-0.1, -0.20532343 - 0.067,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon6 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0.1, -0.20532343 - 0.067,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon7 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="addDuct"></param>
        /// <param name="reinfSection"></param>
        /// <param name="matFactory"></param>
        /// <param name="tendonsCssCreator"></param>
        public static void SetFourTendonsToCSSandDuct(bool addDuct,
            IReinforcedSection reinfSection,
            IMaterialFactory matFactory,
            TendonsCssCreator tendonsCssCreator)
        {
            // Material of tendon
            IMatPrestressSteelECEN matPrestressSteel = GetTendonMaterial(matFactory);

            // Tendons
            double tendonDiameter = 2 * Math.Pow(matPrestressSteel.Area / Math.PI, 0.5);
            
            // A single duct is added at the origin and the four tendons below are added with
            // AddTendon, not AddTendonAndDuct. The addDuct argument does not change what is built.
            tendonsCssCreator.AddTendonDuct(0, 0, 0.200, false, reinfSection, -1);

            // The four single-strand tendons sit at the corners (±0.45, ±0.20), symmetric about
            // both axes.
            tendonsCssCreator.AddTendon(-0.45, -0.20, matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
            ITendonBar tendon1 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(-0.45, 0.20, matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
            ITendonBar tendon2 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.45, -0.20, matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
            ITendonBar tendon3 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.45, 0.20, matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
            ITendonBar tendon4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="postTensioned"></param>
        /// <param name="reinfSection"></param>
        /// <param name="matFactory"></param>
        /// <param name="tendonsCssCreator"></param>
        public static void SetFiveTendonsToCSS(bool postTensioned,
            IReinforcedSection reinfSection,
            IMaterialFactory matFactory,
            TendonsCssCreator tendonsCssCreator)
        {
            // Material of tendon
            IMatPrestressSteelECEN matPrestressSteel = GetTendonMaterial(matFactory);

            // Tendons
            double tendonDiameter = 2 * Math.Pow(matPrestressSteel.Area / Math.PI, 0.5);
            // The five positions are the same as the lower row of SetSevenTendonsToCSS, with the
            // same y of about -0.32232. Only the upper pair at ±0.1 is left out.
            if (postTensioned)
            {
                tendonsCssCreator.AddTendonAndDuct(-0.1, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0.1, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon5 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon6 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(0.05, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon8 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendonAndDuct(-0.05, -0.20532343 - 0.117,
                        tendonDiameter, matPrestressSteel, MaterialDuct.Steel, 1, 1,
                        reinfSection, 3, 0, 0, -1);
                ITendonBar tendon9 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
            }
            else
            {
                tendonsCssCreator.AddTendon(-0.1, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0.1, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon5 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon6 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(0.05, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon8 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

                tendonsCssCreator.AddTendon(-0.05, -0.20532343 - 0.117,
                    matPrestressSteel, 1, 1, reinfSection, 3, 0, 0);
                ITendonBar tendon9 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reinfSection"></param>
        /// <param name="stress"></param>
        /// <param name="relaxation"></param>
        /// <param name="calculationsECEN"></param>
        public static void SetStressToTendons(IReinforcedSection reinfSection,
            double stress, double relaxation,
            CalculationsBase calculationsECEN)
        {
            // Each tendon layer's bars are visited through the Com interface of the section. If no
            // tendons have been added yet, the loops do nothing and no stress is set.
            foreach (ITendonLayerSingle tendonLayerSingle in
                (reinfSection as IReinforcedSectionCom).TendonLayersCom)
            {
                foreach (IReinfBarBase bar in tendonLayerSingle.Bars)
                {
                    ITendonBarCom tendonBar = bar as ITendonBarCom;
                    // Every tendon gets the same stress and relaxation, applied at 3.1 days, which
                    // matches ta in SetTimeAxis and the end of curing set in
                    // Test_StagePSG_EstimationStress.
                    calculationsECEN.AddStressToTendon(tendonBar, stress, relaxation, Conversions.DaysToSystem(3.1));
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reinfSection"></param>
        /// <param name="matFactory"></param>
        public static void SetReinforcementToCSS(IReinforcedSection reinfSection,
            IMaterialFactory matFactory)
        {
            // Material of reinforcement
            IMatReinforcementECEN matRebar = GetReinforcementMaterial(matFactory);

            // Reinforcement 
            // Stirrups  
            ReinfCreatorGeneralStirrup reinfStirrup = new ReinfCreatorGeneralStirrup();
            // Each creator is bound to the section before CreateReinforcement is called, so the
            // bars it creates go into reinfSection.
            reinfStirrup.SetReinfSectionAndComponent(reinfSection, 0, 0, null);
            reinfStirrup.StirrupMaterial = matRebar;
            reinfStirrup.StirrupDiameter = 0.01;     // [m]
            reinfStirrup.BaseStirrupDistance = 0.15; // [m]
            // The mandrel diameter is given as a multiple of the stirrup diameter, here 1.1 × 0.01
            // m.
            reinfStirrup.DiameterOfMandrel = 1.1;    //  x dstirrup
            // The closed stirrup outline (first point repeated) is 0.10 wide and runs from y =
            // 0.21 down to -0.34. This keeps it inside the web (x ±0.095) and within the section's
            // depth.
            reinfStirrup.StirrupVert = new List<GALVENO.GiCL2D.Point2D>()
                {
                    new GALVENO.GiCL2D.Point2D(-0.05, 0.21),
                    new GALVENO.GiCL2D.Point2D(-0.05, -0.34),
                    new GALVENO.GiCL2D.Point2D(0.05, -0.34),
                    new GALVENO.GiCL2D.Point2D(0.05, 0.21),
                    new GALVENO.GiCL2D.Point2D(-0.05, 0.21)
                };
            // Reinforcement creation
            reinfStirrup.CreateReinforcement(null, false);

            // Top rebars 
            ReinfCreatorBarsLayer reinfLayer = new ReinfCreatorBarsLayer(2, 0.012,
            0.039, 0.199, -0.039, 0.199, matRebar);

            // Two 12 mm bars at x = ±0.039, y = 0.199 are placed near the web in the top flange,
            // which spans y 0.10467657 to 0.25467657.
            reinfLayer.SetReinfSectionAndComponent(reinfSection, 0, 0, null);
            reinfLayer.CreateReinforcement(null, false);

            // The reinfLayer variable is reused. Each new creator is bound and run before it is
            // replaced, so the earlier bars stay in the section. This pair sits at x = ±0.354,
            // near the top flange tips at ±0.4.
            reinfLayer = new ReinfCreatorBarsLayer(2, 0.012,
            0.354, 0.199, -0.354, 0.199, matRebar);

            reinfLayer.SetReinfSectionAndComponent(reinfSection, 0, 0, null);
            reinfLayer.CreateReinforcement(null, false);

            // Bottom rebars 
            reinfLayer = new ReinfCreatorBarsLayer(2, 0.012,
            0.039, -0.329, -0.039, -0.329, matRebar);

            // The bottom pair at x = ±0.039, y = -0.329 lies inside the bottom flange, between the
            // stirrup's lower edge (-0.34) and the lower tendon row (about -0.322).
            reinfLayer.SetReinfSectionAndComponent(reinfSection, 0, 0, null);
            reinfLayer.CreateReinforcement(null, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="calculationsECEN"></param>
        public static void SetActionStages(CalculationsBase calculationsECEN)
        {
            // First stage
            InternalForce first = new InternalForce() { My = 100711 };
            // The two stages use the same times as ta (3.1 days) and tg (28 days) on the time
            // axis.
            calculationsECEN.AddActionStage(first, Conversions.DaysToSystem(3.1));

            // Second stage
            InternalForce second = new InternalForce() { My = 136080 };
            calculationsECEN.AddActionStage(second, Conversions.DaysToSystem(28));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="calculationsECEN"></param>
        /// <param name="checkTime"></param>
        public static void SetInternalForces(CalculationsBase calculationsECEN, double checkTime)
        {
            // The calculation time is set before the forces are added, and every force below is
            // added at that same checkTime.
            calculationsECEN.SetTime(checkTime);

            // Load permanent G1
            InternalForce internalForceG1 = new InternalForce() { My = 236791 };

            // The same G1 moment object is registered under four combination types, so each of
            // those combinations gets the dead load of 236791.
            calculationsECEN.AddInternalForce(internalForceG1,
                CombinationType.Permanent, LoadType.Dead, checkTime);  // 5
            calculationsECEN.AddInternalForce(internalForceG1,
                CombinationType.Quasipermanent, LoadType.Dead, checkTime);  // 4
            calculationsECEN.AddInternalForce(internalForceG1,
                CombinationType.Strength, LoadType.Dead, checkTime);  // 6
            calculationsECEN.AddInternalForce(internalForceG1,
                CombinationType.Frequent, LoadType.Dead, checkTime);  // 1

            // Load variable - construction
            InternalForce internalForceC1 = new InternalForce() { My = 243000 };
            // The construction action differs for each combination type, unlike G1.
            InternalForce internalForceC2 = new InternalForce() { My = 562434 };
            InternalForce internalForceC3 = new InternalForce() { My = 237534 };
            InternalForce internalForceC4 = new InternalForce() { My = 341387.03032271576 };
            InternalForce internalForceC42 = new InternalForce() { My = 341387.03032271576 };
            // This moment is C4's value plus exactly 100000.
            InternalForce internalForceC42s = new InternalForce() { My = 441387.03032271576 };

            calculationsECEN.AddInternalForce(internalForceC1,
                CombinationType.Permanent, LoadType.ConstructionPermanentAction, checkTime);  // 5
            calculationsECEN.AddInternalForce(internalForceC2,
                CombinationType.Quasipermanent, LoadType.ConstructionPermanentAction, checkTime);  // 4
            calculationsECEN.AddInternalForce(internalForceC3,
                CombinationType.Strength, LoadType.ConstructionPermanentAction, checkTime);  // 6
            calculationsECEN.AddInternalForce(internalForceC4,
                CombinationType.Frequent, LoadType.ConstructionPermanentAction, checkTime);  // 1
            // Two Infrequent construction moments are added with the same combination and load
            // type: 341387.03… and 441387.03….
            calculationsECEN.AddInternalForce(internalForceC42,
                CombinationType.Infrequent, LoadType.ConstructionPermanentAction, checkTime); // 20
            calculationsECEN.AddInternalForce(internalForceC42s,
                CombinationType.Infrequent, LoadType.ConstructionPermanentAction, checkTime); // 20
        }
        
        /// <summary>
        /// Works like SetStressToTendons but calls the other AddStressToTendon overload, passing 0
        /// for both values before the time. Each tendon gets only the given stress at 3.1 days.
        /// </summary>
        private static void SetStressToTendonsEstimation(IReinforcedSection reinfSection,
           double stress, CalculationsBase calculationsECEN)
        {
            foreach (ITendonLayerSingle tendonLayerSingle in
                (reinfSection as IReinforcedSectionCom).TendonLayersCom)
            {
                foreach (IReinfBarBase bar in tendonLayerSingle.Bars)
                {
                    ITendonBarCom tendonBar = bar as ITendonBarCom;
                    calculationsECEN.AddStressToTendon(tendonBar, stress,
                        0, 0, Conversions.DaysToSystem(3.1));
                }
            }
        }

        /// <summary>
        /// Builds one full staged calculation. It creates the model, sets curing and humidity, adds
        /// the section, time axis, action stages and internal forces, then adds seven
        /// post-tensioned tendons and finally puts the estimated stress on them. The section is
        /// returned through reinfSection and the calculation as the return value.
        /// </summary>
        public static CalculationsBase Test_StagePSG_EstimationStress(double checkTime, out IReinforcedSection reinfSection, double stress)
        {
            // The staged ECEN calculation is created with the SIA national annex. Its
            // ConcreteSetup and MemberData are then cast to the ECEN/Ec2 interfaces to set the end
            // of curing (3.1 days) and a relative humidity of 0.7.
            CalculationsBase calculationsECEN = new StagedSectionCalculationECEN(NationalAnnexCode.SIA);

            // Main parameters
            (calculationsECEN.ConcreteSetup as IConcSetupECEN).EndOfCuring = Conversions.DaysToSystem(3.1);
            (calculationsECEN.MemberData as IConcreteMemberDataEc2).RelativeHumidity = 0.7;

            // The section is created by the calculation itself, and the material and section
            // factories used below also come from the calculation.
            reinfSection = calculationsECEN.CreateReinforcedSection();

            StagePSGDataEc2.BuildCrossSection(reinfSection,
                calculationsECEN.MaterialFactory, calculationsECEN.CssFactory);
            StagePSGDataEc2.SetTimeAxis(calculationsECEN.MemberData);
            StagePSGDataEc2.SetActionStages(calculationsECEN);
            StagePSGDataEc2.SetInternalForces(calculationsECEN, checkTime);

            // Passing true takes the post-tensioned branch, so each of the seven tendons gets a
            // steel duct.
            StagePSGDataEc2.SetSevenTendonsToCSS(
                true, reinfSection, calculationsECEN.MaterialFactory, calculationsECEN.TendonCreator);

        // This must follow the tendon setup. The stress loop only visits tendons already in the
        // section.
        StagePSGDataEc2.SetStressToTendonsEstimation(reinfSection, stress, calculationsECEN);
            return calculationsECEN;
        }

        /// <summary>
        /// Builds a 1 × 0.5 rectangular section, with a rectangular opening when addOpening is
        /// true, using the same concrete as BuildCrossSection. No tendons or bars are added here.
        /// </summary>
        public static void Reactangle(bool addOpening, IReinforcedSection reinfSection,
           IMaterialFactory matFactory,
            ICssFactory cssFactory)
        {
            // Concrete
            IMatConcrete matConc1 = matFactory.CreateMatConcrete(
                    (int)MatTypes.TypeEC_InSitu) as IMatConcrete;

            // The concrete values are the same as in BuildCrossSection. Dependent-value
            // calculation is off and E is taken from Ecm.
            IMatConcreteECEN matConc1ECEN = matConc1 as IMatConcreteECEN;
            matConc1ECEN.CalculateDependentValues = false;
            matConc1ECEN.DiagramType = ConcDiagramType.ectPolygon;
            matConc1ECEN.Fck = 40e6;
            matConc1ECEN.Fcm = 48e6;
            matConc1ECEN.Fctm = 3.5e6;
            matConc1ECEN.Ecm = 35e9;
            matConc1ECEN.E = matConc1ECEN.Ecm;
            matConc1ECEN.CementClass = ConcCementClass.Normal;

            // Cross-section
            if (addOpening)
                reinfSection.CrossSection = cssFactory.CreateRectangleWithRectHole(1, 0.5,
                    0.25, 0.25, 0.1, 0.1, matConc1);
            else
             reinfSection.CrossSection = cssFactory.CreateRectangle(1, 0.5, matConc1);
        }
    }
}
