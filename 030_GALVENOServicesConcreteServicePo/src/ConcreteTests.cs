using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.Calculations;
using GALVENO.Geometry2D;
using GALVENO.Mathematics;
using GALVENO.Services.Concrete;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.ProjectData;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Structure;
using GALVENO.Results.Checks;
using GALVENO.Services.NonConformity;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class ConcreteTests
    {
        /// <summary>
        /// Setup handed to every calculator and model-creator factory in this class.
        /// CreateConcreteSetup and the I-beam variant replace it. Several helpers and tests change
        /// its properties in place, so a change made after a calculator is built is made on the
        /// very object that calculator was given.
        /// </summary>
        ConcSetupEc2 conSetupECEN;
        /// <summary>
        /// Created together with projectData by CreateConcreteSetup. The I-beam setup helper leaves
        /// both as they were.
        /// </summary>
        ProjectDataConcreteEc2 projectDataConcrete;
        IProjectData projectData;
        /// <summary>
        /// Renewed by CreateMaterialFactory rather than by the setup helper. A change such as the
        /// slab member type in TestDetailingCalculationSlab lasts only until that helper runs
        /// again.
        /// </summary>
        ConcreteMemberDataEc2 memberData;

        IMaterialFactory matFactory;
        ICssFactory myCssFactory;
        IMatConcrete matConc;
        /// <summary>
        /// The section that most helpers write into. Only CreateCrossSection assigns it. The
        /// example-column and I-beam builders take their section as a parameter instead and leave
        /// this field alone.
        /// </summary>
        IReinforcedSection newReinfSection;
        IMatReinforcement matReinf;
        /// <summary>
        /// Filled by CreateResponseCalculator and read by the response tests that run on
        /// newReinfSection.
        /// </summary>
        CheckResponseEC2 ResponseCalcECEN;

        ISectCalcObjectFactory compFactory;
        /// <summary>
        /// Filled by CreateReinforcedSectModelFactory. It must be set before any test calls
        /// GetModel on it directly.
        /// </summary>
        IReinforcedSectModelFactory modelFactory;

        /// <summary>
        /// Like the other calculator fields below, it is filled only by its matching Create helper,
        /// which must run after CreateConcreteSetup because it reads conSetupECEN.
        /// </summary>
        CheckShearEC2 ShearCalcECEN;

        CheckTorsionEC2 TorsionCalcECEN;

        CheckInteractionEC2 InteractionCalcECEN;

        CheckDetailingEC2 DetailingCalcECEN;

        CssCharacteristicsCalculatorEC2 CalcCSSCH;

        ULSLateralShearEC2 LateralShearCalcECEN;

        SLSCrackWidthCalcBaseEC2 CrackWidthCalcECEN;

        /// <summary>
        /// Leaves every field null; each test builds what it needs through the helpers.
        /// </summary>
        public ConcreteTests()
        {
        }

        /// <summary>
        /// Starts a scenario from a new setup with StrutAngleOptimalization.Value1 cleared, plus
        /// new project data. Setting changes left on the previous setup object by an earlier test
        /// therefore do not carry over.
        /// </summary>
        private void CreateConcreteSetup()
        {
            conSetupECEN = new ConcSetupEc2();
            conSetupECEN.StrutAngleOptimalization.Value1 = false;
            projectDataConcrete = new ProjectDataConcreteEc2();
            projectData = new ProjectData.ProjectData();
        }

        /// <summary>
        /// Also renews memberData. Both the cross-section factory and the concrete and
        /// reinforcement helpers read matFactory, so this must run before them.
        /// </summary>
        private void CreateMaterialFactory()
        {
            matFactory = new GALVENO.StructModel.Libraries.Material.ECEN.MaterialFactoryECEN(null);
            memberData = new ConcreteMemberDataEc2();
        }

        private void CreateCrossSectionFactory()
        {
            // Takes matFactory as its first argument, so CreateMaterialFactory must already have
            // run.
            myCssFactory = new CssFactory(matFactory, null);
        }

        private void CreateAndSetConcreteMaterial()
        {
            // Concrete number 4 from the factory, used by the rectangle and T-shape builders. The
            // `as` cast leaves null if the factory returns another type.
            matConc = matFactory.CreateMatConcrete(4) as IMatConcrete;
        }

        private IReinforcedSection CreateCrossSection()
        {
            // Replaces the field with an empty section and returns the same object, so callers may
            // keep a local reference to it.
            newReinfSection = new ReinfSection();
            return newReinfSection;
        }

        private void BuildCrossSection()
        {
            // Replaces any previous cross-section of newReinfSection and uses the matConc field,
            // so CreateAndSetConcreteMaterial must have run first.
            newReinfSection.CrossSection = myCssFactory.CreateRectangle(0.30, 0.50, matConc);
        }

        private void BuildTShapeCrossSection()
        {
            // Used only by the lateral shear test, whose cuts are then added to this shape. It
            // uses the matConc field.
            newReinfSection.CrossSection = myCssFactory.CreateShapeT(0.50, 0.60, 0.20, 0.20, matConc);
        }

        private void BuildBridgeCrossSection(LoadsInSection internalForces)
        {
            // Sixteen vertices, mirror-symmetric about x = 0, spanning y from -382.270 to
            // +267.730. The vertices (±90, 0), (0, 267.730) and (0, -382.270) lie on straight
            // edges between their neighbours.
            List<LorvaVelPoint2D> pointList = new List<LorvaVelPoint2D>();
            pointList.Add(new LorvaVelPoint2D(+175.0, -382.270));
            pointList.Add(new LorvaVelPoint2D(+175.0, -182.270));
            pointList.Add(new LorvaVelPoint2D(+090.0, -152.270));
            pointList.Add(new LorvaVelPoint2D(+090.0, +000.000));
            pointList.Add(new LorvaVelPoint2D(+090.0, +117.730));
            pointList.Add(new LorvaVelPoint2D(+400.0, +147.730));
            pointList.Add(new LorvaVelPoint2D(+400.0, +267.730));
            pointList.Add(new LorvaVelPoint2D(+000.0, +267.730));
            pointList.Add(new LorvaVelPoint2D(-400.0, +267.730));
            pointList.Add(new LorvaVelPoint2D(-400.0, +147.730));
            pointList.Add(new LorvaVelPoint2D(-090.0, +117.730));
            pointList.Add(new LorvaVelPoint2D(-090.0, +000.000));
            pointList.Add(new LorvaVelPoint2D(-090.0, -152.270));
            pointList.Add(new LorvaVelPoint2D(-175.0, -182.270));
            pointList.Add(new LorvaVelPoint2D(-175.0, -382.270));
            pointList.Add(new LorvaVelPoint2D(+000.0, -382.270));

            // A local material separate from the matConc field, so the field keeps whatever it
            // held.
            IMatConcrete matConc = matFactory.CreateMatConcrete(4) as IMatConcrete;
            newReinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, pointList, 0, 0, 0);

            // Read straight after CreateGeneralShape, so the axial force and moment below attach
            // to the shape just built rather than to the whole section.
            ICssComponent ourComponent = myCssFactory.GetLastAddedCssComponent(newReinfSection.CrossSection);
            InternalForce forceD = new InternalForce();

            forceD.N = -1.23588E+006;
            forceD.My = -62760.0;
            forceD.Mz = 0.0;
            // Registered as an SLS_CHA load of type EVI_INITIAL. The last argument, 2.4192E+006,
            // is the same value passed to every load and input parameter in this class.
            internalForces.AddLoadToComponent(ourComponent, forceD, CombinationType.SLS_CHA, LoadType.EVI_INITIAL, 2.4192E+006);
        }

        private void SetTendonsToCSS(LoadsInSection internalForces)
        {
            // One prestressing steel, first in code order, shared by all seven tendons.
            IMatPrestressSteelECEN matSteel = new MatPrestressSteelECEN();
            matSteel.SetOrderInCode(0);
            TendonsCssCreator tendonCreator = new TendonsCssCreator(null);
            // Stress with X = 1171.6, registered on each tendon below under SLS_CHA and
            // EVIP_TOTAL.
            IInternalStress stress = new InternalStress { X = 1171.6, };

            // Lower row of five tendons at y = -307.270, with x running from -100 to +100 in steps
            // of 50. Each AddTendon is followed at once by GetLastAddedTendon, so the stress lands
            // on that tendon; separating an add from its lookup would attach the load to a
            // different tendon.
            tendonCreator.AddTendon(-100, -307.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);

            tendonCreator.AddTendon(-50, -307.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);

            tendonCreator.AddTendon(+00, -307.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);

            tendonCreator.AddTendon(+50, -307.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);

            tendonCreator.AddTendon(+100, -307.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);

            IInternalStress stress2 = new InternalStress { X = 1183.6, };

            // Upper row of two tendons at x = ±50, 50 above the lower row (-257.270 against
            // -307.270), added and loaded with the same add-then-look-up pairing.
            tendonCreator.AddTendon(-50, -257.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);

            tendonCreator.AddTendon(+50, -257.270, matSteel, 1, 1, newReinfSection, 3);
            internalForces.AddLoadToComponent(tendonCreator.GetLastAddedTendon(newReinfSection), stress,
                                              CombinationType.SLS_CHA, LoadType.EVIP_TOTAL, 2.4192E+006);
        }

        private void CreateAndSetResinforcementSteel()
        {
            // Reinforcement number 4. The cast to MatReinforcementECEN on the next line assumes
            // that concrete type. If the factory returns anything else, the `as` yields null and
            // setting DiagramType throws.
            matReinf = matFactory.CreateMatReinforcement(4) as IMatReinforcement;
            (matReinf as MatReinforcementECEN).DiagramType = ReinfDiagramType.Horizontal;
        }

        private void SetReinforcementBarsToCSS()
        {
            // Six bars of size 0.020: four along y = -0.202 at x = ±0.034 and ±0.102, spaced 0.068
            // apart, and two along y = +0.202 at x = ±0.102. In a section spanning x ±0.15 and y
            // ±0.25, as the example-column polygon does, each bar edge sits 0.038 from the faces:
            // 0.15 − 0.102 − 0.010 and 0.25 − 0.202 − 0.010.
            LongReinfLayerCreator longCreator = new LongReinfLayerCreator(null);
            longCreator.AddNewSingleBarLayer(-0.102, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(-0.034, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(+0.034, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(+0.102, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(-0.102, +0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(+0.102, +0.202, 0.020, matReinf, newReinfSection, true, -1);
        }

        private void SetStirrupsToCSS()
        {
            // The creator is bound to newReinfSection, and matReinf is passed for both material
            // arguments. The section and CreateAndSetResinforcementSteel must therefore come
            // first.
            ReinfEasySectionCreator creator = new ReinfEasySectionCreator(newReinfSection);
            creator.CreateReinfForEasyCss(4, 2, 0.020, matReinf, 0.008, matReinf, 2, 0.03);
            for (int i = 0; i < newReinfSection.ShearReinf.Stirrups.Count; i++)
            {
                IPolyLine2D polyLine = newReinfSection.ShearReinf.CreateStirrupShape(i, false);
            }
        }

        private void SetTransverseBarsToCSS()
        {
            // Adds two transverse bars of size 0.010. The first follows an explicit two-point path
            // from (-0.1, 0) to (+0.1, 0). The second is laid out by AddTransverseBarForCss from
            // the section itself, with the further arguments 0.030 and 0.3.
            TransverseReinfCssCreator transverseCreator = new TransverseReinfCssCreator(null);
            List<LorvaVelPoint2D> points = new List<LorvaVelPoint2D>();
            points.Add(new LorvaVelPoint2D(-0.1, +0.0));
            points.Add(new LorvaVelPoint2D(+0.1, +0.0));
            transverseCreator.AddTransverseBar(0.010, matReinf, 0.3, points, newReinfSection);
            transverseCreator.AddTransverseBarForCss(0.010, matReinf, 0.030, 0.3, newReinfSection);
            for (int i = 0; i < newReinfSection.TransverseReinf.TransBars.Count; i++)
            {
                IPolyLine2D polyLine = newReinfSection.TransverseReinf.CreateReinfPolyline(i);
            }
        }

        private void SetCutsToCSS()
        {
            // Two cuts sharing the normal (0, +1), at (0, 0) and (0.15, 0.15), both added to
            // newReinfSection.CrossSection, which must already be built.
            LorvaVelPoint2D cut1 = new LorvaVelPoint2D(0, 0);
            LorvaVelVector2D normal1 = new LorvaVelVector2D(0, +1);
            myCssFactory.AddCut(cut1, DirectionType.PositiveZero, normal1, IntegrationSide.LeftUp, newReinfSection.CrossSection);

            LorvaVelPoint2D cut2 = new LorvaVelPoint2D(+0.15, +0.15);
            myCssFactory.AddCut(cut2, DirectionType.PositiveZero, normal1, IntegrationSide.LeftUp, newReinfSection.CrossSection);
        }

        private void CreateResponseCalculator()
        {
            // The chain setup → ModelCreatorFactoryECEN → ReinforcedSectModelFactory → calculator
            // recurs in every calculator helper. Each calculator gets its own factories but shares
            // conSetupECEN, projectDataConcrete and projectData.
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            ResponseCalcECEN = new CheckResponseEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private void CreateCalcObjectFactory()
        {
            // Filled by CreateCalcObjectFactory, which the shear, torsion, interaction, detailing
            // and lateral shear tests call.
            compFactory = new ModelComponentFactory();
        }

        private void CreateReinforcedSectModelFactory()
        {
            // Kept in a field for tests that ask for a section model directly instead of going
            // through a calculator.
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            modelFactory = new ReinforcedSectModelFactory(crFactory);
        }

        private void CreateShearCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            // Both settings go on the shared setup before the calculator is built.
            // DegreesToRadians(40) is 40·π/180 ≈ 0.698.
            conSetupECEN.CheckCrackedCss = false;
            conSetupECEN.Theta = Conversions.DegreesToRadians(40);
            ShearCalcECEN = new CheckShearEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private void CreateTorsionCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            // Sets the same 40-degree Theta as the shear helper but leaves CheckCrackedCss as it
            // is.
            conSetupECEN.Theta = Conversions.DegreesToRadians(40);
            TorsionCalcECEN = new CheckTorsionEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private void CreateInteractionCalculator()
        {
            // Interaction and detailing below repeat the torsion pattern: 40-degree Theta on the
            // shared setup, then their own factories.
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            conSetupECEN.Theta = Conversions.DegreesToRadians(40);
            InteractionCalcECEN = new CheckInteractionEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private void CreateDetailingCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            conSetupECEN.Theta = Conversions.DegreesToRadians(40);
            DetailingCalcECEN = new CheckDetailingEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private void CreateCSSCHCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            // Unlike the shear, torsion, interaction and detailing helpers, this one and the
            // lateral shear helper leave Theta at its current value.
            CalcCSSCH = new CssCharacteristicsCalculatorEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private void CreateLateralShearCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);
            LateralShearCalcECEN = new ULSLateralShearEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        /// <summary>
        /// Self-contained variant that builds setup, factories, rectangle, bars and calculator in
        /// locals. It neither reads nor changes any instance field, so it can be static.
        /// </summary>
        public static IResULSResponseOneCombiEC2 TestResponceCalculation(InternalForce forceFd)
        {
            ConcSetupEc2 conSetupECEN = new ConcSetupEc2();
            IMaterialFactory matFactory = new GALVENO.StructModel.Libraries.Material.ECEN.MaterialFactoryECEN(null);
            ICssFactory myCssFactory = new CssFactory(matFactory, null);

            IMatConcrete matConc = matFactory.CreateMatConcrete(4) as IMatConcrete;

            IReinforcedSection newReinfSection = new ReinfSection() as IReinforcedSection;
            // The same 0.30 × 0.50 rectangle with concrete 4 and the same six-bar layout that
            // BuildCrossSection and SetReinforcementBarsToCSS produce.
            newReinfSection.CrossSection = myCssFactory.CreateRectangle(0.30, 0.50, matConc);

            IMatReinforcement matReinf = matFactory.CreateMatReinforcement(4) as IMatReinforcement;
            (matReinf as GALVENO.StructModel.Libraries.Material.ECEN.MatReinforcementECEN).DiagramType = ReinfDiagramType.Horizontal;
            LongReinfLayerCreator longCreator = new LongReinfLayerCreator(null);
            longCreator.AddNewSingleBarLayer(-0.102, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(-0.034, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(+0.034, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(+0.102, -0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(-0.102, +0.202, 0.020, matReinf, newReinfSection, true, -1);
            longCreator.AddNewSingleBarLayer(+0.102, +0.202, 0.020, matReinf, newReinfSection, true, -1);

            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            LoadsInSection internalForces = new LoadsInSection();
            // A single ULS_STR load of type EVI_STRSUR carrying the caller's force.
            internalForces.AddLoad(forceFd, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            // The arguments 0, 0, 2.4192E+006 and TypeOfSLSCalculation.NoLimitation match every
            // other CalculationInputParam in this class.
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, new ConcreteMemberDataEc2(),
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            // If Calculate returns something that is not an IResULSResponseEC2, result is null and
            // reading ResponseExtremeCombi on the next line throws a NullReferenceException.
            IResULSResponseEC2 result = new CheckResponseEC2(conSetupECEN, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), rsFactory).Calculate(param) as IResULSResponseEC2;
            return result.ResponseExtremeCombi;
        }

        public IResULSResponseEC2 TestResponseCalculation2(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateCrossSection();
            CreateCalcObjectFactory();
            // Uses material number 2 for both concrete and reinforcement instead of the 4 used
            // elsewhere, and overwrites the matConc and matReinf fields.
            matConc = matFactory.CreateMatConcrete(2) as IMatConcrete;
            // A 0.40 × 0.60 rectangle, larger than the standard one, with a single bar at (0.05,
            // 0.05) added below.
            newReinfSection.CrossSection = myCssFactory.CreateRectangle(0.40, 0.60, matConc);
            matReinf = matFactory.CreateMatReinforcement(2) as IMatReinforcement;
            (matReinf as MatReinforcementECEN).DiagramType = ReinfDiagramType.Horizontal;

            LongReinfLayerCreator longCreator = new LongReinfLayerCreator(null);
            longCreator.AddNewSingleBarLayer(+0.050, +0.050, 0.020, matReinf, newReinfSection, true, -1);

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E6);

            // Built after the section is filled, from the setup that CreateConcreteSetup made at
            // the top of this method.
            CreateResponseCalculator();

            // Uses the memberData instance that CreateMaterialFactory created above.
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData, 0, 0, 2.4192E6, TypeOfSLSCalculation.NoLimitation);
            IResULSResponseEC2 strRes = ResponseCalcECEN.Calculate(param) as IResULSResponseEC2;
            return strRes;
        }

        private void BuildCrossSection_ExampleColumn_NAV_skripta_str128(ILoadsInSection internalForces,
            IReinforcedSection reinfSection)
        {
            // Rectangle given as a four-point polygon with corners at x ±0.15 and y ±0.25, which
            // gives 0.30 × 0.50.
            List<LorvaVelPoint2D> pointList = new List<LorvaVelPoint2D>();
            pointList.Add(new LorvaVelPoint2D(+0.15, +0.25));
            pointList.Add(new LorvaVelPoint2D(-0.15, +0.25));
            pointList.Add(new LorvaVelPoint2D(-0.15, -0.25));
            pointList.Add(new LorvaVelPoint2D(+0.15, -0.25));

            IMatConcrete matConc = matFactory.CreateMatConcrete(4) as IMatConcrete;
            // E is overridden to 36000E6 on this local material only; the matConc field is
            // untouched.
            matConc.E = 36000E6;
            reinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, pointList, 0, 0, 0);
        }

        private void SetTendonsToCSS_ExampleColumn_NAV_skripta_str128(LoadsInSection internalForces,
            IReinforcedSection reinfSection)
        {
            GALVENO.StructModel.Libraries.Material.ECEN.IMatPrestressSteelECEN matSteel = new MatPrestressSteelECEN();
            matSteel.SetOrderInCode(0);
            TendonsCssCreator tendonCreator = new TendonsCssCreator(null);

            // One tendon at the origin, plus a duct at the same point. The duct size 60 / 1000.0
            // evaluates to 0.06 because the double literal forces floating division; 60 / 1000
            // would be integer zero.
            tendonCreator.AddTendon(0.0, 0.0, matSteel, 1, 1, reinfSection, 3);
            tendonCreator.AddTendonDuct(0.0, 0.0, 60 / 1000.0, false, reinfSection);
        }

        private void SetInternalForces_ExampleColumn_NAV_skripta_str128(
            LoadsInSection internalForces)
        {
            // Two purely axial ULS_STR loads: N = -500000 as EVI_PERUDRZ, and N = -1070300 as
            // EVIP_TOTAL.
            InternalForce forceLOA = new InternalForce();
            forceLOA.N = -500000.0;
            forceLOA.My = 0.000;
            forceLOA.Mz = 0.0;
            internalForces.AddLoad(forceLOA, CombinationType.ULS_STR, LoadType.EVI_PERUDRZ, 2.4192E+006);

            InternalForce forcePRE10 = new InternalForce();
            forcePRE10.N = -1070300.0;
            forcePRE10.My = 0.0;
            forcePRE10.Mz = 0.0;
            internalForces.AddLoad(forcePRE10, CombinationType.ULS_STR, LoadType.EVIP_TOTAL, 2.4192E+006);
        }

        private CheckResponseEC2 CreatePrestressStandartResponseCalculator()
        {
            // Identical to CreateResponseCalculator except that it returns the calculator instead
            // of storing it in ResponseCalcECEN.
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            return new CheckResponseEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private CssCharacteristicsCalculatorEC2 CreateCssCharsCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            return new CssCharacteristicsCalculatorEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private ILoadsInSection AllInputsInOne_ExampleColumn_NAV_Brochure_page128(
            IReinforcedSection reinfSection)
        {
            // Order: setup, material factory, cross-section factory, concrete material, then
            // loads, geometry and tendons. The geometry and tendon helpers need the factories, so
            // the first four calls must stay ahead of them.
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();

            LoadsInSection internalForces = new LoadsInSection();
            SetInternalForces_ExampleColumn_NAV_skripta_str128(internalForces);
            // Builds into the reinfSection passed by the caller, not into newReinfSection.
            BuildCrossSection_ExampleColumn_NAV_skripta_str128(internalForces, reinfSection);
            SetTendonsToCSS_ExampleColumn_NAV_skripta_str128(internalForces, reinfSection);
            return internalForces;
        }

        /// <summary>
        /// Runs the example column, made of the polygon, a central tendon with its duct and the two
        /// axial loads, through a fresh response calculator.
        /// </summary>
        public IResULSResponseEC2 TestPrestressResponceCalculation()
        {
            IReinforcedSection reinfSection = new ReinfSection();
            ILoadsInSection internalForces = AllInputsInOne_ExampleColumn_NAV_Brochure_page128(reinfSection);

            // memberData comes from the CreateMaterialFactory call inside the AllInputsInOne
            // helper.
            ICalculationInputParam param = new CalculationInputParam(reinfSection,
                internalForces, memberData, 0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSResponseEC2 strRes = CreatePrestressStandartResponseCalculator().Calculate(param) as IResULSResponseEC2;

            return strRes;
        }

        /// <summary>
        /// Returns section characteristics for the same example column; only the section,
        /// memberData and the caller's mask reach the calculator.
        /// </summary>
        public GALVENO.Geometry2D.ISectModelCalcChar TestPrestressCharacteristcsCalculation(ICSSCharsSettings mask)
        {
            IReinforcedSection reinfSection = new ReinfSection();
            ILoadsInSection internalForces = AllInputsInOne_ExampleColumn_NAV_Brochure_page128(reinfSection);

            GALVENO.Geometry2D.ISectModelCalcChar result = CreateCssCharsCalculator().CalcCSSCH(reinfSection, memberData, mask);

            return result;
        }

        public IResULSResponseEC2 TestPrestressResponceCalculationExtended()
        {
            LoadsInSection internalForces = new LoadsInSection();
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            // reinfSection and newReinfSection are the same object here, because
            // CreateCrossSection returns the field.
            IReinforcedSection reinfSection = CreateCrossSection();
            // Geometry and then tendons, each attaching loads to its own components inside
            // internalForces, before the whole-section loads below are added.
            BuildBridgeCrossSection(internalForces);
            SetTendonsToCSS(internalForces);

            // Created after the setup helpers, so it uses the current conSetupECEN.
            CreateResponseCalculator();

            InternalForce forceM = new InternalForce();
            forceM.N = 0;
            // A pure My = 478650 added as SLS_CHA EVI_MAX, alongside the component loads already
            // in internalForces.
            forceM.My = 478650;
            forceM.Mz = 0;
            internalForces.AddLoad(forceM, CombinationType.SLS_CHA, LoadType.EVI_MAX, 2.4192E+006);


            InternalForce forceP = new InternalForce();
            // forceP keeps the InternalForce defaults and is registered as EVI_STRSUR.
            internalForces.AddLoad(forceP, CombinationType.SLS_CHA, LoadType.EVI_STRSUR, 2.4192E+006);
            
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSResponseEC2 strRes = ResponseCalcECEN.Calculate(param) as IResULSResponseEC2;
            return strRes;
        }

        public IResULSResponseEC2 Epsrc(PlaneDeformation plane)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();

            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();

            CreateResponseCalculator();
            CreateReinforcedSectModelFactory();
            ResULSResponseEC2 res = new ResULSResponseEC2();

            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2.4192E6);

            IReinforcedSectModel model = modelFactory.GetModel(ReinfSectModelType.ULSStrength, newReinfSection, matParam);

            CalcStrainStress calc = new CalcStrainStress();

            IResULSResponseEC2 result = res;
            return result;
        }

        public IResULSResponseOneCombiEC2 Epsrt(PlaneDeformation plane)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();

            CreateResponseCalculator();
            CreateReinforcedSectModelFactory();

            ResULSResponseOneCombiEC2 result = new ResULSResponseOneCombiEC2();
            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2.4192E6);

            IReinforcedSectModel model = modelFactory.GetModel(ReinfSectModelType.ULSStrength, newReinfSection, matParam);
            CalcStrainStress calc = new CalcStrainStress();

            return result;
        }

        public IResULSResponseOneCombiEC2 Epscc(PlaneDeformation plane)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();

            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();

            CreateResponseCalculator();
            CreateReinforcedSectModelFactory();

            ResULSResponseOneCombiEC2 result = new ResULSResponseOneCombiEC2();
            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2.4192E6);

            IReinforcedSectModel model = modelFactory.GetModel(ReinfSectModelType.ULSStrength, newReinfSection, matParam);
            CalcStrainStress calc = new CalcStrainStress();

            return result;
        }


        /// <summary>
        /// Stores the crack width calculator in CrackWidthCalcECEN, built from the usual factory
        /// chain on the current setup.
        /// </summary>
        private void CreateCrackWidthCalculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            CrackWidthCalcECEN = new SLSCrackWidthCalcBaseEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        /// <summary>
        /// Builds the standard rectangle with bars, takes a CacrackA2 model from modelFactory, and
        /// asks CalcStrainStress for the strain at the circumscription's maximum point for the
        /// given plane. Only Eps1 of the returned result is filled.
        /// </summary>
        public IResSLSCrackWidthOneCombiEC2 EpsInCircumscriptionMaxPoint(PlaneDeformation plane)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();
            CreateCrackWidthCalculator();
            // modelFactory must be set before GetModel is called below; this helper is what sets
            // it.
            CreateReinforcedSectModelFactory();

            // The direction (0, 1) is given as a System.Windows.Point, as
            // GetEpsInCircumscriptionMaxPoint takes it.
            Point pointEffAreas = new Point(0, 1);
            IResultCheckPoint resCompr = null;

            ResSLSCrackWidthOneCombiEC2 dataRes = new ResSLSCrackWidthOneCombiEC2();

            // Material parameters use new member data with 0 and 2.4192E6, the same values passed
            // in every other MatDiagramConcreteParam in this class.
            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2.4192E6);
            IReinforcedSectModel model = modelFactory.GetModel(ReinfSectModelType.CacrackA2,
                newReinfSection, matParam);
            resCompr = CalcStrainStress.GetEpsInCircumscriptionMaxPoint(model, pointEffAreas, plane, 1);
            dataRes.Eps1 = resCompr.Strain;

            return dataRes;
        }

        /// <summary>
        /// Mirrors the maximum-point test with GetEpsInCircumscriptionMinPoint, storing the strain
        /// in Eps2 instead of Eps1.
        /// </summary>
        public IResSLSCrackWidthOneCombiEC2 EpsInCircumscriptionMinPoint(PlaneDeformation plane)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();
            CreateCrackWidthCalculator();
            CreateReinforcedSectModelFactory();

            Point pointEffAreas = new Point(0, 1);
            IResultCheckPoint resCompr = null;

            ResSLSCrackWidthOneCombiEC2 dataRes = new ResSLSCrackWidthOneCombiEC2();

            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2.4192E6);
            IReinforcedSectModel model = modelFactory.GetModel(ReinfSectModelType.CacrackA2,
                newReinfSection, matParam);

            resCompr = CalcStrainStress.GetEpsInCircumscriptionMinPoint(model, pointEffAreas, plane, 1);
            dataRes.Eps2 = resCompr.Strain;
            
            return dataRes;
        }



        /// <summary>
        /// Standard rectangle with stirrups and transverse bars. The shear calculator is created
        /// before the reinforcement is added, because the section reaches it only later, through
        /// param.
        /// </summary>
        public IResULSShearEC2 TestShearCalculationWithReinforcement(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateShearCalculator();
            CreateCalcObjectFactory();
            // Stirrups and transverse bars need matReinf and newReinfSection, both set a few lines
            // above.
            SetStirrupsToCSS();

            SetTransverseBarsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            // The caller's force is registered twice, as EVI_STRSUR and as EVI_PERUDRZ, and zero
            // forces are added as EVI_VL and kep, so every one of these load types has an entry.
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_PERUDRZ, 2.4192E+006);
            internalForces.AddLoad(new InternalForce(), CombinationType.ULS_STR, LoadType.EVI_VL, 2.4192E+006);
            internalForces.AddLoad(new InternalForce(), CombinationType.ULS_STR, LoadType.kep, 2.4192E+006);
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
              0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSShearEC2 strRes = ShearCalcECEN.Calculate(param) as IResULSShearEC2;
            return strRes;
        }

        /// <summary>
        /// Same loads and calculator as the reinforced case, but without stirrups or transverse
        /// bars, so the shear check runs on the bare rectangle.
        /// </summary>
        public IResULSShearEC2 TestShearCalculationWithoutReinforcement(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateShearCalculator();
            CreateCalcObjectFactory();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_PERUDRZ, 2.4192E+006);
            internalForces.AddLoad(new InternalForce(), CombinationType.ULS_STR, LoadType.EVI_VL, 2.4192E+006);
            internalForces.AddLoad(new InternalForce(), CombinationType.ULS_STR, LoadType.kep, 2.4192E+006);
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
              0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSShearEC2 strRes = ShearCalcECEN.Calculate(param) as IResULSShearEC2;
            return strRes;
        }

        /// <summary>
        /// Standard rectangle with stirrups only, one EVI_STRSUR load, and a torsion calculator
        /// carrying the 40-degree Theta.
        /// </summary>
        public IResULSTorsionEC2 TestTorsionCalculationWithReinforcement(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateTorsionCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
              0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSTorsionEC2 strRes = TorsionCalcECEN.Calculate(param) as IResULSTorsionEC2;
            return strRes;
        }

        /// <summary>
        /// Characteristics of the standard rectangle with its six bars, using the caller's mask and
        /// the current memberData.
        /// </summary>
        public GALVENO.Geometry2D.ISectModelCalcChar TestCrossSectionCharacteristics(ICSSCharsSettings mask)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();
            CreateCSSCHCalculator();

            GALVENO.Geometry2D.ISectModelCalcChar result = CalcCSSCH.CalcCSSCH(newReinfSection, memberData, mask);

            return result;
        }

        IReinforcedSectModel CreateModel()
        {
            // The model comes from the test creator's T-shape, not from newReinfSection, so the
            // section built by the caller does not affect it.
            IReinforcedSectModel model = new ReinfSectModelTestCreatorEC2().GetShapeT02Model(ReinfSectModelType.ULSStrength);
            return model;
        }

        /// <summary>
        /// Builds the standard section and model factory, then measures depth and outer bar
        /// distance on the test T-shape model in direction (0, 1), and sweeps strain planes over
        /// it.
        /// </summary>
        public void CSSOperations(double depthCSS, double? minBarDist)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();
            CreateReinforcedSectModelFactory();

            {
                IReinforcedSectModel model = CreateModel();
                LorvaVelPoint2D sC = new LorvaVelPoint2D(0, 1);

                depthCSS = CssModelOperations.GetCssDepth(model, sC);
                minBarDist = CssModelOperations.OuterMostRowReinfBarMinDistance(model, sC);
            }

            {
                IReinforcedSectModel model = CreateModel();
                CssModelCalculations ourConcIter = new CssModelCalculations();

                depthCSS = CssModelOperations.GetCssDepth(model, new LorvaVelPoint2D(0, 1));
                minBarDist = CssModelOperations.OuterMostRowReinfBarMinDistance(model, new LorvaVelPoint2D(0, 1));

                PlaneDeformation plane = new PlaneDeformation();
                double ex, ey, ez;
                // Strains run from -0.1 to +0.1 in steps of 0.005: nominally 41 values per axis
                // and 41³ = 68,921 planes. Adding 0.005 repeatedly in floating point may land just
                // above 0.1, in which case the end value is skipped.
                double stepWidthStrain = 1.0 / 200.0;
                double deform = 1.0 / 10.0;
                double start = -deform, end = +deform;
                for (ex = start; ex <= end; ex = ex + stepWidthStrain)
                    for (ey = start; ey <= end; ey = ey + stepWidthStrain)
                        for (ez = start; ez <= end; ez = ez + stepWidthStrain)
                        {
                            // The same PlaneDeformation object is changed in place for every grid
                            // point, not allocated per iteration.
                            plane.EpsX = ex;
                            plane.EpsY = ey;
                            plane.EpsZ = ez;
                            // Each plane is integrated in two ways and checked against itself; a
                            // mismatch stops in the debugger instead of failing a test.
                            CssOperationsIntegrate(ourConcIter, plane, model);
                        }
            }
        }

        /// <summary>
        /// Compares N, My and Mz by relative difference against the smaller magnitude. A component
        /// is skipped when both of its values pass IsZero(1e-3). percent is divided by 1e2, so the
        /// default 5e-2 gives a tolerance of 5e-4. For example, N = 1000 against 1000.4 gives 4e-4
        /// and passes, while 1000.6 gives 6e-4 and returns false.
        /// </summary>
        static bool CompareForcePercentualy(InternalForce a, InternalForce b, double percent = 5e-2)
        {
            // When only one value of a pair is zero, the divisor is zero and the ratio becomes
            // infinity, so any such pair returns false.
            if (!(a.N.IsZero(1e-3) && b.N.IsZero(1e-3)))
                if (Math.Abs(a.N - b.N) / Math.Min(Math.Abs(a.N), Math.Abs(b.N)) > (percent / 1e2))
                    return false;
            if (!(a.My.IsZero(1e-3) && b.My.IsZero(1e-3)))
                if (Math.Abs(a.My - b.My) / Math.Min(Math.Abs(a.My), Math.Abs(b.My)) > (percent / 1e2))
                    return false;
            if (!(a.Mz.IsZero(1e-3) && b.Mz.IsZero(1e-3)))
                if (Math.Abs(a.Mz - b.Mz) / Math.Min(Math.Abs(a.Mz), Math.Abs(b.Mz)) > (percent / 1e2))
                    return false;

            return true;
        }

        static void CssOperationsIntegrate(CssModelCalculations ourConcIter, PlaneDeformation plane, IReinforcedSectModel model)
        {
            // The mask is the bitwise OR 255 | 256 | 2048 | 24 = 2559, cast to CssCompModelAttribute.
            // Because 24 lies inside 255, its bits add nothing beyond the 255 term, so the mask
            // equals 255 | 256 | 2048 = 2559 with bit 4 and bit 3 already set.
            CssCompModelAttribute mask = (CssCompModelAttribute)(255 | 256 | 2048 | 24);

            // First integration goes over the whole section with the combined component mask.
            InternalForce force = CssModelCalculations.IntegrateForcesOnCss(model, plane, (int)mask);
            // Second integration goes over model.Items one by one; if the section integration is
            // correct, the two should agree within CompareForcePercentualy's tolerance.
            InternalForce forceComp = CssModelCalculations.IntegrateForcesOnComponents(model.Items, plane);

            if (!CompareForcePercentualy(force, forceComp))
                Debugger.Break();
        }

        /// <summary>
        /// Standard rectangle with bars and one EVI_STRSUR load. The model factories are built as
        /// locals, so the calculator fields stay untouched.
        /// </summary>
        public ResLinearStress LinearStress(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            // CheckLinearStress receives the same setup, project data and factory triple as the
            // EC2 calculators.
            CheckLinearStress calculator = new CheckLinearStress(conSetupECEN, projectDataConcrete, projectData, rsFactory);

            ICalculationInputParam param = new CalculationInputParam(newReinfSection,
                internalForces, memberData, 0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            // The `as` cast gives null if Calculate returns anything other than ResLinearStress.
            ResLinearStress result = calculator.Calculate(param) as ResLinearStress;
            return result;
        }

        public Stopwatch MultiThreading(InternalForce force)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();

            stopWatch.Stop();

            return stopWatch;
        }

        public Stopwatch AllInOne(InternalForce force)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            
            stopWatch.Stop();

            return stopWatch;
        }

        /// <summary>
        /// Builds two ULSStrength models of the standard section from the same factory and
        /// parameters, then reads the characteristics of the second with ComponentMask = 1. It
        /// returns true whenever these calls complete without throwing.
        /// </summary>
        public bool CreatingModels()
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();

            CreateReinforcedSectModelFactory();
            MatDiagramConcreteParam matParam = new MatDiagramConcreteParam(new ConcreteMemberDataEc2(), 0, 2.4192E6);
            IReinforcedSectModel model = modelFactory.GetModel(ReinfSectModelType.ULSStrength, newReinfSection, matParam);

            IReinforcedSectModel modelFR = modelFactory.GetModel(ReinfSectModelType.ULSStrength, newReinfSection, matParam);

            ICSSCharsSettings mask = new CSSCharsSettings();
            mask.ComponentMask = 1;
            GALVENO.Geometry2D.ISectModelCalcChar result = CssCharsCalculator.GetCssModelCharact(modelFR, mask, false);
            return true;
        }

        /// <summary>
        /// Standard rectangle with stirrups, one EVI_STRSUR load, and an interaction calculator
        /// carrying the 40-degree Theta.
        /// </summary>
        public IResULSInteractionEC2 TestInteractionCalculation(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateInteractionCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSInteractionEC2 strRes = InteractionCalcECEN.Calculate(param) as IResULSInteractionEC2;
            return strRes;
        }

        /// <summary>
        /// The same pattern as the interaction test, with the detailing calculator and the default
        /// member type.
        /// </summary>
        public IResULSDetailingEC2 TestDetailingCalculation(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateDetailingCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSDetailingEC2 strRes = DetailingCalcECEN.Calculate(param) as IResULSDetailingEC2;
            return strRes;
        }

        /// <summary>
        /// Same as TestDetailingCalculation except that the member is marked as a slab before the
        /// input parameter is built.
        /// </summary>
        public IResULSDetailingEC2 TestDetailingCalculationSlab(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateDetailingCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            (memberData as ConcreteMemberData).MemberType = MemberType.Slab;
            // memberData was cast to ConcreteMemberData on the line above; the cast throws if the
            // instance is of another type. The slab type persists only until the next
            // CreateMaterialFactory call.
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSDetailingEC2 strRes = DetailingCalcECEN.Calculate(param) as IResULSDetailingEC2;
            return strRes;
        }

        /// <summary>
        /// No section is built here. The input uses GetRectangle03 from the test creator, and
        /// Calculate is called with DetailingType.PrestressedPost.
        /// </summary>
        public IResULSDetailingEC2 TestDetailingCalculationPrestress(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateDetailingCalculator();
            CreateCalcObjectFactory();

            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            ReinfSectModelTestCreatorEC2 modelCreator = new ReinfSectModelTestCreatorEC2();
            ICalculationInputParam param = new CalculationInputParam(modelCreator.GetRectangle03(), internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSDetailingEC2 strRes = DetailingCalcECEN.Calculate(param, DetailingType.PrestressedPost) as IResULSDetailingEC2;
            return strRes;
        }

        /// <summary>
        /// Builds the T-shape with bars, stirrups and transverse bars, then the two cuts.
        /// SetCutsToCSS must follow BuildTShapeCrossSection, because the cuts are added to the
        /// section's CrossSection.
        /// </summary>
        public IResULSCheckLateralShearECEN TestLateralShearCalculation(InternalForce forceBefore, InternalForce forceBehind)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildTShapeCrossSection();
            CreateAndSetResinforcementSteel();
            SetReinforcementBarsToCSS();
            CreateLateralShearCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();
            SetTransverseBarsToCSS();
            SetCutsToCSS();

            LoadsInSection internalForces = new LoadsInSection();
            // The load set passed here is new and contains no loads.
            ICalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSCheckLateralShearECEN result = LateralShearCalcECEN.Calculate(param) as IResULSCheckLateralShearECEN;
            return result;
        }

        /// <summary>
        /// Same inputs as the reinforced shear test but with a single EVI_STRSUR load.
        /// StrutAngleOptimalization.Value1 is set to true on the setup object already handed to
        /// ShearCalcECEN, overriding the false from CreateConcreteSetup.
        /// </summary>
        public IResULSShearEC2 TestThetaCalculation(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateShearCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();
            SetTransverseBarsToCSS();
            conSetupECEN.StrutAngleOptimalization.Value1 = true;
            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);
            CalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
              0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSShearEC2 strRes = ShearCalcECEN.Calculate(param) as IResULSShearEC2;
            return strRes;
        }

        public IResULSShearEC2 TestThetaCalculation2(InternalForce force)
        {
            CreateConcreteSetup();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();
            CreateCrossSection();
            BuildCrossSection();
            CreateAndSetResinforcementSteel();
            CreateShearCalculator();
            CreateCalcObjectFactory();
            SetStirrupsToCSS();
            SetTransverseBarsToCSS();
            conSetupECEN.StrutAngleOptimalization.Value1 = true;
            // In addition to enabling the option, chooses MinimumRequiredStrutAngle as the method
            // in Value2.
            conSetupECEN.StrutAngleOptimalization.Value2 = StrutAngleMethod.MinimumRequiredStrutAngle;
            LoadsInSection internalForces = new LoadsInSection();
            internalForces.AddLoad(force, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);

            CalculationInputParam param = new CalculationInputParam(newReinfSection, internalForces, memberData,
              0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            IResULSShearEC2 strRes = ShearCalcECEN.Calculate(param) as IResULSShearEC2;
            return strRes;
        }

        private void CreateConcreteSetup_I_Nosnik_EN_Silna_Vyztuz()
        {
            // Replaces the setup and sets both NA_GammaC and NA_GammaSP to 1.0.
            // projectDataConcrete and projectData keep whatever earlier helper calls assigned.
            conSetupECEN = new ConcSetupEc2();
            conSetupECEN.NA_GammaC.Value1 = 1.0;
            conSetupECEN.NA_GammaSP.Value1 = 1.0;
        }

        private void BuildCrossSection_I_Nosnik_EN_Silna_Vyztuz(ILoadsInSection internalForces, IReinforcedSection reinfSection)
        {
            // Eighteen vertices, mirror-symmetric about x = 0. The top flange spans x ±0.50
            // between y = 0.3678 and 0.5178, the web x ±0.10, and the bottom flange x ±0.25 down
            // to y = -0.6822, for an overall height of 1.2.
            List<LorvaVelPoint2D> pointList = new List<LorvaVelPoint2D>();
            pointList.Add(new LorvaVelPoint2D(+0.25, -0.6822));
            pointList.Add(new LorvaVelPoint2D(+0.25, -0.4822));
            pointList.Add(new LorvaVelPoint2D(+0.10, -0.4322));
            pointList.Add(new LorvaVelPoint2D(+0.10, +0.0000));
            pointList.Add(new LorvaVelPoint2D(+0.10, +0.2678));
            pointList.Add(new LorvaVelPoint2D(+0.25, +0.3678));
            pointList.Add(new LorvaVelPoint2D(+0.50, +0.3678));
            pointList.Add(new LorvaVelPoint2D(+0.50, +0.5178));
            pointList.Add(new LorvaVelPoint2D(+0.00, +0.5178));
            pointList.Add(new LorvaVelPoint2D(-0.50, +0.5178));
            pointList.Add(new LorvaVelPoint2D(-0.50, +0.3678));
            pointList.Add(new LorvaVelPoint2D(-0.25, +0.3678));
            pointList.Add(new LorvaVelPoint2D(-0.10, +0.2678));
            pointList.Add(new LorvaVelPoint2D(-0.10, +0.0000));
            pointList.Add(new LorvaVelPoint2D(-0.10, -0.4322));
            pointList.Add(new LorvaVelPoint2D(-0.25, -0.4822));
            pointList.Add(new LorvaVelPoint2D(-0.25, -0.6822));
            pointList.Add(new LorvaVelPoint2D(+0.00, -0.6822));

            IMatConcrete matConc = matFactory.CreateMatConcrete(4) as IMatConcrete;
            // Each strength and strain value is set by hand below. CalculateDependentValues is
            // switched off first, and the diagram is set to ParabolicRectangle.
            matConc.E = 38500E6;
            GALVENO.StructModel.Libraries.Material.ECEN.IMatConcreteECEN matECEN = matConc as GALVENO.StructModel.Libraries.Material.ECEN.IMatConcreteECEN;
            matECEN.CalculateDependentValues = false;
            matECEN.DiagramType = ConcDiagramType.ParabolicRectangle;
            matECEN.Fck = 36.50E+006;
            matECEN.Fcm = 63.0E+006;
            matECEN.Fctm = 4.20E+006;
            matECEN.Fctk_0_05 = 2.90E+006;
            matECEN.Fctk_0_95 = 5.50E+006;
            // Computed as 36.5E6 / 38500E6 ≈ 0.000948, from a strength of 36.5E6 and the E above,
            // not from the Fck set earlier.
            matECEN.Epsc2 = 36.5E6 / 38500E6;
            matECEN.Epscu2 = 0.0025;
            reinfSection.CrossSection = myCssFactory.CreateGeneralShape(matConc, pointList, 0, 0, 0);
        }

        private void SetTendonsToCSS_I_Nosnik_EN_Silna_Vyztuz(LoadsInSection internalForces, IReinforcedSection reinfSection)
        {
            GALVENO.StructModel.Libraries.Material.ECEN.IMatPrestressSteelECEN matSteel = new MatPrestressSteelECEN();
            matSteel.SetOrderInCode(0);
            // Every property is set explicitly: E 195E9, Fpk and Fp01k both 1710E6, Epsuk 0.035,
            // and an inclined diagram.
            matSteel.E = 195E9;
            matSteel.Fpk = 1710E6;
            matSteel.Fp01k = 1710E6;
            matSteel.Epsuk = 0.035;
            matSteel.DiagramType = ReinfDiagramType.Inclined;

            TendonsCssCreator tendonCreator = new TendonsCssCreator(null);
            InternalForce force = new InternalForce();
            force.N = 2158340.0;
            force.My = 0;
            force.Mz = 0.0;

            // One tendon at (0, -0.6022) with the further arguments 192, 1 and 3.0. It is fetched
            // at once with GetLastAddedTendon so the axial force N = 2158340 attaches to it as a
            // ULS_STR EVIP_TOTAL load.
            tendonCreator.AddTendon(+0.000, -0.6022, matSteel, 192, 1, reinfSection, 3.0);
            ITendonBar zt = tendonCreator.GetLastAddedTendon(reinfSection);
            internalForces.AddLoadToComponent(zt, force,
                                              CombinationType.ULS_STR, LoadType.EVIP_TOTAL, 2.4192E+006);

            // d = sqrt(0.010392² / 2) = 0.010392 / √2 ≈ 0.00735, so the squares of the two duct
            // sizes below add up to 0.010392².
            double d = Math.Pow(Math.Pow(0.010392, 2) / 2.0, 0.5);

            // Two equal ducts at x = ±0.05, at the tendon's height of y = -0.6022.
            tendonCreator.AddTendonDuct(-0.05, -0.6022, d, false, reinfSection);
            tendonCreator.AddTendonDuct(+0.05, -0.6022, d, false, reinfSection);
        }

        private void SetInternalForces_I_Nosnik_EN_Silna_Vyztuz(LoadsInSection internalForces,
            GALVENO.Common.InternalForce forceP, GALVENO.Common.InternalForce forceV)
        {
            InternalForce forcePRE11 = new InternalForce();
            // Caller values are multiplied by 1000, so forceP.My = 725.5 gives 725.5E3, the same
            // as the default used when forceP is null. Only My is taken; N and Mz stay zero.
            if (forceP != null)
            {
                forcePRE11.N = 0.0;
                forcePRE11.My = forceP.My * 1000;
                forcePRE11.Mz = 0.0;
            }
            else
            {
                forcePRE11.N = 0.0;
                forcePRE11.My = 725.5E3;
                forcePRE11.Mz = 0.0;
            }
            
            internalForces.AddLoad(forcePRE11, CombinationType.ULS_STR, LoadType.EVI_PERUDRZ, 2.4192E+006);

            InternalForce forcePRE14 = new InternalForce();
            // Same rule for the second load: forceV.My × 1000, or the default of 2815.0E3 when
            // forceV is null.
            if (forceV != null)
            {
                forcePRE14.N = 0.0;
                forcePRE14.My = forceV.My * 1000;
                forcePRE14.Mz = 0.0;
            }
            else
            {
                forcePRE14.N = 0.0;
                forcePRE14.My = 2815.0E3;
                forcePRE14.Mz = 0.0;
            }
            internalForces.AddLoad(forcePRE14, CombinationType.ULS_STR, LoadType.EVI_MAX, 2.4192E+006);

            // loadV1 starts from forcePRE11 and takes in forcePRE14 through AddAssign. The same
            // loadV1 object is then registered twice, once as EVI_STRSUR and once as kep.
            InternalForce loadV1 = new InternalForce(forcePRE11);
            loadV1.AddAssign(forcePRE14);
            internalForces.AddLoad(loadV1, CombinationType.ULS_STR, LoadType.EVI_STRSUR, 2.4192E+006);
            internalForces.AddLoad(loadV1, CombinationType.ULS_STR, LoadType.kep, 2.4192E+006);
        }

        private ILoadsInSection AllInputsInOne_I_Nosnik_EN_Silna_Vyztuz(
            IReinforcedSection reinfSection, GALVENO.Common.InternalForce forceP, GALVENO.Common.InternalForce forceV)
        {
            // Uses the I-beam setup instead of CreateConcreteSetup. The material steps then follow
            // in the usual order before the loads, geometry and tendon are added.
            CreateConcreteSetup_I_Nosnik_EN_Silna_Vyztuz();
            CreateMaterialFactory();
            CreateCrossSectionFactory();
            CreateAndSetConcreteMaterial();

            LoadsInSection internalForces = new LoadsInSection();
            SetInternalForces_I_Nosnik_EN_Silna_Vyztuz(internalForces, forceP, forceV);
            // The section is built into the caller's reinfSection; the bound material and tendon
            // are created locally, so the matConc field is not what this section uses.
            BuildCrossSection_I_Nosnik_EN_Silna_Vyztuz(internalForces, reinfSection);
            SetTendonsToCSS_I_Nosnik_EN_Silna_Vyztuz(internalForces, reinfSection);
            return internalForces;
        }

        private GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.CheckResponseEC2 Create_I_Nosnik_EN_Silna_Vyztuz_Calculator()
        {
            // Built from the I-beam setup, with both partial factors at 1.0, once
            // AllInputsInOne_I_Nosnik_EN_Silna_Vyztuz has run.
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            return new CheckResponseEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        private GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.CssCharacteristicsCalculatorEC2 CreateCssChars_I_Nosnik_EN_Silna_Vyztuz_Calculator()
        {
            IModelCreatorFactory crFactory = new GALVENO.Services.Concrete.SectionModel.Ec2.ModelCreatorFactoryECEN(conSetupECEN);
            IReinforcedSectModelFactory rsFactory = new ReinforcedSectModelFactory(crFactory);

            return new CssCharacteristicsCalculatorEC2(conSetupECEN, projectDataConcrete, projectData, rsFactory);
        }

        /// <summary>
        /// Builds the I-beam with the caller's moments, or the defaults where they are null, and
        /// returns the extreme combination of its response.
        /// </summary>
        public IResULSResponseOneCombiEC2 Test_I_Nosnik_EN_Silna_Vyztuz_CheckResponse(InternalForce forceP, InternalForce forceV)
        {
            IReinforcedSection reinfSection = new ReinfSection();
            ILoadsInSection internalForces = AllInputsInOne_I_Nosnik_EN_Silna_Vyztuz(reinfSection, forceP, forceV);

            // memberData here is the instance renewed by CreateMaterialFactory inside
            // AllInputsInOne_I_Nosnik_EN_Silna_Vyztuz.
            CalculationInputParam param = new CalculationInputParam(reinfSection, internalForces, memberData,
                0, 0, 2.4192E+006, TypeOfSLSCalculation.NoLimitation);

            // The response calculator's result is read as the full response, and its extreme
            // combination is returned.
            IResULSResponseOneCombiEC2 strRes = (Create_I_Nosnik_EN_Silna_Vyztuz_Calculator().Calculate(param) as IResULSResponseEC2).ResponseExtremeCombi;

            return strRes;
        }

        public GALVENO.Geometry2D.ISectModelCalcChar Test_I_Nosnik_EN_Silna_Vyztuz_CSS(ICSSCharsSettings charsSettings)
        {
            IReinforcedSection reinfSection = new ReinfSection();
            // Passing null for both forces selects the default moments of 725.5E3 and 2815.0E3.
            ILoadsInSection internalForces = AllInputsInOne_I_Nosnik_EN_Silna_Vyztuz(reinfSection, null, null);

            // Only the section, memberData and the caller's settings reach this calculator; the
            // load set built above does not.
            GALVENO.Geometry2D.ISectModelCalcChar result = CreateCssChars_I_Nosnik_EN_Silna_Vyztuz_Calculator().CalcCSSCH(reinfSection, memberData, charsSettings);

            return result;
        }
    }
}
