/*
 * Builds the input for a staged prestressed-section test as static helpers. The helpers produce a
 * polygonal cross section with fixed concrete properties, a four-point time axis, tendon layouts,
 * passive reinforcement, two action stages, internal forces per combination type and tendon
 * stresses. Test_StagePSG_EstimationStress ties them together on one StagedSectionCalculationECEN.
 * It creates the reinforced section first, then adds geometry, times, actions, forces, seven
 * tendons and their stresses in that order. The stress helpers only reach tendons already in the
 * section, so they must follow a tendon layout helper. The 3.1-day time is shared by the end of
 * curing, the ta time point, the first action stage and the stressing time.
 */
using System;
using System.Collections.Generic;
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Geometry2D;
using GALVENO.GiCL2D;
using GALVENO.InteropSupport;
using GALVENO.Mathematics;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.SIA;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete;
using GALVENO.Services.Setup.Concrete.SIA;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.SIA;
using GALVENO.StructModel.Structure;


namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class StagePSGDataSIA
    {
        #region EstimationStress

        public StagePSGDataSIA()
        {
        }

        /// <summary>
        /// The thirteen outline points end where they start, closing the polygon. Every point has a
        /// mirror partner with the opposite x, so the shape is symmetric about the vertical axis: a
        /// wide top part spanning x from -0.4 to 0.4, a narrow middle part at ±0.095 and a bottom
        /// part at ±0.175. The section spans y from -0.38532343 to 0.25467657, a total height of
        /// 0.64.
        /// </summary>
        public static void BuildCrossSection(ReinforcedSection.IReinforcedSection reinfSection, IMaterialFactory matFactory, ICssFactory cssFactory)
        {
            List<IdaComPoint2D> edgePoints = new List<IdaComPoint2D>();
            edgePoints.Add(new IdaComPoint2D(-0.175, -0.20532343));
            edgePoints.Add(new IdaComPoint2D(-0.175, -0.38532343));
            edgePoints.Add(new IdaComPoint2D(0.175, -0.38532343));
            edgePoints.Add(new IdaComPoint2D(0.175, -0.20532343));
            edgePoints.Add(new IdaComPoint2D(0.095, -0.17712343));
            edgePoints.Add(new IdaComPoint2D(0.095, 0.08987657));
            edgePoints.Add(new IdaComPoint2D(0.4, 0.10467657));
            edgePoints.Add(new IdaComPoint2D(0.4, 0.25467657));
            edgePoints.Add(new IdaComPoint2D(-0.4, 0.25467657));
            edgePoints.Add(new IdaComPoint2D(-0.4, 0.10467657));
            edgePoints.Add(new IdaComPoint2D(-0.095, 0.08987657));
            edgePoints.Add(new IdaComPoint2D(-0.095, -0.17712343));
            edgePoints.Add(new IdaComPoint2D(-0.175, -0.20532343));

            // Concrete comes from factory index 4, and CalculateDependentValues is set to false
            // before every strength and stiffness value is written explicitly.
            IMatConcrete matConc = matFactory.CreateMatConcrete(4) as IMatConcrete;
            IMatConcreteSIA matConcSIA = matConc as IMatConcreteSIA;
            matConcSIA.CalculateDependentValues = false;
            matConcSIA.DiagramType = ConcDiagramType.Bilinear;
            matConcSIA.Fck = 40E+6;
            matConcSIA.Fcm = 48E+6;
            matConcSIA.Fctm = 3.5E+6;
            matConcSIA.Ecm = 35E+9;
            // E is copied only after Ecm is set, so both hold 35E+9.
            matConcSIA.E = matConcSIA.Ecm;
            matConcSIA.CementClass = ConcCementClassSIA.R;

            // The general shape is created from the concrete and the outline, with all three
            // trailing values 0.0.
            reinfSection.CrossSection = cssFactory.CreateGeneralShape(matConc, edgePoints, 0.0, 0.0, 0.0);
        }
        /// <summary>
        /// The member data contains the materials and the time axis and the load set.        
        /// </summary>
        public static void SetTimeAxis(IConcreteMemberData memberData)
        {
            // Only time axis 0 is used, and its existing times are cleared so the axis holds just
            // the four points added below, in rising order.
            ITimeAxis timeAxis = memberData.GetTimeAxis(0);

            // clear default created time axis:
            timeAxis.Times.Clear();

            // time of loading: t0
            timeAxis.AddTime("t0", 0.0, "", true, 0.0);

            // time of check (stressing): ta
            timeAxis.AddTime("ta", Mathematics.Conversions.DaysToSystem(3.1), "", false, 0.0, true);

            // time of check: tg
            timeAxis.AddTime("tg", Mathematics.Conversions.DaysToSystem(28), "", false, 0.0);

            // 365 * 100 gives 36500 days, the latest point on the axis.
            timeAxis.AddTime("tinf", Mathematics.Conversions.DaysToSystem(365 * 100), "", false, 0.0);



        }
        /// <summary>
        /// Prestressing steel comes from factory index 9, with its stiffness, strengths, ultimate
        /// strain and diagram overwritten; Area is not set and stays whatever the factory provides.
        /// </summary>
        public static IMatPrestressSteelSIA GetTendonMaterial(IMaterialFactory matFactory)
        {
            IMatPrestressSteelSIA matPress = matFactory.CreateMatPrestressSteel(9) as IMatPrestressSteelSIA;
            matPress.E = 195000E6;
            matPress.Fpk = 1860E6;                    // Fpk
            matPress.Fp01k = 1640E6;                  // F_Rk
            matPress.Epsuk = 0.035;
            matPress.DiagramType = ReinfDiagramType.PlasticPlateau;
            return matPress;
        }

        /// <summary>
        /// Index 0 is used, and the method returns null when that material is not an
        /// IMatReinforcementSIA.
        /// </summary>
        public static IMatReinforcementSIA GetReinforcementMaterial(IMaterialFactory matFactory)
        {
            IMatReinforcement matReinf = matFactory.CreateMatReinforcement(0) as IMatReinforcement;

            return (matReinf) as IMatReinforcementSIA;
        }

        /// <summary>
        /// One seven-strand tendon is placed at x = 0 with two empty ducts at x = ±0.1 at the same
        /// height. The duct diameter 2·sqrt(Area/2·7/π) is that of a circle whose area is 3.5
        /// strand areas, i.e. half the area of all seven strands.
        /// </summary>
        public static void SetOneTendonsToCSS(ReinforcedSection.IReinforcedSection reinfSection, IMaterialFactory matFactory, ReinforcedSection.TendonsCssCreator tendonsCssCreator)
        {
            IMatPrestressSteelSIA matPress = GetTendonMaterial(matFactory);
            double tendonDiameter = 2 * Math.Pow(matPress.Area / 2 * 7 / Math.PI, 0.5);
            tendonsCssCreator.AddTendon(0.0, -0.308037715714286, matPress, 7, 1, reinfSection, 3); // tendon with 7 strands
            tendonsCssCreator.AddTendonDuct(-0.1, -0.308037715714286, tendonDiameter, false, reinfSection); // empty ducts
            tendonsCssCreator.AddTendonDuct(0.1, -0.308037715714286, tendonDiameter, false, reinfSection); // empty ducts
        }

        /// <summary>
        /// Seven single-strand tendons are added: five on the lower row y = -0.32232343 at x =
        /// -0.1, 0.1, 0, 0.05 and -0.05, and two on a row 0.05 higher at x = ±0.1. All of them use
        /// the same material and the trailing value 3.
        /// </summary>
        public static void SetSevenTendonsToCSS(ReinforcedSection.IReinforcedSection reinfSection, IMaterialFactory matFactory, ReinforcedSection.TendonsCssCreator tendonsCssCreator)
        {
            IMatPrestressSteelSIA matPress = GetTendonMaterial(matFactory);
            double tendonDiameter = 2 * Math.Pow(matPress.Area / Math.PI, 0.5);

            tendonsCssCreator.AddTendon(-0.1, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_1 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.1, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_2 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.0, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_3 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.05, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(-0.05, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_5 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(-0.1, -0.27232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_6 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.1, -0.27232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_7 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
        }

        /// <summary>
        /// This layout is the first five tendons of SetSevenTendonsToCSS, all on the lower row,
        /// without the upper pair.
        /// </summary>
        public static void SetFiveTendonsToCSS(ReinforcedSection.IReinforcedSection reinfSection, IMaterialFactory matFactory, ReinforcedSection.TendonsCssCreator tendonsCssCreator)
        {
            IMatPrestressSteelSIA matPress = GetTendonMaterial(matFactory);
            double tendonDiameter = 2 * Math.Pow(matPress.Area / Math.PI, 0.5);

            tendonsCssCreator.AddTendon(-0.1, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonLast_1 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.1, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonlast_2 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.0, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonlast_3 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(0.05, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonlast_4 = tendonsCssCreator.GetLastAddedTendon(reinfSection);

            tendonsCssCreator.AddTendon(-0.05, -0.32232343, matPress, 1, 1, reinfSection, 3); // tendon with 1 strand
            ReinforcedSection.ITendonBar tendonlast_5 = tendonsCssCreator.GetLastAddedTendon(reinfSection);
        }

        /// <summary>
        /// reinfSection must implement IReinforcedSectionCom, and every bar in its tendon layers
        /// must be an ITendonBarCom, or the casts throw. The same stress and relaxation are applied
        /// to every tendon at the 3.1-day stressing time; a section without tendons gets nothing.
        /// </summary>
        public static void SetStressToTendons(ReinforcedSection.IReinforcedSection reinfSection, double stress, double relaxation, CalculationsBase calculationsECEN)
        {
            foreach (ReinforcedSection.ITendonLayerSingle layer in (reinfSection as ReinforcedSection.IReinforcedSectionCom).TendonLayersCom)
            {
                foreach (IReinfBarBase tendon in layer.Bars)
                {
                    ReinforcedSection.ITendonBarCom tendonCom = (ReinforcedSection.ITendonBarCom)tendon;

                    calculationsECEN.AddStressToTendon(tendonCom, stress, relaxation, Conversions.DaysToSystem(3.1));
                }

            }
        }

        /// <summary>
        /// The stirrup follows a closed five-point rectangle spanning x = ±0.05 and y from -0.34 to
        /// 0.21. It uses diameter 0.01, base spacing 0.15 and mandrel diameter 1.1, all set before
        /// CreateReinforcement.
        /// </summary>
        public static void SetReinforcementToCSS(ReinforcedSection.IReinforcedSection reinfSection, IMaterialFactory matFactory)
        {
            IMatReinforcementSIA matReinf = GetReinforcementMaterial(matFactory);

            // stirrup
            ReinfCreatorGeneralStirrup stirrupCreator = new ReinfCreatorGeneralStirrup();
            bool res = stirrupCreator.SetReinfSectionAndComponent(reinfSection, 0, 0.0, null, null, null, null, true);
            stirrupCreator.StirrupMaterial = matReinf;
            stirrupCreator.StirrupDiameter = 0.01;
            stirrupCreator.BaseStirrupDistance = 0.15;

            stirrupCreator.DiameterOfMandrel = 1.1;
            stirrupCreator.StirrupVert = new List<Point2D>() {
                new Point2D(-0.05, 0.21),
                new Point2D(-0.05, -0.34),
                new Point2D(0.05, -0.34),
                new Point2D(0.05, 0.21),

                new Point2D(-0.05, 0.21)
            };

            stirrupCreator.CreateReinforcement(null, false);

            //layer
            ReinfCreatorBarsLayer reinfCreatorLayer = new ReinfCreatorBarsLayer(2, 0.012, 0.039, 0.199, -0.039, 0.199, matReinf);
            reinfCreatorLayer.SetReinfSectionAndComponent(reinfSection, 0, 0.0, null, null, null, null, true);
            reinfCreatorLayer.CreateReinforcement(null, false);
            reinfCreatorLayer = new ReinfCreatorBarsLayer(2, 0.012, 0.354, 0.199, -0.354, 0.199, matReinf);
            reinfCreatorLayer.SetReinfSectionAndComponent(reinfSection, 0, 0.0, null, null, null, null, true);
            reinfCreatorLayer.CreateReinforcement(null, false);
            reinfCreatorLayer = new ReinfCreatorBarsLayer(2, 0.012, 0.039, -0.329, -0.039, -0.329, matReinf);
            reinfCreatorLayer.SetReinfSectionAndComponent(reinfSection, 0, 0.0, null, null, null, null, true);
            reinfCreatorLayer.CreateReinforcement(null, false);

        }

        /// <summary>
        /// The stage moments are cumulative: the first stage holds My = 100711 at 3.1 days, and the
        /// second holds 100711 + 35369 = 136080 at 28 days.
        /// </summary>
        public static void SetActionStages(CalculationsBase calculationsECEN)
        {
            InternalForce forceStage = new InternalForce();
            forceStage.My = 100711;
            int iAdd = calculationsECEN.AddActionStage(forceStage, Conversions.DaysToSystem(3.1)); //first stage

            forceStage = new InternalForce();
            forceStage.My = 100711 + 35369; //In sum with the first stage
            iAdd = calculationsECEN.AddActionStage(forceStage, Conversions.DaysToSystem(28)); //Second stage

        }
        /// <summary>
        /// The calculation time is set before any force is added, and each force is registered at
        /// checkTime.
        /// </summary>
        public static void SetInternalForces(CalculationsBase calculationsECEN, double checkTime)
        {
            calculationsECEN.SetTime(checkTime);

            InternalForce load_perm = new InternalForce();
            load_perm.My = 236791; //permanent load

            // The permanent moment 236791 is the same in all four combination types, while the
            // variable part below differs per combination: 243000 seismic, 562434 fatigue, 237534
            // persistent and 341387.03… characteristic.
            calculationsECEN.AddInternalForce(load_perm, CombinationType.seismicComb, LoadType.permanent, checkTime);
            calculationsECEN.AddInternalForce(load_perm, CombinationType.fatigueComb, LoadType.permanent, checkTime);
            calculationsECEN.AddInternalForce(load_perm, CombinationType.persistentComb, LoadType.permanent, checkTime);
            calculationsECEN.AddInternalForce(load_perm, CombinationType.characteristCombination, LoadType.permanent, checkTime);

            InternalForce load_exp = new InternalForce();
            load_exp.My = 243000; //Bending for explotation part
            calculationsECEN.AddInternalForce(load_exp, CombinationType.seismicComb, LoadType.variableExpl, checkTime);

            InternalForce load_exp_dyn = new InternalForce();
            load_exp_dyn.My = 562434; //Bending for explotation part
            calculationsECEN.AddInternalForce(load_exp_dyn, CombinationType.fatigueComb, LoadType.variableExpl, checkTime);

            InternalForce load_exp_const = new InternalForce();
            load_exp_const.My = 237534; //Bending for explotation part
            calculationsECEN.AddInternalForce(load_exp_const, CombinationType.persistentComb, LoadType.variableExpl, checkTime);

            InternalForce load_exp_frequ = new InternalForce();
            load_exp_frequ.My = 341387.03032271576; //Bending for explotation part
            calculationsECEN.AddInternalForce(load_exp_frequ, CombinationType.characteristCombination, LoadType.variableExpl, checkTime);



        }


        /// <summary>
        /// Unlike SetStressToTendons, this applies the same stress to every tendon through the
        /// overload with two zero values instead of a relaxation, still at the 3.1-day stressing
        /// time.
        /// </summary>
        private static void SetStressToTendonsEstimation(ReinforcedSection.IReinforcedSection reinfSection, double stress, CalculationsBase calculationsECEN)
        {
            foreach (ReinforcedSection.ITendonLayerSingle layer in (reinfSection as ReinforcedSection.IReinforcedSectionCom).TendonLayersCom)
            {
                foreach (IReinfBarBase tendon in layer.Bars)
                {
                    ReinforcedSection.ITendonBarCom tendonCom = (ReinforcedSection.ITendonBarCom)tendon;
                    calculationsECEN.AddStressToTendon(tendonCom, stress, 0.0, 0.0, Conversions.DaysToSystem(3.1));
                }
            }
        }


        public static CalculationsBase Test_StagePSG_EstimationStress(double checkTime, out ReinforcedSection.IReinforcedSection reinfSection, double stress)
        {
            // The calculation object is generic-annex ECEN, but its setup and member data are cast
            // to SIA interfaces. Those casts must succeed, or the assignments throw a
            // NullReferenceException.
            CalculationsBase cal1 = new StagedSectionCalculationECEN(NationalAnnexCode.GenericNA);
            (cal1.ConcreteSetup as IConcSetupSIA).EndOfCuring = Conversions.DaysToSystem(3.1);
            (cal1.MemberData as IConcreteMemberDataSIA).RelativeHumidity = 0.7;

            // The section is created first because every later helper either adds to it or reads
            // it; it is handed back through the out parameter, and the method returns without
            // running a calculation itself.
            reinfSection = cal1.CreateReinforcedSection();
            BuildCrossSection(reinfSection, cal1.MaterialFactory, cal1.CssFactory);
            SetTimeAxis(cal1.MemberData);
            SetActionStages(cal1);
            SetInternalForces(cal1, checkTime);
            SetSevenTendonsToCSS(reinfSection, cal1.MaterialFactory, cal1.TendonCreator);
            SetStressToTendonsEstimation(reinfSection, stress, cal1);

            return cal1;


        }

        #endregion
    }
}
