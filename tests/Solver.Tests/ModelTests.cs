/*
 * Checks that a model written by the Model helper loads into VelkaData with its nodes, member,
 * surface, support and load case, and that a line pointing at a node the model lacks stops the
 * load. It also checks that changing a stiffness section's material gives a new section while the
 * shared one keeps its own material.
 */
using SolverM;
using Xunit;

namespace Solver.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ModelFileLoadsIntoVelkaData()
        {
            string folder = Model.NewFolder();
            string file = Model.Write(folder, "beam", Model.Create());
            // As the manager does before it loads a model: the version in the info folder of the working folder.
            AnalysesInfo.WriteVersion("beam", folder);

            // TryCreate is given the model file and the same folder twice, and it finds the
            // version written just before.
            Assert.True(VelkaData.TryCreate(new NewCommunication.MyQueue<NewCommunication.Action>(), file, folder, folder, 0, out VelkaData vd));

            Assert.Equal(4, vd.nodes.node.Count);
            // Index 1 is the second node in list order, not necessarily the node whose id is 1.
            Assert.Equal(new[] { 4.0, 0, 0 }, vd.nodes.node[1].coordinate);
            Assert.Single(vd.members.member);
            Assert.Single(vd.surfaces.surface);
            Assert.Single(vd.supports.nodal_support);
            Assert.Equal(1, Assert.Single(vd.loads.lc).id);
        }

        [Fact]
        public void ModelWithALineToAMissingNodeIsRefused()
        {
            string folder = Model.NewFolder();
            string file = Model.Write(folder, "beam", Model.Create(lastNode: 9));
            AnalysesInfo.WriteVersion("beam", folder);

            // With lastNode: 9 a line refers to node 9, which the model lacks. TryCreate then
            // throws instead of returning false, and the lookup failure comes back as the inner
            // exception.
            var e = Assert.ThrowsAny<Exception>(() => VelkaData.TryCreate(new NewCommunication.MyQueue<NewCommunication.Action>(), file, folder, folder, 0, out _));

            Assert.Equal("Wrong XML file.", e.Message);
            Assert.Equal("Node with ID=\"9\" was not found!", e.InnerException.Message);
        }

        [Fact]
        public void MaterialChangeOfAStiffnessSectionLeavesTheSharedSectionItsMaterial()
        {
            var sections = new VelkaData.Sections();
            // The shared section starts with material 1, as the final assertion confirms.
            var shared = new VelkaData.Section_stiffness(null, null, 0, 1, 0, 1);
            sections.AddMemberSection(shared);
            // The change asks for material 2 on member 1; the other entries of its tuple stay
            // null.
            var change = new VelkaData.StructureModification.MemberModification(new List<int> { 1 }, material_change: new() { (null, 2, null, null, null) });

            // ModifySection returns a separate section for this key, so the section that other
            // members may still share must keep material 1.
            var modified = (VelkaData.Section_stiffness)sections.ModifySection(new VelkaData.Sections.ModCreatedMemberSecsKey(null, change, null), shared);

            Assert.Equal(2, modified.physical_properties.GetMaterialId());
            Assert.Equal(1, shared.physical_properties.GetMaterialId());
        }
    }
}
