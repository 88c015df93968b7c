/*
 * Test helper that builds reinforced concrete section models for the service-point calculations.
 * Every builder makes a rectangle spanning 0.3 in y and 0.5 in z from ECEN materials, optionally
 * adds longitudinal bars or a duct, and passes the section to a ReinforcedSectModelFactory that is
 * driven by an ECEN model-creator factory with a default Ec2 concrete setup.
 * SectModelCSSWithInitals chains CreateReinforcedSection and CreateModelWithInitals: a load
 * attached to the concrete component in the first is looked up again in the second to compute the
 * initial state. DefinitionLoads fills a load container with zero forces at three ages.
 */
using System.Linq;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.InteropSupport;
using System.Collections.Generic;
using GALVENO.Geometry2D;
using GALVENO.Services.Setup;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.DataModel;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using System;
using GALVENO.Mathematics;
using GALVENO.Common;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Holds only static builders, so callers never need an instance.
    /// </summary>
    public class DataCalcTest
    {
        public DataCalcTest()
        {
        }

        /// <summary>
        /// Computes strains and stresses for the given deformation plane on the fully reinforced
        /// section from SectModelCSS, and returns the list of check points produced by
        /// CalcStrainStress.GetListOfEps.
        /// </summary>
        public static IList<IResultCheckPoint> ListOfCalculatedPoints(Common.PlaneDeformation plane,Analysis.ReinfSectModelType reinfSectModelType)
        {
            return Calculations.CalcStrainStress.GetListOfEps(SectModelCSS(true,reinfSectModelType), plane, 2583, null, 1, 10, 1);
        }

        /// <summary>
        /// Builds a model of the 0.3 by 0.5 rectangle using concrete and reinforcement material 4.
        /// When addReinforcement is set it adds six bars of diameter 0.02: four at z = -0.202, with
        /// y running from -0.102 to 0.102 in steps of 0.068, and two at z = 0.202, at y = ±0.102.
        /// The bar at y = 0.102 has radius 0.01, so its outer edge sits at 0.112, inside the
        /// half-width 0.15.
        /// </summary>
        public static IReinforcedSectModel SectModelCSS(bool addReinforcement, Analysis.ReinfSectModelType reinfSectModelType)
        {
            IMaterialFactory materialFactory = new MaterialFactoryECEN();
            IReinforcedSection section = new ReinfSection();
            // The `as` cast returns null for any other material type, and the next statement would
            // then throw, so the factory must return an IMatConcreteECEN here.
            IMatConcreteECEN concrete = materialFactory.CreateMatConcrete(4) as IMatConcreteECEN;
            // Only this builder switches the concrete diagram, and only for the
            // ec2_ultim_sigmaepsilon model type; every other type keeps the factory's default
            // diagram.
            if (reinfSectModelType == Analysis.ReinfSectModelType.ec2_ultim_sigmaepsilon)
                concrete.DiagramType = ConcDiagramType.LogarithmSigmaeps;
            section.CrossSection = new CssFactory(materialFactory).CreateRectangle(0.3, 0.5,concrete);

            // The cast to MatReinforcementECEN below has the same precondition: the created
            // material must be of that class, or the property assignment throws.
            IMatReinforcement mat4 = materialFactory.CreateMatReinforcement(4) as IMatReinforcement;
            (mat4 as MatReinforcementECEN).DiagramType = ReinfDiagramType.design_3epsk;
            if (addReinforcement)
            {
                LongReinfLayerCreator longCreator = new LongReinfLayerCreator();
                longCreator.AddNewSingleBarLayer(-0.102, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(-0.034, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.034, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.102, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(-0.102, 0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.102, 0.202, 0.02, mat4, section, true);
            }
            ConcSetupEc2 concreteSetup = new ConcSetupEc2();
            ModelCreatorFactoryECEN csm = new ModelCreatorFactoryECEN(concreteSetup);
            ReinforcedSectModelFactory model = new ReinforcedSectModelFactory(csm);
            // The same parameter set is used by all the simple builders: no initial state and no
            // loads, only the member data and the fixed numeric arguments.
            MatDiagramConcreteParam concretePar = new MatDiagramConcreteParam(new GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2(), 0, 2.4192e+06, null, null, null,
                                                                              0, 0, TypeOfAnchorageZoneData.noAnchorageZone);
            return model.GetModel(reinfSectModelType, section, concretePar);
        }

        /// <summary>
        /// Builds the plain rectangle with one tendon duct at (y, z) instead of bars. A diameter
        /// that Extension.IsZero treats as zero leaves the section without any duct.
        /// </summary>
        public static IReinforcedSectModel SectModelCSSWithOneDuct(double y, double z, double diameter, Analysis.ReinfSectModelType reinfSectModelType)
        {
            IMaterialFactory materialFactory = new MaterialFactoryECEN();
            IReinforcedSection section = new ReinfSection();
            section.CrossSection = new CssFactory(materialFactory).CreateRectangle(0.3, 0.5, materialFactory.CreateMatConcrete(4) as IMatConcrete);

            // The reinforcement material is created and configured but never attached to this
            // section.
            IMatReinforcement mat4 = materialFactory.CreateMatReinforcement(4) as IMatReinforcement;
            (mat4 as MatReinforcementECEN).DiagramType = ReinfDiagramType.design_3epsk;
            if (!GALVENO.Extension.IsZero(diameter))
            {
                TendonsCssCreator longCreator = new TendonsCssCreator();
                longCreator.AddTendonDuct(y, z, diameter, false, section);
            }
            ConcSetupEc2 concreteSetup = new ConcSetupEc2();
            ModelCreatorFactoryECEN csm = new ModelCreatorFactoryECEN(concreteSetup);
            ReinforcedSectModelFactory model = new ReinforcedSectModelFactory(csm);
            MatDiagramConcreteParam concretePar = new MatDiagramConcreteParam(new GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2(), 0, 2.4192e+06, null, null, null,
                                                                              0, 0, TypeOfAnchorageZoneData.noAnchorageZone);
            return model.GetModel(reinfSectModelType, section, concretePar);
        }

        /// <summary>
        /// Builds the rectangle with a single bar at (y, z). Unlike the duct variant there is no
        /// zero check, so the bar is added whatever diameter is passed.
        /// </summary>
        public static IReinforcedSectModel SectModelCSSWithOneBar(double y, double z, double diameter, Analysis.ReinfSectModelType reinfSectModelType)
        {
            IMaterialFactory materialFactory = new MaterialFactoryECEN();
            IReinforcedSection section = new ReinfSection();
            section.CrossSection = new CssFactory(materialFactory).CreateRectangle(0.3, 0.5, materialFactory.CreateMatConcrete(4) as IMatConcrete);

            IMatReinforcement mat4 = materialFactory.CreateMatReinforcement(4) as IMatReinforcement;
            (mat4 as MatReinforcementECEN).DiagramType = ReinfDiagramType.design_3epsk;
            LongReinfLayerCreator longCreator = new LongReinfLayerCreator();
            longCreator.AddNewSingleBarLayer(y, z, diameter, mat4, section, true);

            ConcSetupEc2 concreteSetup = new ConcSetupEc2();
            ModelCreatorFactoryECEN csm = new ModelCreatorFactoryECEN(concreteSetup);
            ReinforcedSectModelFactory model = new ReinforcedSectModelFactory(csm);
            MatDiagramConcreteParam concretePar = new MatDiagramConcreteParam(new GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2(), 0, 2.4192e+06, null, null, null,
                                                                              0, 0, TypeOfAnchorageZoneData.noAnchorageZone);
            return model.GetModel(reinfSectModelType, section, concretePar);
        }

        /// <summary>
        /// Builds a model whose concrete carries an initial state from an optional load. A load
        /// container exists only when load is non-null. With a null load, nothing is attached to
        /// the section and CreateModelWithInitals skips the initial-force step.
        /// </summary>
        public static IReinforcedSectModel SectModelCSSWithInitals(bool addReinforcement, Analysis.ReinfSectModelType reinfSectModelType, object load)
        {
            LoadsInSection internalForces = null;
            if (load != null)
            {
                internalForces = new LoadsInSection();
            }
            IReinforcedSection section = CreateReinforcedSection(addReinforcement, internalForces, load);
            return CreateModelWithInitals(section, reinfSectModelType, internalForces);
        }

        /// <summary>
        /// Computes the section's initial state with a staged ECEN calculation and feeds its
        /// serviceability history into the concrete parameters passed to the model factory.
        /// </summary>
        public static IReinforcedSectModel CreateModelWithInitals(IReinforcedSection section, Analysis.ReinfSectModelType reinfSectModelType, LoadsInSection loadsInSection)
        {
            ConcSetupEc2 concreteSetup = new ConcSetupEc2();
            ModelCreatorFactoryECEN csm = new ModelCreatorFactoryECEN(concreteSetup);
            ReinforcedSectModelFactory model = new ReinforcedSectModelFactory(csm);
            StagedSectionCalculationECEN secCalculation = new StagedSectionCalculationECEN(NationalAnnexCode.Default);
            (secCalculation.ProjectDataConcrete as GALVENO.Services.Concrete.Ec2.ProjectDataConcreteEc2).CodeEN1992_2 = reinfSectModelType.ToString().ToLower().Contains("ec2_2");
            if (loadsInSection != null)
            {
                // Only the first load of type designInternalForce is used. This is the entry that
                // CreateReinforcedSection attaches to the concrete component, and its component
                // and load are cast back to ICssComponent and InternalForce.
                OneLoad des = loadsInSection.GetLoads().Where(c => c.LoadType == Analysis.LoadType.designInternalForce).FirstOrDefault();
                if (des != null)
                    secCalculation.AddInitialToConcrete(des.Component as ICssComponent, des.Load as InternalForce);
            }

            // The initial state must be calculated after AddInitialToConcrete so that the added
            // force takes part in it. The serviceability-combination component is then taken from
            // the result.
            ResInitialStateOfCrossSection initResilt = secCalculation.CalculateInitialStateOfCSS(secCalculation.ConcreteSetup, section) as ResInitialStateOfCrossSection;
            IHistoryComponentInitial initResiltComponent = initResilt.GetHistoryComponentInitial(Analysis.CombinationType.combinationSer);
            // Unlike the simple builders, this call also passes the initial history and the loads,
            // so the model sees both.
            MatDiagramConcreteParam concretePar = new MatDiagramConcreteParam(new GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2(), 0, 2.4192e+06, null,
                                                                              initResiltComponent, loadsInSection as Analysis.ILoadsInSection,
                                                                              0, 0, TypeOfAnchorageZoneData.noAnchorageZone);
            return model.GetModel(reinfSectModelType, section, concretePar);
        }

        /// <summary>
        /// Builds the section as a general polygon rather than through CreateRectangle, and can
        /// attach a serviceability design internal force to its concrete component.
        /// </summary>
        public static IReinforcedSection CreateReinforcedSection(bool addReinforcement, LoadsInSection internalForces, object load)
        {
            IMaterialFactory materialFactory = new MaterialFactoryECEN();
            IReinforcedSection section = new ReinfSection();
            List<IdaComPoint2D> points = new List<IdaComPoint2D>();
            // The outline runs through the corners (±0.15, ±0.25) and repeats the first point at
            // the end to close the polygon.
            points.Add(new IdaComPoint2D(-0.15, -0.25));
            points.Add(new IdaComPoint2D(-0.15, 0.25));
            points.Add(new IdaComPoint2D(0.15, 0.25));
            points.Add(new IdaComPoint2D(0.15, -0.25));
            points.Add(new IdaComPoint2D(-0.15, -0.25));
            ICssFactory CssFactory = new CssFactory(materialFactory);
            section.CrossSection = CssFactory.CreateGeneralShape(materialFactory.CreateMatConcrete(4) as IMatConcrete, points, 0, 0, 0);
            // The component is fetched right after the shape is created and before any bar is
            // added, so the last added component is the concrete polygon that the load is attached
            // to.
            ICssComponent compo = CssFactory.GetLastAddedCssComponent(section.CrossSection);

            // Both a load object and a container are needed. SectModelCSSWithInitals creates the
            // container only when a load is given, so these two are null together on that path.
            if (load != null && internalForces != null)
            {
                internalForces.AddLoadToComponent(compo, load, Analysis.CombinationType.combinationSer, Analysis.LoadType.designInternalForce);
            }

            // Created even when addReinforcement is false, in which case it stays unused.
            IMatReinforcement mat4 = materialFactory.CreateMatReinforcement(4) as IMatReinforcement;
            (mat4 as MatReinforcementECEN).DiagramType = ReinfDiagramType.design_3epsk;
            if (addReinforcement)
            {
                
                LongReinfLayerCreator longCreator = new LongReinfLayerCreator();
              
                longCreator.AddNewSingleBarLayer(-0.102, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(-0.034, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.034, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.102, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(-0.102, 0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.102, 0.202, 0.02, mat4, section, true);
            }
            return section;
        }

        /// <summary>
        /// Same polygon and bar layout as CreateReinforcedSection, but without loads. The concrete
        /// and reinforcement materials are chosen by their order in the code, and the caller may
        /// pass its own factory. A supplied factory must still return MatReinforcementECEN for the
        /// reinforcement index, because of the cast that follows.
        /// </summary>
        public static IReinforcedSection CreateOnlyReinforcedSection(bool addReinforcement, int orderInCodeConcreteMaterial, 
                                                                     int orderInCodeReinforcementMaterial,IMaterialFactory materialFactory = null)
        {
            // A null factory falls back to the ECEN factory used by the other builders.
            if (materialFactory == null)
                materialFactory = new MaterialFactoryECEN();
            IReinforcedSection section = new ReinfSection();
            List<IdaComPoint2D> points = new List<IdaComPoint2D>();
            points.Add(new IdaComPoint2D(-0.15, -0.25));
            points.Add(new IdaComPoint2D(-0.15, 0.25));
            points.Add(new IdaComPoint2D(0.15, 0.25));
            points.Add(new IdaComPoint2D(0.15, -0.25));
            points.Add(new IdaComPoint2D(-0.15, -0.25));
            ICssFactory CssFactory = new CssFactory(materialFactory);
            section.CrossSection = CssFactory.CreateGeneralShape(materialFactory.CreateMatConcrete(orderInCodeConcreteMaterial) as IMatConcrete, points, 0, 0, 0);
            ICssComponent compo = CssFactory.GetLastAddedCssComponent(section.CrossSection);
            IMatReinforcement mat4 = materialFactory.CreateMatReinforcement(orderInCodeReinforcementMaterial) as IMatReinforcement;
            (mat4 as MatReinforcementECEN).DiagramType = ReinfDiagramType.design_3epsk;
            if (addReinforcement)
            {

                LongReinfLayerCreator longCreator = new LongReinfLayerCreator();

                longCreator.AddNewSingleBarLayer(-0.102, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(-0.034, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.034, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.102, -0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(-0.102, 0.202, 0.02, mat4, section, true);
                longCreator.AddNewSingleBarLayer(0.102, 0.202, 0.02, mat4, section, true);
            }
            
            return section;
        }

        /// <summary>
        /// Adds six zero-valued serviceability loads: one constant load on the top of the concrete
        /// and one prestress after immediate losses, at each of three ages of 3.1 days, 28 days and
        /// 36,500 days (100 × 365). Ages are converted with DaysToSystem before being stored, so
        /// callers read them in system time units rather than days.
        /// </summary>
        public static void DefinitionLoads(LoadsInSection loadsInSection)
        {
            //definice konstantních zatíženi v ɟezu
            //internal forces at top fiber of concrete - load type = 16
            loadsInSection.AddLoad(new Common.InternalForce(0, 0, 0), Analysis.CombinationType.combinationSer, Analysis.LoadType.concConstantTopeeLoad, Mathematics.Conversions.DaysToSystem(3.1));
            //prestress - tendon
            loadsInSection.AddLoad(new Common.InternalForce(0, 0, 0), Analysis.CombinationType.combinationSer, Analysis.LoadType.prestressForceAfterImmediateLosses, Mathematics.Conversions.DaysToSystem(3.1));
            //internal forces at top fiber of concrete - load type = 16
            loadsInSection.AddLoad(new Common.InternalForce(0, 0, 0), Analysis.CombinationType.combinationSer, Analysis.LoadType.concConstantTopeeLoad, Mathematics.Conversions.DaysToSystem(28.0));
            //prestress - tendon
            loadsInSection.AddLoad(new Common.InternalForce(0, 0, 0), Analysis.CombinationType.combinationSer, Analysis.LoadType.prestressForceAfterImmediateLosses, Mathematics.Conversions.DaysToSystem(28.0));
            //internal forces at top fiber of concrete - load type = 16
            loadsInSection.AddLoad(new Common.InternalForce(0, 0, 0), Analysis.CombinationType.combinationSer, Analysis.LoadType.concConstantTopeeLoad, Mathematics.Conversions.DaysToSystem(365.0 * 100.0));
            //prestress - tendon
            loadsInSection.AddLoad(new Common.InternalForce(0, 0, 0), Analysis.CombinationType.combinationSer, Analysis.LoadType.prestressForceAfterImmediateLosses, Mathematics.Conversions.DaysToSystem(365.0 * 100.0));
        }
    }
}
