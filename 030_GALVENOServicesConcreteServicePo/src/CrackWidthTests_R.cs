/*
 * Builds reinforced and prestressed concrete cross-sections, loads them and runs Eurocode 2
 * service and ultimate checks on them, returning each calculator's result. Each public method
 * works in the same order. It builds a fresh section from a material factory and a cross-section
 * factory, then adds bars or a tendon. It files internal forces in a LoadsInSection under a
 * combination type and a load type, wraps everything in CalculationInputParam and hands it to a
 * calculator from one of the private Create methods. The rectangle examples go through the static
 * Example_CrackWidthCalculation, which uses StandardSectionCalculationECEN and the
 * AllInputsRectangle helpers. No state is shared between methods, because every call rebuilds its
 * setup, section and loads, so the methods can run in any order.
 */
using System;
using GALVENO.Common;
using GALVENO.Concrete.Calculations;
using GALVENO.DataModel;
using GALVENO.InteropSupport;
using GALVENO.Services.Concrete;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.IntDiagram;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using M = GALVENO.StructModel.Libraries.Material.ECEN.MatConcreteECEN;
using GALVENO.Analysis;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Has no fields, so each example method is self-contained and repeated calls build independent
    /// inputs.
    /// </summary>
    public class CrackWidthTests_R
    {
        public CrackWidthTests_R()
        {
        }

        //RECTANGLE
        #region Inputs
        private void SetReinforcementBarsToCSS(IReinforcedSection reinfSection, IMaterialFactory matFactory)
        {
            // Adds six single-bar layers to reinfSection, all using one B500B reinforcement
            // material created once by the factory. Each bar passes 0.02 as the third argument.
            // The four bars at −0.202 sit at equal steps of 0.068 (−0.102, −0.034, 0.034, 0.102),
            // while the two at +0.202 use only the outer positions, so one side carries four bars
            // and the opposite side two.
            LongReinfLayerCreator cr = new LongReinfLayerCreator();

            // The enum value is cast to int because the factory method takes an integer material
            // code.
            IMatReinforcement reinf = matFactory.CreateMatReinforcement((int)MatReinforcementFactory.SteelEnum.ECEN_B500B) as IMatReinforcement;
            cr.AddNewSingleBarLayer(-0.102, -0.202, 0.02, reinf, reinfSection);
            cr.AddNewSingleBarLayer(-0.034, -0.202, 0.02, reinf, reinfSection);
            cr.AddNewSingleBarLayer(0.034, -0.202, 0.02, reinf, reinfSection);
            cr.AddNewSingleBarLayer(0.102, -0.202, 0.02, reinf, reinfSection);

            cr.AddNewSingleBarLayer(-0.102, 0.202, 0.02, reinf, reinfSection);
            cr.AddNewSingleBarLayer(0.102, 0.202, 0.02, reinf, reinfSection);
        }

        /// <summary>
        /// Builds a crack-width calculator whose project concrete data switch on CodeEN1992_2. The
        /// same setup instance goes to the model creator factory and to the calculator, and it
        /// keeps every ConcSetupEc2 default.
        /// </summary>
        private CheckCrackWidthEC2 CreateCrackWidthCalculatorEC2_2()
        {
            var setup = new ConcSetupEc2();

            var concreteData = new ProjectDataConcreteEc2()
            { CodeEN1992_2 = true };
            var projectData = new ProjectData.ProjectData();
            var modelCreatorFactory = new ModelCreatorFactoryECEN(setup);
            var modelFactory = new ReinforcedSectModelFactory(modelCreatorFactory);
            return new CheckCrackWidthEC2(setup, concreteData, projectData, modelFactory);
        }

        /// <summary>
        /// Same chain as the crack-width helper, but it builds a CheckResponseEC2.
        /// NA_GammaSP.Value1, the iteration precision 0.0001 and the cap of 100 iteration steps are
        /// written after the model creator factory is built and before the calculator is
        /// constructed from the setup.
        /// </summary>
        private CheckResponseEC2 CreateResponseCalculatorEC2_2()
        {
            var setup = new ConcSetupEc2();
            var concreteData = new ProjectDataConcreteEc2()
            { CodeEN1992_2 = true };
            var projectData = new ProjectData.ProjectData();
            var modelCreatorFactory = new ModelCreatorFactoryECEN(setup);
            var modelFactory = new ReinforcedSectModelFactory(modelCreatorFactory);
            setup.NA_GammaSP.Value1 = 1.09333333333333;
            setup.IterationPrecission.Value1 = 0.0001;
            setup.IterationSteps = 100;
            return new CheckResponseEC2(setup, concreteData, projectData, modelFactory);
        }

        /// <summary>
        /// Sets the same three setup values as CreateResponseCalculatorEC2_2 and returns the same
        /// calculator type. Example_NAV_ResponceCalculation_UnbalancedStress uses it.
        /// </summary>
        private CheckResponseEC2 CreateResponseCalculatorEC2_2_Unbalanced()
        {
            var setup = new ConcSetupEc2();
            var concreteData = new ProjectDataConcreteEc2()
            { CodeEN1992_2 = true };
            var projectData = new ProjectData.ProjectData();
            var modelCreatorFactory = new ModelCreatorFactoryECEN(setup);
            var modelFactory = new ReinforcedSectModelFactory(modelCreatorFactory);
            setup.NA_GammaSP.Value1 = 1.09333333333333;
            setup.IterationPrecission.Value1 = 0.0001;
            setup.IterationSteps = 100;

            return new CheckResponseEC2(setup, concreteData, projectData, modelFactory);
        }
        /// <summary>
        /// Builds a CheckDiagramEC2 capacity calculator with EN1992-2 concrete data. Only
        /// NA_GammaSP.Value1 is changed, to 1.1500708, and the iteration precision and step count
        /// keep their ConcSetupEc2 defaults.
        /// </summary>
        private CheckDiagramEC2 CreateCapacityCalculatorEC2_2_Unbalanced()
        {
            var setup = new ConcSetupEc2();
            var concreteData = new ProjectDataConcreteEc2()
            { CodeEN1992_2 = true };
            var projectData = new ProjectData.ProjectData();
            var modelCreatorFactory = new ModelCreatorFactoryECEN(setup);
            var modelFactory = new ReinforcedSectModelFactory(modelCreatorFactory);
            setup.NA_GammaSP.Value1 = 1.1500708;


            return new CheckDiagramEC2(setup, concreteData, projectData, modelFactory);
        }
        #endregion

        #region calculation of cracking moment neutral axis
        /// <summary>
        /// Builds a 0.3 by 0.5 C25/30 rectangle with the six bars, derives a cracked-section model
        /// from it and checks N = 0, My = 80000 with CssModelCalculations.CheckCapacity. The
        /// cross-section and bars must be on the section before GetModel is called, since the model
        /// is created from the section as it stands at that point.
        /// </summary>
        public IResSLSCrackWidthEC2 CalculationCrackingMoment()
        {
            IReinforcedSection section = new ReinfSection();
            IMaterialFactory matFac = new MaterialFactoryECEN();
            var setupData = new MemberData.Concrete.Ec2.ConcreteMemberDataEc2();
            section.CrossSection = new CssFactory(matFac).CreateRectangle(0.3, 0.5, matFac.CreateMatConcrete((int)M.ConcreteEnum.ECEN_C25_30) as IMatConcrete);
            this.SetReinforcementBarsToCSS(section, matFac);
            var setup = new ConcSetupEc2();
            var modelCreatorFactory = new ModelCreatorFactoryECEN(setup);
            var modelFactory = new ReinforcedSectModelFactory(modelCreatorFactory);


            InternalForce ff = new InternalForce();
            ff.N = 0;         //N
            ff.My = 80000;
            IResSLSCrackWidthEC2 res = new ResSLSCrackWidthEC2();
            ResULSDiagramCapacityOneCombiEC2 resULS = new ResULSDiagramCapacityOneCombiEC2();
            IntDiagCheckMethodFlags flags = IntDiagCheckMethodFlags.None;
            InternalForce forceEnvResult, forceFdResult;
            // The diagram parameters use default member data plus 0 and 2419200. The value 2419200
            // recurs in every load, tendon and input call in this class.
            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(
                new MemberData.Concrete.Ec2.ConcreteMemberDataEc2(), 0, 2419200);

            // CrackedSection selects the cracked model type for the section just assembled.
            IReinforcedSectModel refSectionModel = modelFactory.GetModel(ReinfSectModelType.CrackedSection, section, matParam, false);
            bool areInternalForcesInside;
            // With flags set to None, no optional method flags are passed. The plane diagram count
            // and strain division come from the default setup created above, and the check returns
            // its results only through the three out parameters.
            CssModelCalculations.CheckCapacity(refSectionModel, ff,
                (uint)flags, setup.PlaneDiagramCount, setup.DivisionStrain,
                out forceEnvResult, out forceFdResult, out areInternalForcesInside);
            return res;
        }
        #endregion
        /// <summary>
        /// Runs the full crack-width check on the same 0.3 by 0.5 C25/30 section and bar layout. It
        /// uses N = 0 and My = 80000, entered as a live load in the quasi-permanent SLS
        /// combination.
        /// </summary>
        public IResSLSCrackWidthEC2 CalculationCrackWidth()
        {
            IReinforcedSection section;
            section = new ReinfSection();
            ConcSetupEc2 setup = new ConcSetupEc2();
            var modelCreatorFactory = new ModelCreatorFactoryECEN(setup);
            var modelFactory = new ReinforcedSectModelFactory(modelCreatorFactory);

            IMaterialFactory matFac = new MaterialFactoryECEN();

            section.CrossSection = new CssFactory(matFac).CreateRectangle(0.3, 0.5, matFac.CreateMatConcrete((int)M.ConcreteEnum.ECEN_C25_30) as IMatConcrete);
            SetReinforcementBarsToCSS(section, matFac);

            InternalForce ff = new InternalForce();
            ff.N = 0;         //N
            ff.My = 80000;

            LoadsInSection lis = new LoadsInSection();
            lis.AddLoad(ff, CombinationType.FundamentalSLSQuasiPermanent,
                GALVENO.Analysis.LoadType.LiveLoad, 2419200);

            var paramCollection = new CalculationInputParam(section, lis, new MemberData.Concrete.Ec2.ConcreteMemberDataEc2(), 0, 0, 2419200);
            // Unlike CreateCrackWidthCalculatorEC2_2, this calculator gets a default
            // ProjectDataConcreteEc2 with CodeEN1992_2 left unset.
            var calculator = new CheckCrackWidthEC2(setup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory);
           // The as cast returns null, not an exception, when Calculate's result does not
           // implement IResSLSCrackWidthEC2.
           return calculator.Calculate(paramCollection) as IResSLSCrackWidthEC2;
        }


        //RECTANGLE
        #region Stress results tests
        public static IResSLSCrackWidthEC2 Example_CrackWidthCalculation(InternalForce forceFd, string filePath, ShapeType shapeType)
        {
            // Shared driver for the rectangle examples. StandardSectionCalculationECEN supplies
            // the material factory, the cross-section factory, the reinforcement creator and the
            // concrete setup, so all inputs come through one object. The section is a 0.4 by 0.5
            // rectangle, and its material and bars come from AllInputsRectangle. shapeType is
            // stored on the section before the cross-section is assigned.
            var calculation = new StandardSectionCalculationECEN();
            IReinforcedSection section = calculation.CreateReinforcedSection();
            section.ShapeType = shapeType;

            IMatConcrete material = AllInputsRectangle.GetConcreteMaterial_Example(calculation.MaterialFactory);
            section.CrossSection = calculation.CssFactory.CreateRectangle(0.4, 0.5, material as IMaterial);

            var reinf = AllInputsRectangle.GetReinforcementMaterial_Example(calculation.MaterialFactory);
            AllInputsRectangle.SetReinforcementBarsToCSS_Example(section, reinf, calculation.LongReinfCreator);

            (calculation.ConcreteSetup as IConcSetupECEN).NA_LoadDuration.Value2 = 0.6;
            // NA_LoadDuration.Value2 is set to 0.6 on the calculation's own setup, and that same
            // setup is later passed to CheckCrack, so the change applies to this check. forceFd is
            // filed as a live load in the GeotechnicalSLSCharacteristic combination.
            calculation.AddInternalForce(forceFd, CombinationType.GeotechnicalSLSCharacteristic,
                GALVENO.Analysis.LoadType.LiveLoad, 2419200);
            // Either as cast yields null, one when the setup is not IConcSetupECEN and the other
            // when the result is not IResSLSCrackWidthEC2.
            IResSLSCrackWidthEC2 success = calculation.CheckCrack(calculation.ConcreteSetup as IConcSetupECEN, section, 2419200) as IResSLSCrackWidthEC2;

            return success;
        }
        /// <summary>
        /// Each Example_Rectangle variant differs only in the force passed on. Its first
        /// constructor value is the component the method names call N, and the second is My. Here N
        /// = 1000000 and there is no moment.
        /// </summary>
        public IResSLSCrackWidthEC2 Example_Rectangle_AxialTension(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(1000000, 0, 0),
               "Example_Rectangle_AxialTension", shapeType);
        }
        /// <summary>
        /// Same magnitude as the tension case, with the sign of N reversed.
        /// </summary>
        public IResSLSCrackWidthEC2 Example_Rectangle_AxialCompression(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(-1000000, 0, 0),
               "Example_Rectangle_AxialCompression", shapeType);
        }
        /// <summary>
        /// Pure moment My = 200000 with N = 0. NegativeMy below flips only the sign.
        /// </summary>
        public IResSLSCrackWidthEC2 Example_Rectangle_PositiveMy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(0, 200000, 0),
               "Example_Rectangle_PositiveMy", shapeType);
        }
        public IResSLSCrackWidthEC2 Example_Rectangle_NegativeMy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(0, -200000, 0),
               "Example_Rectangle_NegativeMy", shapeType);
        }
        /// <summary>
        /// Combines N = 200000 with My = 200000. This case and the three other combined cases below
        /// cover all four sign pairings of these two magnitudes. PositiveN and NegativeN give the
        /// pure axial cases at 200000.
        /// </summary>
        public IResSLSCrackWidthEC2 Example_Rectangle_PositiveNPositiveMy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(200000, 200000, 0),
               "Example_Rectangle_PositiveNPositiveMy", shapeType);
        }
        public IResSLSCrackWidthEC2 Example_Rectangle_PositiveN(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(200000, 0, 0),
               "Example_Rectangle_PositiveN", shapeType);
        }
        public IResSLSCrackWidthEC2 Example_Rectangle_NegativeNPositiveMy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(-200000, 200000, 0),
               "Example_Rectangle_NegativeNPositiveMy", shapeType);
        }
        public IResSLSCrackWidthEC2 Example_Rectangle_NegativeN(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(-200000, 0, 0),
               "Example_Rectangle_NegativeN", shapeType);
        }
        public IResSLSCrackWidthEC2 Example_Rectangle_NegativeNNegativeMy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(-200000, -200000, 0),
               "Example_Rectangle_NegativeNNegativeMy", shapeType);
        }
        /// <summary>
        /// Completes the sign pairings with N = 200000 and My = −200000.
        /// </summary>
        public IResSLSCrackWidthEC2 Example_Rectangle_PositiveNNegativeMy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            return Example_CrackWidthCalculation(new InternalForce(200000, -200000, 0),
               "Example_Rectangle_PositiveNNegativeMy", shapeType);
        }

        public static void Example_Rectangle_ParametricStudy(ShapeType shapeType = ShapeType.RectangularSection)
        {
            // Sweeps My with the axial force at 0 in N = 20 steps. step = (300000 − 10000) / 20 =
            // 14500, and i runs from 1 to 20, so the moments are 14500, 29000, and so on up to
            // 290000.
            int N = 20;
            double fromValue = 10000;
            double toValue = 300000;
            double step = (toValue - fromValue) / N;
            for (int i = 1; i <= N; i++)
            {
                var result = Example_CrackWidthCalculation(
                    new InternalForce(0,
                                      i * step,
                                      0),
                                      "",
                                      shapeType);
            }
        }
        #endregion

        #region NAVRH v2.x

        /// <summary>
        /// Crack-width check on a 0.3 by 0.5 C40/50 rectangle with no bar layers and one
        /// prestressing tendon placed at coordinates 0, 0 inside a duct. The tendon force is filed
        /// for both the frequent SLS and the permanent ULS combinations. The frequent SLS
        /// combination also gets a 150000 self-weight force and a zero imposed load, and
        /// CreateCrackWidthCalculatorEC2_2 supplies the calculator.
        /// </summary>
        public IResSLSCrackWidthEC2 Example_NAV_CrackWidthCalculation()
        {
            IReinforcedSection section;
            section = new ReinfSection();

            //load
            IMaterialFactory matFac = new MaterialFactoryECEN();
            LoadsInSection lis = new LoadsInSection();

            section.CrossSection = new CssFactory(matFac).CreateRectangle(0.3, 0.5, matFac.CreateMatConcrete((int)M.ConcreteEnum.ECEN_C40_50));

            //--- TENDONS LAYERS ---


            IMatPrestressSteelECEN tendon = new MatPrestressSteelECEN();
            (tendon as IMaterial).SetOrderInCode(44);
            // The tendon material is created directly and given order 44 and a bilinear diagram
            // before it is attached to the section.
            tendon.DiagramType = ReinfDiagramType.BILINEAR;

            TendonsCssCreator tendCss = new TendonsCssCreator();
            // dd is the diameter of a circle whose area equals the tendon area, 2·√(A/π). For A =
            // 0.0001 this gives √0.0000318 ≈ 0.00564, so dd ≈ 0.0113.
            double dd = 2 * Math.Pow(tendon.Area / Math.PI, 0.5);

            double initStressValue = 213187.848242418;

            //--- SET TENDON ---
            tendCss.AddTendon(0, 0, tendon, 1, 1, section, 2419200);
            // The duct is placed at the same coordinates as the tendon and sized by dd.
            tendCss.AddTendonDuct(0, 0, dd, false, section);

            InternalForce internalForceTendons = new InternalForce(initStressValue);
            // GetLastAddedTendon must follow AddTendon, so that the loads below are tied to the
            // tendon just created.
            var addedTendon = tendCss.GetLastAddedTendon(section);

            // The same InternalForce instance is attached to the tendon once for each combination,
            // so both combinations receive one prestress value.
            lis.AddLoadToComponent(addedTendon,
               internalForceTendons, 
               CombinationType.FundamentalSLSFrequent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons, 
               CombinationType.FundamentalULSPermanent,LoadType.PermanentPrestress, 
               2419200);

            InternalForce internalForceConcrete = new InternalForce(150000);
            lis.AddLoad(internalForceConcrete,
                CombinationType.FundamentalSLSFrequent,
                LoadType.PermanentSelfweight, 2419200);

            // A zero force still adds a PermanentImpose entry to the frequent combination.
            lis.AddLoad(new InternalForce(),
                CombinationType.FundamentalSLSFrequent,
                LoadType.PermanentImpose, 2419200);


            var paramCollection = new CalculationInputParam(
                section, lis,
                new MemberData.Concrete.Ec2.ConcreteMemberDataEc2(),
                0, 0, 2419200);
            // Unlike CalculationCrackWidth, this check runs with the EN1992-2 project data.
            var calculator = CreateCrackWidthCalculatorEC2_2();
            return calculator.Calculate(paramCollection) as IResSLSCrackWidthEC2;
        }
        #endregion

        #region NAVRH v2.x MEZNI STAV UNOSNOSTI
        /// <summary>
        /// Ultimate response of the same prestressed rectangle. The concrete is switched to a
        /// parabolic-rectangular diagram before the cross-section is built from it. forceFd is
        /// filed as self-weight in the permanent ULS combination. A force of −initStressValue, 0, 0
        /// is filed as imposed load, opposite in sign to the tendon's value.
        /// </summary>
        public IResULSResponseEC2 Example_NAV_ResponceCalculation(InternalForce forceFd)
        {
            IReinforcedSection section;
            section = new ReinfSection();
            IMaterialFactory matFac = new MaterialFactoryECEN();
            LoadsInSection lis = new LoadsInSection();

            // The cast to IMatConcreteECEN exposes DiagramType, and the same object then serves as
            // the rectangle's material.
            IMatConcrete beton = matFac.CreateMatConcrete((int)M.ConcreteEnum.ECEN_C40_50) as IMatConcrete;
            IMatConcreteECEN betonECEN = beton as IMatConcreteECEN;
            betonECEN.DiagramType = ConcDiagramType.PARABOLIC_RECTANGULAR;

            section.CrossSection = new CssFactory(matFac).CreateRectangle(0.3, 0.5, betonECEN);

            //--- TENDONS LAYERS ---


            IMatPrestressSteelECEN tendon = new MatPrestressSteelECEN();
            (tendon as IMaterial).SetOrderInCode(44);
            tendon.DiagramType = ReinfDiagramType.BILINEAR;

            TendonsCssCreator tendCss = new TendonsCssCreator();
            double dd = 2 * Math.Pow(tendon.Area / Math.PI, 0.5);

            double initStressValue = 213187.848242418;

            //--- SET TENDON ---
            tendCss.AddTendon(0, 0, tendon, 1, 1, section, 2419200);
            tendCss.AddTendonDuct(0, 0, dd, false, section);

            InternalForce internalForceTendons = new InternalForce(initStressValue);
            var addedTendon = tendCss.GetLastAddedTendon(section);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons,
               CombinationType.FundamentalSLSFrequent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons,
               CombinationType.FundamentalULSPermanent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoad(forceFd,
                CombinationType.FundamentalULSPermanent,
                LoadType.PermanentSelfweight, 2419200);

            // With forceFd of zero, the permanent ULS loads outside the tendon reduce to this
            // reversed value alone.
            InternalForce internalForceFromPrestressTest = new InternalForce(-initStressValue, 0, 0);
            lis.AddLoad(internalForceFromPrestressTest,
                CombinationType.FundamentalULSPermanent,
                LoadType.PermanentImpose, 2419200);

            // The external load is forceFd combined with the reversed prestress force. Both are
            // entered above, so the live load in the ULS combination carries no further force.
            InternalForce internalForceAll = new InternalForce();
            lis.AddLoad(internalForceAll,
                CombinationType.FundamentalULSPermanent,
                LoadType.LiveLoad,
                2419200);

            var setupData = new MemberData.Concrete.Ec2.ConcreteMemberDataEc2();
            var paramCollection = new CalculationInputParam(
                section, lis,
                setupData,
                0, 0, 2419200);

            // The response is solved with precision 0.0001 and at most 100 iteration steps, as set
            // in CreateResponseCalculatorEC2_2.
            var calculator = CreateResponseCalculatorEC2_2();
            return calculator.Calculate(paramCollection) as IResULSResponseEC2;
        }
        #endregion

        #region NAVRH v2.x MEZNI STAV UNOSNOSTI - UNBALANCED STRESS
        /// <summary>
        /// Same section, tendon and tendon loads as Example_NAV_ResponceCalculation, but no
        /// reversed prestress force and no live-load entry are added. The imposed load is zero, so
        /// only the tendon force and forceFd act in the permanent ULS combination.
        /// </summary>
        public IResULSResponseEC2 Example_NAV_ResponceCalculation_UnbalancedStress(InternalForce forceFd)
        {
            IReinforcedSection section;
            section = new ReinfSection();
            IMaterialFactory matFac = new MaterialFactoryECEN();
            LoadsInSection lis = new LoadsInSection();

            IMatConcrete beton = matFac.CreateMatConcrete((int)M.ConcreteEnum.ECEN_C40_50) as IMatConcrete;
            IMatConcreteECEN betonECEN = beton as IMatConcreteECEN;
            betonECEN.DiagramType = ConcDiagramType.PARABOLIC_RECTANGULAR;

            section.CrossSection = new CssFactory(matFac).CreateRectangle(0.3, 0.5, betonECEN);

            //--- TENDONS LAYERS ---


            IMatPrestressSteelECEN tendon = new MatPrestressSteelECEN();
            (tendon as IMaterial).SetOrderInCode(44);
            tendon.DiagramType = ReinfDiagramType.BILINEAR;

            TendonsCssCreator tendCss = new TendonsCssCreator();
            double dd = 2 * Math.Pow(tendon.Area / Math.PI, 0.5);
            // ddd is the duct diameter from the tendon area, 2·√(A/π), and it sizes the duct
            // below.
            double ddd = 2 * Math.Pow(tendon.Area / Math.PI, 0.5);

            double initStressValue = 213187.848242418;

            //--- SET TENDON ---
            tendCss.AddTendon(0, 0, tendon, 1, 1, section, 2419200);
            tendCss.AddTendonDuct(0, 0, ddd, false, section);

            InternalForce internalForceTendons = new InternalForce(initStressValue);
            var addedTendon = tendCss.GetLastAddedTendon(section);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons,
               CombinationType.FundamentalSLSFrequent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons,
               CombinationType.FundamentalULSPermanent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoad(forceFd, 
                CombinationType.FundamentalULSPermanent,
                LoadType.PermanentSelfweight, 2419200);

            lis.AddLoad(new InternalForce(),
                CombinationType.FundamentalULSPermanent,
                LoadType.PermanentImpose, 2419200);


            var paramCollection = new CalculationInputParam(
                section, lis,
                new MemberData.Concrete.Ec2.ConcreteMemberDataEc2(),
                0, 0, 2419200);

            // Uses the unbalanced response helper, whose setup values match those of
            // CreateResponseCalculatorEC2_2.
            var calculator = CreateResponseCalculatorEC2_2_Unbalanced();
            return calculator.Calculate(paramCollection) as IResULSResponseEC2;
        }

        /// <summary>
        /// Runs the diagram capacity check, not the response check, on the same unbalanced load
        /// set. The only setup change is NA_GammaSP.Value1 = 1.1500708, made in
        /// CreateCapacityCalculatorEC2_2_Unbalanced.
        /// </summary>
        public ResULSDiagramCapacityEC2 Example_NAV_CapacityCalculation_UnbalancedStress(InternalForce forceFd)
        {
            IReinforcedSection section;
            section = new ReinfSection();
            IMaterialFactory matFac = new MaterialFactoryECEN();
            LoadsInSection lis = new LoadsInSection();

            IMatConcrete beton = matFac.CreateMatConcrete((int)M.ConcreteEnum.ECEN_C40_50) as IMatConcrete;
            IMatConcreteECEN betonECEN = beton as IMatConcreteECEN;
            betonECEN.DiagramType = ConcDiagramType.PARABOLIC_RECTANGULAR;

            section.CrossSection = new CssFactory(matFac).CreateRectangle(0.3, 0.5, betonECEN);

            //--- TENDONS LAYERS ---


            IMatPrestressSteelECEN tendon = new MatPrestressSteelECEN();
            (tendon as IMaterial).SetOrderInCode(44);
            tendon.DiagramType = ReinfDiagramType.BILINEAR;

            TendonsCssCreator tendCss = new TendonsCssCreator();
            double dd = 2 * Math.Pow(tendon.Area / Math.PI, 0.5);

            double initStressValue = 213187.848242418;

            //--- SET TENDON ---
            tendCss.AddTendon(0, 0, tendon, 1, 1, section, 2419200);
            tendCss.AddTendonDuct(0, 0, dd, false, section);

            InternalForce internalForceTendons = new InternalForce(initStressValue);
            var addedTendon = tendCss.GetLastAddedTendon(section);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons,
               CombinationType.FundamentalSLSFrequent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoadToComponent(addedTendon,
               internalForceTendons,
               CombinationType.FundamentalULSPermanent, LoadType.PermanentPrestress,
               2419200);

            lis.AddLoad(forceFd,
                CombinationType.FundamentalULSPermanent,
                LoadType.PermanentSelfweight, 2419200);

            lis.AddLoad(new InternalForce(),
                CombinationType.FundamentalULSPermanent,
                LoadType.PermanentImpose, 2419200);


            var paramCollection = new CalculationInputParam(
                section, lis,
                new MemberData.Concrete.Ec2.ConcreteMemberDataEc2(),
                0, 0, 2419200);

            var calculator = CreateCapacityCalculatorEC2_2_Unbalanced();
            // The result is cast to the ResULSDiagramCapacityEC2 class, not to an interface, and
            // the as cast yields null for any other result type.
            return calculator.Calculate(paramCollection) as ResULSDiagramCapacityEC2;
        }

        #endregion
    }
}
