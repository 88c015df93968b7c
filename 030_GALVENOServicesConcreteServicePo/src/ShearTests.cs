/*
 * Runs shear checks on reinforced concrete sections and returns the results for a set of example
 * load cases. Each public example method builds an InternalForce and hands it to one of two
 * private builders, one for a rectangular section and one for a T-shaped section. A builder
 * configures a fresh ConcSetupEc2, builds the section with its material and reinforcement, wraps
 * the single force in InputLoads and a CalculationInputParam, and calls CheckShearEC2.Calculate.
 * Every call creates its own setup, storage, factories and section, so no state carries over
 * between examples.
 */
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2; 
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.Common;
using GALVENO.Concrete.SingleCheckProject;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Mathematics;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.StructModel.Structure;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Holds no fields. Each public method can be called on its own and in any order, and each
    /// hands the built section back through its out parameter.
    /// </summary>
    public class ShearTests
    {
        #region Constructors

        public ShearTests()
        {
        }

        #endregion

        #region Private methods
        /// <summary>
        /// The same concSetupEc2 instance goes both into the model creator factory and into the
        /// checker, so both work with the theta and flags the caller set. Project data objects are
        /// created empty for each checker.
        /// </summary>
        private CheckShearEC2 CreateShearCalculatorEC2_1_1(ConcSetupEc2 concSetupEc2)
        {
            Services.Concrete.SectionModel.IModelCreatorFactory modelCreatorFactory = 
                new ModelCreatorFactoryECEN(concSetupEc2);
            IReinforcedSectModelFactory reinforcedSectModelFactory = new ReinforcedSectModelFactory(modelCreatorFactory); 
            return new CheckShearEC2(concSetupEc2, new ProjectDataConcreteEc2(), 
                new GALVENO.ProjectData.ProjectData(), reinforcedSectModelFactory);
        }

        #endregion

        #region Example_ShearCalculation

        /// <summary>
        /// Sets up a rectangular section, reinforces it through the shared example helpers, and
        /// runs one shear calculation for forceFd. The section is also handed back through
        /// reinfSection.
        /// </summary>
        private IResULSShearEC2 Example_ShearCalculation(InternalForce forceFd, string filePath, out IReinforcedSection reinfSection)
        {
            DataStorage.StorageImpl storageImpl = new DataStorage.StorageImpl();
            DataModel.ContainerStorage containerStorage = new DataModel.ContainerStorage(storageImpl);
            ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();
            concSetupEc2.CheckCrackedCss = false;
            // 40 degrees is converted to radians, about 0.698, before it is stored in Theta.
            concSetupEc2.Theta = Conversions.DegreesToRadians(40);
            // Only the rectangular builder switches this flag off. The T-shape builder leaves it
            // at the ConcSetupEc2 default.
            concSetupEc2.StrutAngleOptimalization.Value1 = false;
            reinfSection = new ReinfSection();
            IMaterialFactory materalFactory = new MaterialFactoryECEN(null);
            IMatConcrete concreteMat = AllInputsRectangle.GetConcreteMaterial_Example(materalFactory, MatConcreteECEN.ConcreteEnum.A);  
            // The rectangle takes the dimensions 0.4 and 0.5 and the concrete chosen above, and it
            // must exist before bars are added to it on the next lines.
            reinfSection.CrossSection = new CssFactory(materalFactory, null).CreateRectangle(0.4, 0.5, concreteMat);
            IMatReinforcementECEN reinfMat = AllInputsRectangle.GetReinforcementMaterial_Example(materalFactory);
            // The layer creator gets the container storage built at the top of the method, which
            // is why the storage objects are created first.
            AllInputsRectangle.SetReinforcementBarsToCSS_Example(reinfSection, reinfMat, new LongReinfLayerCreator(containerStorage));
            InputLoads inputLoads = new InputLoads();

            // The same value 2.4192e+06 is passed again to the input parameter below, so the load
            // entry and the calculation input get the same number.
            inputLoads.AddLoad(forceFd, Analysis.CombinationType.BasicCombination, Analysis.LoadType.LOAD_TYPE_PERMANENT, 2.4192e+06);
            var concreteMemberDataEc2 = new ConcreteMemberDataEc2();
            // The remaining settings stay zero or null, and the standard service state type is
            // selected.
            ICalculationInputParam param =
                    new GALVENO.Concrete.Calculations.CalculationInputParam(reinfSection,
                    inputLoads.LoadsInSection, concreteMemberDataEc2, 0, 0, 2.4192e+06, TypeOfSLSCalculation.STANDARD_SERVICE_STATE,
                    null, null, null, null, null, null);
            // The as cast yields null instead of throwing if Calculate returns a result of another
            // type.
            IResULSShearEC2 shearRes = CreateShearCalculatorEC2_1_1(concSetupEc2).Calculate(param) as IResULSShearEC2;
            return shearRes; 
        }


        #endregion

        #region Example_ShearCalcualtion_TShape

        /// <summary>
        /// Same flow as the rectangular builder, but the section is a T-shape and the reinforcement
        /// is built directly with a shape-specific creator instead of the example helper.
        /// </summary>
        private IResULSShearEC2 Example_ShearCalculation_TShape(InternalForce forceFd, string filePath, out IReinforcedSection reinfSection)
        {
            DataStorage.StorageImpl storageImpl = new DataStorage.StorageImpl();
            DataModel.ContainerStorage containerStorage = new DataModel.ContainerStorage(storageImpl);
            ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();
            concSetupEc2.CheckCrackedCss = false;
            concSetupEc2.Theta = Conversions.DegreesToRadians(40);
            reinfSection = new ReinfSection();
            IMaterialFactory materalFactory = new MaterialFactoryECEN(null);
            IMatConcrete concreteMat = AllInputsRectangle.GetConcreteMaterial_Example(materalFactory, MatConcreteECEN.ConcreteEnum.A);
            // CreateShapeT takes the four dimensions 0.45, 0.6, 0.2 and 0.16 plus the concrete
            // material.
            reinfSection.CrossSection = new CssFactory(materalFactory, null).
                CreateShapeT(0.45, 0.6, 0.2, 0.16, concreteMat);
            IMatReinforcementECEN reinfMat = AllInputsRectangle.GetReinforcementMaterial_Example(materalFactory);

            // Creator instance
            ReinfCreatorSectShapeT2Cut reinfCreator = new ReinfCreatorSectShapeT2Cut();
            // This attaches the creator to reinfSection, so CreateReinforcement later fills that
            // same section. It must therefore be called before the creator builds anything.
            reinfCreator.SetReinfSectionAndComponent(reinfSection, 0, 0, null, null, null, null, true);
            // SET the parameters - Stirrups
            reinfCreator.StirrupDiameter = 0.01;
            reinfCreator.StirrupMaterial = reinfMat;
            reinfCreator.StirrupCover = 0.03;
            reinfCreator.BaseStirrupDistance = 0.3;
            reinfCreator.DiameterOfMandrel = 4d;

            // SET the parameters - Long reinforcement
            reinfCreator.NumberReinfBarsLower = 2;
            // The layout is two lower bars, four upper bars and no side bars, and both layers use
            // the same 0.016 diameter.
            reinfCreator.NumberReinfBarsUpper = 4;
            reinfCreator.NumberReinfBarsSide = 0;
            // common
            reinfCreator.UpperLongReinfDiameter = 0.016;
            reinfCreator.LowerLongReinfDiameter = 0.016;
            reinfCreator.LongReinfMaterial = reinfMat;                       
            // Create
            reinfCreator.CreateReinforcement(null, false);

            InputLoads inputLoads = new InputLoads();

            inputLoads.AddLoad(forceFd, Analysis.CombinationType.BasicCombination, Analysis.LoadType.LOAD_TYPE_PERMANENT, 2.4192e+06);
            var concreteMemberDataEc2 = new ConcreteMemberDataEc2();
            ICalculationInputParam param =
                    new GALVENO.Concrete.Calculations.CalculationInputParam(reinfSection,
                    inputLoads.LoadsInSection, concreteMemberDataEc2, 0, 0, 2.4192e+06, TypeOfSLSCalculation.STANDARD_SERVICE_STATE,
                    null, null, null, null, null, null);
            // The checker is created only after Theta and CheckCrackedCss have been set on the
            // setup it receives.
            IResULSShearEC2 shearRes = CreateShearCalculatorEC2_1_1(concSetupEc2).Calculate(param) as IResULSShearEC2;
            return shearRes;
        }


        #endregion

        #region Example_Rectangle

        /// <summary>
        /// The first constructor argument is set to 1e6 together with a positive Qz. The
        /// compression example below flips the sign of both values.
        /// </summary>
        public IResULSShearEC2 Example_Rectangle_AxialTension()
        {
            InternalForce forze = new InternalForce(1e6, 0, 0); 
            forze.Qz = 1e5;
            IReinforcedSection reinfSection = null;
            return Example_ShearCalculation(forze, "Example_Rectangle_AxialTension", out reinfSection);
        }

        public IResULSShearEC2 Example_Rectangle_AxialCompression()
        {
            InternalForce forze = new InternalForce(-1e6, 0, 0);
            forze.Qz = -1e5;
            IReinforcedSection reinfSection = null;
            return Example_ShearCalculation(forze, "Example_Rectangle_AxialCompression", out reinfSection);
        }

        public IResULSShearEC2 Example_Rectangle_PositiveQz()
        {
            // The parameterless constructor is used here, while the other examples pass 0.
            InternalForce forze = new InternalForce();
            forze.Qz = 1e5;
            IReinforcedSection reinfSection = null;
            return Example_ShearCalculation(forze, "Example_Rectangle_PositiveQz", out reinfSection);
        }

        public IResULSShearEC2 Example_Rectangle_NegativeQz()
        {
            InternalForce forze = new InternalForce(0);
            forze.Qz = -1e5;
            IReinforcedSection reinfSection = null;
            return Example_ShearCalculation(forze, "Example_Rectangle_NegativeQz", out reinfSection);
        }

        public IResULSShearEC2 Example_Rectangle_PositiveQy()
        {
            InternalForce forze = new InternalForce(0);
            forze.Qy = 1e5;
            IReinforcedSection reinfSection = null;
            return Example_ShearCalculation(forze, "Example_Rectangle_PositiveQy", out reinfSection);
        }

        public IResULSShearEC2 Example_Rectangle_NegativeQy()
        {
            InternalForce forze = new InternalForce(0);
            forze.Qy = -1e5;
            IReinforcedSection reinfSection = null;
            return Example_ShearCalculation(forze, "Example_Rectangle_NegativeQy", out reinfSection);
        }

        /// <summary>
        /// Lets a caller run the rectangular section under any mix of the two moments and two shear
        /// forces. The built section is returned through reinfSection for inspection.
        /// </summary>
        public IResULSShearEC2 Example_Rectangle_ForForce(double my, double mz, double qy, double qz, out IReinforcedSection reinfSection)
        {
            InternalForce forze = new InternalForce(0);
            forze.Qy = qy;
            forze.Qz = qz;
            forze.My = my;
            forze.Mz = mz;
            return Example_ShearCalculation(forze, "Example_Rectangle_ForForce", out reinfSection);
        }
        #endregion

        #region Example_ShapeT

        /// <summary>
        /// Same as the rectangular version, but it goes through the T-shape builder, so the section
        /// has the two-cut T reinforcement layout.
        /// </summary>
        public IResULSShearEC2 Example_ShapeT_ForForce(double my, double mz, double qy, double qz, out IReinforcedSection reinfSection)
        {
            InternalForce forze = new InternalForce(0);
            forze.Qy = qy;
            forze.Qz = qz;
            forze.My = my;
            forze.Mz = mz;
            return Example_ShearCalculation_TShape(forze, "Example_ShearCalculation_TShape", out reinfSection);
        }
        #endregion
    }

    #region Enumerations

    /// <summary>
    /// A two-state outcome that has the values Ok and NotOk.
    /// </summary>
    public enum CompareResult
    {
        Ok,
        NotOk
    }

    #endregion


}
