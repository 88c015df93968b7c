using System;
using System.IO;

namespace Solver
{
    /// <summary>
    /// Trace of the events a run receives. Events are written to "&lt;guid&gt;.mes" in the folder
    /// named by the SOLVER_DIR_MESSAGE environment variable; without it nothing is written.
    /// </summary>
    public class LogFile
    {
        public string guid { get; set; }
        public LogMessage event_mes { get; set; }

        public LogFile(string p_guid)
        {
            guid = p_guid;
        }

        public void Open()
        {
            string dir = Environment.GetEnvironmentVariable("SOLVER_DIR_MESSAGE");
            event_mes = new LogMessage(dir == null ? null : Path.Combine(dir, guid + ".mes"));
        }

        public void Close()
        {
        }
    }

    public class LogMessage
    {
        private readonly string file_name;

        public LogMessage(string p_file_name)
        {
            file_name = p_file_name;
        }

        public void Add(LibEventSolverApiArgs e)
        {
            if (file_name == null)
                return;
            File.AppendAllText(file_name, string.Format("{0} Type {1} Short1 {2} Short2 {3} Short3 {4} Long1 {5} Long2 {6} Status {7} MessageId {8} Value {9} PercentForce {10} Message1 '{11}' Message2 '{12}'{13}",
                (eEVENT)e.Type, e.Type, e.Short1, e.Short2, e.Short3, e.Long1, e.Long2, e.Status, e.MessageId, e.Value, e.PercentForce, e.Message1, e.Message2, Environment.NewLine));
        }
    }
}
