/*
 * Writes solver message traffic to per-job text files. LogMessage appends one trimmed ASCII line
 * per call to its file, and does nothing when built without a file name. ArgsToString renders
 * every field of a LibEventSolverApiArgs as one such line. LogFile.Open creates the three sinks
 * message_in, message_out and event_mes, giving them files in SOLVER_DIR_MESSAGE when that field
 * is non-null and no file otherwise.
 */
using System;
using System.IO;
using Solver;

namespace SolverM.Worker
{
    public class LogMessage
    {
        private string file_name;
        public LogMessage()
        {
            file_name = null;
        }
        public LogMessage(string p_file_name)
        {
            this.file_name = p_file_name;
        }

        public void Add(string message)
        {
            if (file_name != null)
                AddToFileMessage(message, file_name);
        }

        /// <summary>
        /// Fields are appended in a fixed order, and eType shows the enum name of Type, or the
        /// number itself when no member matches. If any step throws, for example on a null Message1
        /// or Message2, the text built so far is returned.
        /// </summary>
        public string ArgsToString(LibEventSolverApiArgs e)
        {
            string message = "";
            try
            {
                eEVENT ei = (eEVENT)e.Type;
                message += "eType " + ei.ToString();
                message += ", Type " + e.Type.ToString();
                message += ", Short1 " + e.Short1.ToString();
                message += ", Short2 " + e.Short2.ToString();
                message += ", Short3 " + e.Short3.ToString();
                message += ", Long1 " + e.Long1.ToString();
                message += ", Long2 " + e.Long2.ToString();
                message += ", Cancel " + e.Cancel.ToString();
                message += ", Status " + e.Status.ToString();
                message += ", MessageId " + e.MessageId.ToString();
                message += ", Value " + e.Value.ToString();
                message += ", PercentForce " + e.PercentForce.ToString();
                message += ", Message1Length " + e.Message1Length.ToString();
                message += ", Message2Length " + e.Message2Length.ToString();
                message += ", Message1 '" + e.Message1.ToString() + "'";
                message += ", Message2 '" + e.Message2.ToString() + "'";
            }
            catch
            {
            }
            return message;
        }

        public void Add(LibEventSolverApiArgs e)
        {
            if (file_name != null)
                AddToFileMessage(ArgsToString(e), file_name);
        }

        /// <summary>
        /// Opens, appends to and closes the file on every call, creating it if needed. ASCII
        /// encoding turns non-ASCII characters into '?', and any exception is swallowed, so logging
        /// never interrupts the caller.
        /// </summary>
        public static void AddToFileMessage(string message, string file_name)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(file_name, true, System.Text.Encoding.ASCII))
                {
                    sw.WriteLine(message.Trim());
                }
            }
            catch
            {
            }
        }
    }
    public class LogFile
    {
        string _guid;
        LogMessage _list_message_out;
        LogMessage _list_message_in;
        LogMessage _list_event_in;

        string _part_file_name_out;
        string _part_file_name_in;
        string _part_file_name_mes;
        public string file_name_out;
        public string file_name_in;
        public string file_name_mes;
        public int loc_ARG_BEG_END_FILE_INDEX;
        public string SOLVER_DIR_MESSAGE;

        public LogFile(string p_guid)
        {
            guid = p_guid;
        }

        /// <summary>
        /// The three sink properties stay null until Open runs, so Open must be called before
        /// logging through them.
        /// </summary>
        public string guid { get => _guid; set => _guid = value; }
        public LogMessage message_out { get => _list_message_out; set => _list_message_out = value; }
        public LogMessage message_in { get => _list_message_in; set => _list_message_in = value; }
        public LogMessage event_mes { get => _list_event_in; set => _list_event_in = value; }


        public void Open()
        {

            SOLVER_DIR_MESSAGE = Environment.GetEnvironmentVariable("SOLVER_DIR_MESSAGE", EnvironmentVariableTarget.User);
            SOLVER_DIR_MESSAGE = null;

            if (SOLVER_DIR_MESSAGE != null)
            {
                // The index returned by LibGlob.WriteArgsGuid prefixes all three file names as six
                // digits: for example, 42 gives "000042.<guid>.out", "000042.<guid>.in" and
                // "000042.<guid>.mes".
                loc_ARG_BEG_END_FILE_INDEX = LibGlob.WriteArgsGuid(LibGlob.Arguments.ARGS_puvodni, SOLVER_DIR_MESSAGE, guid);

                _part_file_name_out = string.Format("{0}.{1}.out", loc_ARG_BEG_END_FILE_INDEX.ToString("D6"), guid);
                _part_file_name_in = string.Format("{0}.{1}.in", loc_ARG_BEG_END_FILE_INDEX.ToString("D6"), guid);
                _part_file_name_mes = string.Format("{0}.{1}.mes", loc_ARG_BEG_END_FILE_INDEX.ToString("D6"), guid);

                file_name_out = Path.Combine(SOLVER_DIR_MESSAGE, _part_file_name_out);
                file_name_in = Path.Combine(SOLVER_DIR_MESSAGE, _part_file_name_in);
                file_name_mes = Path.Combine(SOLVER_DIR_MESSAGE, _part_file_name_mes);

                

                message_in = new LogMessage(file_name_in);
                message_out = new LogMessage(file_name_out);
                event_mes = new LogMessage(file_name_mes);
            }
            else
            {
                // Without a directory the sinks have no file name, so their Add calls write
                // nothing, while callers can still use them without checks.
                message_in = new LogMessage();
                message_out = new LogMessage();
                event_mes = new LogMessage();
            }
        }

        public void Close()
        {
        }
    }
}
