/*
 * Builds the fixed inputs shared by the UT_XEP cross-section tests. Each test instance gets its
 * own master CLC, a context over it, and a ConcreteDLL created with that context's trace. Static
 * methods return fresh lists of TStructure points for cross-section outlines, bar positions, a
 * concrete and a reinforcement stress–strain diagram, and a set of load forces. Every call builds
 * new objects, so callers may change them without affecting later calls. The split outlines (part
 * 1 plus part 2) and the four-part bars describe the same 0.3 × 0.5 rectangle and bar layout as
 * the whole versions, moved down by 0.25 in Y.
 */
namespace AutoTests.ToolBoxTest.General
{
	using Microsoft.VisualStudio.TestTools.UnitTesting;
	using Equations4.ConcreteDLL;
	using Equations4.ConcreteDLL.CsCreator;
	using Equations4.ConcreteDLL.Utils;
	using System.Collections.Generic;

	/// <summary>
	/// Contains basic functions for all the autotests of UT_XEP... series
	/// </summary>
	public class UT_XEP_Base
    {

        protected Equations4.TMasterCLC calc;
		/// <summary>
		/// Readonly, so the context cannot be replaced after construction, while calc and CONCRETE
		/// can.
		/// </summary>
		protected readonly Equations4.TContext context;
        protected ConcreteDLL CONCRETE;
      
        /// <summary>
        /// Order matters here: context is built on calc, and CONCRETE needs context.Trace, so calc
        /// must exist first. MSTest creates a new instance for each test method, so every test
        /// starts with its own CONCRETE.
        /// </summary>
        public UT_XEP_Base()
        {
			this.calc = new Equations4.TMasterCLC();
            this.context = new Equations4.TContext(this.calc);
            this.CONCRETE = new ConcreteDLL(false,this.context.Trace);
        }
        /// Create load forces
        public static List<LoadForce> CreateLoadForces() 
        {
            // Only the second constructor argument varies, as a fraction of 100000: 70000, 90000,
            // 0 and 80000, in that order. All other components are zero.
            double fullForce = 100000;
            List<LoadForce> lstLoadForces = new List<LoadForce>();
            lstLoadForces.Add(new LoadForce(0, 0.7 * fullForce, 0.0, 0.0, 0.0, 0.0));
            lstLoadForces.Add(new LoadForce(0, 0.9 * fullForce, 0.0, 0.0, 0.0, 0.0));
            lstLoadForces.Add(new LoadForce(0, 0 * fullForce, 0.0, 0.0, 0.0, 0.0));
            lstLoadForces.Add(new LoadForce(0, 0.8 * fullForce, 0.0, 0.0, 0.0, 0.0));
            return lstLoadForces;
        }
        /// Create a set of reinforcment elements
        public static List<Equations4.TStructure> CreateReinf4Parts()
        {
            double d = 0.02;
            // All four bars share the 0.02 diameter and the single area computed from it here.
            double area = CHelpUtils.BarArea(d);
            var ReinfDiagram = new List<Equations4.TStructure>();
            // The bars sit at X = ±0.1 and Y = -0.05 or -0.45. This is the CreateReinf4Whole
            // layout (Y = ±0.20) shifted by -0.25, for example 0.20 - 0.25 = -0.05.
            Equations4.TStructure xy1 = new Equations4.TStructure("");
            xy1.Add("X", 0.1);
            xy1.Add("Y", -0.05);
            xy1.Add("D", d);
            xy1.Add("Area", area);
            ReinfDiagram.Add(xy1);

            Equations4.TStructure xy2 = new Equations4.TStructure("");
            xy2.Add("X", -0.1);
            xy2.Add("Y", -0.05);
            xy2.Add("D", d);
            xy2.Add("Area", area);
            ReinfDiagram.Add(xy2);

            Equations4.TStructure xy3 = new Equations4.TStructure("");
            xy3.Add("X", -0.1);
            xy3.Add("Y", -0.45);
            xy3.Add("D", d);
            xy3.Add("Area", area);
            ReinfDiagram.Add(xy3);

            Equations4.TStructure xy4 = new Equations4.TStructure("");
            xy4.Add("X", 0.1);
            xy4.Add("Y", -0.45);
            xy4.Add("D", d);
            xy4.Add("Area", area);
            ReinfDiagram.Add(xy4);

            return ReinfDiagram;
        }
        /// <summary>
        /// Upper part of the split outline, spanning Y from -0.25 to 0 over X from -0.15 to 0.15.
        /// It shares the edge Y = -0.25 with CreateShapeCsPart1.
        /// </summary>
        public static List<Equations4.TStructure> CreateShapeCsPart2()
        {
            var shapeCs = new List<Equations4.TStructure>();
            Equations4.TStructure xy5 = new Equations4.TStructure("");
            xy5.Add("X", -0.15);
            xy5.Add("Y", -0.25);
            shapeCs.Add(xy5);

            Equations4.TStructure xy6 = new Equations4.TStructure("");
            xy6.Add("X", 0.15);
            xy6.Add("Y", -0.25);
            shapeCs.Add(xy6);

            Equations4.TStructure xy7 = new Equations4.TStructure("");
            xy7.Add("X", 0.15);
            xy7.Add("Y", 0.00);
            shapeCs.Add(xy7);

            Equations4.TStructure xy8 = new Equations4.TStructure("");
            xy8.Add("X", -0.15);
            xy8.Add("Y", 0.00);
            shapeCs.Add(xy8);

            // The fifth point repeats the first to close the polygon. All three outlines in this
            // class are closed this way and run counter-clockwise: bottom-left, bottom-right,
            // top-right, top-left.
            Equations4.TStructure xy9 = new Equations4.TStructure("");
            xy9.Add("X", -0.15);
            xy9.Add("Y", -0.25);
            shapeCs.Add(xy9);

            return shapeCs;
        }

        /// <summary>
        /// Lower part of the split outline, spanning Y from -0.5 to -0.25. Together with part 2 it
        /// forms a 0.3 × 0.5 rectangle from Y = -0.5 to 0.
        /// </summary>
        public static List<Equations4.TStructure> CreateShapeCsPart1()
        {
            var shapeCs = new List<Equations4.TStructure>();
            Equations4.TStructure xy1 = new Equations4.TStructure("");
            xy1.Add("X", -0.15);
            xy1.Add("Y", -0.5);
            shapeCs.Add(xy1);

            Equations4.TStructure xy2 = new Equations4.TStructure("");
            xy2.Add("X", 0.15);
            xy2.Add("Y", -0.5);
            shapeCs.Add(xy2);

            Equations4.TStructure xy3 = new Equations4.TStructure("");
            xy3.Add("X", 0.15);
            xy3.Add("Y", -0.25);
            shapeCs.Add(xy3);

            Equations4.TStructure xy4 = new Equations4.TStructure("");
            xy4.Add("X", -0.15);
            xy4.Add("Y", -0.25);
            shapeCs.Add(xy4);

            Equations4.TStructure xy5 = new Equations4.TStructure("");
            xy5.Add("X", -0.15);
            xy5.Add("Y", -0.5);
            shapeCs.Add(xy5);
    
            return shapeCs;
        }

        /// <summary>
        /// A single 0.3 × 0.5 rectangle centred on the origin, with the same size as parts 1 and 2
        /// combined.
        /// </summary>
        public static List<Equations4.TStructure> CreateShapeCsWhole()
        {
            var shapeCs = new List<Equations4.TStructure>();
            Equations4.TStructure xy1 = new Equations4.TStructure("");
            xy1.Add("X", -0.15);
            xy1.Add("Y", -0.25);
            shapeCs.Add(xy1);

            Equations4.TStructure xy2 = new Equations4.TStructure("");
            xy2.Add("X", 0.15);
            xy2.Add("Y", -0.25);
            shapeCs.Add(xy2);

            Equations4.TStructure xy3 = new Equations4.TStructure("");
            xy3.Add("X", 0.15);
            xy3.Add("Y", 0.25);
            shapeCs.Add(xy3);

            Equations4.TStructure xy4 = new Equations4.TStructure("");
            xy4.Add("X", -0.15);
            xy4.Add("Y", 0.25);
            shapeCs.Add(xy4);

            Equations4.TStructure xy5 = new Equations4.TStructure("");
            xy5.Add("X", -0.15);
            xy5.Add("Y", -0.25);
            shapeCs.Add(xy5);
    
            return shapeCs;
        }

        /// Create concrete diagram with linear branch and horizontal branch from strain 1.75 o/oo to 3.5 o/oo
        public static List<Equations4.TStructure> CreateConDiagram()
        {
            // The points run from the most compressive strain up to zero, with no tensile point.
            // The stress is -16666666.67 at both -0.0035 and -0.00175 and falls linearly to 0 at
            // zero strain, a slope of about 9.52E+09.
            var ConDiagram = new List<Equations4.TStructure>();
            Equations4.TStructure xy1 = new Equations4.TStructure("");
            xy1.Add("sig", -16666666.666666666e0);
            xy1.Add("eps", -0.0035e0);
            ConDiagram.Add(xy1);
    
            Equations4.TStructure xy2 = new Equations4.TStructure("");
            xy2.Add("sig", -16666666.666666666e0);
            xy2.Add("eps", -0.00175e0);
            ConDiagram.Add(xy2);
    
            Equations4.TStructure xy3 = new Equations4.TStructure("");
            xy3.Add("sig", 0.0e0);
            xy3.Add("eps", 0.0e0);
            ConDiagram.Add(xy3);
    
            return ConDiagram;
        }

        /// Create a set of reinforcement elements for the whole cs
        public static List<Equations4.TStructure> CreateReinf4Whole()
        {
            // Four bars at X = ±0.10 and Y = ±0.20, lying inside the ±0.15 by ±0.25 whole outline.
            // Each bar uses the 0.02 diameter and the area from CHelpUtils.BarArea.
            double d = 0.02;
            double area = CHelpUtils.BarArea(d);
            var ReinfDiagram = new List<Equations4.TStructure>();
            Equations4.TStructure xy1 = new Equations4.TStructure("");
            xy1.Add("X", 0.10);
            xy1.Add("Y", 0.20);
            xy1.Add("D", d);
            xy1.Add("Area", area);
            ReinfDiagram.Add(xy1);

            Equations4.TStructure xy2 = new Equations4.TStructure("");
            xy2.Add("X", -0.10);
            xy2.Add("Y", 0.20);
            xy2.Add("D", d);
            xy2.Add("Area", area);
            ReinfDiagram.Add(xy2);

            Equations4.TStructure xy3 = new Equations4.TStructure("");
            xy3.Add("X", -0.10);
            xy3.Add("Y", -0.20);
            xy3.Add("D", d);
            xy3.Add("Area", area);
            ReinfDiagram.Add(xy3);

            Equations4.TStructure xy4 = new Equations4.TStructure("");
            xy4.Add("X", 0.10);
            xy4.Add("Y", -0.20);
            xy4.Add("D", d);
            xy4.Add("Area", area);
            ReinfDiagram.Add(xy4);

            return ReinfDiagram;
        }

        /// Creates reinforcement diagram
        public static List<Equations4.TStructure> CreateReinfDiagram()
        {
            // Five points in ascending strain, symmetric about the origin. The stress rises
            // linearly to ±434782617.71 at strain ±0.0021739, a slope of 2.0E+11 (0.0021739130885
            // × 2.0E+11 = 434782617.7), and then stays constant out to ±0.045.
            var ReinfDiagram = new List<Equations4.TStructure>();

            Equations4.TStructure stEps1 = new Equations4.TStructure("");
            stEps1.Add("sig", -434782617.7095873e0);
            stEps1.Add("eps", -0.04499999880790711e0);
            ReinfDiagram.Add(stEps1);

            Equations4.TStructure stEps2 = new Equations4.TStructure("");
            stEps2.Add("sig", -434782617.7095873e0);
            stEps2.Add("eps", -0.0021739130885479363e0);
            ReinfDiagram.Add(stEps2);

            Equations4.TStructure stEps3 = new Equations4.TStructure("");
            stEps3.Add("sig", 0.0e0);
            stEps3.Add("eps", 0.0e0);
            ReinfDiagram.Add(stEps3);

            Equations4.TStructure stEps4 = new Equations4.TStructure("");
            stEps4.Add("sig", 434782617.7095873e0);
            stEps4.Add("eps", 0.0021739130885479363e0);
            ReinfDiagram.Add(stEps4);

            Equations4.TStructure stEps5 = new Equations4.TStructure("");
            stEps5.Add("sig", 434782617.7095873e0);
            stEps5.Add("eps", 0.04499999880790711e0);
            ReinfDiagram.Add(stEps5);

            return ReinfDiagram;
        }
	}
}
