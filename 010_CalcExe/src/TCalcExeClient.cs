using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CalcExe
{
    public partial class TCalcExeClient : Form
    {
        private Socket Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
        /// <summary>
        /// One 64 KiB buffer reused by every receive; each chunk is copied out before the next
        /// BeginReceive can overwrite it.
        /// </summary>
        private byte[] DataBuffer = new byte[65536];
        private AsyncCallback DataReceivedHandler;
        internal List<string> Responses = new List<string>();
        private string IncompleteMessage = "";
        /// <summary>
        /// Last byte of a chunk with an odd byte count, or -1 when none is waiting; UTF-16 needs
        /// byte pairs, so this byte goes in front of the next chunk.
        /// </summary>
        private int OddByte = -1;
        /// <summary>
        /// Each read returns the counter as nine zero-padded digits and then increments it:
        /// "000000000" first, then "000000001".
        /// </summary>
        private string ID { get { return (_ID++).ToString("000000000"); } }
        private int _ID;
        /// <summary>
        /// Poll with SelectRead is true both when data waits and when the peer has closed, so
        /// readable with zero bytes available counts as disconnected.
        /// </summary>
        private bool Connected { get { return Socket.Connected && (!Socket.Poll(1, SelectMode.SelectRead) || Socket.Available != 0); } }

        /// <summary>
        /// Set by a LoadDataCache command; LoadMember reads from subfolders of it, so the data
        /// cache must be loaded first.
        /// </summary>
        string DataCacheDir = "";

        public TCalcExeClient()
        {
            InitializeComponent();
            DataReceivedHandler = OnDataReceived;
        }

        private void TCalcExeClient_FormClosed(object sender, FormClosedEventArgs e)
        {
            Socket.Close();
        }

        internal void Connect()
        {
            try
            {
                IPAddress ipAddress = IPAddress.Parse("127.0.0.1");     // own endpoint
                // A failed connect goes to the catch below, so the receive loop is not started.
                Socket.Connect(new IPEndPoint(ipAddress, Program.Port));

                // Start to accept incoming data on the socket
                // will invoke DataReceivedHandler upon getting data
                Socket.BeginReceive(DataBuffer, 0, DataBuffer.Length, SocketFlags.None, DataReceivedHandler, null);

                IM_Connected.Text = (Connected) ? "Connected" : "Not connected";
                IM_Connected.ForeColor = (Connected) ? Color.DarkGreen : Color.Red;
            }
            catch (Exception exception)
            {
                Program.ExceptionAdd(exception);
                MessageBox.Show(exception.Message);
            }
        }
        internal void OpenRequestsFile(string Filename)
        {
            CMD.Clear();
            CMD.AppendText(System.IO.File.ReadAllText(Filename));
        }
        internal void SendRequests()
        {
            if (!Connected) Connect();
            LogResponse("Requests sent...");
            // All lines go out as one message joined by CRLF, so the last line has no trailing
            // CRLF: lines "A" and "B" send "A\r\nB".
            SendMessage(string.Join("\r\n", CMD.Lines));
        }
        internal void SendRequests(string Filename)
        {
            if (!Connected) Connect();
            LogResponse("Requests sent...");
            // Runs on a background task and returns before sending ends; each file line is sent on
            // its own with CRLF added.
            Task.Factory.StartNew(() =>
            {
                System.IO.StreamReader SRIn = new System.IO.StreamReader(Filename);
                string ReadLine;
                while ((ReadLine = SRIn.ReadLine()) != null)
                {
                    SendMessage(ReadLine + "\r\n");
                }
                SRIn.Close();
            });
        }
        #region Network methods
        private void SendMessage(string[] Lines)
        {
            foreach (string Line in Lines)
            {
                try
                {
                    string Request = Line + "\r\n";
                    Socket.Send(Encoding.Unicode.GetBytes(Request));
                }
                catch (Exception exception)
                {
                    Program.ExceptionAdd(exception);
                    MessageBox.Show(exception.Message);
                }
            }
        }
        private void SendMessage(string S)
        {
            try
            {
                Socket.Send(Encoding.Unicode.GetBytes(S));
            }
            catch (Exception exception)
            {
                Program.ExceptionAdd(exception);
                MessageBox.Show(exception.Message);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread for each finished receive. A count of zero means the peer
        /// closed; then, or after a caught exception, BeginReceive is not reached and reading stops
        /// until Connect runs again.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {
                int ReceiveCount = Socket.EndReceive(asyn);
                if (ReceiveCount > 0)
                {
                    // first fix possible odd byte before receiving more data into the same buffer
                    byte[] DataRecBuffer;
                    if (OddByte >= 0)
                    {
                        DataRecBuffer = new byte[ReceiveCount + 1];
                        DataRecBuffer[0] = (byte)OddByte;
                        Buffer.BlockCopy(DataBuffer, 0, DataRecBuffer, 1, ReceiveCount);
                    }
                    else
                    {
                        DataRecBuffer = new byte[ReceiveCount];
                        Buffer.BlockCopy(DataBuffer, 0, DataRecBuffer, 0, ReceiveCount);
                    }

                    // check for odd number of bytes
                    int DataLength = DataRecBuffer.Length;
                    // Example: 5 new bytes with nothing waiting decode the first 4 as 2
                    // characters, and byte 5 waits in OddByte; a following 3-byte chunk then
                    // becomes 4 bytes.
                    if (DataRecBuffer.Length % 2 != 0)             // odd number of bytes, wait for all to arrive
                    {
                        OddByte = DataRecBuffer[DataLength - 1];     // store last byte till latter read
                        Array.Resize(ref DataRecBuffer, DataRecBuffer.Length - 1);
                    }
                    else OddByte = -1;

                    // append new string to incomplete one
                    string Line = Encoding.Unicode.GetString(DataRecBuffer);

                    // extract individual requests
                    int FinalCmdDelimiter = Line.LastIndexOf(SF.CmdDelimiter);
                    if (FinalCmdDelimiter == Line.Length - 1)
                    {   // string ends with delimiter
                        LogResponse(IncompleteMessage + Line);
                        IncompleteMessage = "";
                    }
                    else if (FinalCmdDelimiter > 0)
                    {   // string has at least one delimiter but doesn't end with one
                        // With delimiter D, pending "ab" and chunk "cDde" log "abcD" and keep "de"
                        // as the new pending text.
                        LogResponse(IncompleteMessage + Line.Substring(0, FinalCmdDelimiter + SF.CmdDelimiter.Length));
                        IncompleteMessage = Line.Substring(FinalCmdDelimiter + SF.CmdDelimiter.Length);
                    }
                    else
                    {   // no delimiter - incomplete message - append to buffer
                        IncompleteMessage += Line;
                    }

                    // Again start to receive incoming data
                    Socket.BeginReceive(DataBuffer, 0, DataBuffer.Length, SocketFlags.None, DataReceivedHandler, null);
                }
            }
            catch (Exception exception)
            {
                Program.ExceptionAdd(exception);
                LogResponse(exception.Message);
            }
        }
        #endregion
        private void LogResponse(string Message)
        {
            if (!IsDisposed && !Disposing)     // ignore response when closing
            {
                string[] Messages = Message.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int I = 0; I < Messages.Length; I++)
                {
                    string Msg = Messages[I];
                    Responses.Add(SF.TimeStamp + Msg);
                    // Invoke runs the append on the UI thread and waits for it; lines are kept in
                    // Responses even when unticked, so Refresh can show them later.
                    if (CHB_LogResponses.Checked) TB_Responses.Invoke((Action)(() =>
                    {
                        TB_Responses.AppendText(SF.TimeStamp + Msg + "\r\n");

                    }));
                }

            }
        }



        private void IM_Clear_Click(object sender, EventArgs e)
        {
            CMD.Clear();
        }

        private void IM_Open_Click(object sender, EventArgs e)
        {
            if (OpenDialog.ShowDialog() == DialogResult.OK) OpenRequestsFile(OpenDialog.FileName);
        }

        private void IM_Save_Click(object sender, EventArgs e)
        {
            if (SaveDialog.ShowDialog() == DialogResult.OK) System.IO.File.WriteAllLines(SaveDialog.FileName, CMD.Lines);
        }

        private void IM_Send_Click(object sender, EventArgs e)
        {
            SendRequests();
        }
        private void IM_Disconnect_Click(object sender, EventArgs e)
        {
            // A CLOSE command with ID "000000000" goes out first; if that send fails it is
            // reported and the close still happens.
            SendMessage("000000000 CLOSE" + SF.CmdDelimiter.ToString());
            Socket.Close();

            // The new, unconnected socket makes Connected false, so the label shows Not connected
            // and the next SendRequests calls Connect.
            Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

            IM_Connected.Text = (Connected) ? "Connected" : "Not connected";
            IM_Connected.ForeColor = (Connected) ? Color.DarkGreen : Color.Red;
        }

        private void BTN_Refresh_Click(object sender, EventArgs e)
        {
            TB_Responses.Text = string.Join("\r\n", Responses.ToArray());
        }

        private void BTN_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // A relative path, so the file is written to the current directory and replaces
                // any earlier one.
                System.IO.File.WriteAllLines("Responses.txt", Responses.ToArray());
                MessageBox.Show("Server responses saved to file 'Responses.txt'");
            }
            catch (Exception exception)
            {
                Program.ExceptionAdd(exception);
                MessageBox.Show(exception.Message);
            }
        }



        private string TranslateCommand(string Cmd)
        {
            if (Cmd.ToUpper().StartsWith("LOADDATACACHE"))
            {
                // Drops 14 characters in front and 2 at the end: "LoadDataCache(C:\X);" has length
                // 20, so Substring(14, 4) gives "C:\X".
                DataCacheDir = Cmd.Substring(14, Cmd.Length - 16);

                var Params = new List<string>();
                // Missing files are skipped; each file that exists is followed by
                // SF.ParamsDelimiter.
                if (System.IO.File.Exists(DataCacheDir + @"\InProperties.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\InProperties.emd") + SF.ParamsDelimiter);
                if (System.IO.File.Exists(DataCacheDir + @"\Load.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\Load.emd") + SF.ParamsDelimiter);
                if (System.IO.File.Exists(DataCacheDir + @"\Setup.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\Setup.emd") + SF.ParamsDelimiter);

                var Result = "000000000 LoadDataCache " + string.Concat(Params.ToArray());

                if (System.IO.File.Exists(DataCacheDir + "\\Materials.emd"))
                    Result += SF.CmdDelimiter + ID + " LoadMaterial " + System.IO.File.ReadAllText(DataCacheDir + "\\Materials.emd");

                return Result;
            }

            if (Cmd.ToUpper().StartsWith("LOADMEMBER"))
            {
                var Params = new List<string>();
                // For "LoadMember(000000005,Beam1);" (length 28) this gives "Beam1", and the
                // return below takes "000000005" from position 11 as the request ID.
                string Dir = Cmd.Substring(21, Cmd.Length - 23); //  MemberName without directory path)

                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\Beam.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\Beam.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\Load.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\Load.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\Sections.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\Sections.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\BucklingData.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\BucklingData.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\CrossSection.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\CrossSection.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\Reinforcement.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\Reinforcement.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\InternalForces.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\InternalForces.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\SLSInternalForces.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\SLSInternalForces.emd"));
                if (System.IO.File.Exists(DataCacheDir + @"\" + Dir + @"\ShiftedInternalForces2D.emd")) Params.Add(System.IO.File.ReadAllText(DataCacheDir + @"\" + Dir + @"\ShiftedInternalForces2D.emd"));

                return Cmd.Substring(11, 9) + " LoadMember " + string.Join(SF.ParamsDelimiter.ToString(), Params.ToArray());
            }

            // "Calc(1,2);" becomes "Calc 1", SF.ParamsDelimiter, "2"; "(" is replaced first, so
            // ");" stays whole for its removal.
            return Cmd.Replace("(", " ").Replace(",", SF.ParamsDelimiter.ToString()).Replace(");", "");
        }

        /// <summary>
        /// Sends a file in chunks of up to 100000 characters, each its own message, so chunk edges
        /// ignore line and command boundaries.
        /// </summary>
        private void ReadByBlock(string FileName)
        {
            char[] OutStream = new char[100000];
            System.IO.StreamReader SRIn = new System.IO.StreamReader(FileName);

            int Count;
            while ((Count = SRIn.ReadBlock(OutStream, 0, OutStream.Length)) > 0) SendMessage(new string(OutStream, 0, Count));
        }
    }
}
