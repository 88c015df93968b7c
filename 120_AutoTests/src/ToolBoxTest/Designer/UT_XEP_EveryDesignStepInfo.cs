/*
 * Checks the designer's per-step calculation info against a cross-section built on the shared
 * CONCRETE object. PrepareDesigner creates the section, registers a force array and initialises
 * design data for one line combination. It then sorts the forces and runs the reinforcement
 * design, so that the step query that follows has state to read. Each test then asks for one
 * design step and checks the result code, the tensile area and the POD result. The order of calls
 * matters, because every query reads state left on CONCRETE by the earlier calls.
 */
using AutoTests.ToolBoxTest.General;
using Equations4.ConcreteDLL;
using Equations4.ConcreteDLL.Designer;
using Equations4.ConcreteDLL.Designer.Wrappers;
using Equations4.ConcreteDLL.General;
using Equations4.ConcreteDLL.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace AutoTests.ToolBoxTest.Designer
{
  [TestClass]
  public class UT_XEP_EveryDesignStepInfo:UT_XEP_Base
  {
    public UT_XEP_EveryDesignStepInfo()
    {
    }

    [TestInitialize]
    public void Initialize()
    {
    }

    [TestMethod]
    public void ToolBoxTest_EveryDesignStepInfo()
    {
      // The full setup, including the design run, must happen first; only then are steps 0 and 1
      // expected to report a successful calculation.
      PrepareDesigner(CONCRETE);

      // Steps are passed as doubles. The generic AreEqual compares the areas exactly, with no
      // tolerance, so any change in the design output fails the test.
      var designStep = 0.0;
      var calculation = CONCRETE.Designer.EveryDesignStepCalculationInfo(
                          CONCRETE.Factory.CreateEveryDesignStepCalculationInfoIn(designStep));
      var podDataWrapper = calculation.Data.PodData;
      Assert.AreEqual(calculation.Result, XEP_EveryDesignStepCalculationResult_IDLWrapper.calculation_was_successful, "Incorrect EveryDesignStepCalculation result");
      Assert.AreEqual(podDataWrapper.AreaData.TensileArea, 0.13230328516939702, "Incorrect tensile area");
      Assert.AreEqual(podDataWrapper.PodData.Result, XEP_PODresult_IDLWrapper.OK, "Incorrect PODresult");

      // The same designer state is queried again without a new design run. The smaller area shows
      // that each step returns its own data.
      designStep = 1;
      calculation = CONCRETE.Designer.EveryDesignStepCalculationInfo(
                                CONCRETE.Factory.CreateEveryDesignStepCalculationInfoIn(designStep));
      podDataWrapper = calculation.Data.PodData;
      Assert.AreEqual(calculation.Result, XEP_EveryDesignStepCalculationResult_IDLWrapper.calculation_was_successful, "Incorrect EveryDesignStepCalculation result");
      Assert.AreEqual(podDataWrapper.AreaData.TensileArea, 0.10232508763356674, "Incorrect tensile area");
      Assert.AreEqual(podDataWrapper.PodData.Result, XEP_PODresult_IDLWrapper.OK, "Incorrect PODresult");
    }


    [TestMethod]
    public void ToolBoxTest_EveryDesignStepInfo_InvalidStep()
    {
      PrepareDesigner(CONCRETE);

      // A step of 256 is expected to be refused as invalid identification data. The returned data
      // is still read, and its area and POD result are expected to be zero and invalid.
      var designStep = 256.0;
      var calculation = CONCRETE.Designer.EveryDesignStepCalculationInfo(
                          CONCRETE.Factory.CreateEveryDesignStepCalculationInfoIn(designStep));
      var podDataWrapper = calculation.Data.PodData;
      Assert.AreEqual(calculation.Result, XEP_EveryDesignStepCalculationResult_IDLWrapper.identification_data_not_valid, "Incorrect EveryDesignStepCalculation result");
      Assert.AreEqual(podDataWrapper.AreaData.TensileArea, 0.0, "Incorrect tensile area");
      Assert.AreEqual(podDataWrapper.PodData.Result, XEP_PODresult_IDLWrapper.invalid, "Incorrect PODresult");
    }

    
    [TestMethod]
    public void ToolBoxTest_EveryDesignStepInfo_NotCalculated()
    {
      // This repeats the start of PrepareDesigner but leaves out SortMultiForce and
      // DesignMultiReinforcement. With no design run, even step 0 is expected to come back
      // invalid.
      var typeCs = 1;
      var getCreateIn = CONCRETE.Creator.CreateCreateCs4MoreShapesIn(typeCs,
                                          CreateShapeCsWhole(), CreateConDiagram());
      CONCRETE.Creator.CreateCs4MoreShapes(getCreateIn);

      var idForce = 1;
      CONCRETE.SetArrayForcesId(idForce, CreateLoadForces());

      var idLineComb = 1;
      CONCRETE.Designer.InitialiseDesignAddData4MultiForce(idLineComb, typeCs);
      CONCRETE.Designer.SetDesignMaterialDiagram(idLineComb, CreateReinfDiagram());
      CONCRETE.Designer.SetDiameterAndCover(idLineComb, 0.02, 0.05);

      var designStep = 0.0;
      var calculation = CONCRETE.Designer.EveryDesignStepCalculationInfo(
                          CONCRETE.Factory.CreateEveryDesignStepCalculationInfoIn(designStep));
      var podDataWrapper = calculation.Data.PodData;
      Assert.AreEqual(calculation.Result, XEP_EveryDesignStepCalculationResult_IDLWrapper.invalid, "Incorrect EveryDesignStepCalculation result");
      Assert.AreEqual(podDataWrapper.AreaData.TensileArea, 0.0, "Incorrect tensile area");
      Assert.AreEqual(podDataWrapper.PodData.Result, XEP_PODresult_IDLWrapper.invalid, "Incorrect PODresult");
    }

    /// <summary>
    /// Every call here links through the same ids: section type 1, force id 1 and line combination
    /// 1. Changing one of them without the others would leave later calls pointing at data that was
    /// never set.
    /// </summary>
    public static void PrepareDesigner(ConcreteDLL CONCRETE)
    {
      var typeCs = 1;
      var getCreateIn = CONCRETE.Creator.CreateCreateCs4MoreShapesIn(typeCs,
                                          CreateShapeCsWhole(), CreateConDiagram());
      CONCRETE.Creator.CreateCs4MoreShapes(getCreateIn);

      var idForce = 1;
      CONCRETE.SetArrayForcesId(idForce, CreateLoadForces());

      var idLineComb = 1;
      CONCRETE.Designer.InitialiseDesignAddData4MultiForce(idLineComb, typeCs);
      CONCRETE.Designer.SetDesignMaterialDiagram(idLineComb, CreateReinfDiagram());
      CONCRETE.Designer.SetDiameterAndCover(idLineComb, 0.02, 0.05);

      // Sorting runs on the same line combination and force id before the design uses them.
      var sort = CONCRETE.Factory.CreateSortMultiForceIn(idLineComb, idForce, idForce, 0, false, 0);
      CONCRETE.Designer.SortMultiForce(sort);

      var design = CONCRETE.Factory.CreateDesignReinf4MultiForceIn(idLineComb, idForce);
      // These design options are fixed, so the tensile areas checked in the first test stay
      // reproducible.
      design.TypeDesign = CEP_DesignReinf4MultiForceIn.eTypeDesign.td_RequiredWithChangeFN;
      design.SymmetricReinf = true;
      design.SortForce = false;
      CONCRETE.Designer.DesignMultiReinforcement(design);
    }
  }
}
