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
    }
}
