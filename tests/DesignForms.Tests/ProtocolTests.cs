/*
 * Sends requests over a CalcExeConnection to a CalcExeServer shared by the CalcExe collection, and
 * checks the answers and the session state the server keeps per connection. A request is a
 * nine-digit ID, a command and its arguments separated by ║. The answer starts with DONE, RESULT
 * or ERROR, followed by the same ID. The tests load cache data, materials and a member's places,
 * forces, deformations and data, from the Data/Cache files or from streams. Others clear that
 * data, close a session and its error log, provoke errors and run a compiled form.
 */
using System;
using System.IO;
using System.Linq;
using CalcExe;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another and hands each the collection's
    /// server fixture through this constructor.
    /// </summary>
    [Collection("CalcExe")]
    public class ProtocolTests
    {
        readonly CalcExeServer Server;
        public ProtocolTests(CalcExeServer _Server) { Server = _Server; }

        static string Cache { get { return EmdReaderTests.Cache; } }

        [Fact]
        public void Noop_IsDone()
        {
            // Each test opens its own connection, and the server keeps one session per connection
            // end point.
            using (var C = new CalcExeConnection(Server.Port))
                Assert.Equal("DONE║000000001║-1", C.Request("000000001 NOOP"));
        }

        [Fact]
        public void MemberFiles_LoadIntoTheSessionCache()
        {
            using (var C = new CalcExeConnection(Server.Port))
            {
                // The _EMD requests name files: the first gives the folder, and later names such
                // as Beam.B1/Places.emd are read relative to it.
                Assert.StartsWith("DONE", C.Request("000000001 LOADDATACACHE_EMD 0║" + Cache + "║Setup.emd"));
                Assert.StartsWith("DONE", C.Request("000000002 LOADMATERIAL_EMD 0║Materials.emd"));
                Assert.StartsWith("DONE", C.Request("000000003 INITMEMBER_EMD 0║Beam.B1║Beam.B1/Places.emd"));
                Assert.StartsWith("DONE", C.Request("000000004 LOADFORCES_EMD 0║Beam.B1║Beam.B1/InternalForces.emd"));
                Assert.StartsWith("DONE", C.Request("000000005 LOADDEFORMATIONS_EMD 0║Beam.B1║Beam.B1/Deformations.emd"));
                Assert.StartsWith("DONE", C.Request("000000006 LOADMEMBER_EMD 0║Beam.B1║Beam.B1/Beam.emd"));

                // The server's session for this connection's end point holds everything the
                // requests above loaded.
                TDataCache DataCache = Server.SessionOf(C.EndPoint).DataCache;
                Assert.Equal("EC", (DataCache["Setup"] as Equations4.TStructure)["Code"]);
                TMember Member = DataCache.Members["Beam.B1"];
                Assert.Equal(12f, (Member.Places[1].InternalForces[1] as TInternalForces1D).Vz);
                Assert.Equal(0.001f, (Member.Places[0].Deformations[1] as TDeformation1D).ux);
                Assert.Equal("C30/37", Member["CrossSection.Material.Name", false]);
            }
        }

        [Fact]
        public void MemberStreams_LoadAndClear()
        {
            using (var C = new CalcExeConnection(Server.Port))
            {
                // The stream forms carry the .emd text itself in place of a file name.
                Assert.StartsWith("DONE", C.Request("000000001 LOADDATACACHE 0║" + Cache + "║(:Setup :Code \"EC\" )\n"));
                Assert.StartsWith("DONE", C.Request("000000002 LOADMATERIAL 0║" + File.ReadAllText(Path.Combine(Cache, "Materials.emd"))));
                Assert.StartsWith("DONE", C.Request("000000003 INITMEMBER 0║Beam.B5║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                // LOADMEMBER takes two streams after the member ID; the indented @Material line
                // links library item 1, whose fck the next assertion reads.
                Assert.StartsWith("DONE", C.Request("000000004 LOADMEMBER 0║Beam.B5║(:CrossSection :ID 7 )\n  (:@Material 1 )\n║(:Load :ID 1 )\n"));
                TDataCache DataCache = Server.SessionOf(C.EndPoint).DataCache;
                Assert.Equal(30000000.0, DataCache.Members["Beam.B5"]["CrossSection.Material.EC.fck", false]);

                // CLEAR with a member ID removes only that member and keeps the Setup data; CLEAR
                // with no argument empties the whole cache.
                Assert.StartsWith("DONE", C.Request("000000005 CLEAR 0║Beam.B5"));
                Assert.Empty(DataCache.Members);
                Assert.Equal("EC", (DataCache["Setup"] as Equations4.TStructure)["Code"]);
                Assert.StartsWith("DONE", C.Request("000000006 CLEAR"));
                Assert.Empty(DataCache);
            }
        }

        [Fact]
        public void Close_WritesTheSessionsErrorsToTheReport()
        {
            // The GUID makes the error text unique, so a log left by another run cannot satisfy
            // the check.
            string Error = "ERROR: " + Guid.NewGuid().ToString("N");
            Func<bool> Reported = () => Directory.GetFiles(Equations4.Constants.UserDataFolder, "*CalcExe_ErrorLog_*", SearchOption.AllDirectories)
                .Any(F => File.ReadAllText(F).Contains(Error));
            using (var C = new CalcExeConnection(Server.Port))
            {
                Server.SessionOf(C.EndPoint).Errors.Add(Error);
                // Send waits for no answer; the log folder is then polled up to 100 times, 100 ms
                // apart, about ten seconds in all.
                C.Send("000000001 CLOSE");
                for (int Try = 0; Try < 100 && !Reported(); Try++) System.Threading.Thread.Sleep(100);
            }
            Assert.True(Reported());
        }

        [Fact]
        public void FailedRequests_AnswerError()
        {
            using (var C = new CalcExeConnection(Server.Port))
            {
                // An unknown command, a second INITMEMBER of the same member and forces for a
                // member never initialised each answer ERROR with the request's ID and a message.
                Assert.Equal("ERROR║000000001║Unknown request 'FOO' !", C.Request("000000001 FOO 0"));
                Assert.StartsWith("DONE", C.Request("000000002 INITMEMBER 0║Beam.B6║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                Assert.Equal("ERROR║000000003║LoadMember_Places_Stream!", C.Request("000000003 INITMEMBER 0║Beam.B6║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                Assert.StartsWith("ERROR║000000004║", C.Request("000000004 LOADFORCES 0║Beam.B9║(:Section :ID 0 )\n"));
                // NOOP answers the number of the session's other tasks; a failed task leaves the list just
                // after its ERROR is sent, so the count is asked until it settles.
                string Noop = null;
                // IDs count on from 5, padded to nine digits (5 gives 000000005), until NOOP
                // answers DONE with that ID and -1, or ID reaches 100.
                for (int ID = 5; ID < 100 && Noop != "DONE║" + ID.ToString("D9") + "║-1"; ID++)
                    Noop = C.Request(ID.ToString("D9") + " NOOP");
                Assert.EndsWith("║-1", Noop);
            }
        }

        [Fact]
        public void CalculationRequests_RunACompiledForm()
        {
            // FormsTests.Compile returns the compiled form, which is sent as the LOADCLC argument.
            string CLC = FormsTests.Compile("Check");
            using (var C = new CalcExeConnection(Server.Port))
            {
                Assert.StartsWith("DONE", C.Request("000000001 LOADDATACACHE_EMD 0║" + Cache + "║Setup.emd"));
                Assert.StartsWith("DONE", C.Request("000000002 LOADMATERIAL_EMD 0║Materials.emd"));
                Assert.StartsWith("DONE", C.Request("000000003 INITMEMBER_EMD 0║Beam.B1║Beam.B1/Places.emd"));
                Assert.StartsWith("DONE", C.Request("000000004 LOADFORCES_EMD 0║Beam.B1║Beam.B1/InternalForces.emd"));
                Assert.StartsWith("DONE", C.Request("000000005 LOADMEMBER_EMD 0║Beam.B1║Beam.B1/Beam.emd"));
                Assert.StartsWith("DONE", C.Request("000000006 LOADCLC 0║" + CLC));

                // Layout names and IDs come back in a single RESULT field, joined with |.
                Assert.Equal("RESULT║000000007║Vollständig|Kurz|Layout 3|Layout 4|Layout 5|Layout 6", C.Request("000000007 GETLAYOUTNAMES 6║DE"));
                Assert.Equal("RESULT║000000008║IO.CS.Material.EC.fck|IO.CS.Name|IO.InternalForces.My|IO.Setup.Year", C.Request("000000008 GETESAIDS 6"));

                // Dropping the status and the ID leaves one base64-encoded image per page, and two
                // pages are expected.
                string[] Pages = C.Request("000000009 GENERATEMFS 6║6║Beam.B1║0║1║0║EN║0║FALSE").Split('║').Skip(2).ToArray();
                Assert.Equal(2, Pages.Length);
                using (var Page = new System.Drawing.Bitmap(new MemoryStream(Convert.FromBase64String(Pages[1])))) Assert.Equal(794, Page.Width);

                string Results = C.Request("000000010 CALCULATE 9║6║Beam.B1║EN║0");
                // The CALCULATE answer is split at CRLF into four parts, and the first three are
                // matched against their marked values as written.
                string[] Lines = Results.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal(4, Lines.Length);
                Assert.Contains("\uFDD2V\uFDD40.705\uFDD3\uFDD4\uFDD2VS\uFDD4\"RECT (300x500)\"\uFDD3\uFDD4\uFDD2EWN\uFDD4|W1\uFDD3", Lines[0]);
                Assert.Contains("\uFDD2V\uFDD40\uFDD3", Lines[1]);
                Assert.Contains("\uFDD2V\uFDD40.1\uFDD3", Lines[2]);

                Assert.StartsWith("DONE", C.Request("000000011 LOADDATACACHE_EMD 0║" + Cache + "║Setup.emd"));
                // The result name gets .results appended, and a name that climbs out of the folder
                // with .. is refused.
                Assert.Equal("ERROR║000000012║Invalid file name '../escaped.results' !", C.Request("000000012 CALCULATE_EMD 0║6║Beam.B1║1║../escaped"));
            }
        }
    }
}
