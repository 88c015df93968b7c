using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace Solver.JSON
{
    /// <summary>
    /// Link of a run to the calculation manager over TCP. After the 8-byte greeting "Slr\0\0\x01\0\0",
    /// which the manager echoes, every message is a frame of its total length and its type (both
    /// 32-bit big-endian) followed by ASCII JSON {"name":{"guid":...,...}}. The manager answers the
    /// calculation_state and task_analysis_failure messages with
    /// {"calculation_back_call":{"status":Calculating|Canceled}}.
    /// </summary>
    public static class LibParCommunication
    {
        private static readonly byte[] greeting = { (byte)'S', (byte)'l', (byte)'r', 0, 0, 1, 0, 0 };
        private static TcpClient client;
        private static NetworkStream stream;

        public static eTypeOfCommunication type_of_communication { get; set; }
        public static int port { get; set; }
        public static string s_ip_addess { get; set; }
        public static string guid { get; set; }
        public static (float from, float to) scale_progress { get; set; } = (0, 1);

        /// <summary>
        /// False when the manager cannot be reached or does not echo the greeting.
        /// </summary>
        public static bool Open()
        {
            try
            {
                client = new TcpClient(s_ip_addess, port);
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

        /// <summary>
        /// Without an open link to the manager nothing is sent.
        /// </summary>
        private static void Send(eMessageType type, string json)
        {
            if (stream == null)
                return;
            byte[] body = Encoding.ASCII.GetBytes(json);
            byte[] frame = Int32BE(body.Length + 8).Concat(Int32BE((int)type)).Concat(body).ToArray();
            stream.Write(frame, 0, frame.Length);
        }

        private static void Send(eMessageType type, string name, string fields)
        {
            Send(type, "{\"" + name + "\":{\"guid\":\"" + guid + "\"" + fields + "}}");
        }

        private static string Text(string s)
        {
            return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "") + "\"";
        }

        private static string Number(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the manager's answer; a Canceled status asks the native module to stop.
        /// </summary>
        private static void ReadCalculationBackCall()
        {
            if (stream == null)
                return;
            byte[] b = ReadExactly(4);
            int length = b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
            string json = Encoding.ASCII.GetString(ReadExactly(length - 4), 4, length - 8);
            string[] tokens = json.Split(new[] { ':', '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray();
            string status = tokens[Array.IndexOf(tokens, "\"status\"") + 1].Trim('"');
            if (LibGlob.ParseEnum<LibCalcState>(status) == LibCalcState.Canceled)
                LibGlob.calculation_data.dialog_state = LibDialogState.Canceled;
        }

        public static void StreamLocLightButton(LibEventSolverApiArgs e)
        {
            Send(eMessageType.light_button, "light_button", ",\"number\":" + e.Short1);
        }

        public static void StreamLocKonec3(LibEventSolverApiArgs e)
        {
            Send(eMessageType.end_of_calculation, "end_of_calculation", ",\"status\":" + e.Short1 + ",\"n\":" + e.Short2 + ",\"m\":" + e.Short3);
        }

        /// <summary>
        /// The module's percentage (Short2) mapped into the manager's scale_progress range, e.g. 50
        /// with 0.2:0.6 gives 40.
        /// </summary>
        public static void StreamLocSetProgress1(LibEventSolverApiArgs e)
        {
            double value = 100 * (scale_progress.from + (scale_progress.to - scale_progress.from) * e.Short2 / 100.0);
            Send(eMessageType.set_progress, "task_progress", ",\"value\":" + (int)Math.Round(value));
        }

        public static void StreamLocGetStateCalculation(LibEventSolverApiArgs e)
        {
            Send(eMessageType.calculation_state, "calculation_state", "");
            ReadCalculationBackCall();
        }

        public static void StreamLocSoilinIteration(int iteration)
        {
            Send(eMessageType.soilin_calc_progress, "soilin_calc_progress", ",\"iteration\":" + iteration);
        }

        /// <summary>
        /// One iteration of a nonlinear step: increment and iteration, the load reached and the
        /// deformation of the watched node.
        /// </summary>
        public static void StreamLocNonlinearCalcProgress(long increment, long iteration, double force_percentage, int node, int par, double deformation)
        {
            Send(eMessageType.nonlinear_calc_progress, "nonlinear_calc_progress", ",\"increment\":" + increment + ",\"iteration\":" + iteration
                + ",\"force_percentage\":" + Number(force_percentage) + ",\"deformation\":{\"node\":" + node
                + ",\"type\":" + Text(LibMyConvert.eVector_u_fi_ToString(par)) + ",\"deformation\":" + Number(deformation) + "}");
        }

        public static void StreamLocAddPointToGraf(LibEventSolverApiArgs e)
        {
            StreamLocNonlinearCalcProgress(e.Short1, e.Short2, e.PercentForce, e.Short3, (int)eVector_u_fi.u, e.Value);
        }

        public static void StreamLocAddPointToGraf2(LibEventSolverApiArgs e)
        {
            StreamLocNonlinearCalcProgress(e.Short1, e.Short2, e.PercentForce, e.Short3, e.MessageId, e.Value);
        }

        public static void StreamLocAddPointToGraf2long(LibEventSolverApiArgs e)
        {
            StreamLocNonlinearCalcProgress(e.Long1, e.Long2, e.PercentForce, e.Short3, e.MessageId, e.Value);
        }

        public static void StreamLocNewLogBatData(LibEventSolverApiArgs e)
        {
            Send(eMessageType.new_log_bat_data, "new_log_bat_data", ",\"number\":" + e.Short1);
        }

        /// <summary>
        /// An event that has no message of its own goes whole, as LibEventSolverApiArgs.ToJson
        /// writes it.
        /// </summary>
        public static void StreamLocSendMessage(LibEventSolverApiArgs e)
        {
            Send(eMessageType.send_message, e.ToJson().Replace("$guid$", guid).Replace("'", "\""));
        }

        /// <summary>
        /// A solver error: its number, the values of its parameters and whether the string table
        /// marks it as an error or a warning. The manager answers whether the run is to stop.
        /// </summary>
        public static void SM_StreamLocError(LibEventSolverApiArgs e)
        {
            string[] values = (e.Message1 ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Send(eMessageType.sm_error, "task_analysis_failure", ",\"id\":" + e.MessageId + ",\"numbers\":[" + string.Join(",", values.Select(Text))
                + "],\"type\":" + Text(LibGlob.LoadErrorType(eStringTable.IDS_E_0000, e.MessageId).ToString()));
            ReadCalculationBackCall();
        }
    }
}
