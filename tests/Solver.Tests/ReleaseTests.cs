/*
 * Tests merging line releases: two releases of different types along plate edges 2-3 and 3-4, with
 * old merge in intersections switched on. The test writes the model and the mesh files as the
 * loader reads them, and loads the mesh. It then fills the contact data of a FilPXDS through
 * FillData.Releases. The asserts check that the contact elements at the shared node 3 point to one
 * extra release type, whose parameters are those of both originals.
 */
using SolverM;
using Xunit;
using static SolverMi.XML;

namespace Solver.Tests
{
    public class ReleaseTests
    {
        [Fact]
        public void ContactElementsOfTwoOldMergeReleaseLinesThatJoinTheSameNodesGetOneReleaseOfBothTypes()
        {
            string folder = Model.NewFolder();
            var model = Model.Create();
            // A hinge about x along the plate's edge 2-3 and a spring in z along its edge 3-4: they meet in node 3.
            model.structure.line_release_types = new[]
            {
                new line_release_type { id = 1, phi_x = new spring_linear { value = 1000, valueSpecified = true } },
                new line_release_type { id = 2, translation_z = new spring_linear { value = 5e6, valueSpecified = true } },
            };
            // Both releases act on surface 1, and the old merge in intersections is switched on
            // together with its Specified flag so the serializer writes it.
            model.structure.line_releases = new solver_inputStructureLine_releases
            {
                old_merge_in_intersections = true, old_merge_in_intersectionsSpecified = true,
                line_release = new[]
                {
                    new line_release { id = 1, release_type = 1, original = 2, released_surfaces = new uint[] { 1 } },
                    new line_release { id = 2, release_type = 2, original = 3, released_surfaces = new uint[] { 1 } },
                },
            };
            string file = Model.Write(folder, "m", model);
            AnalysesInfo.WriteVersion("m", folder);
            // The model file and the version file must both be in the folder before VelkaData is
            // created from it.
            Assert.True(VelkaData.TryCreate(new NewCommunication.MyQueue<NewCommunication.Action>(), file, folder, folder, 0, out VelkaData vd));
            // The mesh of the releases as the mesh generator leaves it: one plate element, a 2D macro for each release
            // (general ids 1 and 2) with two contact elements from the plate's corner nodes to their released copies 5-8.
            File.WriteAllText(Path.Combine(folder, "m.MTO"), "1 0 0 1 1 G 0\n11 0 0 1 1 G 0 1 2\n12 0 0 1 1 G 0 3 4\n");
            File.WriteAllText(Path.Combine(folder, "m.RELMACR"), "2 1 11\n2 2 12\n");
            // Three doubles per node for eight nodes, written as raw bytes through BitConverter.
            double[] xyz = { 0, 0, 0, 4, 0, 0, 4, 3, 0, 0, 3, 0, 4, 0, 0, 4, 3, 0, 0, 3, 0, 0, 0, 0 };
            File.WriteAllBytes(Path.Combine(folder, "m.XYZ"), xyz.SelectMany(BitConverter.GetBytes).ToArray());
            // Four contact records, two per release, each written as an int, the two node ids, a
            // double and six more doubles.
            using (var e1dc = new BinaryWriter(File.Create(Path.Combine(folder, "m.E1DC"))))
                foreach (var (from, to, x) in new[] { (2, 6, 1.5), (3, 7, 1.5), (3, 7, 2.0), (4, 8, 2.0) })
                {
                    e1dc.Write(2);
                    e1dc.Write(from);
                    e1dc.Write(to);
                    e1dc.Write(x);
                    foreach (double d in new double[] { 1, 0, 0, 0, 1, 0 })
                        e1dc.Write(d);
                }
            var mesh = VelkaData.Mesh.LoadMesh(folder, "m");
            var pxds = new FilPXDS();

            // Fills pxds.data.contact_1d from the loaded contacts, the mesh and the model data;
            // the first argument is passed as null.
            FilPXDS.FillData.Releases(null, pxds.data, pxds, pxds.element_1D, pxds.element_2D, pxds.element_3D, vd.contacts, mesh, vd);

            var contacts = pxds.data.contact_1d;
            // The two contact elements from node 3 (second and third) get release index 3, while
            // the others keep the index of their own release, 1 and 2.
            Assert.Equal(new[] { 1, 3, 3, 2 }, contacts.contact1d.Select(x => x.release_ix));
            // Three types: the two from the model and the merged one.
            Assert.Equal(3, contacts.contact_1d_type.Count);
            // The merged type's parameters are the sorted union of both originals' parameters.
            var both = contacts.contact_1d_type[1].parametr.Union(contacts.contact_1d_type[2].parametr).OrderBy(x => x);
            Assert.Equal(both, contacts.contact_1d_type[3].parametr);
            // The merged type's release count equals the number of its parameters.
            Assert.Equal(contacts.contact_1d_type[3].parametr.Count, contacts.contact_1d_type[3].number_release);
        }
    }
}
