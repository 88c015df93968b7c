/*
 * Builds a small structural model through the TORTETRA OpenAPI, calculates it and checks one slab
 * result against a stored figure. The test starts the modelling application and opens a template
 * project. It then creates materials, cross sections, nodes, members, supports, a load group, load
 * cases and loads, each referring to earlier objects by the Guid it was created with, so creation
 * order matters. Finally it publishes and calculates the model, reads results through a
 * ResultsAPI, closes the project without saving, and asserts that the largest positive principal
 * value found on the slab matches the expected number.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.IO;
using System.Reflection;

using TORTETRA.OpenAPI;
using TORTETRA.OpenAPI.StructureModelDefinition;
using TORTETRA.OpenAPI.Results;
using ApiGuid = System.Guid;
using Results64Enums;

namespace TORTETRA.OpenAPI_InT
{
    [TestClass]
    public class Csharp1
    {
        /// <summary>
        /// 3 * 60 * 1000 = 180000 ms, so the whole run (application start, modelling, calculation,
        /// results) must finish within three minutes or the test fails.
        /// </summary>
        [TestMethod()]
        [Timeout(3 * 60 * 1000)]
        public void CsharpTest1()
        {
            // Set JalvaVex installation folder
            var api_plugin_folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The plugin folder is the directory holding the test assembly; every later call goes
            // through this environment object.
            var env = new TORTETRA.OpenAPI.Environment(api_plugin_folder, ".\\Temp", "1.0.0.0");

            // Start modeling application
            env.RunJalvaVex(TORTETRA.OpenAPI.Environment.GuiMode.ShowWindowShow);
            // The template path is relative, so it resolves against the process working directory,
            // not the assembly folder.
            EsaProject esaProject = env.OpenProject(@"..\..\Src\Plugins\OpenAPI_InT\TestData\template.esa");

            var project_id = (ApiGuid)esaProject.ProjectID;

            // Create material steel
            var gradeSteel = Guid.NewGuid();
            // The material Guid is kept so the cross sections below can reference it, which is why
            // materials are created first.
            esaProject.Model.CreateMaterial(new Material(gradeSteel, "steel S235", Material.Type_Table.TYPE_STEEL, "S 235"));

            // Create material concrete C25/30
            var gradeConcrete = Guid.NewGuid();
            esaProject.Model.CreateMaterial(new Material(gradeConcrete, "concrete S25/30", Material.Type_Table.TYPE_CONCRETE, "C25/30"));

            // Create CroSection - I-beam IPE200
            var cssAdm = Guid.NewGuid();
            // This manufactured section references gradeSteel, while the two parametric sections
            // below reference gradeConcrete.
            esaProject.Model.CreateCrossSection(new CrossSectionManufactured(cssAdm, "ADM_CSS_001", gradeSteel, "IPE200", 1, 0));

            // Create CroSection Circular D=500
            var cssCircle = Guid.NewGuid();
            // Dimensions are given in metres: 500e-3 = 0.5 m.
            double[] dimensionsCircle = { 500e-3 }; //D=500mm
            esaProject.Model.CreateCrossSection(new CrossSectionParametric(cssCircle, "CSS_Column_Circle", gradeConcrete, CrossSectionParametric.CoreCssParam.CIRCLE, dimensionsCircle));

            // Create CroSection Rectangular 500x100mm
            var cssRect = Guid.NewGuid();
            double[] dimensionsRect = { 500e-3 ,  100e-3}; // b=500mm, h=100mm 
            // The order of values follows the comment: b first, then h.
            esaProject.Model.CreateCrossSection(new CrossSectionParametric(cssRect, "CSS_Column_Rectangle", gradeConcrete, CrossSectionParametric.CoreCssParam.RECTANGLE, dimensionsRect));

            // -- TORTETRA.OpenAPI Commands
            // Create array of nodes
            double height = 10.0; // m
            double centre = 1.2;
            var total_nodes = 10; // AutoTest1 Number of nodes added
            // dz = 10 / 81 ≈ 0.1235 m per node; the highest index k = 79 sits at about 9.753 m,
            // just below height.
            double dz = height / 81.0;
            // The length is fixed at 80 = 8 * 10 and must equal total_nodes * 8; a larger
            // total_nodes would push k past the end of the array.
            var nodesArray = new Guid[8 * 10];
            for (int i = 0; i< total_nodes; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Eight angle steps of 0.785 rad (about 45°) place the nodes on a circle of
                    // radius 1.5 around (1.2, 1.2); j = 0 gives (1.2, 2.7) and j = 2 gives about
                    // (2.7, 1.2).
                    double xpos = centre + 1.5 * Math.Sin(0.785 * j);
                    double ypos = centre + 1.5 * Math.Cos(0.785 * j);
                    // k numbers the nodes 0..79 in creation order, and z grows with k, so
                    // consecutive nodes rise steadily and form a spiral; k also gives the name,
                    // e.g. NODE_SCREW_17.
                    int k = j + i * 8;
                    double zpos = dz * k;
                    nodesArray[k] = Guid.NewGuid();
                    String name_node = "NODE_SCREW_" + k;
                    esaProject.Model.CreateNode(new StructNode(nodesArray[k], name_node, xpos, ypos, zpos));
                }
            }

            // Create Beam
            var beamGuid = Guid.NewGuid();
            var beamName = "ADM_MEMBER_001";
            // The whole node array is passed, so this one member runs through all 80 spiral nodes
            // in array order.
            esaProject.Model.CreateBeam(new Beam(beamGuid, beamName, cssAdm, nodesArray));

            // Create support
            var supportGuid = Guid.NewGuid();
            // The support sits on nodesArray[0], the lowest spiral node at z = 0.
            esaProject.Model.CreatePointSupport(new PointSupport(supportGuid, "ADM_SUPPORT_001", nodesArray[0]));

            // Create Load Group
            var loadGroupGuid = Guid.NewGuid();
            // The load group must exist first because each load case below takes loadGroupGuid.
            esaProject.Model.CreateLoadGroup(new LoadGroup(loadGroupGuid, "LG1", LoadGroup.PermanenceOfTheLoadGroup.PERMANENT));

            // Create Load Cases
            var loadCase1Guid = Guid.NewGuid();
            var loadCase2Guid = Guid.NewGuid();
            var loadCase3Guid = Guid.NewGuid();

            esaProject.Model.CreateLoadCase(new LoadCase(loadCase1Guid, "LC1", LoadCase.TypeOfLoadCase.STANDARD, loadGroupGuid));
            // LC2 and LC3 pass an explicit TRANSIENT permanence; LC1 uses the shorter constructor.
            esaProject.Model.CreateLoadCase(new LoadCase(loadCase2Guid,"LC2", LoadCase.TypeOfLoadCase.STANDARD, loadGroupGuid,
                                                                        LoadCase.PermanenceOfTheLoadCase.TRANSIENT));
            esaProject.Model.CreateLoadCase(new LoadCase(loadCase3Guid,"LC3", LoadCase.TypeOfLoadCase.STANDARD, loadGroupGuid,
                                                                        LoadCase.PermanenceOfTheLoadCase.TRANSIENT));

            // Create Load in nodes
            var pointLoad1Guid = Guid.NewGuid();
            var pointLoad2Guid = Guid.NewGuid();
            var pointLoad3Guid = Guid.NewGuid();
            // The last entry is k = 79, the top of the spiral.
            var lastNode = nodesArray[nodesArray.Length - 1];

            // All three loads go to LC2 on the same top node: 5000 and 10000 in X, 7000 in Y.
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(pointLoad1Guid, "F1", 5000, loadCase2Guid, lastNode, 
                                                                    PointLoadInNode.DirectionByCoordinateSystem.X)); 
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(pointLoad2Guid, "F2", 10000, loadCase2Guid, lastNode, 
                                                                    PointLoadInNode.DirectionByCoordinateSystem.X));
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(pointLoad3Guid, "F3", 7000, loadCase2Guid, lastNode,
                                                                    PointLoadInNode.DirectionByCoordinateSystem.Y));

            // AutoTest1 Create six nodes
            var node01 = Guid.NewGuid();
            var node02 = Guid.NewGuid();
            var node03 = Guid.NewGuid();
            var node04 = Guid.NewGuid();
            var node05 = Guid.NewGuid();
            var node06 = Guid.NewGuid();

            var node1 = Guid.NewGuid();
            var node2 = Guid.NewGuid();
            var node3 = Guid.NewGuid();
            var node4 = Guid.NewGuid();
            var node5 = Guid.NewGuid();
            var node6 = Guid.NewGuid();

            // The six upper nodes at z = 4 outline a hexagon in plan and later become the slab
            // corners.
            esaProject.Model.CreateNode(new StructNode(node01, "N1", 6, 3, 4));
            esaProject.Model.CreateNode(new StructNode(node02, "N2", 9, 6, 4));
            esaProject.Model.CreateNode(new StructNode(node03, "N3", 9, 9, 4));
            esaProject.Model.CreateNode(new StructNode(node04, "N4", 6, 12, 4));
            esaProject.Model.CreateNode(new StructNode(node05, "N5", 3, 9, 4));
            esaProject.Model.CreateNode(new StructNode(node06, "N6", 3, 6, 4));

            // The _B nodes repeat the x, y of the upper nodes at z = 0; they carry the point
            // supports and are the column bottoms.
            esaProject.Model.CreateNode(new StructNode(node1, "N1_B", 6, 3, 0));
            esaProject.Model.CreateNode(new StructNode(node2, "N2_B", 9, 6, 0));
            esaProject.Model.CreateNode(new StructNode(node3, "N3_B", 9, 9, 0));
            esaProject.Model.CreateNode(new StructNode(node4, "N4_B", 6, 12, 0));
            esaProject.Model.CreateNode(new StructNode(node5, "N5_B", 3, 9, 0));
            esaProject.Model.CreateNode(new StructNode(node6, "N6_B", 3, 6, 0));

            // AutoTest1 Create six pointsupports
            esaProject.Model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "SUPPORT_N1", node1));
            esaProject.Model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "SUPPORT_N2", node2));
            esaProject.Model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "SUPPORT_N3", node3));
            esaProject.Model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "SUPPORT_N4", node4));
            esaProject.Model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "SUPPORT_N5", node5));
            esaProject.Model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "SUPPORT_N6", node6));

            // AutoTest1 Create Beam (column1 => from N1_B to N1) using cssCircle cross sections
            esaProject.Model.CreateBeam(new Beam(Guid.NewGuid(), "Column1", cssCircle, new Guid[] { node1, node01 }));
            // Each column lists its bottom node first, then its top node; columns 1–3 use the
            // circular section and 4–6 the rectangular one.
            esaProject.Model.CreateBeam(new Beam(Guid.NewGuid(), "Column2", cssCircle, new Guid[] { node2, node02 }));
            esaProject.Model.CreateBeam(new Beam(Guid.NewGuid(), "Column3", cssCircle, new Guid[] { node3, node03 }));

            // AutoTest1 Create Beam (column4 => from N4_B to N4) using cssRect cross sections
            esaProject.Model.CreateBeam(new Beam(Guid.NewGuid(), "Column4", cssRect, new Guid[] { node4, node04 }));
            esaProject.Model.CreateBeam(new Beam(Guid.NewGuid(), "Column5", cssRect, new Guid[] { node5, node05 }));
            esaProject.Model.CreateBeam(new Beam(Guid.NewGuid(), "Column6", cssRect, new Guid[] { node6, node06 }));
            
            // AutoTest1 Create Loads in nodes (from node1 to node6)
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "load1", 1000, loadCase2Guid, node01,
                                                                  PointLoadInNode.DirectionByCoordinateSystem.Y));
            // load1..load6 each put 1000 in Y on one upper node, all in LC2.
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "load2", 1000, loadCase2Guid, node02,
                                                                  PointLoadInNode.DirectionByCoordinateSystem.Y));
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "load3", 1000, loadCase2Guid, node03,
                                                                  PointLoadInNode.DirectionByCoordinateSystem.Y));
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "load4", 1000, loadCase2Guid, node04,
                                                                  PointLoadInNode.DirectionByCoordinateSystem.Y));
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "load5", 1000, loadCase2Guid, node05,
                                                                  PointLoadInNode.DirectionByCoordinateSystem.Y));
            esaProject.Model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "load6", 1000, loadCase2Guid, node06,
                                                                  PointLoadInNode.DirectionByCoordinateSystem.Y));

            // Hexagonal slab between columns

            // AutoTest1 Create Slab
            var slabGuid = Guid.NewGuid();
            var slabName = "SLAB_1";

            // The corners are listed in the order they go round the hexagon N1 → N6.
            Guid[] nodesArraySlab = { node01, node02, node03, node04, node05, node06 };


            // slabGuid is what the surface load attaches to, and slabName is the key used later to
            // read slab results.
            esaProject.Model.CreateSlab( new Slab(slabGuid, slabName, Slab.TypeOfSlab.ST_MONO, gradeConcrete, 0.25, nodesArraySlab));

            // AutoTest1 Create surface load
            {
                var sfuid = Guid.NewGuid();
                // -12500 is applied to the slab in LC2, the same case whose results are checked.
                esaProject.Model.CreateSurfaceLoad(new SurfaceLoad(sfuid, "sf1", -12500.0, loadCase2Guid, slabGuid,
                                                        SurfaceLoad.ValueTypeOfSurfaceLoad.MAGNITUDE_AND_DIRECTION_BY_COORDINATE_SYSTEM));

            }
            // AutoTest2 Create free load 
            {
                // Define free load element    
                var leUid = Guid.NewGuid();
                // This free load is in LC3 at (8, 7, 0); results are only read for LC2, so it does
                // not enter the checked value.
                esaProject.Model.CreatePointLoadFree(new PointLoadFree(leUid, "plf1", loadCase3Guid, -5000, 8, 7, 0,
                    PointLoadFree.ValueTypeOfLoadCondition.MAGNITUDE_AND_DIRECTION_USTY, 0, 5.0));
            }

            // Publish model to desktop application
            esaProject.Model.RefreshModel_ToJalvaVex();


            // -- TORTETRA.OpenAPI Calculate Structure model
            esaProject.RunCalculation();

            // -- TORTETRA.OpenAPI Results
            // Get results for slab
            ResultsAPI results = null;
            // If this returns null, both result blocks are skipped, max_deformation stays 0, and
            // the final assertion fails because 0 is far outside the 1e-6 tolerance.
            results = esaProject.Model.InitializeResultsAPI();

            double max_deformation = 0.0;
            if (results != null)
            {

                // Result_Local_Deformation,
                {
                    // The beam result is only printed; it does not feed the assertion.
                    var rkey = new ResultKey();
                    rkey.EntityType = eDsElementType.eDsElementType_Beam;
                    rkey.EntityName = beamName;
                    rkey.CaseType = eDsElementType.eDsElementType_LoadCase;
                    rkey.CaseId = loadCase2Guid;
                    rkey.Dimension = eDimension.eDim_1D;
                    rkey.ResultType = eResultType.belveNixBeamDeformation;
                    rkey.CoordSystem = eCoordSystem.eCoordSys_Local;
                    // A null result just skips printing.
                    var res = results.LoadResult(rkey);

                    if (res != null)
                    {
                        Console.WriteLine(res.GetTextOutput());
                    }
                }

                // Result_Displacement, Result_Principal_Stress
                {
                    var rkey = new ResultKey();

                    // The key selects slab SLAB_1, load case LC2, 2D local results.
                    rkey.EntityType = eDsElementType.eDsElementType_Slab;
                    rkey.EntityName = slabName;
                    rkey.CaseType = eDsElementType.eDsElementType_LoadCase;
                    rkey.CaseId = loadCase2Guid;
                    rkey.Dimension = eDimension.eDim_2D;
                    rkey.ResultType = eResultType.belveNixDeformations;
                    rkey.CoordSystem = eCoordSystem.eCoordSys_Local;
                    var res = results.LoadResult(rkey);

                    if (res != null)
                    {
                        Console.WriteLine(res.GetTextOutput());
                    }

                    // The same key is reused with only the result type changed, so stresses come
                    // from the same slab, case and coordinate system.
                    rkey.ResultType = eResultType.belveNixStress;
                    var res_stress = results.LoadResult(rkey);

                    if (res_stress != null)
                    {
                        // Each mesh element index is scanned, and the largest
                        // RES_VAL_MAX_POS_PRINC is kept; because the start value is 0, it stays 0
                        // if every value is zero or negative.
                        for (int ind = 0; ind < res_stress.GetMeshElementCount(); ++ind)
                        {
                            var max_pos_princ_stress = res_stress.GetValue((int)Local2DValues.RES_VAL_MAX_POS_PRINC, ind);

                            if (max_pos_princ_stress > max_deformation)
                            {
                                max_deformation = max_pos_princ_stress;
                            }
                        }
                    }
                }
            }
            Console.WriteLine("Press any key to continue");

            // Close project and dispose env
            esaProject.CloseProject(SaveMode.SaveChangesNo);
            // The environment is disposed after the project is closed; the compared value is
            // already held locally.
            env.Dispose();

            double max_deformation_real = max_deformation;
            // With a tolerance of 1e-6, accepted values lie between about 0.0025878 and 0.0025898.
            double max_deformation_expected = 2.58883446716761E-03; // in meters
            Console.WriteLine(string.Format("Biggest deformation for slab  {0} is {1} meters.",
                                             slabName, max_deformation));
            Console.WriteLine(string.Format("Expected deformation for slab {0} is {1} meters.",
                                             slabName, max_deformation_expected));
            // This branch only prints a message; the assertion below decides the outcome.
            if (Math.Abs(max_deformation_real - max_deformation_expected) < 1.0E-6)
            {
                string tmp = "deformation as expected";
                System.Console.WriteLine(tmp);
            }
            else
            {
                string tmp = "deformation is NOT as expected!";
                System.Console.WriteLine(tmp);
            }
            // A failing assertion throws here, after the project and environment have already been
            // closed.
            Assert.IsTrue(Math.Abs(max_deformation_real - max_deformation_expected) < 1.0E-6, "deformation NOT as expected");
        }
    }
}
