/*
 * Runs SIA deflection and capacity checks on the sections, bars, beam data and loads that
 * DeflectionDataSIA builds. Example_6_1_Deflection wires the deflection calculator by hand from a
 * setup, model factories and a CalculationInputParam. The other methods go through
 * StandardSectionCalculationSIA and its CheckDeflection and CheckCapacity calls. They keep a fixed
 * order: cross section, then bars (which read the section bounds), then beam geometry and loads,
 * then the checks. Every check uses 28 days, given in seconds as 2,419,200.
 */
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.Calculations;
using GALVENO.Concrete.SingleCheckProject;
using GALVENO.DataModel;
using GALVENO.InteropSupport;
using GALVENO.ProjectData;
using GALVENO.Results.Checks;
using GALVENO.Results.Checks.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.SIA;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Calculations.SIA;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.SIA;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.SIA;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.SIA;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.SIA;
using GALVENO.Services.Concrete.ServicePoint.Results.SIA;
using GALVENO.Services.Concrete.ServicePoint;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.RebarSupplement;
using GALVENO.ConcreteCase.IOData.XMLData;
using GALVENO.ConcreteCase.IOData;
using GALVENO.Common.Math.Sections2D;
using GALVENO.Results.Checks.SIA;
using GALVENO.Services.Concrete.Sections.CrossSection;
using GALVENO.Services.StressStrain.Concrete;
using GALVENO.Services.StressStrain.Concrete.SIA;
using GALVENO.Math.Materials.Concrete;
using GALVENO.Services.ReinforcedSection;
using GALVENO.Services.Concrete.CrossSectionGeometry;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class DeflectionTestSIA
    {
        public DeflectionTestSIA()
        {
        }
        /// <summary>
        /// Works without StandardSectionCalculationSIA. It uses a constant moment My = 50e3 under
        /// Quasi and one beam with Ln 7.3 and 0.3 supports. The moment goes through a default
        /// ConcSetupSIA, and SlsDeflectionCalcSIA gets its model through a
        /// ReinforcedSectModelFactory.
        /// </summary>
        public IResSLSDeflectionSIA Example_6_1_Deflection()
        {
            var loadList = new InputLoads();
            var internalForce = new InternalForce()
            {
                My = 50e3 
            };
            loadList.AddLoad(internalForce, CombinationType.Quasi, LoadType.Constant, 28 * 24 * 3600);

            var materialFactory = new MaterialFactorySIA();

            var memberData = new ConcreteMemberDataSIA();
            IBeamDataSIA beam = new BeamDataSIA();
            beam.Ln = 7.3;
            beam.TypeOfSupportLeft = TypeOfSupportConditions.Unknown;
            beam.TypeOfSupportRight = TypeOfSupportConditions.Unknown;
            beam.WidthOfSupportLeft = 0.3;
            beam.WidthOfSupportRight = 0.3;

            memberData.BeamDataList.Add(beam);

            var setup = new ConcSetupSIA();

            var modelCreatorFactory = new ModelCreatorFactorySIA(setup);
            var SectModelFactory = new Services.Concrete.SectionModel.ReinforcedSectModelFactory(modelCreatorFactory);

            var slsDeflectionCalc = new SlsDeflectionCalcSIA(setup,new ProjectDataConcreteSIA(), new ProjectData.ProjectData(),SectModelFactory);
            // Besides the section, loads and member data, the parameters give the 28-day time and
            // TypeOfSLSCalculation.DecompositionBeam. The trailing reference arguments are null.
            var calcInputParam = new CalculationInputParam(DeflectionData.Example_6_1_SectModelCSS(),
                                                           loadList.LoadsInSection, memberData, 0, 0, 28*24*3600,TypeOfSLSCalculation.DecompositionBeam, null, null,
                                                           null, null, null, null);

            // The as cast yields null if Calculate returns a result of another type.
            var resultDef = slsDeflectionCalc.Calculate(calcInputParam) as IResSLSDeflectionSIA;
            return resultDef;
        }

        /// <summary>
        /// Works on the caller's calculator, so beams and forces from earlier calls on it remain
        /// and the new ones are appended. The section comes back through reinforcedSectionCom so it
        /// can be inspected.
        /// </summary>
        public IResultCheckBase Example_6_2_Deflection(InteropSupport.StandardSectionCalculationSIA calculationsSIA, out IReinforcedSectionCom reinforcedSectionCom)
        {
            reinforcedSectionCom = DeflectionDataSIA.Example_6_2_SetCrossSection(calculationsSIA);
            DeflectionDataSIA.Example_6_2_SetReinforcement(calculationsSIA, reinforcedSectionCom);
            DeflectionDataSIA.Example_6_2_SetBeamGeometry(calculationsSIA);
            DeflectionDataSIA.Example_6_2_SetLoads(calculationsSIA);
            return calculationsSIA.CheckDeflection(calculationsSIA.ConcreteSetup, reinforcedSectionCom, 28 * 24 * 3600);
        }

        /// <summary>
        /// Creates a new calculator on each call, so nothing is carried over from earlier runs. The
        /// arguments are passed on in a different order: lowerProfile becomes the bar diameter,
        /// lowerDist the pitch and lowerCover the z coordinate of the row. Capacity is checked
        /// before deflection.
        /// </summary>
        public static void UserExample_Deflection(double lowerDist, double lowerProfile, double lowerCover, out ResULSDiagramCapacitySIA resultDiagramCapacity, out IResSLSDeflectionSIA resSLSDeflectionSIA)
        {
            StandardSectionCalculationSIA calculationsSIA = new StandardSectionCalculationSIA();
            IReinforcedSection reinforcedSection = DeflectionDataSIA.UserExample_SetCrossSection(calculationsSIA);
            DeflectionDataSIA.UserExample_SetReinforcementToPlate(calculationsSIA, reinforcedSection, lowerProfile, lowerDist, lowerCover);
            DeflectionDataSIA.UserExample_SetBeamGeometry(calculationsSIA);
            DeflectionDataSIA.UserExample_SetLoads(calculationsSIA);

            resultDiagramCapacity = calculationsSIA.CheckCapacity(calculationsSIA.ConcreteSetup, 
                                                                    reinforcedSection, 
                                                                    28 * 24 * 3600) as ResULSDiagramCapacitySIA;
            resSLSDeflectionSIA = calculationsSIA.CheckDeflection(calculationsSIA.ConcreteSetup, 
                                                                    reinforcedSection, 
                                                                    28 * 24 * 3600) as IResSLSDeflectionSIA;
        }
        /// <summary>
        /// Pairs the 0.30 by 0.50 rectangle with Example_6_2_SetBeamGeometry and the caller's quasi
        /// and fund forces. numBars sets how many 0.020 bars form the row. Here deflection is
        /// checked before capacity. Reusing one calculator across calls appends another beam and
        /// two more forces each time.
        /// </summary>
        public static void CalculationDeflection_Example_Study(InteropSupport.StandardSectionCalculationSIA calculationsSIA, int numBars, InternalForce quasi, InternalForce fund, bool saveToXml, out ResULSDiagramCapacitySIA resultDiagramCapacity, out IResSLSDeflectionSIA resSLSDeflectionSIA)
        {
            IReinforcedSectionCom reinforcedSectionCom = DeflectionDataSIA.Example_SetCrossSection_Rectangle(calculationsSIA);
            DeflectionDataSIA.Example_Rectangle_SetReinforcement(calculationsSIA, reinforcedSectionCom, numBars);
            DeflectionDataSIA.Example_6_2_SetBeamGeometry(calculationsSIA);
            calculationsSIA.AddInternalForce(quasi, CombinationType.Quasi, LoadType.Constant, 28 * 24 * 3600);
            calculationsSIA.AddInternalForce(fund, CombinationType.LimitDesignSituation, LoadType.Constant, 28 * 24 * 3600);

            resSLSDeflectionSIA = calculationsSIA.CheckDeflection(calculationsSIA.ConcreteSetup, reinforcedSectionCom, 28 * 24 * 3600) as IResSLSDeflectionSIA;

            resultDiagramCapacity = calculationsSIA.CheckCapacity(calculationsSIA.ConcreteSetup,
                                                                    reinforcedSectionCom,
                                                                    28 * 24 * 3600) as ResULSDiagramCapacitySIA;
        }
    }
}
