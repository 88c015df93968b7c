/*
 * Console harness that hosts the add-data calculator in-process and drives it as a pipe client.
 * Main builds the bootstrapper with a mocked startup-args object, then bootstraps, creates,
 * prepares and runs the application on a second thread. Meanwhile the main thread sends a
 * brief-calculation request over the calculation pipe. After Enter is pressed, another calculation
 * starts in the background, and the stop pipe is sent a plain string and then, after a second
 * Enter, the kill message; each reply is printed to the console.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using Moq;
using UT_XEP_AddDataCalculator.AppRun;
using UT_XEP_AddDataCalculator.IntegrationHelp;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Concrete.AppStart;
using XEP_AddDataCalculator.Concrete.Logging;
using XEP_AddDataCalculator.Concrete.ProcessHelp;
using RenraLio.Abstract.Pipe;
using RenraLio.Concrete.Pipe;
using JalteRex.Infrastructure;
using NorsaRio.Abstract.AppStart;
using NorsaRio.Concrete.Activity;
using NorsaRio.Concrete.ThreadHelp;

namespace XEP_AddDataCalculatorTest
{
    internal class XEP_AddDataCalculatorTest
    {
        private static void Main(string[] args)
        {
            try
            {
                var thread = new OBVOLOR_OtherThreadRunner();
                thread.RunActionOnOtherThread(()
                    =>
                {
                    var startupArgsDataMock = new Mock<IXEP_StartupArgsData>();
                    // The settings XML path comes from the first command-line argument; without
                    // one, a fixed local path is used.
                    startupArgsDataMock.Setup(x => x.AppXmlSettingPath)
                        .Returns(args.Length > 0 ? args[0] : "G:\\01.USER\\10.PROJECTS\\!Product16.1\\02.Bugfix\\Test\\NoAutoSelection\\Session_CD50C39E-3E2D-4D7D-8806-E89EE534A18B\\Communication\\XEP_AddDataCalcInput.xml");
                    var bootstrapper = new XEP_AddDataCalculatorBootstrapper(
                        new XEP_SectionCheckAddDataCalculatorLogger(), startupArgsDataMock.Object,
                        XEP_EmdFactory.CreateEmdDirectory(),
                        new OBVOLOR_ProcessActivityWatcher()
                        , new UT_XEP_Protection()
                        , new XEP_ProcessKiller());
                    bootstrapper.BootStrap();
                    IXEP_Application application = bootstrapper.CreateApp();
                    application.Prepare();
                    application.Run();
                }, 0);


                // Sends the calculation request from the main thread to the application started on
                // the other thread above.
                Calculate();
                Console.ReadLine();
                TestStopPipe();



            }
            catch (Exception e)
            {
                // Only the exception's Source is printed, not its message or stack trace.
                Console.WriteLine(e.Source);
            }
        }

        private static void TestStopPipe()
        {
            //Test Stop calculation
            var thread = new OBVOLOR_OtherThreadRunner();
            thread.RunActionOnOtherThread(()
                =>{Calculate();}, 0);
            // Waits 5,000 ms so the background calculation is under way before the stop pipe is
            // contacted.
            Thread.Sleep(5000);

            var pipeStopClient = UT_XEP_AppRunBaseIntergration.CreateStopPipeClient("XEP_SectionCheckAddDataCalculatorStopPipe");
            pipeStopClient.Connect(3* 1000000);
            // 500,000 ms, about 8.3 minutes, pass after connecting before anything is written to
            // the stop pipe.
            Thread.Sleep(500000);
            IXEP_PipeString pipeString = new OBVOLOR_PipeString(UT_XEP_Application.MockLogger().Object);
            pipeString.PipeStream = pipeStopClient;
            pipeString.WriteString("Prdel");
            string resultAsync = pipeString.ReadString();
            Console.WriteLine("resultAsync is -> " + resultAsync);


            Console.WriteLine("Press enter for calculation kill test !");
            Console.ReadLine();
            pipeStopClient.Close();
            // A second client on the same stop pipe name carries the kill message. It is built
            // with CreatePipeClient rather than CreateStopPipeClient, after the first stop client
            // has been closed.
            var pipeKillClient = UT_XEP_AppRunBaseIntergration.CreatePipeClient("XEP_SectionCheckAddDataCalculatorStopPipe");
            pipeKillClient.Connect(200);
            IXEP_PipeString pipeString2 = new OBVOLOR_PipeString(UT_XEP_Application.MockLogger().Object);
            pipeString2.PipeStream = pipeKillClient;
            pipeString2.WriteString("XEP_ADDDATACALULATOR_MSG_KILL");
            string results2 = pipeString2.ReadString();
            Console.WriteLine("Kill Results ->");
            Console.WriteLine(results2);

        }

        private static void Calculate()
        {
            var pipeClient = UT_XEP_AppRunBaseIntergration.CreatePipeClient("XEP_SectionCheckAddDataCalculatorPipe");
            // 3 * 1000000 passes 3,000,000 as the connect timeout.
            pipeClient.Connect(3 * 1000000);
            IXEP_PipeString pipeString = new OBVOLOR_PipeString(UT_XEP_Application.MockLogger().Object);
            pipeString.PipeStream = pipeClient;
            pipeString.WriteString("XEP_ADDDATACALULATOR_MSG_CALCULATE_BRIEF");
            // ReadString returns the server's reply, which is printed before the client is closed.
            string resultAsync = pipeString.ReadString();
            Console.WriteLine("Calculation result is ->");
            Console.WriteLine(resultAsync);
            pipeClient.Close();
        }
    }
}
