using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CalcExe;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>
    /// The CalcExe main window run on its own UI thread, as Program.Main runs it, with a client
    /// socket that sends request lines and collects the replies.
    /// </summary>
    [CollectionDefinition("CalcExe")]
    public class CalcExeCollection : ICollectionFixture<CalcExeServer> { }

    public sealed class CalcExeServer : IDisposable
    {
        TCalcExe Form;
        Thread UI;

        public CalcExeServer()
        {
            var Ready = new ManualResetEvent(false);
            UI = new Thread(() =>
            {
                Form = new TCalcExe();
                Form.Shown += (s, e) => Ready.Set();
                Application.Run(Form);
            });
            UI.SetApartmentState(ApartmentState.STA);
            UI.Start();
            Ready.WaitOne(30000);
        }

        public int Port { get { return Program.Port; } }

        /// <summary>The server's session of a client connected from the given end point.</summary>
        internal TSession SessionOf(string ClientEndPoint)
        {
            for (int Try = 0; Try < 100; Try++, Thread.Sleep(50))
            {
                TSession Result = null;
                Form.Invoke((Action)(() =>
                {
                    foreach (TSessionControl C in Form.MainPanel.Controls)
                        if (C.Session.Socket.RemoteEndPoint.ToString() == ClientEndPoint) Result = C.Session;
                }));
                if (Result != null) return Result;
            }
            throw new Exception("No session for " + ClientEndPoint);
        }

        /// <summary>
        /// Ends the sessions (and their connection-test timers, which would otherwise fire after the
        /// test domain is unloaded), then the window.
        /// </summary>
        public void Dispose()
        {
            Form.Invoke((Action)(() =>
            {
                foreach (TSessionControl C in Form.MainPanel.Controls)
                    C.Session.Close();
                Form.Close();
            }));
            UI.Join(10000);
        }
    }

    public sealed class CalcExeConnection : IDisposable
    {
        Socket Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        string Received = "";

        public CalcExeConnection(int Port) { Socket.Connect("127.0.0.1", Port); Socket.ReceiveTimeout = 20000; }

        public string EndPoint { get { return Socket.LocalEndPoint.ToString(); } }

        public void Send(string Line) { Socket.Send(Encoding.Unicode.GetBytes(Line + "╢\r\n")); }

        /// <summary>Sends one request and returns the reply that carries its ID.</summary>
        public string Request(string Line)
        {
            Send(Line);
            return Reply(Line.Substring(0, 9));
        }

        public string Reply(string ID)
        {
            byte[] Buffer = new byte[65536];
            while (true)
            {
                int End = Received.LastIndexOf("╢\r\n");
                if (End >= 0)
                    foreach (string R in Received.Substring(0, End).Split(new[] { "╢\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        if (R.Split('║').Length > 1 && R.Split('║')[1] == ID)
                            return R;
                int N;
                try { N = Socket.Receive(Buffer); }
                catch (SocketException E) { throw new Exception("No reply to " + ID + "; received: " + Received + "; log: " + Program.GetReport(), E); }
                if (N == 0) throw new Exception("Connection closed; received: " + Received);
                Received += Encoding.Unicode.GetString(Buffer, 0, N);
            }
        }

        public void Dispose() { Socket.Close(); }
    }
}
