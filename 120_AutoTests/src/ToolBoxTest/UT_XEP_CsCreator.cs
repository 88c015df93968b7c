namespace AutoTests.ToolBoxTest
{
	using Microsoft.VisualStudio.TestTools.UnitTesting;
	using Equations4.ConcreteDLL;
	using AutoTests.ToolBoxTest.General;
	using Equations4.ConcreteDLL.CsCreator;

    [TestClass]
    public class UT_XEP_CsCreator : UT_XEP_Base
    {
        public UT_XEP_CsCreator()
        {
        }

        [TestInitialize]
        public void Initialize()
        {
        }

		/// [An attempt to create cs]
        [TestMethod]
        public void ToolBoxTest_CreateCs4MoreShapes()
        {
            double CsID = 1.0;
			var Creator = this.CONCRETE.Creator;
			// The whole 0.3 × 0.5 rectangle is used as a single shape, with the concrete diagram.
			var CreateCsIn4MoreShapes = Creator.CreateCreateCs4MoreShapesIn(CsID, CreateShapeCsWhole(), CreateConDiagram());
			var CreateCsOut4MoreShapes = Creator.CreateCs4MoreShapes(CreateCsIn4MoreShapes);
			Assert.AreEqual(XEP_eCreateResult.XEP_create_result_OK, CreateCsOut4MoreShapes.Result, "Incorrect cs creation");
            Assert.AreEqual(CsID, CreateCsOut4MoreShapes.CsID, "Incorrect cs creation");
		}

		/// [A reinforcement component is added]
		[TestMethod]
        public void TToolBoxTest_AddReinfComponent()
        {
            double CsId = 2.0;
			var Creator = this.CONCRETE.Creator;
			// The reinforcement bars have to go onto a section that already exists under the same
			// id.
			Creator.CreateCs4MoreShapes(Creator.CreateCreateCs4MoreShapesIn(CsId, CreateShapeCsWhole(), CreateConDiagram()));
            var addReinfComponentIn = Creator.CreateAddReinfComponentIn(CsId, CreateReinf4Whole(), CreateReinfDiagram());
            var addReinfComponentOut = Creator.AddReinfComponent(addReinfComponentIn);
            Assert.AreEqual(XEP_CssAddingResultWrapper.XEP_adding_result_OK, addReinfComponentOut.Result, "Incorrect AddReinfComponent adding");  
        }

		/// [A concrete component is added]
		[TestMethod]
        public void ToolBoxTest_AddConcreteComponent()
        {
            double CsId = 3.0;
			var Creator = this.CONCRETE.Creator;
			// Part1 (Y from -0.5 to -0.25) and Part2 (Y from -0.25 to 0) share the edge at Y =
			// -0.25. Together they cover the same 0.3 × 0.5 area as the whole shape, shifted down
			// by 0.25.
			Creator.CreateCs4MoreShapes(Creator.CreateCreateCs4MoreShapesIn(CsId, CreateShapeCsPart1(), CreateConDiagram()));
            var addConcreteComponentIn = Creator.CreateAddConcreteComponentIn(CsId, CreateShapeCsPart2(), CreateConDiagram());
            var addConcreteComponentOut = Creator.AddConcreteComponent(addConcreteComponentIn);
            Assert.AreEqual(XEP_CssAddingResultWrapper.XEP_adding_result_OK, addConcreteComponentOut.Result, "Incorrect AddConcreteComponent adding");  
        }

		/// [MASTER RUN is made]. MASTER RUN - the operation that follows the actions: 
		/// the cs is built, concrete and reinf components are added 
		[TestMethod]
        public void ToolBoxTest_MoveCse()
        {

			/// Create the first part of the cs
			double CsId = 4.0;
			var Creator = this.CONCRETE.Creator;
			// The order is: create the section, add the concrete part, add the bars, then MoveCse.
			// MoveCse comes last, so it works on the complete section.
			var createCs4MoreShapesIn = Creator.CreateCreateCs4MoreShapesIn(CsId, CreateShapeCsPart1(), CreateConDiagram());
			Creator.CreateCs4MoreShapes(createCs4MoreShapesIn);

			/// ---- Cross-section CP1 is ready ------------------
			/// Add concrete component
			var addConcreteComponentIn = Creator.CreateAddConcreteComponentIn(CsId, CreateShapeCsPart2(), CreateConDiagram());
			Creator.AddConcreteComponent(addConcreteComponentIn);

			/// ---- Concrete part PRT1 is ready ------
			/// Add reinforcement component
			Creator.AddReinfComponent(Creator.CreateAddReinfComponentIn(CsId, CreateReinf4Parts(), CreateReinfDiagram()));

			/// ---- Reinforcement part RNF1 is ready ------
			/// Perform a MASTERRUN
			var moveCseOut = Creator.MoveCse(Creator.CreateMoveCseIn(CsId));
			/// ---- Cross-section CP2 is folded for calculation -----
			Assert.AreEqual(XEP_cssMoveResult_IDLWrapper.XEP_move_result_OK, moveCseOut.Result, "Incorrect MoveCse");
		}

		// [An analog of MasterRun is made for a cs of parts and for a whole cs, and the results are compared]
		[TestMethod]
        public void ToolBoxTest_Pod4PartsAndWhole()
        {
			/// ----------------- 4 PARTS -----------------
			double CsId_4 = 5.0;
			var Creator = this.CONCRETE.Creator;
			var createCs4MoreShapesIn = Creator.CreateCreateCs4MoreShapesIn(CsId_4, CreateShapeCsPart1(), CreateConDiagram());
			Creator.CreateCs4MoreShapes(createCs4MoreShapesIn);
			/// ---- Cross-section CP1 is ready ------------------
			var addConcreteComponentIn = Creator.CreateAddConcreteComponentIn(CsId_4, CreateShapeCsPart2(), CreateConDiagram());
			Creator.AddConcreteComponent(addConcreteComponentIn);
			/// ---- Concrete part PRT1 is ready ------
			Creator.AddReinfComponent(Creator.CreateAddReinfComponentIn(CsId_4, CreateReinf4Parts(), CreateReinfDiagram()));
			/// ---- Reinforcement part RNF1 is ready ------
			Creator.MoveCse(Creator.CreateMoveCseIn(CsId_4));
			// The same force vector goes on both sections, with 50000 as the fifth argument, so
			// their equilibrium planes can be compared directly.
			CONCRETE.SetForcesId(CsId_4, 0, 0, 0, 0, 50000, 0);
			/// ---- Cross-section CP2 is folded for calculation -----

			/// ----------------- WHOLE  -----------------
			double CsId_WHOLE = 6.0;
			var createCs4WholeIn = Creator.CreateCreateCs4MoreShapesIn(CsId_WHOLE, CreateShapeCsWhole(), CreateConDiagram());
			Creator.CreateCs4MoreShapes(createCs4WholeIn);
			/// ---- Cross-section CW1 is ready ------------------
			Creator.AddReinfComponent(Creator.CreateAddReinfComponentIn(CsId_WHOLE, CreateReinf4Whole(), CreateReinfDiagram()));
			/// ---- Reinforcement part RNF1 is ready ------
			Creator.MoveCse(Creator.CreateMoveCseIn(CsId_WHOLE));
			CONCRETE.SetForcesId(CsId_WHOLE, 0, 0, 0, 0, 50000, 0);
			/// ---- Cross-section CW2 is folded for calculation -----

			/// ------  Compare 4PARTS VS CWhole -------------
			var POD_canPP_CsPart = CONCRETE.POD.EquilibriumPlane(CsId_4, CsId_4);
			var POD_canPP_CsWhole = CONCRETE.POD.EquilibriumPlane(CsId_WHOLE, CsId_WHOLE);
			// The composed section and the whole section have to give the same X, Y and Z
			// components to within 1e-6.
			Assert.AreEqual((double)POD_canPP_CsPart.Get("X"), (double)POD_canPP_CsWhole.Get("X"), 1e-6);
			Assert.AreEqual((double)POD_canPP_CsPart.Get("Y"), (double)POD_canPP_CsWhole.Get("Y"), 1e-6);
			Assert.AreEqual((double)POD_canPP_CsPart.Get("Z"), (double)POD_canPP_CsWhole.Get("Z"), 1e-6);
		}
    }
}
