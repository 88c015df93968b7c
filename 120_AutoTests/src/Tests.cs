/*
 * Automated MSTest checks for the calculation engine. They run a meta-file test suite and read
 * national annex values. They round-trip member places, internal forces and deformations through
 * disk swap and cache release. They also compile CLS sources to CLC for error handling and used-ID
 * checks, and feed request files to a hidden calculation window. Input fixtures come from
 * SF.DataDir, while compiler output goes to SF.TargetDir and is deleted afterwards. TCalcExeTests2
 * shares one TCalcExe form between its tests: it is created in class initialization and disposed
 * at cleanup.
 */
using CalcEditor;
using CalcExe;
using Compiler;
using ControlsLibrary;
using Equations4;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using User;

namespace AutoTests
{
    /// <summary>
    /// This class includes test cases regarding library.
    /// </summary>
    [TestClass]
    public class TSDF_Autotests
    {
        /// <summary>
        /// This test reads a AutoTests_TestIO.TestIO meta file which has the test cases for TestIO()
        /// and executes these test.
        /// </summary>
        [TestMethod]
        public void Read_TestIO()
        {
            // The executor gets the CLS source first, then the test definitions are read and
            // Initialize is called. RunTests then runs the collected Tests list, and the test
            // passes only if it returns true.
            TTestExecutor Executor = new TTestExecutor(SF.DataDir+@"\Autotests\AutoTests_TestIO.cls");
            Executor.ReadTestIOFile(SF.DataDir+@"\Autotests\AutoTests_TestIO.TestIO");
            Executor.Initialize();
            Assert.AreEqual(true, Executor.RunTests(Executor.Tests));
        }
    }

    /// <summary>
    /// Test cases for testing the CalcExe.dll.
    /// </summary>
    [TestClass]
    public class TCalcExeTests1
    {
        /// <summary>
        /// Test NAD values of Eurocodes.
        /// </summary>
        [TestMethod]
        public void NADValuesTest()
        {
            // The expected count of 19 is tied to the entries in the EC_NA.xml fixture, so editing
            // that file changes this number.
            IDictionary NADValues = TCustomLibrary.GetNADValues(Constants.CustomLibraryFolder + "EC_NA.xml");
            Assert.AreEqual(19, NADValues.Count);
        }

        /// <summary>
        /// Tests that a beam 1D can be serialized and unserialized from disk and that
        /// it still has all properties as before.
        /// </summary>
        [TestMethod]
        public void TMemberLoadFunctions1D()
        {
            // Places must be loaded before internal forces and deformations, because the later
            // files attach their data to each place's InternalForces list.
            TMember Member = new TMember("Beam.1");
            Member.LoadPlaces(null, File.ReadAllText(SF.DataDir+@"\CalcExe\Beam.1\Places.emd"));
            Member.LoadInternalForces(File.ReadAllText(SF.DataDir+@"\CalcExe\Beam.1\InternalForces.emd"));
            Member.LoadDeformations(File.ReadAllText(SF.DataDir+@"\CalcExe\Beam.1\Deformations.emd"));

            // Each double check uses a tolerance of 1, so small rounding differences after
            // serialization still pass.
            Assert.AreEqual(32, Member.Places.Count);
            Assert.AreEqual(3, Member.Places[0].InternalForces.Count);
            Assert.AreEqual(49283.6, (Member.Places[0].InternalForces[0] as TInternalForces1D).Vz, 1);
            Assert.AreEqual(-189.419, (Member.Places[0].InternalForces[1] as TInternalForces1D).My, 1);
            Assert.AreEqual(2, (Member.Places[3].InternalForces[1] as TInternalForces1D).SubCombi.Count, 1);
            // SubCombi is looked up by the name "LongTerm", and the entry is cast to
            // TInternalForces1D to read Mx.
            Assert.AreEqual(-12529.8, (((Member.Places[5].InternalForces[1] as TInternalForces1D).SubCombi["LongTerm"]) as TInternalForces1D).Mx, 1);

            // SwapToDisk moves the member's data out of memory, and the zero counts that follow
            // prove the in-memory lists were emptied.
            Member.SwapToDisk("Autotests");
            Assert.AreEqual(0, Member.Places.Count);
            Assert.AreEqual(0, Member.Count);

            // LoadFromDisk reads the swapped data back, and the same assertions as before loading
            // prove the round trip kept every checked value.
            Member.LoadFromDisk(null);
            Assert.AreEqual(32, Member.Places.Count);
            Assert.AreEqual(3, Member.Places[0].InternalForces.Count);
            Assert.AreEqual(49283.6, (Member.Places[0].InternalForces[0] as TInternalForces1D).Vz, 1);
            Assert.AreEqual(-189.419, (Member.Places[0].InternalForces[1] as TInternalForces1D).My, 1);
            Assert.AreEqual(2, (Member.Places[3].InternalForces[1] as TInternalForces1D).SubCombi.Count, 1);
            Assert.AreEqual(-12529.8, (((Member.Places[5].InternalForces[1] as TInternalForces1D).SubCombi["LongTerm"]) as TInternalForces1D).Mx, 1);
        }

        /// <summary>
        /// Tests that a beam 2D can be serialized and unserialized from disk and that
        /// it still has all properties as before.
        /// </summary>
        [TestMethod]
        public void TMemberLoadFunctions2D()
        {
            // Only places and internal forces are loaded here; this 2D fixture has no deformations
            // file.
            TMember Member = new TMember("Member2D.1");
            Member.LoadPlaces(null, File.ReadAllText(SF.DataDir+@"\CalcExe\Member2D.1\Places.emd"));
            Member.LoadInternalForces(File.ReadAllText(SF.DataDir+@"\CalcExe\Member2D.1\InternalForces.emd"));

            Assert.AreEqual(48, Member.Places.Count);
            // High indices such as 31546 show that a single 2D place can carry tens of thousands
            // of internal-force entries.
            Assert.AreEqual((float)0, (Member.Places[0].InternalForces[25] as TInternalForces2D).nxy, 1);
            Assert.AreEqual(-57870.4, (Member.Places[1].InternalForces[31] as TInternalForces2D).mx, 1);
            Assert.AreEqual(2814.87, (Member.Places[2].InternalForces[2978] as TInternalForces2D).mxy, 1);
            Assert.AreEqual(45470.7, (Member.Places[3].InternalForces[31546] as TInternalForces2D).qx, 1);
            Assert.AreEqual(1937.57, (Member.Places[4].InternalForces[27894] as TInternalForces2D).qy, 1);

            // Swap and reload follow the same sequence as the 1D test, with the same values
            // checked afterwards.
            Member.SwapToDisk("Autotests");
            Assert.AreEqual(0, Member.Places.Count);
            Assert.AreEqual(0, Member.Count);

            Member.LoadFromDisk(null);
            Assert.AreEqual(48, Member.Places.Count);
            Assert.AreEqual((float)0, (Member.Places[0].InternalForces[25] as TInternalForces2D).nxy, 1);
            Assert.AreEqual(-57870.4, (Member.Places[1].InternalForces[31] as TInternalForces2D).mx, 1);
            Assert.AreEqual(2814.87, (Member.Places[2].InternalForces[2978] as TInternalForces2D).mxy, 1);
            Assert.AreEqual(45470.7, (Member.Places[3].InternalForces[31546] as TInternalForces2D).qx, 1);
            Assert.AreEqual(1937.57, (Member.Places[4].InternalForces[27894] as TInternalForces2D).qy, 1);
        }


        /// <summary>
        /// Test whether a EMDstream references all it's neccessary emd-files, that had been saved earlier. 
        /// New member will be loaded, example Beam.3.
        /// </summary>
        [TestMethod]
        public void EMDReader_BuildReferences1()
        {
            // The member is registered in the cache with UsageCount 0 before LoadFormDir, so the
            // cache owns it when ReleaseMemory runs later.
            TSession Session = new TSession(null);
            TMember Member = new TMember("Beam.3");

            Member.UsageCount = 0;
            Session.DataCache.Members["Beam.3"] = Member;
            Member.LoadFormDir(Session.DataCache,new DirectoryInfo(SF.DataDir+@"\CalcExe\Beam.3"));
            Assert.AreEqual(16, Member.Places.Count);
            Assert.AreEqual(5, Member.Count);
            // Two different string paths through the indexer are expected to give the same value,
            // which checks that the loaded references point to one shared element.
            Assert.AreEqual(Member["Section[0].BucklingData.yy.Span.StartMember", false], Member["BucklingSystem.yy.Span.StartMember", false]);
            // ReleaseMemory empties the cached member, and StartUsing reloads it from the cache,
            // so the same counts and reference check are repeated.
            Session.DataCache.ReleaseMemory();
            Assert.AreEqual(0, Member.Places.Count);
            Assert.AreEqual(0, Member.Count);
            Member.StartUsing(Session.DataCache);
            Assert.AreEqual(16, Member.Places.Count);
            Assert.AreEqual(5, Member.Count);
            Assert.AreEqual(Member["Section[0].BucklingData.yy.Span.StartMember", false], Member["BucklingSystem.yy.Span.StartMember", false]);
        }

        /// <summary>
        /// Test whether a EMDstream references all it's neccessary emd-files, that had been saved earlier. 
        /// MemberFEA example was chosen because it included the most references in comparison to 1D and 2D-Elements.
        /// </summary>
        [TestMethod]
        public void EMDReader_BuildReferences2()
        {
            // Each member is loaded first and registered in the cache afterwards. The list member
            // Member0D.3 is loaded last, after the members it links to are already in the cache.
            TSession Session = new TSession(null);

            TMember MemberFEA = new TMember("Beam.1");
            MemberFEA.UsageCount = 0;
            MemberFEA.LoadFormDir(Session.DataCache,new DirectoryInfo(SF.DataDir+@"\CalcExe\0D Steel Connection EC\Beam.1"));
            Session.DataCache.Members["Beam.1"] = MemberFEA;

            TMember Member0D = new TMember("Beam.3");
            Member0D.UsageCount = 0;
            Member0D.LoadFormDir(Session.DataCache,new DirectoryInfo(SF.DataDir+@"\CalcExe\0D Steel Connection EC\Beam.3"));
            Session.DataCache.Members["Beam.3"] = Member0D;

            TMember MemberList = new TMember("Member0D.3");
            MemberList.UsageCount = 0;
            MemberList.LoadFormDir(Session.DataCache,new DirectoryInfo(SF.DataDir+@"\CalcExe\0D Steel Connection EC\Member0D.3"));
            Session.DataCache.Members["Member0D.3"] = MemberList;

            // The linked-member key is written as Beam_1, with an underscore, inside the indexer
            // path.
            Assert.AreEqual(2, MemberList["LinkedMembers.Keys.Count", false]);
            Assert.AreEqual(10, MemberList["LinkedMembers.Beam_1.Section.Count", false]);

            // Only the list member is restarted after the release. The linked values must come
            // back through it.
            Session.DataCache.ReleaseMemory();
            Assert.AreEqual(0, MemberList.Places.Count);
            Assert.AreEqual(0, MemberList.Count);
            MemberList.StartUsing(Session.DataCache);

            Assert.AreEqual(2, MemberList["LinkedMembers.Keys.Count", false]);
            Assert.AreEqual(10, MemberList["LinkedMembers.Beam_1.Section.Count", false]);
        }

        /// <summary>
        /// Test for TCLCExecutor.ExecuteCLC(): Error Handling. ErrorFunctions: "ERROR", "HALT", "ERROR IF", "HALT IF", "WARNING"
        /// </summary>
        [TestMethod]
        public void TCalcExe_Errors()
        {
            //Compile CLC
            string clsPath = SF.DataDir+@"\CalcExe\CLC_Executor_ErrorHandling.cls";
            // The "-dir:" argument is TargetDir with its last character removed. Main returning 0
            // is taken as a successful compile.
            string clcPath = SF.TargetDir + "CLC_Executor_ErrorHandling.CLC";
            Assert.AreEqual(Compiler.Program.Main(new string[]{"-CS:0", "-cls:" + clsPath, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1)}), 0);


            //Get Member
            TSession Session = new TSession(null);
            TMember Member0D = new TMember("Beam.2");
            // This member is loaded into the session's cache but not added to DataCache.Members.
            Member0D.LoadFormDir(Session.DataCache,new DirectoryInfo(SF.DataDir+@"\CalcExe\Beam.2"));

            string result = "";
            ConcurrentBag<string> UsedDataElementIds = new ConcurrentBag<string>();

            // One executor is reused for all four flag combinations below.
            TCLCExecutor e = new TCLCExecutor(Session, clcPath, true);

            // The trace holder is declared outside the try blocks so the catch blocks can still
            // read its text.
            TTraceHolder t = null;
            //Exception expected. (ERROR)
            try
            {
                // The flags B1 and B2 decide which error path the compiled CLC takes. With both
                // true, the calculation should throw and the trace should contain
                // CallNonExistingFunction. Assert.Fail throws too, and the bare catch catches that
                // as well, so the trace check decides this case.
                Member0D["Autotest.B1", true] = true;
                Member0D["Autotest.B2", true] = true;
                t = new TTraceHolder(eTraceDetail.all);
                result = e.CalculateMember(Member0D, "", new TCalcLimits(), t, UsedDataElementIds, false);
                Assert.Fail("Exception was not thrown.");
            }
            catch
            {
                Assert.AreEqual(true, t.Text.Contains("CallNonExistingFunction"));
            }
            //No Error should occur.
            try
            {
                // With B1 true and B2 false the calculation should finish, and its result string
                // should contain the marker ":EWN |E1;".
                Member0D["Autotest.B1", true] = true;
                Member0D["Autotest.B2", true] = false;
                t = new TTraceHolder(eTraceDetail.all);
                result = e.CalculateMember(Member0D, "", new TCalcLimits(), t, UsedDataElementIds, false);

                Assert.AreEqual(true, result.Contains(":EWN |E1;"));
            }
            catch
            {
                Assert.Fail("Exception was not thrown.");
            }

            //Exception expected. (HALT)
            try
            {
                // With B1 false and B2 true an exception is expected again, checked through the
                // same trace text.
                Member0D["Autotest.B1", true] = false;
                Member0D["Autotest.B2", true] = true;
                t = new TTraceHolder(eTraceDetail.all);
                result = e.CalculateMember(Member0D, "", new TCalcLimits(), t, UsedDataElementIds, false);

                Assert.Fail("Exception was not thrown.");
            }
            catch
            {
                Assert.AreEqual(true, t.Text.Contains("CallNonExistingFunction"));
            }

            //No Error should occur.
            Member0D["Autotest.B1", true] = false;
            // With both flags false, the call runs outside any try, so any exception fails the
            // test. The result should contain ":EWN ;" with nothing between the separator and the
            // semicolon.
            Member0D["Autotest.B2", true] = false;
            t = new TTraceHolder(eTraceDetail.all);
            result = e.CalculateMember(Member0D, "", new TCalcLimits(), t, UsedDataElementIds, false);
            Assert.AreEqual(true, result.Contains(":EWN ;"));

            // The compiled CLC is removed so later runs compile it fresh.
            File.Delete(clcPath); 
        }

        /// <summary>
        /// Tests that GetUsedEsaIDs works with messages.
        /// </summary>
        [TestMethod]
        public void TCalcExe_GetESAIDs()
        {
            // Both sources are compiled into TargetDir before the master CLC is loaded, and both
            // compiler calls must return 0.
            int res1 = Compiler.Program.Main(new string[]{"-CS:1", "-cls:" + SF.DataDir+@"\CalcExe\Composite_GetESAIDs_Extern.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1)});
            int res2 = Compiler.Program.Main(new string[]{"-CS:1", "-cls:" + SF.DataDir+@"\CalcExe\Composite_GetESAIDs_Master.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1)});
            Assert.AreEqual(res1, 0);
            Assert.AreEqual(res2, 0);

            TSession Session = new TSession(null);
            Session.LoadCLCFromFile(0, SF.TargetDir+"Composite_GetESAIDs_Master.CLC", eCheckCalculationType.eStandart);
            // Slot 0 here must match the slot passed to LoadCLCFromFile above.
            string[] usedEsaIds = Session.GetUsedEsaIDs(0).ToArray();

            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Chars.A"), true);          
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Chars.Iy"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Chars.Wely"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Component.Shape.Point.Count"), true);
            // Indexed elements are reported with empty brackets, such as Point[].X, rather than
            // one ID per index.
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Component.Shape.Point[].X"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Component.Shape.Point[].Y"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Geometry.b"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Geometry.FormCode"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Geometry.h"), true);
            Assert.AreEqual(usedEsaIds.Contains("IO.Beam.CrossSection.Geometry.Iy"), true);
            
            // Both compiled files are deleted after the checks.
            File.Delete(SF.TargetDir + "Composite_GetESAIDs_Extern.CLC");
            File.Delete(SF.TargetDir + "Composite_GetESAIDs_Master.CLC");
        }
    }


    /// <summary>
    /// Test cases for testing the CalcExe.dll, sending request streams to the calculation server.
    /// </summary>
    [TestClass]
    public class TCalcExeTests2
    {
        /// <summary>
        /// One calculation window is shared by every test in this class, and session controls
        /// accumulate in its MainPanel between calls.
        /// </summary>
        private static TCalcExe CE;

        [ClassInitialize()]
        public static void InitClass(TestContext Context)
        {
            // Show creates the form and its controls, and setting Visible to false keeps the
            // window hidden while requests are processed.
            CE = new TCalcExe();
            CE.Show();
            CE.Visible = false;
        }

        [ClassCleanup()]
        public static void ClassCleanUp()
        {
            // The shared form is disposed and cleared once all tests in the class have finished.
            CE.Dispose();
            CE = null;
        }

        [TestMethod]
        public void InputStreamTest()
        {
            // The index matches the order of requests: the first request file creates the session
            // control at position 0, and the second creates position 1.
            TDataCache DataCache = SendRequests(0, SF.DataDir+@"\CalcExe\Punching_Send.txt");
            Assert.AreEqual(2, DataCache.LibraryItems.Count);
            
            //UsageCount check
            Assert.AreEqual(5, DataCache.Members.Count);
            TMember member = DataCache.Members["Member0D.6"];
            // The linked member key Support_1 is reached through the indexer path, and its Load
            // entry is cast to IDictionary to count the loads.
            Assert.AreEqual(2, (member["LinkedMembers.Support_1.Load", false] as IDictionary).Count);
            Assert.AreEqual(7, (DataCache.LibraryItems["Material_343"]["EC.Diagram.Point", false] as ICollection).Count);

            // This second request must follow the first, since SendRequests waits for a control at
            // index 1.
            DataCache = SendRequests(1, SF.DataDir+@"\CalcExe\PadFoundation_Send.txt");
            Assert.AreEqual(3, DataCache.LibraryItems.Count);

            //UsageCount check
            Assert.AreEqual(6, DataCache.Members.Count);
            member = DataCache.Members["Beam.1"];
            // The one-argument indexer is used here, and its Section result is cast to ICollection
            // to count sections.
            Assert.AreEqual(10, (member["Section"] as ICollection).Count);
            Assert.AreEqual(7, (DataCache.LibraryItems["Material_343"]["EC.Diagram.Point", false] as ICollection).Count);
        }

        /// <summary>
        /// Sends every request in the file through a client stub, then pumps Windows messages until
        /// work is done. It first waits until MainPanel has more than Index controls, then until
        /// the new session's Tasks queue is empty. It returns that session's data cache.
        /// </summary>
        private TDataCache SendRequests(int Index, string Filename)
        {
            TCalcExeClient ClientStub = new TCalcExeClient();
            ClientStub.OpenRequestsFile(Filename);

            ClientStub.SendRequests();
            // The one-second pause gives the server window time to receive the requests before
            // polling starts.
            System.Threading.Thread.Sleep(1000);
            while (CE.MainPanel.Controls.Count == Index)
            {
                // DoEvents lets the hidden form on this thread process messages, so new controls
                // and task progress can appear while the loop waits.
                Application.DoEvents();
            }
            TSessionControl SessionControl = CE.MainPanel.Controls[Index] as TSessionControl;
            while (SessionControl.Session.Tasks.Count > 0)
            {
                Application.DoEvents();
            } 

            // All client responses are joined into one string, and the test fails if any of them
            // contains "ERROR".
            string resp = string.Join("\n", ClientStub.Responses);
            Assert.AreEqual(false, resp.Contains("ERROR"));
            return SessionControl.Session.DataCache;
        }



    }
}
