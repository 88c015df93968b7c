/*
 * Writes three requests, each ended by ╢, to a temporary file and has a TCalcExeClient send them.
 * It then polls the client's Responses until four lines arrive or the wait runs out. The replies
 * are checked in order: a sent notice first, then DONE for the NOOP and for the cache load, and
 * ERROR for the unknown FOO request.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CalcExe;
using Xunit;

namespace DesignForms.Tests
{
    [Collection("CalcExe")]
    public class ClientTests
    {
        readonly CalcExeServer Server;
        /// <summary>
        /// xUnit passes in the server fixture shared by the "CalcExe" collection.
        /// </summary>
        public ClientTests(CalcExeServer _Server) { Server = _Server; }

        [Fact]
        public void RequestFile_IsSentLineByLine_AndRepliesLogged()
        {
            string File1 = Path.GetTempFileName();
            File.WriteAllLines(File1, new[] {
                "000000101 NOOP╢",
                "000000102 LOADDATACACHE_EMD 0║" + EmdReaderTests.Cache + "║Setup.emd╢",
                "000000103 FOO 102╢" });
            var Client = new TCalcExeClient();
            try
            {
                Client.SendRequests(File1);
                // 200 tries of 50 ms cap the wait at about ten seconds. Four lines are the sent
                // notice plus one reply per request.
                for (int i = 0; i < 200 && Client.Responses.Count < 4; i++) Thread.Sleep(50);

                string[] Replies = Client.Responses.Select(R => R.Substring(10)).ToArray();   // after the time stamp
                Assert.Equal("Requests sent...", Replies[0]);
                Assert.Contains("DONE║000000101║-1╢", Replies);
                Assert.Contains(Replies, R => R.StartsWith("DONE║000000102║"));
                Assert.Contains("ERROR║000000103║Unknown request 'FOO' !╢", Replies);
            }
            finally { Client.Dispose(); }
        }
    }
}
