using System.Globalization;
using System.Net.Sockets;
using System.Text;
using Solver;
using Solver.JSON;

namespace SolverM.Worker
{
    /// <summary>
    /// The worker's link to its calculation manager over TCP, framed as Solver.exe frames it: after the 8-byte
    /// greeting "Slr\0\0\x01\0\0", which the manager echoes, each message is its total length and its type
    /// (32-bit big-endian) followed by the ASCII JSON of one of the worker messages. The manager answers the
    /// calculation_state and task_analysis_failure messages with {"calculation_back_call":{"status":...}}.
    /// </summary>
    public static class LibParCommunication
    {
        private static readonly byte[] greeting = { (byte)'S', (byte)'l', (byte)'r', 0, 0, 1, 0, 0 };
        private static TcpClient client;
        private static NetworkStream stream;

        public static string guid { get; set; }
        public static (float from, float to) scale_progress { get; set; } = (0, 1);

        /// <summary>False when the manager cannot be reached or does not echo the greeting.</summary>
        public static bool Open(string ip_adress, int port)
        {
            try
            {
                client = new TcpClient(ip_adress, port);
                stream = client.GetStream();
                stream.Write(greeting, 0, greeting.Length);
                if (ReadExactly(greeting.Length).SequenceEqual(greeting))
                    return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("LibParCommunication.Open: " + ex.Message);
            }
            Close();
            return false;
        }

        public static void Close()
        {
            stream?.Dispose();
            client?.Close();
            stream = null;
            client = null;
        }

        private static byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    throw new EndOfStreamException("The calculation manager closed the connection.");
            return buffer;
        }

        private static byte[] Int32BE(int value)
        {
            byte[] b = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(b);
            return b;
        }

        /// <summary>Without an open link to the manager nothing is sent.</summary>
        private static void Send(eMessageType type, string json)
        {
            if (stream == null)
                return;
            byte[] body = Encoding.ASCII.GetBytes(json);
            byte[] frame = Int32BE(body.Length + 8).Concat(Int32BE((int)type)).Concat(body).ToArray();
            stream.Write(frame, 0, frame.Length);
        }

        private static void Send(data_header message) => Send(message.GetMessageType(), ((ITcpStream)message).ToJson());

        private static void Send(eMessageType type, string name, string fields)
            => Send(type, "{\"" + name + "\":{\"guid\":\"" + guid + "\"" + fields + "}}");

        private static string Number(double d) => d.ToString("R", CultureInfo.InvariantCulture);

        /// <summary>Reads the manager's answer; a Canceled status cancels the calculation.</summary>
        private static void ReadCalculationBackCall(LibEventSolverApiArgs e)
        {
            if (stream == null)
                return;
            byte[] b = ReadExactly(4);
            int length = b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
            string json = Encoding.ASCII.GetString(ReadExactly(length - 4), 4, length - 8);
            if (json.Contains("Canceled"))
            {
                e.Cancel = 1;
                if (LibGlob.calculation_data != null)
                    LibGlob.calculation_data.dialog_state = LibDialogState.Canceled;
            }
        }

        public static void StreamLocLightButton(LibEventSolverApiArgs e) => Send(new light_button { number = e.Short1 });

        public static void StreamLocSendMessage(LibEventSolverApiArgs e) => Send(new send_message { args = e });

        /// <summary>The manager knows no text message of a worker (nor does Solver.exe send one to it): texts and log lines are not sent.</summary>
        public static void StreamLocSetText(LibEventSolverApiArgs e) { }

        public static void StreamLocSetInfoLine(LibEventSolverApiArgs e) { }

        public static void StreamLocKonec(LibEventSolverApiArgs e) => Send(new end_of_calculation { status = e.Short1 });

        public static void StreamLocKonec2(LibEventSolverApiArgs e) => Send(new end_of_calculation { status = e.Short1, n = e.Short2 });

        public static void StreamLocKonec3(LibEventSolverApiArgs e) => Send(new end_of_calculation { status = e.Short1, n = e.Short2, m = e.Short3 });

        public static void StreamLocShowErrWarn(LibEventSolverApiArgs e) => Send(new show_err_warn { message = e.Message1 });

        public static void StreamLocShowDimErr(LibEventSolverApiArgs e) => Send(new show_dim_err());

        public static void StreamLocShowErrorYesNo(LibEventSolverApiArgs e) => Send(new show_error_yes_no());

        public static void StreamLocShowMsg(LibEventSolverApiArgs e) => Send(new show_msg());

        public static void StreamLocDotaz(LibEventSolverApiArgs e) => Send(new dotaz());

        public static void StreamLocGetName(LibEventSolverApiArgs e) => Send(new get_name());

        public static void StreamLocShowDynInfo(LibEventSolverApiArgs e) => Send(new show_dyn_info());

        public static void StreamLocGetText(LibEventSolverApiArgs e) => Send(new get_text { id = e.MessageId, message = "\"" + e.Message1 + "\"" });

        public static void StreamLocNewLogBatData(LibEventSolverApiArgs e) => Send(new new_log_bat_data { number = e.Short1 });

        public static void StreamLocSetNumberToText(LibEventSolverApiArgs e)
            => Send(new set_numer_to_text { status = e.Status, short1 = e.Short1, value = e.Value, message = "\"" + e.Message1 + "\"" });

        public static void StreamLocTrace(LibEventSolverApiArgs e) => Send(new trace());

        public static void StreamLocWriteTextToLOG(LibEventSolverApiArgs e) { }

        public static void StreamLocSetKill(LibEventSolverApiArgs e) => Send(new set_kill());

        /// <summary>The module's percentage (Short2) mapped into the manager's scale_progress range, e.g. 50 with 0.2:0.6 gives 40.</summary>
        public static void StreamLocSetProgress1(LibEventSolverApiArgs e)
            => Send(new set_progress { value = (int)Math.Round(100 * (scale_progress.from + (scale_progress.to - scale_progress.from) * e.Short2 / 100.0)) });

        public static void StreamLocGetStateCalculation(LibEventSolverApiArgs e)
        {
            Send(eMessageType.calculation_state, "calculation_state", "");
            ReadCalculationBackCall(e);
        }

        public static void StreamLocSoilinIteration(int iteration)
            => Send(eMessageType.soilin_calc_progress, "soilin_calc_progress", ",\"iteration\":" + iteration);

        /// <summary>One iteration of a nonlinear step: increment, iteration, the load reached and the deformation of the watched node.</summary>
        private static void StreamLocNonlinearCalcProgress(long increment, long iteration, double force_percentage, int node, int par, double deformation)
            => Send(eMessageType.nonlinear_calc_progress, "nonlinear_calc_progress", ",\"increment\":" + increment + ",\"iteration\":" + iteration
                + ",\"force_percentage\":" + Number(force_percentage) + ",\"deformation\":{\"node\":" + node
                + ",\"type\":\"" + (eVector_u_fi)par + "\",\"deformation\":" + Number(deformation) + "}");

        public static void StreamLocAddPointToGraf(LibEventSolverApiArgs e) => StreamLocNonlinearCalcProgress(e.Short1, e.Short2, e.PercentForce, e.Short3, (int)eVector_u_fi.u, e.Value);

        public static void StreamLocAddPointToGraf2(LibEventSolverApiArgs e) => StreamLocNonlinearCalcProgress(e.Short1, e.Short2, e.PercentForce, e.Short3, e.MessageId, e.Value);

        public static void StreamLocAddPointToGraf2long(LibEventSolverApiArgs e) => StreamLocNonlinearCalcProgress(e.Long1, e.Long2, e.PercentForce, e.Short3, e.MessageId, e.Value);

        /// <summary>A line of the batch log: the numbers of the event and its text.</summary>
        public static void StreamLocLogBatLine(LibEventSolverApiArgs e)
            => Send(eMessageType.send_message, "log_bat_line", ",\"porcis\":" + e.Short1 + ",\"nnc\":" + e.Short2 + ",\"ipar1\":" + e.Short3 + ",\"ipar2\":" + e.Long1
                + ",\"ipar3\":" + e.Long2 + ",\"ipar4\":" + e.Status + ",\"rpar1\":" + Number(e.Value) + ",\"rpar2\":" + Number(e.PercentForce)
                + ",\"cpar\":\"" + e.Message1 + "\"");

        /// <summary>A solver error: its number and the values of its parameters. The manager answers whether the run is to stop.</summary>
        public static void SM_StreamLocError(LibEventSolverApiArgs e)
        {
            Send(new sm_task_analysis_failure { id = e.MessageId, parameters = e.Message1 ?? "", type = LibGlob.LoadErrorType(eStringTable.IDS_E_0000, e.MessageId).ToString() });
            ReadCalculationBackCall(e);
        }
    }
}
