/*
 * Writes and reads back the binary blocks the solver exchanges with the manager: 2D
 * eccentricities, soil probes and a mass file with dampers. It checks the contact file left by a
 * full run through Program.Main and that walking the outlines of separate subsoil areas ends.
 * Models are loaded through the Load helper, which writes the model and its version and requires
 * TryCreate to succeed. Other tests check how settings are looked up by id, how member loads are
 * split and mirrored along a member, where hanging nodes, thermal and fluid types go, material
 * equality, and how a varying mass is lumped.
 */
using SolverM;
using Xunit;
using static SolverMi.XML;

namespace Solver.Tests
{
    /// <summary>The solver files the manager writes and reads back, and the model's loads and settings.</summary>
    public class SolverFilesAndLoadsTests
    {
        [Fact]
        public void MembraneEccentricitiesReadBackAsWritten()
        {
            // Two eccentricities in list order; the second is expected back under id 2.
            var written = new List<FilPXDS.Elements_2D.Eccentricity>
            {
                new FilPXDS.Elements_2D.Eccentricity(new double[] { 0.1, 0.2, 0 }),
                new FilPXDS.Elements_2D.Eccentricity(new double[] { 0.3, 0.4, 0 }),
            };
            // Write fills this header through ref, and the read gets the same header to find the
            // block.
            var header = new int[512];
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
            {
                // The block starts at byte 2048 of the stream, and the read below receives the
                // whole buffer, including the empty bytes before it.
                w.Seek(2048, SeekOrigin.Begin);
                FilPXDS.Elements_2D.Eccentricity.Write(w, ref header, written, VelkaData.model_type.MEMBRANE);
            }

            var read = new FilPXDS().element_2D;
            read.ReadEccentricity(header, ms.ToArray(), VelkaData.model_type.MEMBRANE);

            // The read dictionary maps each eccentricity to its id, so the entry with value 2 must
            // carry the second written coordinates, 0.3, 0.4, 0.
            Assert.Equal(new[] { 0.3, 0.4, 0 }, read.eccentricity.Single(e => e.Value == 2).Key.coordinate_4);
        }

        [Fact]
        public void SoilProfileReadBackKeepsItsLayerThicknesses()
        {
            // A probe on terrain at z = 100 (z up) with layers 2 m and 3 m thick.
            var isb = new FileISB();
            // Probe 1 at (0, 0, 100) with layers 1 and 2, whose thicknesses are 2 and 3 in the
            // same order.
            isb.sondy_teziste.Add(1, new FileISB.Data_in_point(1, new double[] { 0, 0, 100 }, 0, 0, new List<int> { 1, 2 }, new List<double> { 2, 3 }, false));
            var header = new int[FileISB.Header.number_int_header];
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
                FileISB.Data_in_point.Write(w, ref header, isb);

            var read = new FileISB();
            FileISB.Data_in_point.Read(ref read, ms.ToArray(), 0, 1, 0, 0);

            // The thicknesses must come back in the order the layers were written.
            Assert.Equal(new[] { 2.0, 3.0 }, read.sondy_teziste[1].geotechnical_data.Select(l => l.H));
        }
    

        [Fact]
        public async Task ContactFileOfASimplifiedContactHoldsOneValueALine()
        {
            var model = Model.Create();
            // Node 3 of the plate against the beam's line 1, in x.
            model.structure.k_contacts = new[]
            {
                new k_contact
                {
                    id = 1, direction = direction.X,
                    slave = new[] { new k_contactSlave { dimension = 0, @ref = 3 } }, master = new[] { new k_contactMaster { dimension = 1, @ref = 1 } },
                },
            };

            string folder = Model.NewFolder();
            // Main is awaited, so the contact file is complete when it is read.
            await Program.Main(new[] { "-input_file", Model.Write(folder, "beam", model), "-caller", "FEM" });

            // Count, no sprut constraints, node to line, line master, information, tolerances, direction x, one slave node 3, one master line 1.
            Assert.Equal(new[] { "1", "1", "0", "2", "24", "0", "1000000000", "1", "1", "1", "3", "1" },
                File.ReadAllLines(Path.Combine(folder, "RO_1", "beam.CONT")));
        }

        [Fact]
        public void BoundaryOfTwoSeparateSubsoilAreasIsWalkedToItsEnd()
        {
            // Two unit squares apart, one plate element each (nodes 1-4 and 5-8), each with its outline as a line.
            string folder = Model.NewFolder();
            double[] xyz = { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0, 3, 0, 0, 4, 0, 0, 4, 1, 0, 3, 1, 0 };
            File.WriteAllBytes(Path.Combine(folder, "m.XYZ"), xyz.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllBytes(Path.Combine(folder, "m.E2D"), new[] { 1, 2, 3, 4, 5, 6, 7, 8 }.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllText(Path.Combine(folder, "m.LIN"), "LI 1 1 2 3 4 1\nLI 2 5 6 7 8 5\n");
            var mesh = VelkaData.Mesh.LoadMesh(folder, "m");
            // The free edges of each element.
            var margin = new Dictionary<int, (List<FileSP.Dataa>, int)>
            {
                // Each element's four edges are listed in the order the nodes go round it.
                [1] = (new() { new(1, 2), new(2, 3), new(3, 4), new(4, 1) }, 0),
                [2] = (new() { new(5, 6), new(6, 7), new(7, 8), new(8, 5) }, 0),
            };

            // The walk runs on its own task with a 30 s limit, so a walk that never reaches its
            // end fails the test instead of hanging the run.
            var walk = Task.Run(() => FileSP.PreperNodeDataPasternak(mesh, margin, out _, out _));

            Assert.True(walk.Wait(TimeSpan.FromSeconds(30)));
        }
    

        /// <summary>
        /// Writes the model and its version into a new folder and returns the loaded data; a failed
        /// load fails the calling test.
        /// </summary>
        private static VelkaData Load(solver_input model)
        {
            string folder = Model.NewFolder();
            string file = Model.Write(folder, "m", model);
            AnalysesInfo.WriteVersion("m", folder);
            Assert.True(VelkaData.TryCreate(new NewCommunication.MyQueue<NewCommunication.Action>(), file, folder, folder, 0, out VelkaData vd));
            return vd;
        }

        [Fact]
        public void TimeSettingsAfterAFootfallSettingAreFoundUnderTheirOwnId()
        {
            var model = Model.Create();
            // The footfall setting takes index 0, so the modal setting with id 2 sits at index 1,
            // and a lookup that confused ids with positions would show here.
            model.analysis_settings.time_analysis_settings = new time_analysis_base[]
            {
                new footfall_analysis { id = 1 },
                new modal_linear { id = 2, modal_analysis = 1, time = new modal_linearTime { calculation_time_step = 0.01, saving_time_step = 0.01, end_time = 1 } },
            };

            var settings = Load(model).analyses_settings;

            Assert.Equal(2, settings.set[settings.table.IdToIxTimeAnalysisSettings(2)].id);
        }

        [Fact]
        public void NonlinearStabilityWithToleranceButNoPrecisionLoads()
        {
            var model = Model.Create();
            // Only matrix_singularity_epsilon is given in precision_and_tolerance; the load must
            // still yield exactly one stability setting.
            model.analysis_settings.stability_analysis_settings = new analysis_setting_base[]
            {
                new nonlinear_stability
                {
                    id = 2, refinement_of_last_increment = new user_defined_refinement_of_last_increment { value = 3 },
                    setting_explicitly = new static_analysis_content
                    {
                        analysis_type = static_analysis_type.SECOND_ORDER,
                        precision_and_tolerance = new static_analysis_contentPrecision_and_tolerance { matrix_singularity_epsilon = 1e-9, matrix_singularity_epsilonSpecified = true },
                    },
                },
            };

            Assert.Single(Load(model).analyses_settings.table.StabilitySettings);
        }

        [Fact]
        public void ConcentratedForceWithAllItsPointsBeyondTheSplitGoesWholeToTheRight()
        {
            // Two point forces, 1000 at 3 m and 2000 at 5 m.
            var force = new VelkaData.MemberLoad_concentrated_force(VelkaData.direction.z, new[] { 1000.0, 2000.0 }, new[] { 3.0, 5.0 }, VelkaData.distance_type.Meters);

            // Both points lie beyond x = 2, so nothing stays on the left, and the right gets one
            // load whose distances are unchanged.
            force.Split(2, out var left, out var right);

            Assert.Empty(left);
            Assert.Equal(new[] { 3.0, 5.0 }, Assert.Single(right).distances);
        }

        [Fact]
        public void ConcentratedForceTurnedOnItsMemberKeepsItsPointsWhereTheyWere()
        {
            // Forces 1, 2 and 3 at 1, 2 and 5 m on a 10 m member.
            var force = new VelkaData.MemberLoad_concentrated_force(VelkaData.direction.z, new[] { 1.0, 2.0, 3.0 }, new[] { 1.0, 2.0, 5.0 }, VelkaData.distance_type.Meters);

            // Each point at d moves to 10 - d: 5 goes to 5, 2 to 8 and 1 to 9. The lists are
            // reversed so that distances stay ascending and each value keeps its point.
            force.Rotate(10);

            Assert.Equal(new[] { 5.0, 8.0, 9.0 }, force.distances);
            Assert.Equal(new[] { 3.0, 2.0, 1.0 }, force.values);
        }
    

        [Fact]
        public void LocalLoadOverTheWholeMemberTurnedWithTheMemberStillSpansIt()
        {
            // Values 1, 2 and 3 at 0, 1 and 4 m on a member 4 m long.
            var load = new VelkaData.MemberLoad_variable_local_force(VelkaData.direction.z, new double[] { 1, 2, 3 }, new double[] { 0, 1, 4 }, VelkaData.distance_type.Meters);

            // With length 4, 0 maps to 4, 1 to 3 and 4 to 0; reversed, this gives 0, 3, 4 with
            // values 3, 2, 1, still from end to end.
            load.Rotate(4);

            Assert.Equal(new double[] { 0, 3, 4 }, load.distances);
            Assert.Equal(new double[] { 3, 2, 1 }, load.values);
        }

        [Fact]
        public void HangingNodesKeepTheirSlaveLines()
        {
            solver_input model = Model.Create();
            model.structure.hanging_nodes = new[] { new hanging_nodes_2d { id = 1, master_surfaces = new uint[] { 1 }, slave_lines = new uint[] { 2 } } };

            VelkaData vd = Load(model);

            // Item1 of the single slave-line entry is the line id 2 from the model.
            Assert.Equal(2, Assert.Single(Assert.Single(vd.contacts.hanging_nodes_svar).slave_lines).Item1);
        }
    

        [Fact]
        public void NodalDampersOfAMassFileReadBackAsWritten()
        {
            // A mass file of a shell model, with a mass at node 1 and a damper at node 2, both in
            // component 3.
            var lx = new FileLX { type_load = FileLX.load_type.MassLoad };
            lx.header_array[FileLX.Header.e_ix.ZX_VERZIA.GetHashCode()] = 572;
            lx.header_array[FileLX.Header.e_ix.ZX_MODEL.GetHashCode()] = (int)VelkaData.model_type.SHELL;
            lx.nodal_load_mass.Add(Tuple.Create(1, 3), 100);
            lx.nodal_load_damper.Add(Tuple.Create(2, 3), 50);
            string file = Path.Combine(Model.NewFolder(), "m.LXD000000");

            // Write and read go through the same file name, so the damper read back is the one
            // written.
            FileLX.TryWrite(lx, file, 0, null);
            FileLX.TryRead(file, out FileLX read);

            Assert.Equal(50, Assert.Single(read.nodal_load_damper).Value);
        }

        [Fact]
        public void FluidTypesOfMemberElementsGoIntoTheirOwnTableBesideTheThermalOnes()
        {
            VelkaData vd = Load(Model.Create());
            // Member 1 meshed as element 1.
            string folder = Model.NewFolder();
            // Member 1 meshed as element 1.
            File.WriteAllText(Path.Combine(folder, "m.MTO"), "1 1 1 1 1 B\n");
            var pxds = new FilPXDS();
            // Element 1 has stiffness type 1, which ThermalData goes through to place the element.
            pxds.element_1D.stiffness.Add(new FilPXDS.Elements_1D.Stiffness(), 1);
            pxds.element_1D.stiffness_type_id.Add(1, 1);

            FilPXDS.FillData.ThermalData(VelkaData.Mesh.LoadMesh(folder, "m"), vd.materials, null, vd, pxds, true, true, false);

            // The same element 1 must appear in both the thermal table and the separate fluid
            // table.
            Assert.Equal(1, Assert.Single(pxds.thermal.thermal_type_id_1).Key);
            Assert.Equal(1, Assert.Single(pxds.thermal.fluid_type_id_1).Key);
        }

        [Fact]
        public void DamageMaterialsThatDifferOnlyInBeingLinearAreNotTheSame()
        {
            // The local function builds two materials with identical arguments except the linear
            // flag.
            FilePNL_INB.Materials.material_orthotropic_damage_sandhaas Sandhaas(bool linear) => new(1, 0, 20, linear, 11000, 370, 370, 690, 690, 690,
                0.4, 0.4, 0.4, 5, 5e-6, 5e-6, 5e-6, 0, 0, 0, 20, 5, 5, 14, 0.4, 0.4, 3, 3, 3, 0.6, 0.3, 0.3, 1.2, 1.2, 1.2);

            // Equals must take the linear flag into account, so the two differ.
            Assert.False(Sandhaas(true).Equals(Sandhaas(false)));
        }

        [Fact]
        public void MassVaryingAlongXWithoutAConversionGoesHalfToEachEndOfTheBeam()
        {
            VelkaData vd = Load(Model.Create());
            // Member 1 meshed as element 1 from node 1 at x = 0 to node 2 at x = 4.
            string folder = Model.NewFolder();
            File.WriteAllBytes(Path.Combine(folder, "m.XYZ"), new double[] { 0, 0, 0, 4, 0, 0 }.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllBytes(Path.Combine(folder, "m.E1D"), new[] { 1, 2 }.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllText(Path.Combine(folder, "m.MTO"), "1 1 1 1 1 B\n");
            var lx = new FileLX();

            // 10 per metre in global z from x = 4 down to x = 0.
            FileLX.MemberLoad.FillMemberLoadVariableInDirection(VelkaData.direction.x, null, null, null, null, 0, 0, -3, 3, new double[] { 10, 10 }, new double[] { 4, 0 },
                false, new FilPXDS(), new FileTR(), null, null, VelkaData.Mesh.LoadMesh(folder, "m"), vd.members.member, FileLX.LoadType.Mass, null, lx);

            // Keys are node and component, so (1, 3) and (2, 3) are the beam's end nodes in the
            // third component.
            Assert.Equal(20, lx.nodal_load_mass[Tuple.Create(1, 3)]);
            Assert.Equal(20, lx.nodal_load_mass[Tuple.Create(2, 3)]);
        }
    }
}
