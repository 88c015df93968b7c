/*
 * Test helpers that build a cross-section model through DataCalcTest and pass it, with a
 * deformation plane from the caller, to CssModelCalculations or CalcStrainStress. The first class
 * returns internal forces for the concrete, reinforcement and tendon parts. The second returns
 * extreme strain check points, or wraps the filled component results in an
 * ResULSResponseOneCombiEC2 through ExtremeResultsOnCSS. Every method builds a new model on each
 * call, so nothing is shared between calls or depends on call order. The With/WithOut variants
 * differ in the bool given to SectModelCSS or in the model type: Design_Model or
 * Design_Model_TensionSlopeOfConcreteComp.
 */
using System;
using System.Collections.Generic;
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.Results;
using GALVENO.Geometry2D;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
	/// <summary>
	/// Static wrappers that return one InternalForce each, so tests can compare force resultants
	/// for the same plane across model types and reinforcement settings.
	/// </summary>
	public class DataCalcModelCalculation
	{
		#region Constructores

		public DataCalcModelCalculation()
		{ }

		#endregion

		#region Methods 
		/// <summary>
		/// The WithTension and WithOutTension pairs build the same section and differ only in model
		/// type, so any difference in their results comes from how that model type treats concrete
		/// in tension.
		/// </summary>
		public static InternalForce FccWithTension(PlaneDeformation plane)
		{
			return CssModelCalculations.Fcc(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model_TensionSlopeOfConcreteComp), plane);
		}
		public static InternalForce FccWithOutTension(PlaneDeformation plane)
		{
			return CssModelCalculations.Fcc(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
		}
		public static InternalForce FctWithTension(PlaneDeformation plane)
		{
			return CssModelCalculations.Fct(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model_TensionSlopeOfConcreteComp), plane);
		}
		public static InternalForce FctWithOutTension(PlaneDeformation plane)
		{
			return CssModelCalculations.Fct(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
		}
		/// <summary>
		/// Builds a section with one duct at (y, z) with the given diameter, so a test can see how
		/// the duct changes the concrete compression force; this one uses Design_Model.
		/// </summary>
		public static InternalForce Fcc(double y, double z, double diameter, PlaneDeformation plane)
		{
			return CssModelCalculations.Fcc(DataCalcTest.SectModelCSSWithOneDuct(y, z, diameter, ReinfSectModelType.Design_Model), plane);
		}
		/// <summary>
		/// Unlike Fcc above, this one-duct helper builds the section with
		/// Design_Model_TensionSlopeOfConcreteComp, so its concrete tension force comes from that
		/// model type.
		/// </summary>
		public static InternalForce Fct(double y, double z, double diameter, PlaneDeformation plane)
		{
			return CssModelCalculations.Fct(DataCalcTest.SectModelCSSWithOneDuct(y, z, diameter, ReinfSectModelType.Design_Model_TensionSlopeOfConcreteComp), plane);
		}
		public static InternalForce FrcWithReinforcement(PlaneDeformation plane)
		{
			return CssModelCalculations.Frc(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
		}
		/// <summary>
		/// Passes false to SectModelCSS, giving the baseline section that the WithReinforcement
		/// result is compared against.
		/// </summary>
		public static InternalForce FrcWithOutReinforcement(PlaneDeformation plane)
		{
			return CssModelCalculations.Frc(DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model), plane);
		}
		/// <summary>
		/// Places a single bar at (y, z) with the given diameter, so the reinforcement compression
		/// force can be checked against one known bar position.
		/// </summary>
		public static InternalForce FrcOneBar(double y, double z, double diameter, PlaneDeformation plane)
		{
			return CssModelCalculations.Frc(DataCalcTest.SectModelCSSWithOneBar(y, z, diameter,ReinfSectModelType.Design_Model ), plane);
		}

		public static InternalForce FrtWithReinforcement(PlaneDeformation plane)
		{
			return CssModelCalculations.Frt(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
		}
		public static InternalForce FrtWithOutReinforcement(PlaneDeformation plane)
		{
			return CssModelCalculations.Frt(DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model), plane);
		}
		public static InternalForce FrtOneBar(double y, double z, double diameter, PlaneDeformation plane)
		{
			return CssModelCalculations.Frt(DataCalcTest.SectModelCSSWithOneBar(y, z, diameter, ReinfSectModelType.Design_Model), plane);
		}
		/// <summary>
		/// Ftt is called with the same two SectModelCSS settings (true and false) as the
		/// reinforcement helpers; the With/WithOut names differ only in that bool.
		/// </summary>
		public static InternalForce FttWithTendons(PlaneDeformation plane)
		{
			return CssModelCalculations.Ftt(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
		}
		public static InternalForce FttWithOutTendons(PlaneDeformation plane)
		{
			return CssModelCalculations.Ftt(DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model), plane);
		}
		/// <summary>
		/// Builds a model that carries initial values from load and returns the InitialPlane of the
		/// first component whose Attribute is Polygon. Components are scanned in Items order and
		/// the loop stops at the first match. If no polygon component exists, the result is null,
		/// so callers must check for null before using the plane.
		/// </summary>
		public static PlaneDeformation CalculationInitialInComponent(ReinfSectModelType reinfSectModelType,  bool addReinforcement, object load)
		{

			SectionModel.IReinforcedSectModel model = DataCalcTest.SectModelCSSWithInitals(addReinforcement,  reinfSectModelType,  load);
			foreach (SectionModel.ISectCompModel comp in model.Items)
			{
				if (comp.Attribute == SectionModel.CssCompModelAttribute.Polygon)
				{
					SectionModel.ICssPolygonCompModel poli = comp as SectionModel.ICssPolygonCompModel;
					return poli.InitialPlane;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the whole model built with initials, so a test can look at every component and
		/// not just the first polygon's plane.
		/// </summary>
		public static SectionModel.IReinforcedSectModel GetModelWithInitialsInComponents(ReinfSectModelType reinfSectModelType,  bool addReinforcement, object load)
		{
			return DataCalcTest.SectModelCSSWithInitals(addReinforcement,reinfSectModelType,load);
		}

		#endregion

	}

	/// <summary>
	/// Static wrappers that either pick one extreme check point from a result component or fill all
	/// component results and expose their extremes.
	/// </summary>
	public class DataCalcStressStrainTest
	{
		#region Constructores

		public DataCalcStressStrainTest()
		{ }

		#endregion

		#region Methods
		/// <summary>
		/// The concrete tension strain is read with GetMaxStrain even though the local is named
		/// min. When CalcStrainStress returns no component, null is returned.
		/// </summary>
		public static IResultCheckPoint EpsctWithOutTensionInConcrete(PlaneDeformation plane)
		{
			IResultPolygonComponent res = CalcStrainStress.GetResultComponentWithEpsct(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
			IResultCheckPoint min = null;
			if(null != res)
			{
				min = res.GetMaxStrain();
			}
			return min;
		}
		public static IResultCheckPoint EpsctWithTensionInConcrete(PlaneDeformation plane)
		{
			IResultPolygonComponent res = CalcStrainStress.GetResultComponentWithEpsct(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model_TensionSlopeOfConcreteComp), plane);
			IResultCheckPoint min = null;
			if (null != res)
			{
				min = res.GetMaxStrain();
			}
			return min;
		}
		/// <summary>
		/// The concrete compression strain is read with GetMinStrain, the opposite end from the
		/// tension helpers above.
		/// </summary>
		public static IResultCheckPoint Epscc(PlaneDeformation plane)
		{
			IResultPolygonComponent res =  CalcStrainStress.GetResultComponentWithEpscc(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
			IResultCheckPoint min = null;
			if (null != res)
			{
				min = res.GetMinStrain();
			}
			return min;
		}
		/// <summary>
		/// Fills results for every component as ResultCheckPoint instances through the out list.
		/// ExtremeResultsOnCSS then builds the extremes from that list and they are stored on a new
		/// response object. Any other response fields keep their constructor values.
		/// </summary>
		public static IResULSResponseOneCombiEC2 EpsccWithOutTensionInConcrete(PlaneDeformation plane)
		{
			ResULSResponseOneCombiEC2 res = new ResULSResponseOneCombiEC2();
			IList<IResultComponentBase> res2 ;
			CalcStrainStress.FillResultsInComponent<ResultCheckPoint>(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), out res2, plane, 1, null, false, false, null,1);
			IExtremeResultsOnCSS res3 = new ExtremeResultsOnCSS(res2) ;
			res.Extremes = res3;
			return res;
		}
		/// <summary>
		/// Same call as EpsccWithOutTensionInConcrete except for the model type, so differences in
		/// the extremes come only from the tension treatment of concrete.
		/// </summary>
		public static IResULSResponseOneCombiEC2 EpsccWithTensionInConcrete(PlaneDeformation plane)
		{
			ResULSResponseOneCombiEC2 res = new ResULSResponseOneCombiEC2();
			IList<IResultComponentBase> res2;
			CalcStrainStress.FillResultsInComponent<ResultCheckPoint>(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model_TensionSlopeOfConcreteComp), out res2, plane, 1, null, false, false, null,1);
			IExtremeResultsOnCSS res3 = new ExtremeResultsOnCSS(res2);
			res.Extremes = res3;
			return res;
		}
		/// <summary>
		/// Reinforcement compression strain is the minimum strain of the reinforcement component.
		/// The null check covers a section where no such component is returned.
		/// </summary>
		public static IResultCheckPoint Epsrc(PlaneDeformation plane)
		{
			IResultReinforcementComponent res =  CalcStrainStress.GetResultComponentWithEpsrc(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
			IResultCheckPoint min = null;
			if (null != res)
			{
				min = res.GetMinStrain();
			}
			return min;
		}
		/// <summary>
		/// Passes 2 where the concrete helpers pass 1; the other arguments match those helpers.
		/// EpsrtWithReinforcement makes the same call, so any difference between the two lies in
		/// which extreme the test reads.
		/// </summary>
		public static IResULSResponseOneCombiEC2 EpsrcWithReinforcement(PlaneDeformation plane)
		{
			ResULSResponseOneCombiEC2 res = new ResULSResponseOneCombiEC2();
			IList<IResultComponentBase> res2 ;
			CalcStrainStress.FillResultsInComponent<ResultCheckPoint>(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), out res2, plane, 2, null,false,false,null,1);
			IExtremeResultsOnCSS res3 = new ExtremeResultsOnCSS(res2) ;
			res.Extremes = res3;
			return res;
		}
		public static IResULSResponseOneCombiEC2 EpsrcWithOutReinforcement(PlaneDeformation plane)
		{
			ResULSResponseOneCombiEC2 res = new ResULSResponseOneCombiEC2();
			IList<IResultComponentBase> res2;
			CalcStrainStress.FillResultsInComponent<ResultCheckPoint>(DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model), out res2, plane, 2, null, false, false, null,1);
			IExtremeResultsOnCSS res3 = new ExtremeResultsOnCSS(res2);
			res.Extremes = res3;
			return res;
		}
		/// <summary>
		/// Reinforcement tension strain is read with GetMaxStrain, the mirror of Epsrc.
		/// </summary>
		public static IResultCheckPoint Epsrt(PlaneDeformation plane)
		{
			IResultReinforcementComponent res = CalcStrainStress.GetResultComponentWithEpsrt(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), plane);
			IResultCheckPoint min = null;
			if (null != res)
			{
				min = res.GetMaxStrain();
			}
			return min;
		}
		public static IResULSResponseOneCombiEC2 EpsrtWithReinforcement(PlaneDeformation plane)
		{
			ResULSResponseOneCombiEC2 res = new ResULSResponseOneCombiEC2();
			IList<IResultComponentBase> res2 ; 
			CalcStrainStress.FillResultsInComponent<ResultCheckPoint>(DataCalcTest.SectModelCSS(true, ReinfSectModelType.Design_Model), out res2, plane, 2, null, false, false, null,1);
			IExtremeResultsOnCSS res3 = new ExtremeResultsOnCSS(res2) ;
			res.Extremes = res3;
			return res;
		}
		public static IResULSResponseOneCombiEC2 EpsrtWithOutReinforcement(PlaneDeformation plane)
		{
			ResULSResponseOneCombiEC2 res = new ResULSResponseOneCombiEC2();
			IList<IResultComponentBase> res2;
			CalcStrainStress.FillResultsInComponent<ResultCheckPoint>(DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model), out res2, plane, 2, null, false, false, null,1);
			IExtremeResultsOnCSS res3 = new ExtremeResultsOnCSS(res2);
			res.Extremes = res3;
			return res;
		}
		/// <summary>
		/// Uses the model built with false, then passes the direction, plane and mask unchanged to
		/// CalcStrainStress; component receives the result component that the library hands back.
		/// </summary>
		public static IResultCheckPoint GetEpsInCircumscriptionMinPoint(LorvaVelPoint2D dirx, PlaneDeformation plane, int mask, out IResultComponentBase component)
		{
			SectionModel.IReinforcedSectModel model = DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model);
			return CalcStrainStress.GetEpsInCircumscriptionMinPoint(model, dirx, plane, mask, out component);


		}
		/// <summary>
		/// Same model and arguments as the Min variant, so the two results can be paired as
		/// opposite extremes along dirx.
		/// </summary>
		public static IResultCheckPoint GetEpsInCircumscriptionMaxPoint(LorvaVelPoint2D dirx, PlaneDeformation plane, int mask, out IResultComponentBase component)
		{
			SectionModel.IReinforcedSectModel model = DataCalcTest.SectModelCSS(false, ReinfSectModelType.Design_Model);
			return CalcStrainStress.GetEpsInCircumscriptionMaxPoint(model, dirx, plane, mask, out component);
		}

		#endregion
	}
}
