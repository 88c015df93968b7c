/*
 * Exercises the solver's jobs both separately and through whole runs. It covers vector rotation,
 * task ordering by a round-trip search, the manager's TCP server talking to a host and a worker,
 * result and condensed stiffness files written and read back, runs started through Program.Main
 * whose load, mass and result files are checked, and small conversions of temperatures, file
 * tables and keywords. ConnectToTheManagersServerAsync starts the server and connects a client
 * with retries, and ReadAsync reads an exact byte count. RunAndReadLoads writes a model into a new
 * folder, runs Main as the FEM caller and reads one LX file back.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using SolverM;
using SolverMc;
using Xunit;
using static SolverMi.XML;

namespace Solver.Tests
{
    public class SolverJobsTests
    {
        [Fact]
        public void RodriguesTurnsTheXAxisAboutZByARightAngleIntoTheYAxis()
        {
            // The angle is in degrees: 90 turns x onto y about z, following the right-hand rule.
            double[] v = Functions.RodriguesRotateVector(new double[] { 1, 0, 0 }, new double[] { 0, 0, 1 }, 90);

            // Rounding to 12 places removes floating-point residue from the sine and cosine, and
            // adding 0.0 turns a negative zero left by rounding into a positive zero.
            Assert.Equal(new double[] { 0, 1, 0 }, v.Select(x => Math.Round(x, 12) + 0.0));
        }

        [Fact]
        public void TaskOrderingVisitsPointsOnALineFromTheFirstByTheShortestRoundTrip()
        {
            // The points are not sorted, so their index order differs from their order along the
            // line.
            double[] x = { 0, 3, 1, 2 };
            // The symmetric cost table: the upper triangle with the diagonal, row by row.
            var cost = new List<double>();
            // For these points the list has 10 values: row 0 gives 0, 3, 1, 2; row 1 gives 0, 2,
            // 1; row 2 gives 0, 1; row 3 gives 0.
            for (int row = 0; row < x.Length; row++)
                for (int col = row; col < x.Length; col++)
                    cost.Add(Math.Abs(x[row] - x[col]));

            // Visiting 0, 1, 3, 2 and back costs 3 + 1 + 1 + 1 = 6. The reverse, 0, 2, 3, 1, also
            // costs 6.
            Assert.True(Input.TSP.Try_TSP_Dyn(cost, out List<int> order, true, true));
            // The shortest round trip (6: to the far end and back), the first of the equal ones in the search's order.
            Assert.Equal(new[] { 0, 1, 3, 2 }, order);
        }

        [Fact]
        public async Task HostConnectedToTheManagersServerReceivesTheProgress()
        {
            // actions receives what the server gets from its clients, and toServer carries what
            // the test wants the server to send.
            var actions = new NewCommunication.MyQueue<NewCommunication.Action>();
            var toServer = new NewCommunication.MyQueue<NewCommunication.Action>();
            using var cts = new CancellationTokenSource();
            var address = new Communication.Address(IPAddress.Loopback, 0);
            var server = new Communication.Server(address, toServer, actions, cts.Token, Model.NewFolder());
            using var host = await ConnectToTheManagersServerAsync(server, address);
            NetworkStream stream = host.GetStream();
            // The client opens with an 8-byte greeting, and the next assertion expects the server
            // to answer with the same 8 bytes.
            byte[] greeting = { (byte)'F', (byte)'E', (byte)'M', 0, 0, 2, 0, 0 };
            await stream.WriteAsync(greeting);
            Assert.Equal(greeting, await ReadAsync(stream, 8));
            // The progress goes to the server's external client, so the test waits up to 100
            // rounds of 50 ms for this connection to be registered as that client before it
            // enqueues anything.
            for (int i = 0; server.externalClient == null && i < 100; i++)
                await Task.Delay(50);

            toServer.EnqueueMy(new NewCommunication.Message(new GlobalProgress(0.25)));

            // The reply is framed as a 4-byte big-endian length followed by that many bytes of
            // UTF-8 JSON.
            int length = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(await ReadAsync(stream, 4));
            string json = Encoding.UTF8.GetString(await ReadAsync(stream, length));
            Assert.Contains("global_progress", json);
            Assert.Contains("0.25", json);
            // Cancelling the token passed to the server stops it at the end of the test.
            cts.Cancel();
        }

        [Fact]
        public async Task SolverMessageArrivingInTwoSegmentsIsReadWhole()
        {
            var actions = new NewCommunication.MyQueue<NewCommunication.Action>();
            var toServer = new NewCommunication.MyQueue<NewCommunication.Action>();
            using var cts = new CancellationTokenSource();
            var address = new Communication.Address(IPAddress.Loopback, 0);
            var server = new Communication.Server(address, toServer, actions, cts.Token, Model.NewFolder());
            using var worker = await ConnectToTheManagersServerAsync(server, address);
            NetworkStream stream = worker.GetStream();
            byte[] greeting = { (byte)'S', (byte)'l', (byte)'r', 0, 0, 1, 0, 0 };
            await stream.WriteAsync(greeting);
            // Only the length of the reply is consumed here; its content is not checked.
            await ReadAsync(stream, 8);

            // The frame of a progress message (length, type, JSON), its body cut in two.
            byte[] frame = Communication.StringToAsciiByteArrayWithLenghtType("{\"task_progress\":{\"value\":40}}");
            // The first 20 bytes go out alone, and the 300 ms pause makes it likely the server
            // reads them as a separate segment, so it has to collect the rest of the body before
            // parsing.
            await stream.WriteAsync(frame.AsMemory(0, 20));
            await Task.Delay(300);
            await stream.WriteAsync(frame.AsMemory(20));

            NewCommunication.Message message = null;
            // Polls the actions queue for up to 100 rounds of 50 ms, keeping the first Message and
            // dropping any other action dequeued before it.
            for (int i = 0; i < 100 && message == null; i++)
            {
                while (message == null && actions.TryDequeue(out var a))
                    message = a as NewCommunication.Message;
                await Task.Delay(50);
            }
            // If the wait runs out, message?.message passes null to IsType, so the test fails on
            // the type assertion and not with a NullReferenceException.
            Assert.Equal(40, Assert.IsType<SolverTaskProgress>(message?.message).value);
            cts.Cancel();
        }

        /// <summary>Starts the manager's server and connects a client to it, as a host or a worker does.</summary>
        private static async Task<TcpClient> ConnectToTheManagersServerAsync(Communication.Server server, Communication.Address address)
        {
            // The server's read queue runs on a task that is not awaited; the command enqueued
            // next is handled by that loop.
            _ = Task.Run(server.StartReadQueue);
            server.toServer.EnqueueMy(new NewCommunication.StartAcceptingClientsOnServer());
            // NoDelay turns off Nagle's algorithm, so small writes such as a split frame are sent
            // at once instead of being merged.
            var client = new TcpClient { NoDelay = true };
            for (int i = 0; !client.Connected; i++)
            {
                // The connect is retried every 50 ms while the server may not be listening yet.
                // The filter catches only the first 100 failures, so the 101st SocketException
                // leaves the helper.
                try { await client.ConnectAsync(IPAddress.Loopback, address.port); }
                catch (SocketException) when (i < 100) { await Task.Delay(50); }
            }
            return client;
        }

        private static async Task<byte[]> ReadAsync(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            // NetworkStream.ReadAsync may return fewer bytes than asked, so reading continues from
            // the offset reached until count bytes are in. The token stops waiting after 10 s.
            for (int read = 0; read < count;)
                read += await stream.ReadAsync(buffer.AsMemory(read), timeout.Token);
            return buffer;
        }

        [Fact]
        public void ResultsWrittenByTheManagerReadBackThroughFemBase()
        {
            string folder = Model.NewFolder();
            var def = new double[3, 6];
            // Three nodes with six components each; only component 2 is set, to 0, -0.001 and
            // -0.002.
            for (int node = 0; node < 3; node++)
                def[node, 2] = -0.001 * node;
            SolverMc.AnalysesInfo.AnInfo.WriteRNFile(def, 3, 2, 0, 0, (int)VelkaData.model_type.SHELL, null, null, null, "0000", folder, "m", 1);

            // Analysis 1 is read with factor 1.0, so the deformations come back unscaled.
            double[,] read = FemBase.ReadDeformation(folder, "m", new List<(int, double)> { (1, 1.0) }, new List<int> { 3 }, new List<int?> { null });

            Assert.Equal(3, read.GetLength(0));
            // Rounding to 6 places hides floating-point error in the values read back.
            Assert.Equal(new[] { 0.0, -0.001, -0.002 }, Enumerable.Range(0, 3).Select(n => Math.Round(read[n, 2], 6)));
        }

        [Fact]
        public void SubstructureIsCondensedOntoTheNodesItSharesWithTheRestOfTheModel()
        {
            // Members 1 (nodes 1-2), 2 (2-3-4) and 3 (4-5) on a line; each element a spring 1, 2, 3, 4 in the first
            // degree of freedom of its nodes and ten times that in the second. Member 2 is condensed onto nodes 2 and 4.
            string folder = Model.NewFolder();
            // Nodes 1 to 5 at x = 0, 1, 2, 3, 4, each written as three doubles.
            using (var w = new BinaryWriter(File.Create(Path.Combine(folder, "m.XYZ"))))
                for (int node = 0; node < 5; node++)
                    foreach (double c in new double[] { node, 0, 0 }) w.Write(c);
            // Elements 1 to 4 join nodes k and k + 1, two ints each.
            using (var w = new BinaryWriter(File.Create(Path.Combine(folder, "m.E1D"))))
                for (int node = 1; node < 5; node++) { w.Write(node); w.Write(node + 1); }
            File.WriteAllLines(Path.Combine(folder, "m.MTO"), new[] { "1 1 1 1 1 B", "2 2 2 2 3 B", "3 3 3 4 4 B" });
            // The stiffness of 5 nodes with 2 degrees of freedom each; zero-based node n and
            // degree d use row and column 2n + d.
            var k = new double[10, 10];
            for (int e = 1; e < 5; e++)
                for (int d = 0; d < 2; d++)
                {
                    // For element 3 and d = 1: a = 5, b = 7 and s = 30, added at k[5,5] and k[7,7]
                    // and subtracted at k[5,7] and k[7,5].
                    int a = (e - 1) * 2 + d, b = e * 2 + d;
                    double s = e * (d == 0 ? 1 : 10);
                    k[a, a] += s; k[b, b] += s; k[a, b] -= s; k[b, a] -= s;
                }
            using (var w = new BinaryWriter(File.Create(Path.Combine(folder, "m.EEX_K0"))))
            {
                // Upper triangle with the diagonal, in one-based compressed rows: ja holds column
                // numbers and ia the start of each row plus an end marker. Rows 0 to 7 hold two
                // entries and rows 8 and 9 hold one, so ia is 1, 3, 5, ..., 17, 18, 19 and ja has
                // 18 entries.
                var ja = new List<int>();
                var ia = new List<int> { 1 };
                for (int i = 0; i < 10; i++)
                {
                    for (int j = i; j < 10; j++)
                        if (k[i, j] != 0) ja.Add(j + 1);
                    ia.Add(ja.Count + 1);
                }
                // Four leading ints come first, then ia and ja, then the values in the same order
                // as ja.
                foreach (int x in new[] { 2, 2, 10, ja.Count }.Concat(ia).Concat(ja)) w.Write(x);
                for (int i = 0; i < 10; i++)
                    for (int j = i; j < 10; j++)
                        if (k[i, j] != 0) w.Write(k[i, j]);
            }
            var substructure = new VelkaData.Substructure(new substructure_generation { id = 7, condensed = new substructure_generationCondensed { members = new uint[] { 2 } } });

            // The condensed matrix is written as m.ELIM in a subfolder named after the
            // substructure id, 7.
            Assert.True(VelkaData.Substructure.TryCreateSubstructure(new() { substructure }, VelkaData.Mesh.LoadMesh(folder, "m"), folder, "m"));

            using var r = new BinaryReader(File.OpenRead(Path.Combine(folder, "7", "m.ELIM")));
            Assert.Equal(new[] { 2, 2, 4, 2, 2, 4, 10 }, Enumerable.Range(0, 7).Select(_ => r.ReadInt32()));
            // Row pointers 1, 5, 8, 10, 11 describe a full upper triangle of 4 rows with 4, 3, 2
            // and 1 entries.
            Assert.Equal(new[] { 1, 5, 8, 10, 11 }, Enumerable.Range(0, 5).Select(_ => r.ReadInt32()));
            // The values order the degrees as node 2 first, node 2 second, node 4 first, node 4
            // second. Springs 2 and 3 in series give 2·3/(2+3) = 1.2, so 1 + 1.2 = 2.2 and 4 + 1.2
            // = 5.2, and the second degree is ten times that: 22, -12, 52.
            Assert.Equal(new[] { 1, 2, 3, 4, 2, 3, 4, 3, 4, 4 }, Enumerable.Range(0, 10).Select(_ => r.ReadInt32()));
            // Nodes 2 and 4 keep members 1 and 3 (1 and 4) and the springs 2 and 3 of member 2 in series (6/5).
            Assert.Equal(new[] { 2.2, 0, -1.2, 0, 22, 0, -12, 5.2, 0, 52 }, Enumerable.Range(0, 10).Select(_ => Math.Round(r.ReadDouble(), 9)));
        }

        [Fact]
        public async Task RunWritesTheLoadsOfTheLoadCaseIntoItsLxFile()
        {
            var model = Model.Create();
            // A uniform force of -2000 in global z on member 1, measured along the element.
            model.loading.load_case[0].member_load = new member_load_base_all[]
            {
                new member_force_moment
                {
                    id = 1, members = new uint[] { 1 },
                    uniform_force = new[] { new member_load_uniform_force { direction = translation_direction.Z, value = -2000, on = projection_type.ELEMENT } },
                },
            };

            // The loads of analysis 1 (its one load case; a linear analysis, RO).
            FileLX lx = await RunAndReadLoads(model);
            Assert.Equal(-10000, lx.nodal_load_force[Tuple.Create(2, 3)]);
            // The member load is written once, on element 1, with equal start and end values.
            var load = Assert.Single(lx.member_load);
            Assert.Equal((1, -3), (load.element_number, load.direction));
            Assert.Equal((-2000.0, -2000.0), (load.value_1, load.value_2));
        }

        [Fact]
        public async Task RunWritesTheSelfWeightOfTheLoadCaseIntoItsLxFile()
        {
            var model = Model.Create();
            ((member_section_properties)model.structure.member_sections.member_section[0]).area_for_self_weight = 0.01;
            // The acceleration of gravity (10) down the global z: the weight once, in z.
            model.loading.load_case[0].own_load = new[] { new own_load_base { a_z = 10, a_zSpecified = true } };

            FileLX lx = await RunAndReadLoads(model);
            // The beam: 0.01 m2 of 78500 N/m3 per metre (the engine stand-in meshes no surface).
            var load = Assert.Single(lx.member_load);
            // 0.01 × 78500 = 785; rounding to 9 places absorbs the floating-point error of the
            // product.
            Assert.Equal((1, -3, 785.0, 785.0), (load.element_number, load.direction, Math.Round(load.value_1, 9), Math.Round(load.value_2, 9)));
        }

        [Fact]
        public async Task DynamicRelaxationTakesTheOwnMassOfTheMembersIntoItsMassFile()
        {
            var model = Model.Create();
            ((member_section_properties)model.structure.member_sections.member_section[0]).area_for_self_weight = 0.01;
            var settings = model.analysis_settings.static_analysis_settings[0];
            // Large deformations with dynamic relaxation: the masses are read from
            // RN_1/beam.LXD000000 and not from the RO_1 load file.
            settings.analysis_type = static_analysis_type.LARGE_DEFORMATIONS;
            (settings.nonlinear_system_method, settings.nonlinear_system_methodSpecified) = (static_nonlinear_method.DYNAMIC_RELAXATION, true);

            // The relaxation's masses: the own load of gravity (10) on the beam, its weight per metre.
            FileLX lx = await RunAndReadLoads(model, "RN_1", "beam.LXD000000");
            Assert.Equal(785.0, Math.Round(Assert.Single(lx.member_mass).Value, 9));
        }

        [Fact]
        public async Task RunWritesTheLineLoadsOfTheLoadCaseIntoItsLxFile()
        {
            var model = Model.Create();
            // Line 1 holds the beam; line 2 (3 m) is an edge of the plate only.
            model.loading.load_case[0].line_load = new line_load_base[]
            {
                new line_force_moment
                {
                    id = 1, lines = new uint[] { 1, 2 },
                    uniform_force = new[] { new member_load_uniform_force { direction = translation_direction.Z, value = -3000, on = projection_type.ELEMENT } },
                },
            };

            FileLX lx = await RunAndReadLoads(model);
            var load = Assert.Single(lx.member_load);
            Assert.Equal((1, -3, -3000.0, -3000.0), (load.element_number, load.direction, load.value_1, load.value_2));
            // The edge: half of its 3 m at each of its mesh nodes 2 (beside the nodal load of the case) and 3.
            Assert.Equal(-10000 - 4500.0, lx.nodal_load_force[Tuple.Create(2, 3)]);
            Assert.Equal(-4500.0, lx.nodal_load_force[Tuple.Create(3, 3)]);
        }

        [Fact]
        public void RfemScriptCreatesTheNodesOfTheModel()
        {
            string folder = Model.NewFolder();
            // A bare input with two nodes, gravity and empty section and member lists. Coordinates
            // that are not set stay 0, so node 1 is at the origin and node 2 has y = 0.
            var input = new solver_input
            {
                structure = new solver_inputStructure
                {
                    global_settings = new solver_inputStructureGlobal_settings { acceleration_of_gravity = 10 },
                    nodes = new node_base[] { new normal_node { id = 1 }, new normal_node { id = 2, x = 4, z = 1.5 } },
                    member_sections = new solver_inputStructureMember_sections { member_section = new member_section_base[0] },
                    members = new solver_inputStructureMembers { member = new member_base[0] },
                },
            };

            Assert.True(FileScriptJS.TryCreate(input, folder, "m"));

            // Each node becomes one createNode line with its id and its x, y, z vector.
            string[] script = File.ReadAllLines(Path.Combine(folder, "m.js"));
            Assert.Contains("createNode(1, $V([0,0,0]));", script);
            Assert.Contains("createNode(2, $V([4,0,1.5]));", script);
        }

        [Fact]
        public async Task ManagerRunFromMainCalculatesTwoLoadCasesOfABeamOnTwoSupportsAndLeavesTheResultsOfBoth()
        {
            string folder = Model.NewFolder();
            // A 4 m beam of two members on supports at its ends (nodes 1 and 3), the load at its middle (node 2).
            solver_input model = Model.Create();
            model.structure.nodes = new node_base[] { Model.Node(1, 0, 0), Model.Node(2, 2, 0), Model.Node(3, 4, 0) };
            model.structure.lines = new line_base[] { new single_line { id = 1, definition_nodes = new uint[] { 1, 2 } }, new single_line { id = 2, definition_nodes = new uint[] { 2, 3 } } };
            model.structure.members.member = new member_base[] { new member_type_beam { id = 1, line = 1, section = 2 }, new member_type_beam { id = 2, line = 2, section = 2 } };
            // Their section: a 0.1 x 0.2 m rectangle of the model's material, its properties calculated by the section task.
            model.structure.member_sections.member_section = new member_section_base[]
            {
                new member_section_geometry
                {
                    id = 2,
                    nodes = new[] { Corner(1, -0.05, -0.1), Corner(2, 0.05, -0.1), Corner(3, 0.05, 0.1), Corner(4, -0.05, 0.1) },
                    lines = Enumerable.Range(1, 4).Select(i => (line_base)new single_line { id = (uint)i, definition_nodes = new[] { (uint)i, (uint)(i % 4 + 1) } }).ToArray(),
                    surfaces = new[] { new surface_member_section { id = 1, geometry_definition = new surface_general_geometry_definition { definition_lines = new uint[] { 1, 2, 3, 4 } } } },
                    physical_properties = new member_section_geometryPhysical_properties { surfaces = new[] { new physical_surface { id = 1, surfaces = new uint[] { 1 }, material = 1 } } },
                },
            };
            // Two load cases in one linear run: analyses 1 and 2.
            model.loading.load_case = new[] { model.loading.load_case[0], new load_case { id = 2, nodal_load = model.loading.load_case[0].nodal_load } };
            // Analysis 2 reuses static settings 1 with load case 2 alone, which has the same nodal
            // loads as case 1.
            model.analyses = new analysis_base[] { model.analyses[0], new analysis_static { id = 2, settings = 1, load_case = new[] { new load_case_ref_in_analysis { @ref = 2 } } } };
            model.tasks = new task_base[]
            {
                new task_mesh_generation { id = 1 }, new task_sections { id = 3, section = 2 }, new task_analysis { id = 2, analysis = 1 }, new task_analysis { id = 4, analysis = 2 },
            };
            // Supports only at the end nodes 1 and 3, so the beam spans between them.
            model.structure.nodal_supports.nodal_support[0].nodes = new uint[] { 1, 3 };
            ((nodal_support_general)model.structure.nodal_supports.nodal_support[0]).phi_y = ((nodal_support_general)model.structure.nodal_supports.nodal_support[0]).phi_z = null;
            // Without surfaces and surface sections, the model is the two-member beam alone.
            model.structure.surfaces = null;
            model.structure.surface_sections = null;
            string file = Model.Write(folder, "beam", model);

            int result = await Program.Main(new[] { "-input_file", file, "-caller", "FEM" });

            Assert.Equal(0, result);
            Assert.Contains("Analysis 1 () 2 () ended 11", File.ReadAllText(Path.Combine(folder, "beam.sm_log")));
            // The info of analysis 2 gives the folder whose results are read below for both
            // analyses.
            Assert.True(SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(folder, SolverMc.AnalysesInfo.e_type.Analysis, "beam", 2, out var analysis));
            Assert.Equal("0 1 0", File.ReadAllText(Path.Combine(analysis.folder, "beam.E$$")).Trim());
            // The results of each analysis, and of the combination 1.5 x analysis 1 + analysis 2, read back through FemBase.
            double[,] Read(params (int, double)[] analyses)
                => FemBase.ReadDeformation(analysis.folder, "beam", analyses.ToList(), analyses.Select(a => analysis.femBaseType).ToList(), analyses.Select(a => (int?)null).ToList());
            double[,] first = Read((1, 1.0)), second = Read((2, 1.0)), combination = Read((1, 1.5), (2, 1.0));
            Assert.Equal(3, second.GetLength(0));
            // Node 2 (row 1) in component 2 must move. Otherwise the combination check below would
            // hold trivially with all zeros.
            Assert.NotEqual(0, first[1, 2]);
            // The combination reads as linear: 1.5 times analysis 1 plus analysis 2, compared to 9
            // places.
            Assert.Equal(1.5 * first[1, 2] + second[1, 2], combination[1, 2], 9);
        }

        [Fact]
        public async Task LogOfAManagerRunHoldsNoMessageReceivingError()
        {
            // The log of a console run is its standard output.
            var log = new StringWriter();
            // Console.Out is swapped for a StringWriter and restored in finally, so later output
            // goes back to the console even if the run throws.
            TextWriter console = Console.Out;
            Console.SetOut(log);
            try { await RunAndReadLoads(Model.Create()); }
            finally { Console.SetOut(console); }

            Assert.Contains("Analysis 1 () start", log.ToString());
            Assert.DoesNotContain("error_during_message_receiving", log.ToString());
        }

        /// <summary>A run of the model from Main in a new folder, and the loads of the LX file given (of analysis 1), as the solver reads them.</summary>
        private static async Task<FileLX> RunAndReadLoads(solver_input model, string analysisFolder = "RO_1", string lxFile = "beam.LX000001")
        {
            string folder = Model.NewFolder();
            string file = Model.Write(folder, "beam", model);
            await Program.Main(new[] { "-input_file", file, "-caller", "FEM" });
            // The defaults read the loads of analysis 1 from its RO_1 folder; the relaxation test
            // passes the RN_1 mass file instead.
            FileLX.TryRead(Path.Combine(folder, analysisFolder, lxFile), out FileLX lx);
            return lx;
        }

        /// <summary>
        /// A section corner given by its y and z in the section's plane.
        /// </summary>
        private static member_section_geometryNodes Corner(uint id, double y, double z) => new member_section_geometryNodes { id = id, y = y, z = z };

        [Fact]
        public async Task WorkerRunFromMainReportsToTheManagerAndLeavesTheTerminationFileTheLogAndTheResults()
        {
            string folder = Model.NewFolder();
            // The mesh of a 4 m beam: three nodes along x.
            File.WriteAllBytes(Path.Combine(folder, "beam.XYZ"), new double[] { 0, 0, 0, 2, 0, 0, 4, 0, 0 }.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllText(Path.Combine(folder, "beam.PRO"), "SYSTEM = ESA\nVOLBY = FFFFFFFFF\nNINCR = 2\nMAXITER = 5\nNDIGITS = 3\nCASE = 1\nMODEL = 3\n");
            var actions = new NewCommunication.MyQueue<NewCommunication.Action>();
            using var cts = new CancellationTokenSource();
            var address = new Communication.Address(IPAddress.Loopback, 0);
            // The server works in the same folder the worker receives as -work_dir.
            var server = new Communication.Server(address, new NewCommunication.MyQueue<NewCommunication.Action>(), actions, cts.Token, folder);
            _ = Task.Run(server.StartReadQueue);
            server.toServer.EnqueueMy(new NewCommunication.StartAcceptingClientsOnServer());
            // The manager listens before it starts a worker: so does the test.
            for (int i = 0; i < 100 && !System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(l => l.Port == address.port); i++)
                await Task.Delay(50);

            // No input file is given; Main runs as a worker of the manager, with the model name,
            // working folder and the server's address and port on the command line.
            int result = await Program.Main(new[] { "-caller", "MANAGER", "-system", "ESA", "-name", "beam", "-work_dir", folder, "-prg_dir", AppContext.BaseDirectory,
                "-no_dlg", "1", "-lang", "ENU", "-spec", "solver", "-scale_progress", "0:1", "-guid", Guid.NewGuid().ToString(), "-ip_adress", "127.0.0.1", "-port", address.port.ToString() });

            Assert.Equal(0, result);
            Assert.Equal("0 2 0", File.ReadAllText(Path.Combine(folder, "beam.E$$")).Trim());
            // The log may begin with a UTF-8 byte order mark, which is trimmed before the prefix
            // check.
            Assert.StartsWith("SOLVER_VERSION", File.ReadAllText(Path.Combine(folder, "beam.LOG")).Trim('\uFEFF'));
            Assert.True(File.Exists(Path.Combine(folder, "beam.RO001")));
            var progress = new List<int>();
            // Collects task progress in arrival order, dropping other actions, until 100 arrives
            // or 100 rounds of 50 ms have passed.
            for (int i = 0; i < 100 && !progress.Contains(100); i++)
            {
                while (actions.TryDequeue(out var a))
                    if (a is NewCommunication.Message { message: SolverTaskProgress p })
                        progress.Add(p.value);
                await Task.Delay(50);
            }
            Assert.Equal(new[] { 50, 100 }, progress);
            cts.Cancel();
        }

        [Fact]
        public void SolidTemperatureLoadIsTimesTheFactorOfItsLoadCaseInTheAnalysis()
        {
            var model = Model.Create();
            // A solid of material 1 bounded by surface 1, to carry the temperature load.
            model.structure.solids = new solids { solid = new solid_base[] { new solid_type_standard { id = 1, material = 1, definition_surfaces = new uint[] { 1 } } } };
            model.loading.load_case[0].solid_load = new solid_load_base_all[]
            {
                new solid_temperature { id = 1, solids = new uint[] { 1 }, uniform_temperature = new[] { new solid_load_uniform_temperature { value = 10 } } },
            };
            (model.analyses[0] as analysis_static).load_case[0].multiplier = 2;
            (model.analyses[0] as analysis_static).load_case[0].multiplierSpecified = true;
            string folder = Model.NewFolder();
            SolverM.AnalysesInfo.WriteVersion("m", folder);
            Assert.True(VelkaData.TryCreate(new NewCommunication.MyQueue<NewCommunication.Action>(), Model.Write(folder, "m", model), folder, folder, 0, out VelkaData vd));
            // The solid's mesh: its elements 1 and 2.
            File.WriteAllLines(Path.Combine(folder, "m.MTO"), new[] { "1 1 1 1 2 D" });
            var temperatures = new ElementsSpecialChar();

            ElementsSpecialChar.FillData(temperatures, vd.referenceTemperatures, null, vd.analyses.analysis[0].loads, VelkaData.Mesh.LoadMesh(folder, "m"), null, null, vd.solids.solid);

            // The uniform 10 times the multiplier 2 gives 20 above the global reference
            // temperature, stored for the solid's element 2.
            Assert.Equal(vd.referenceTemperatures.global_temp + 20, temperatures.solid_temperature_water[2].temperature);
        }

        [Fact]
        public void ReleaseTypeIdsOfTwoDimensionalElementsLeaveTheirEccentricityTypeIdsAsRead()
        {
            // Element 1 takes eccentricity 1 (the pair at byte 1024) and release 2 (the pair at byte 1032).
            var header = new int[256];
            (header[(int)FilPXDS.Header.e_ix.PX_2D_EXC_TYP_TAB], header[(int)FilPXDS.Header.e_ix.PX_2D_EXC_TYP_POC]) = (1024, 1);
            (header[(int)FilPXDS.Header.e_ix.PX_2D_REL_TYP_TAB], header[(int)FilPXDS.Header.e_ix.PX_2D_REL_TYP_POC]) = (1032, 1);
            // 1024 zero bytes, then the ints 1, 1 at byte 1024 and 1, 2 at byte 1032.
            byte[] file = new byte[1024].Concat(new[] { 1, 1, 1, 2 }.SelectMany(BitConverter.GetBytes)).ToArray();
            var elements = new FilPXDS().element_2D;

            elements.ReadEccentricity_type_id(header, file, (int)FilPXDS.Header.e_ix.PX_2D_EXC_TYP_TAB, (int)FilPXDS.Header.e_ix.PX_2D_EXC_TYP_POC);
            // The release read comes second, so if it overwrote the eccentricity ids the first
            // assertion would catch it.
            elements.ReadRelease_type_id(header, file, (int)FilPXDS.Header.e_ix.PX_2D_REL_TYP_TAB, (int)FilPXDS.Header.e_ix.PX_2D_REL_TYP_POC);

            Assert.Equal(1, elements.eccentricity_type_id[1]);
            Assert.Equal(2, elements.release_type_id[1]);
        }

        [Fact]
        public void MassReductionOfASurfaceCollectsTheElementsOfTheSurface()
        {
            // Surface 1 meshed into the quadrilaterals 1 (nodes 1, 2, 5, 4) and 2 (nodes 2, 3, 6, 5).
            string folder = Model.NewFolder();
            File.WriteAllBytes(Path.Combine(folder, "m.E2D"), new[] { 1, 2, 5, 4, 2, 3, 6, 5 }.SelectMany(BitConverter.GetBytes).ToArray());
            File.WriteAllLines(Path.Combine(folder, "m.MTO"), new[] { "1 1 1 1 2 G 0" });
            // The result node 7 is not in the mesh; the test only looks at which elements are
            // collected.
            var reduction = new VelkaData.ReductionMassToNode.Data_base(new reduction_mass_to_node { node_id_result = 7, surfaces = new uint[] { 1 } });

            var masses = new FilPXDS.ReductionMasstoNode(reduction, VelkaData.Mesh.LoadMesh(folder, "m"));

            // Order() keeps the check independent of the order in which the elements are
            // collected.
            Assert.Equal(new[] { 1, 2 }, masses.elements_surfaces.Order());
        }

        [Fact]
        public void NonlinearMethodsGiveTheirOwnKeywordsOfTheProFile()
        {
            var methods = new[] { VelkaData.nonlinear_method.Newton, VelkaData.nonlinear_method.Picard, VelkaData.nonlinear_method.NewtonPicard, VelkaData.nonlinear_method.ModifiedNewton, VelkaData.nonlinear_method.TunedNewton };

            // NewtonPicard joins two keywords, while ModifiedNewton and TunedNewton each add an
            // option to NEWTON.
            Assert.Equal(new[] { "NEWTON", "PICARD", "NEWTON, PICARD", "NEWTON, NROPT[1]", "NEWTON, NRMODI" }, methods.Select(m => m.GetString()));
        }
    }
}
