/*
 * Builds one fixed reinforced-section case and evaluates Calculation.Equation_7_12_Fi_eq on it.
 * Examples_CrackWidthDifferentProfiles fills the shared fields with a rectangular section, six
 * bars, one load and member data. ToolBoxEC2_Equation_7_12_Fi_eq calls that setup first, turns the
 * section into a model and finds its extreme points along the zone direction. It then stores their
 * projections in the zone and passes model and zone to the equation.
 */
using System;

using GALVENO.Math;
using GALVENO.Common;
using GALVENO.Results;
using GALVENO.Analysis;

using GALVENO.Services.Concrete;
using GALVENO.Services.Setup;
using GALVENO.Services.MemberData.Concrete;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Concrete.Calculations;

using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.StructModel.Libraries.CrossSection;

using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Concrete.SectionModel.Ec2;


namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
	/// <summary>
	/// The fields carry state from the setup method to the calculation method, so the setup must
	/// run before any field is read.
	/// </summary>
	public class DataToolBoxEC2
	{

		IReinforcedSection reinforcedSection;
		ConcreteMemberDataEc2 memberData;
		ConcSetupEc2 conSetupECEN;
		LoadsInSection forces;

		IReinforcedSectModelFactory modelFactory;
		
	/// <summary>
	/// Every call replaces all shared fields with new objects, so each calculation starts from the
	/// same input.
	/// </summary>
	protected void Examples_CrackWidthDifferentProfiles()
		{

			conSetupECEN = new ConcSetupEc2();
			ModelCreatorFactoryECEN modelCreatorFactoryECEN = new ModelCreatorFactoryECEN(conSetupECEN);
			modelFactory = new ReinforcedSectModelFactory(modelCreatorFactoryECEN);



			IMaterialFactory materialFactoryECEN = new MaterialFactoryECEN(null);
			ConcreteMemberDataEc2 MemberData = new ConcreteMemberDataEc2();
			ICssFactory crossSectionFactoryECEN = new CssFactory(materialFactoryECEN, null);


			IMatConcrete matConcrete;
			matConcrete = materialFactoryECEN.CreateMatConcrete(2) as IMatConcrete;

			IMatConcreteECEN matConcreteECEN;

			matConcreteECEN = matConcrete as IMatConcreteECEN;
			// Dependent value calculation is switched off before E, Ecm and Fctm are set directly
			// below.
			matConcreteECEN.CalculateDependentValues = false;



			matConcreteECEN.E = 29000.0e+000 * Math.UnitsMathConv.MPA_TO_PA;
			matConcreteECEN.Ecm = 29000e+000 * Math.UnitsMathConv.MPA_TO_PA;
			matConcreteECEN.Fctm = 1.9e+000 * Math.UnitsMathConv.MPA_TO_PA;

			InternalForce InternalForceOne;	

			ReinfSection sectionEC2 = new ReinfSection();

			sectionEC2.CrossSection = crossSectionFactoryECEN.CreateRectangle(0.3, 0.5, matConcrete);

			IMatReinforcement matReinf;
			matReinf = materialFactoryECEN.CreateMatReinforcement(4) as IMatReinforcement;


			LongReinfLayerCreator rebarsPosition = new LongReinfLayerCreator(null);

			// Bars are added in pairs whose first arguments are -0.1 and +0.1. The second argument
			// places the pairs at -0.170, -0.200 and +0.200. The third argument is 0.01 for the
			// first pair and 0.02 for the other two.
			rebarsPosition.AddNewSingleBarLayer(-0.1, -0.170, 0.01, matReinf, sectionEC2, true, -1);
			rebarsPosition.AddNewSingleBarLayer(+0.1, -0.170, 0.01, matReinf, sectionEC2, true, -1);

			rebarsPosition.AddNewSingleBarLayer(-0.1, -0.200, 0.02, matReinf, sectionEC2, true, -1);
			rebarsPosition.AddNewSingleBarLayer(+0.1, -0.200, 0.02, matReinf, sectionEC2, true, -1);


			rebarsPosition.AddNewSingleBarLayer(+0.1, +0.200, 0.02, matReinf, sectionEC2, true, -1);
			rebarsPosition.AddNewSingleBarLayer(-0.1, +0.200, 0.02, matReinf, sectionEC2, true, -1);


	
			reinforcedSection = sectionEC2;



			InternalForceOne = new InternalForce();
			InternalForceOne.N = 0.0;
			// The single load has zero axial force and only the moment My = 50500.
			InternalForceOne.My = 50500.0;

			forces = new LoadsInSection();
			forces.AddLoad(InternalForceOne, CombinationType.ULS, LoadType.Variable, 2.4192e+06, default(double?));

		
			memberData = new ConcreteMemberDataEc2();
			memberData.CreepCoeffInfinity = 3.2;
			memberData.CreepCoeffInfinityValue = InputValue.UserValue;
		}
	
		public double? ToolBoxEC2_Equation_7_12_Fi_eq(ZoneSettings settZone)
		{
			// Setup runs first, so every field used below is filled.
			Examples_CrackWidthDifferentProfiles();
			CalculationInputParam calculationInputParam = new CalculationInputParam(reinforcedSection, forces, memberData, 0, 0, 2.4192e+06, TypeOfSLSCalculation.RareCharacteristic, null, null, null);
			IMatDiagramConcreteParam param = new MatDiagramConcreteParam(memberData, 0, 2.4192e+06);
			// The model is built from the EC2_20_05_2015 model type with diagram parameters taken
			// from memberData.
			IReinforcedSectModel reinforcedSectModel = modelFactory.GetModel(ReinfSectModelType.EC2_20_05_2015, reinforcedSection, param, false);

			IResultCheckPoint maxPoint = CalcStrainStress.GetEpsInCircumscriptionMaxPoint(reinforcedSectModel, settZone.Dir, new PlaneDeformation(), 1);
			IResultCheckPoint minPoint = CalcStrainStress.GetEpsInCircumscriptionMinPoint(reinforcedSectModel, settZone.Dir, new PlaneDeformation(), 1);

			// Max and Min become the projections of the two extreme points onto settZone.Dir. The
			// zone therefore spans the section's extent along that direction before the equation
			// uses it.
			settZone.Max = maxPoint.Point2D.Projection(settZone.Dir);
			settZone.Min = minPoint.Point2D.Projection(settZone.Dir);
			

			
		
			return Calculation.Equation_7_12_Fi_eq(reinforcedSectModel, settZone);
		}




	}
}
