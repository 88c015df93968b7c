/*
 * Runs short-term and long-term EC2 SLS stiffness checks on one fixed rectangular section.
 * Examples_P093_Data rebuilds every field on each call: a setup and section model factory, a 2.36
 * by 0.15 rectangle with eleven bars, one quasi-permanent bending load, and member data with a
 * user-defined creep coefficient. The two public methods wrap these in a CalculationInputParam
 * that differs only in the SLS calculation type, and pass it to CheckStiffnessesEC2.
 */
using CI.Analysis;
using CI.Common;
using CI.Concrete.Calculations;
using CI.DataModel;
using CI.Results.Checks;
using GALVENO.Services.Concrete;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.IntDiagram;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.Material.ECEN;
using System.Runtime.CompilerServices;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class Examples
    {
        /// <summary>
        /// These fields are written only by Examples_P093_Data and read by the two calculation
        /// methods.
        /// </summary>
        private IReinforcedSection reinforcedSection;
        private ConcreteMemberDataEc2 memberData;
        private ConcSetupEc2 conSetupECEN;
        private LoadsInSection forces;
        private IReinforcedSectModelFactory modelFactory;

        protected void Examples_P093_Data()
        {
            this.conSetupECEN = new ConcSetupEc2();
            ModelCreatorFactoryECEN modelCreatorFactoryEcen = new
                            ModelCreatorFactoryECEN((ICalculationSetup) this.conSetupECEN);
            // The model factory built on this setup is the one later given to CheckStiffnessesEC2,
            // alongside the same setup.
            this.modelFactory = (IReinforcedSectModelFactory) new
                            ReinforcedSectModelFactory((IModelCreatorFactory) modelCreatorFactoryEcen);
            IMaterialFactory materialFactory = (IMaterialFactory) new MaterialFactoryECEN((IContainerStorage) null);
            ConcreteMemberDataEc2 concreteMemberDataEc2 = new ConcreteMemberDataEc2();
            ICssFactory icssFactory = (ICssFactory) new CssFactory(materialFactory, (IContainerStorage) null);
            IMatConcrete matConcrete = materialFactory.CreateMatConcrete(1) as IMatConcrete;
            IMatConcreteECEN matConcreteEcen = matConcrete as IMatConcreteECEN;
            matConcreteEcen.CalculateDependentValues = false;
            ((IMaterial) matConcreteEcen).E = 29000000000.0;
            matConcreteEcen.Ecm = 29000000000.0;
            matConcreteEcen.Fctm = 1900000.0;
            this.reinforcedSection = (IReinforcedSection) new ReinfSection();
            this.reinforcedSection.CrossSection = icssFactory.CreateRectangle(2.36, 0.15, (IMaterial) matConcrete);
            IMatReinforcement matBars = materialFactory.CreateMatReinforcement(4) as IMatReinforcement;
            LongReinfLayerCreator longReinfLayerCreator = new LongReinfLayerCreator((IContainerStorage) null);
            double num = 0.016;
            double Y = -0.051000000000000004;
            double barSpacing = 22.6 / 100.0;
            // Places eleven bars (index 0 to 10) spaced 0.226 apart, all at Y -0.051. With the
            // 0.05 shift, the first sits at X -1.13 and the last at 1.13, symmetric about the
            // centre.
            for (int index = 0; index <= 10; ++index)
            {
                double X = -1.18 + barSpacing * (double) index;
                longReinfLayerCreator.AddNewSingleBarLayer(X + 0.05, Y, num, matBars, this.reinforcedSection, true, -1);
            }
            InternalForce internalForce = new InternalForce();
            internalForce.N = 0.0;
            internalForce.My = 50500.0;
            this.forces = new LoadsInSection();
            this.forces.AddLoad((object) internalForce, CombinationType.QuasiPermanent, LoadType.Permanent, 2419200.0, new double?());
            this.memberData = new ConcreteMemberDataEc2();
            this.memberData.CreepCoeffInfinity = 3.2;
            this.memberData.CreepCoeffInfinityValue = InputValue.UserDefined;
        }

        public IResSLSStiffnessEC2 CalculationShortThermStiffnesses()
        {
            // Rebuilding the data here means each call starts from fresh objects, so the two
            // methods do not share state.
            this.Examples_P093_Data();
            ICalculationInputParam calcInput = (ICalculationInputParam) new
                            CalculationInputParam(this.reinforcedSection, (object) this.forces, (IConcreteMemberData) this.memberData, 0, 0, 2419200.0, TypeOfSLSCalculation.Short, (IResultCheckBase) null, new double?(), (TaperedCalculationInputParam) null, (IResultInSectionCaseProvider) null, (ISectionExtremeBase) null, (StateOfCrossSectionForCalculation) null);
            // New project data objects are created for each call. The result is null if Calculate
            // returns something other than IResSLSStiffnessEC2.
            return
                            (new CheckStiffnessesEC2((IConcSetupECEN) this.conSetupECEN, (IProjectDataConcreteEc2) new ProjectDataConcreteEc2(), (ProjectData.IProjectData) new ProjectData.ProjectData(), this.modelFactory).Calculate(calcInput) as IResSLSStiffnessEC2);
        }

        public IResSLSStiffnessEC2 CalculationLongThermStiffnesses()
        {
            // Identical to the short-term method except that it passes TypeOfSLSCalculation.Long.
            this.Examples_P093_Data();
            ICalculationInputParam calcInput = (ICalculationInputParam) new
                            CalculationInputParam(this.reinforcedSection, (object) this.forces, (IConcreteMemberData) this.memberData, 0, 0, 2419200.0, TypeOfSLSCalculation.Long, (IResultCheckBase) null, new double?(), (TaperedCalculationInputParam) null, (IResultInSectionCaseProvider) null, (ISectionExtremeBase) null, (StateOfCrossSectionForCalculation) null);
            return
                            (new CheckStiffnessesEC2((IConcSetupECEN) this.conSetupECEN, (IProjectDataConcreteEc2) new ProjectDataConcreteEc2(), (ProjectData.IProjectData) new ProjectData.ProjectData(), this.modelFactory).Calculate(calcInput) as IResSLSStiffnessEC2);
        }
    }
}
