/*
 * Runs the whole solver on projects from SolverRun.Project, each run in its own application domain
 * through a SolverDriver, and checks the files and messages it leaves. Three paths are covered:
 * the developer window, the ESA and RFEM windows with their interrupt dialog, and a run that
 * reports to a calculation manager over TCP. Manager plays that manager on a loopback listener in
 * a second thread. Results are read back mainly from the text of beam.E$$, which differs between a
 * finished, an interrupted and a cancelled run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace SolverExe.Tests
{
    public class SolverJobsTests
    {
        [Fact]
        public void DeveloperWindowRunsTheSolverOnItsEEFileAndListsTheEvents()
        {
            // Three increments, so the progress lines are expected at 33, 66 and 100 percent of
            // the whole.
            string folder = SolverRun.Project(3);
            File.WriteAllText(folder + "Solver.xml", "<Controls><ComboBox Name=\"comboBox_file_ee\" Text=\"" + folder + "beam.EE$\"><Item>" + folder
                + "beam.EE$</Item></ComboBox><ComboBox Name=\"comboBox_spec\" Text=\"SOLVER\" /><ComboBox Name=\"comboBox_lang\" Text=\"ENU\" /></Controls>");

            // Both calls run inside the domain, and the tuple carries the lines and the recorded
            // dialogs out before the domain is unloaded.
            var (lines, seen) = SolverRun.InDomain(d => (d.RunDeve(folder + "Solver.xml"), d.Seen()));

            // The only dialog expected is the string-table message box, which the driver answers
            // Yes.
            Assert.All(seen, s => Assert.Contains("String table missing", s));
            Assert.Contains(lines, s => s.EndsWith("VpisC: radek = 1 sloupec =1 text = 'FE Solver... - NEXX64.DLL NEXX: " + folder + "beam'"));
            // Takes the number after the last "=" of each progress line: 100/3 gives 33 and 200/3
            // gives 66.
            Assert.Equal(new[] { 33, 66, 100 }, lines.Where(s => s.Contains("DoProcC: celek = 100")).Select(s => int.Parse(s.Split('=').Last())));
            Assert.EndsWith("Konec3C: status = 0 n = 3 m = 0", lines.Last());
            // The BOM and newline are trimmed before comparing. "0 3" matches the status 0 and the
            // n = 3 that the last message line reports.
            Assert.Equal("0 3", File.ReadAllText(folder + "beam.E$$").Trim('\uFEFF', '\n'));
            Assert.StartsWith("ID;SHOW;STEP;PAR;NODE;INCR;ITER;VALUE;PERCENT_FORCE;IS_FULL_LOAD;UNIT", File.ReadAllText(folder + "beam.csv_1"));
        }

        [Fact]
        public void InterruptDialogEndsTheIncrementInTheCalculation()
        {
            string folder = SolverRun.Project(3);

            // The driver presses Stop as the window appears and answers the dialog with
            // buttonUkoncitPrirustek. Increment 1 is then expected to be missing from the graph
            // points while 2 and 3 remain, and the file still shows a finished run.
            var (increments, seen) = SolverRun.InDomain(d => (d.RunStopped("buttonUkoncitPrirustek", folder + "beam.EE$", "ENU", "0", "solver"), d.Seen()));

            Assert.Equal(new[] { "LibFormPreruseniIteracnihoVypoctu" }, seen);
            Assert.DoesNotContain(1L, increments);
            Assert.Contains(2L, increments);
            Assert.Contains(3L, increments);
            Assert.Equal("0 3", File.ReadAllText(folder + "beam.E$$").Trim('\uFEFF', '\n'));
        }

        [Fact]
        public void InterruptDialogYesCancelsTheEsaCalculation()
        {
            string folder = SolverRun.Project(3);

            // With ESA arguments and buttonAno, no graph point is expected at all, and the file
            // holds -1.
            var (increments, seen) = SolverRun.InDomain(d => (d.RunStopped("buttonAno", folder + "beam.EE$", "CZ", "solver"), d.Seen()));

            Assert.Equal(new[] { "LibFormPreruseniIteracnihoVypoctu" }, seen);
            Assert.Empty(increments);
            Assert.Equal("-1", File.ReadAllText(folder + "beam.E$$").Trim('\uFEFF', '\n'));
        }

        /// <summary>
        /// The calculation manager's side: it echoes the greeting, collects the messages and answers
        /// the state queries, with Canceled from the given query on.
        /// </summary>
        private static List<string> Manager(TcpListener listener, int cancelAt)
        {
            // Holds the greeting first, then each message body in the order it arrived.
            List<string> messages = new List<string>();
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                // Loops because one Read may return fewer bytes than asked. It returns null as
                // soon as the stream ends, which is how the frame loop below stops.
                Func<int, byte[]> read = n =>
                {
                    byte[] b = new byte[n];
                    for (int r = 0, k; r < n; r += k)
                        if ((k = stream.Read(b, r, n - r)) == 0)
                            return null;
                    return b;
                };
                // The greeting is echoed back unchanged before any frame is read.
                byte[] greeting = read(8);
                stream.Write(greeting, 0, 8);
                messages.Add(Encoding.ASCII.GetString(greeting));
                int queries = 0;
                // Each frame starts with an 8-byte header whose first four bytes hold the total
                // length, header included, in network order. A 40-byte body therefore arrives with
                // length 48, and 40 bytes are read after the header.
                for (byte[] head; (head = read(8)) != null;)
                {
                    string json = Encoding.ASCII.GetString(read(IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0)) - 8));
                    messages.Add(json);
                    // Only state queries are answered; every other message is just recorded.
                    if (!json.Contains("calculation_state"))
                        continue;
                    // Queries are counted from 1. With cancelAt 2 the first answer is Calculating
                    // and every later one Canceled; int.MaxValue never cancels.
                    byte[] answer = Encoding.ASCII.GetBytes("{\"calculation_back_call\":{\"status\":" + (++queries >= cancelAt ? "Canceled" : "Calculating") + "}}");
                    // The answer is framed the same way: body length plus 8 in network order, four
                    // zero bytes, then the body.
                    byte[] frame = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(answer.Length + 8)).Concat(new byte[4]).Concat(answer).ToArray();
                    stream.Write(frame, 0, frame.Length);
                }
            }
            return messages;
        }

        private static (int, List<string>) RunManaged(string folder, int cancelAt)
        {
            // Port 0 lets the system choose a free port, which is handed to the solver through
            // -port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                List<string> messages = null;
                // AcceptTcpClient blocks, so the manager must run beside Main. messages is only
                // read after Join.
                Thread manager = new Thread(() => messages = Manager(listener, cancelAt));
                manager.Start();
                int result = SolverRun.InDomain(d => d.Main("-caller", "MANAGER", "-file_ee", folder + "beam.EE$", "-system", "RFEM", "-name", "beam",
                    "-work_dir", folder, "-prg_dir", SolverRun.Bin, "-no_dlg", "0", "-solved", "0", "-lang", "CSY", "-spec", "solver",
                    "-scale_progress", "0.2:0.6", "-guid", "task-7", "-ip_adress", "127.0.0.1", "-port", ((IPEndPoint)listener.LocalEndpoint).Port.ToString()));
                // Join returns once the solver closes the connection and the read loop ends.
                manager.Join();
                return (result, messages);
            }
            finally
            {
                // Stopping in finally frees the port even when Main or Join throws.
                listener.Stop();
            }
        }

        [Fact]
        public void ManagerRunReportsItsProgressAndEndToTheManager()
        {
            string folder = SolverRun.Project(3);

            var (result, messages) = RunManaged(folder, int.MaxValue);

            Assert.Equal(1, result);
            Assert.Equal("Slr\0\0\u0001\0\0", messages[0]);
            Assert.All(messages.Skip(1), m => Assert.Contains("\"guid\":\"task-7\"", m));
            // The progress is scaled into 0.2:0.6 and truncated: 20 + 40·k/3 for k = 1..3 gives
            // 33.3, 46.7 and 60, hence 33, 46 and 60.
            Assert.Equal(new[] { "{\"task_progress\":{\"guid\":\"task-7\",\"value\":33}}", "{\"task_progress\":{\"guid\":\"task-7\",\"value\":46}}",
                "{\"task_progress\":{\"guid\":\"task-7\",\"value\":60}}" }, messages.Where(m => m.Contains("task_progress")));
            // The progress message of increment 3 is expected to carry node 1's u deformation at
            // full load.
            Assert.Contains("\"increment\":3,\"iteration\":1,\"force_percentage\":1,\"deformation\":{\"node\":1,\"type\":\"u\",\"deformation\":-0.0083333333333333332}",
                messages.First(m => m.Contains("nonlinear_calc_progress") && m.Contains("\"increment\":3")));
            Assert.Equal("{\"end_of_calculation\":{\"guid\":\"task-7\",\"status\":0,\"n\":3,\"m\":0}}", messages.Last());
            Assert.Equal("0 3", File.ReadAllText(folder + "beam.E$$").Trim('\uFEFF', '\n'));
        }

        [Fact]
        public void ManagerCancelStopsTheRunWithTheAbortedStatus()
        {
            string folder = SolverRun.Project(3);

            // The second state query is answered Canceled. Exactly one progress message is then
            // expected, no end message, and -2 in the file, though Main still returns 1.
            var (result, messages) = RunManaged(folder, 2);

            Assert.Equal(1, result);
            Assert.Single(messages, m => m.Contains("nonlinear_calc_progress"));
            Assert.DoesNotContain(messages, m => m.Contains("end_of_calculation"));
            Assert.Equal("-2", File.ReadAllText(folder + "beam.E$$").Trim('\uFEFF', '\n'));
        }

        [Fact]
        public void ManagerRunWithoutAReachableManagerEndsBeforeCalculating()
        {
            string folder = SolverRun.Project(1);
            // The listener is started and stopped only to get a port number on which nothing
            // listens.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            string port = ((IPEndPoint)closed.LocalEndpoint).Port.ToString();
            closed.Stop();

            int result = SolverRun.InDomain(d => d.Main("-caller", "MANAGER", "-file_ee", folder + "beam.EE$", "-name", "beam", "-work_dir", folder,
                "-prg_dir", SolverRun.Bin, "-ip_adress", "127.0.0.1", "-port", port));

            // Main is expected to return 0 and leave no beam.E$$.
            Assert.Equal(0, result);
            Assert.False(File.Exists(folder + "beam.E$$"));
        }

        [Fact]
        public void CompileXmlWritesTheStringTablesOfBothSystems()
        {
            // The TORTETRA folder's file is expected to feed SolverStringsEsa and the RFEM
            // folder's file to feed SolverStringsRfem, both written into the source folder.
            string dir = Path.Combine(Path.GetTempPath(), "solver-xml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "TORTETRA"));
            Directory.CreateDirectory(Path.Combine(dir, "RFEM"));
            File.WriteAllText(Path.Combine(dir, "TORTETRA", "SolverStrings.xml"),
                "<SolverStrings><String ID=\"BSOLV_IDS_X_0093\"><ENU>Yes</ENU><CSY>Ano</CSY></String><String ID=\"BSOLV_IDS_B_0010\"><ENU>Say \"A\"</ENU></String></SolverStrings>");
            File.WriteAllText(Path.Combine(dir, "RFEM", "RF_RC_Solv_Strings.xml"), "<SolverStrings><String ID=\"BSOLV_IDS_X_0094\"><ENU>No</ENU></String></SolverStrings>");

            int result = SolverRun.InDomain(d => d.Main("-caller", "COMPILE_XML", "-xml_dir", dir, "-src_dir", dir));

            Assert.Equal(1, result);
            string esa = File.ReadAllText(Path.Combine(dir, "SolverStringsEsa.cs"));
            Assert.Contains("public static partial class SolverStringsEsa", esa);
            // The expected text is built with the platform's newline, as the generated file uses
            // it.
            Assert.Contains("case \"BSOLV_IDS_X_0093\":\r\nswitch (LANG)".Replace("\r\n", Environment.NewLine), esa);
            Assert.Contains("case \"CSY\":text=  @\"Ano\";break;", esa);
            // Double quotes inside a text are expected to become single quotes so that the
            // verbatim string stays valid.
            Assert.Contains("case \"ENU\":text=  @\"Say 'A'\";break;", esa);
            string rfem = File.ReadAllText(Path.Combine(dir, "SolverStringsRfem.cs"));
            Assert.Contains("public static partial class SolverStringsRfem", rfem);
            Assert.Contains("case \"ENU\":text=  @\"No\";break;", rfem);
            // Texts of one system must not appear in the other's class.
            Assert.DoesNotContain("Ano", rfem);
        }

        [Fact]
        public void UnknownCallerEndsWithTheFailureCodeOfMain()
        {
            string folder = SolverRun.Project(1);

            // Make throws for PLUGIN, as RulesTests shows. Here Main is expected to end with -999
            // instead.
            int result = SolverRun.InDomain(d => d.Main("-caller", "PLUGIN", "-work_dir", folder));

            Assert.Equal(-999, result);
        }
    }
}
