using System;
using System.IO;
using CalcExe;
using Xunit;

namespace DesignForms.Tests
{
    [Collection("CalcExe")]
    public class ProtocolTests
    {
        readonly CalcExeServer Server;
        public ProtocolTests(CalcExeServer _Server) { Server = _Server; }

        static string Cache { get { return EmdReaderTests.Cache; } }

        [Fact]
        public void Noop_IsDone()
        {
            using (var C = new CalcExeConnection(Server.Port))
                Assert.Equal("DONE║000000001║-1", C.Request("000000001 NOOP"));
        }

        [Fact]
        public void MemberFiles_LoadIntoTheSessionCache()
        {
            using (var C = new CalcExeConnection(Server.Port))
            {
                Assert.StartsWith("DONE", C.Request("000000001 LOADDATACACHE_EMD 0║" + Cache + "║Setup.emd"));
                Assert.StartsWith("DONE", C.Request("000000002 LOADMATERIAL_EMD 0║Materials.emd"));
                Assert.StartsWith("DONE", C.Request("000000003 INITMEMBER_EMD 0║Beam.B1║Beam.B1/Places.emd"));
                Assert.StartsWith("DONE", C.Request("000000004 LOADFORCES_EMD 0║Beam.B1║Beam.B1/InternalForces.emd"));
                Assert.StartsWith("DONE", C.Request("000000005 LOADDEFORMATIONS_EMD 0║Beam.B1║Beam.B1/Deformations.emd"));
                Assert.StartsWith("DONE", C.Request("000000006 LOADMEMBER_EMD 0║Beam.B1║Beam.B1/Beam.emd"));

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
                Assert.StartsWith("DONE", C.Request("000000001 LOADDATACACHE 0║" + Cache + "║(:Setup :Code \"EC\" )\n"));
                Assert.StartsWith("DONE", C.Request("000000002 LOADMATERIAL 0║" + File.ReadAllText(Path.Combine(Cache, "Materials.emd"))));
                Assert.StartsWith("DONE", C.Request("000000003 INITMEMBER 0║Beam.B5║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                Assert.StartsWith("DONE", C.Request("000000004 LOADMEMBER 0║Beam.B5║(:CrossSection :ID 7 )\n  (:@Material 1 )\n║(:Load :ID 1 )\n"));
                TDataCache DataCache = Server.SessionOf(C.EndPoint).DataCache;
                Assert.Equal(30000000.0, DataCache.Members["Beam.B5"]["CrossSection.Material.EC.fck", false]);

                Assert.StartsWith("DONE", C.Request("000000005 CLEAR 0║Beam.B5"));
                Assert.Empty(DataCache.Members);
                Assert.Equal("EC", (DataCache["Setup"] as Equations4.TStructure)["Code"]);
                Assert.StartsWith("DONE", C.Request("000000006 CLEAR"));
                Assert.Empty(DataCache);
            }
        }

        [Fact]
        public void FailedRequests_AnswerError()
        {
            using (var C = new CalcExeConnection(Server.Port))
            {
                Assert.Equal("ERROR║000000001║Unknown request 'FOO' !", C.Request("000000001 FOO 0"));
                Assert.StartsWith("DONE", C.Request("000000002 INITMEMBER 0║Beam.B6║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                Assert.Equal("ERROR║000000003║LoadMember_Places_Stream!", C.Request("000000003 INITMEMBER 0║Beam.B6║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                Assert.StartsWith("ERROR║000000004║", C.Request("000000004 LOADFORCES 0║Beam.B9║(:Section :ID 0 )\n"));
                Assert.Equal("DONE║000000005║-1", C.Request("000000005 NOOP"));
            }
        }

        [Fact]
        public void CalculationRequests_ReportTheMissingEngine()
        {
            using (var C = new CalcExeConnection(Server.Port))
            {
                string R = C.Request("000000001 LOADCLC 0║" + Path.Combine(Cache, "Check.clc"));
                Assert.StartsWith("ERROR║000000001║Cannot load calculation", R);
                Assert.Contains("calculation engine", R);
                Assert.StartsWith("DONE", C.Request("000000002 INITMEMBER 0║Beam.B7║(:Section :ID 0 :X 1 :Y 0 :Z 0 )\n"));
                Assert.StartsWith("ERROR║000000003║", C.Request("000000003 CALCULATE 0║1║Beam.B7║0"));
                Assert.StartsWith("ERROR║000000004║", C.Request("000000004 GENERATEMFS 0║1║Beam.B7║0║1║0║EN║0║FALSE"));
                Assert.StartsWith("DONE", C.Request("000000005 LOADDATACACHE_EMD 0║" + Cache + "║Setup.emd"));
                Assert.Equal("ERROR║000000006║Invalid file name '../escaped.results' !", C.Request("000000006 CALCULATE_EMD 0║1║Beam.B7║1║../escaped"));
            }
        }
    }
}
