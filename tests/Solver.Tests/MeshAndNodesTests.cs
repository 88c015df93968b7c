using SolverM;
using Xunit;
using static SolverMi.XML;

namespace Solver.Tests
{
    /// <summary>The model's nodes, its time axis and the hanging nodes of an independent mesh.</summary>
    public class MeshAndNodesTests
    {
        [Fact]
        public void TimeAxisOfAnAnalysisOnlyAtTheStartStaysAtTheStartTime()
        {
            // 4 linear increments, from 2 to 10, but calculated only at t_start.
            var td = VelkaData.TimeDependent.CreateNew(new VelkaData.TimeDependent(4), true, 2, 10, true);

            Assert.All(td.function.nodes, n => Assert.Equal(2, n.y, 5));
        }

        [Fact]
        public void FirstNodeAddedByPointToEmptyNodesGetsIdOne()
        {
            var nodes = new VelkaData.Nodes();

            Assert.Equal(1, nodes.AddNode(new point_3d { x = 1, y = 2, z = 3 }));
            Assert.Equal(new[] { 1.0, 2, 3 }, Assert.Single(nodes.node).coordinate);
        }

        [Fact]
        public void HangingNodeTouchingADeactivatedSurfaceGetsNoRecordInAModelWithoutSolids()
        {
            solver_input model = Model.Create();
            model.structure.members = null;
            string folder = Model.NewFolder();
            string file = Model.Write(folder, "m", model);
            AnalysesInfo.WriteVersion("m", folder);
            Assert.True(VelkaData.TryCreate(new NewCommunication.MyQueue<NewCommunication.Action>(), file, folder, folder, 0, out VelkaData vd));
            // Element 1 (nodes 1-4) of surface 1, element 2 (nodes 2, 5, 6, 3) of surface 2, which the model no longer has.
            double[] xyz = { 0, 0, 0, 4, 0, 0, 4, 3, 0, 0, 3, 0, 8, 0, 0, 8, 3, 0 };
            File.WriteAllBytes(Path.Combine(folder, "m.XYZ"), xyz.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllBytes(Path.Combine(folder, "m.E2D"), new[] { 1, 2, 3, 4, 2, 5, 6, 3 }.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllText(Path.Combine(folder, "m.MTO"), "1 1 1 1 1 G 0\n2 2 2 2 2 G 0\n");
            File.WriteAllText(Path.Combine(folder, "m.LIN"), "LI 1 1 2\nLI 2 2 3\nLI 3 3 4\nLI 4 4 1\n");
            vd.mesh = VelkaData.Mesh.LoadMesh(folder, "m");
            // Node 3 hangs on element 2, its weights on nodes 5 and 6 of the deactivated surface.
            var tr = new FileTR { integrated_nodes = new FileTR.INTN { weights = true } };
            tr.integrated_nodes.nodesTo2D.Add(3, (2, 0, FileTR.INTN.e_creator.sm, new double[] { 0.5, 0.5 }));
            tr.integrated_nodes.vahove_fce.Add(3, new List<(int, double)> { (5, 0.5), (6, 0.5) });
            var hanging = new VelkaData.HangingNodes();

            hanging.Calculate(vd, vd.mesh, tr);

            Assert.Empty(hanging.data2dTo2d);
        }
    }
}
