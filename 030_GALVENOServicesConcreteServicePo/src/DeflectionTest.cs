using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.Calculations;
using GALVENO.Concrete.SingleCheckProject;
using GALVENO.DataModel;
using GALVENO.ErrorMessaging;
using GALVENO.ExceptionMessaging;
using GALVENO.InteropSupport;
using GALVENO.MessageParameters;
using GALVENO.Object;
using GALVENO.ProjectData;
using GALVENO.Results.Checks;
using GALVENO.Services;
using GALVENO.Services.Concrete;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Concrete.ServicePoint;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Deflection and capacity examples. Some build the calculation objects by hand, others go
    /// through StandardSectionCalculationECEN.
    /// </summary>
    public class DeflectionTest
    {
        public DeflectionTest()
        {
        }

        // 6_1 Ejemplo de cálculo de deformación
        public IResSLSDeflectionEC2 Example_6_1_Deflection()
        {
            // Cargamos las solicitaciones que queremos analizar
            InputLoads loads = new InputLoads();

            // Only My is set, to 50000, and the other force components stay at their default
            // values.
            InternalForce force = new InternalForce();
            force.My = 50000.0;
            loads.AddLoad(force, CombinationType.Period_inf1year, LoadType.Deck_Representative, 2419200.0);


            // Creamos la factoria de materiales, que sabe lo que significa cada número de material que venga en la sección
            // Vale con que se cree una vez y se pase la referencia a todas las funciones que lo soliciten
            IMaterialFactory materialFactory = new MaterialFactoryECEN(null);

            //Creamos el objeto que contiene los datos de viga para redistribución de momento 
            ConcreteMemberDataEc2 concreteMemberDataCommon = new ConcreteMemberDataEc2();
            // Describes a single 7.3 span with the same support type and a 0.3 support width at
            // each end.
            IBeamDataEc2 beamData = new BeamDataEc2();
            beamData.Ln = 7.3;//Longitud de la viga
            beamData.TypeOfSupportLeft = TypeOfSupportConditions.Const;//Tipo de apoyo izquierdo
            beamData.TypeOfSupportRight = TypeOfSupportConditions.Const;//Tipo de apoyo derecho
            beamData.WidthOfSupportLeft = 0.3;//Anchura del apoyo izquierdo
            beamData.WidthOfSupportRight = 0.3;//Anchura del apoyo derrecho
            concreteMemberDataCommon.BeamDataList.Add(beamData);//El objeto con la información de la viga se añade a la lista de vigas

            // The same setup object is given both to the section model factory and to the
            // calculation, so that both read the same design parameters.
            ConcSetupEc2 concSetup = new ConcSetupEc2();//La configuración de cálculo viene formada por los parámetros
            //de diseño que le hemos asignado

            ReinforcedSectModelFactory sectModelFactory = new ReinforcedSectModelFactory(new ModelCreatorFactoryECEN(concSetup));//Creamos la información
            //relativa al diagrama sectorial del posible hormigon, mirar ReinforcedSectModelFactory (Contiene resistencias de hormigones y armados)

            // Creamos el objeto de cálculo
            SlsDeflectionCalcEC2 slsDeflectionCalcEC2 = new SlsDeflectionCalcEC2(concSetup, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), sectModelFactory);

            // The two zeros and the time value are passed straight through. The time 2419200.0
            // matches the value used in AddLoad above, so that load is the one taken into account.
            ICalculationInputParam calcInput = new CalculationInputParam( DeflectionData.Example_6_1_SectModelCSS(), loads.LoadsInSection, concreteMemberDataCommon, 0, 0, 2419200.0, TypeOfSLSCalculation.CrackWidthAndDeformationInOut);
            IResSLSDeflectionEC2 slsDeflectionResult = slsDeflectionCalcEC2.Calculate(calcInput) as IResSLSDeflectionEC2;

            return slsDeflectionResult;

        }

        // 6_2 Ejemplo de cálculo de deformación
        public IResultCheckBase Example_6_2_Deflection(StandardSectionCalculationECEN calculationsECEN, out IReinforcedSectionCom reinforcedSectionCom)
        {
            // Creación de sección
            reinforcedSectionCom = DeflectionData.Example_6_2_SetCrossSection(calculationsECEN);

            //Se colocan las barras de refuerzo en la sección
            DeflectionData.Example_6_2_SetReinforcement(calculationsECEN, reinforcedSectionCom, 4);

            //Datos de la sección
            DeflectionData.Example_6_2_SetBeamGeometry(calculationsECEN);

            //Cálculo de esfuerzos
            DeflectionData.Example_6_2_SetLoads(calculationsECEN);

            //Se devuelve el cálculo de deformación
            return calculationsECEN.CheckDeflection(calculationsECEN.ConcreteSetup, reinforcedSectionCom, 2419200.0);
        }

    



        /// <summary>
        /// The three "lower" arguments set the position, profile and cover of the reinforcement
        /// placed on the plate.
        /// </summary>
        public static void UserExample_Deflection(
       double lowerDist,
       double lowerProfile,
       double lowerCover,
       out ResULSDiagramCapacityEC2 resultDiagramCapacity,
       out IResSLSDeflectionEC2 resSLSDeflectionEC2
       )
        {
            // A fresh calculation object keeps the loads from earlier calls out of this one.
            StandardSectionCalculationECEN calculationsECEN = new StandardSectionCalculationECEN();

            // Creación de sección
            IReinforcedSection reinfSection = DeflectionData.UserExample_SetCrossSection(calculationsECEN);

            //Se colocan las barras de refuerzo en la sección
            DeflectionData.UserExample_SetReinforcementToPlate(calculationsECEN, reinfSection, lowerProfile, lowerDist, lowerCover);

            //Datos de la sección
            DeflectionData.UserExample_SetBeamGeometry(calculationsECEN);

            //Cálculo de esfuerzos
            DeflectionData.UserExample_SetLoads(calculationsECEN);


            // Capacity is checked before deflection, on the same section and at the same time
            // value. If the result is not ResULSDiagramCapacityEC2, the out value is null.
            resultDiagramCapacity = calculationsECEN.CheckCapacity(calculationsECEN.ConcreteSetup, reinfSection, 2419200.0) as ResULSDiagramCapacityEC2;


            //Se devuelve el cálculo de deformación
            resSLSDeflectionEC2 = calculationsECEN.CheckDeflection(calculationsECEN.ConcreteSetup, reinfSection, 2419200.0) as IResSLSDeflectionEC2;

        }

        /// <summary>
        /// Adds a quasi-permanent load and a fundamental load to the calculation object that is
        /// passed in, so its loads must start empty or earlier loads will add to these. The
        /// saveToXml parameter is not read.
        /// </summary>
        public static void CalculationDeflection_Example_Study(
       StandardSectionCalculationECEN calculationsECEN,
       int numBars,
       InternalForce quasi,
       InternalForce fund,
       bool saveToXml,
       out ResULSDiagramCapacityEC2 resultDiagramCapacity,
       out IResSLSDeflectionEC2 resSLSDeflectionEC2
       )
        {
            // Creación de sección rectangular
            IReinforcedSectionCom reinforcedSectionCom = DeflectionData.Example_SetCrossSection_Rectangle(calculationsECEN);

            //Se colocan las barras de refuerzo en la sección
            DeflectionData.Example_Rectangle_SetReinforcement(calculationsECEN, reinforcedSectionCom, numBars);

            //Datos de la sección
            DeflectionData.Example_6_2_SetBeamGeometry(calculationsECEN);

            //Esfuerzos cuasipermanente y fundamental
            calculationsECEN.AddInternalForce(quasi, CombinationType.Period_inf1year, LoadType.Deck_Representative, 2419200.0);
            // The fundamental combination is the one used by the capacity check, while the
            // quasi-permanent force is the one that drives deflection.
            calculationsECEN.AddInternalForce(fund, CombinationType.Fundamental_SumYfavSigma_1day, LoadType.Deck_Representative, 2419200.0);

            //Se devuelve el cálculo de deformación
            resSLSDeflectionEC2 = calculationsECEN.CheckDeflection(calculationsECEN.ConcreteSetup, reinforcedSectionCom, 2419200.0) as IResSLSDeflectionEC2;

            // Here capacity runs after deflection, the reverse of the order in
            // UserExample_Deflection.
            resultDiagramCapacity = calculationsECEN.CheckCapacity(calculationsECEN.ConcreteSetup, reinforcedSectionCom, 2419200.0) as ResULSDiagramCapacityEC2;
        }
    }
}
