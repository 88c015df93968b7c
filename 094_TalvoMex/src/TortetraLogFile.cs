/*
 * Writes timestamped, typed lines to a text log file. The constructor points at TalvoMex.log in
 * the TEMP folder and truncates it to a single header line. Each WriteLine then opens the file in
 * append mode, writes one line and closes it, so no handle stays open between calls. LogFileInfo
 * can redirect later writes to another path, which is created on the first append.
 */
using System;
using System.IO;

namespace TalvoMex
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 is not a member and WriteLine throws for it.
    /// </summary>
    public enum TortetraLogMessageType
    {
        Info = 1,
        Warning = 2,
        Error = 3
    }

    //-------------------------------------------------------------------------
    public class TortetraLogFile
    {
        private FileInfo  _logfile;

        private void _helperCreateLogFile()
        {
            // FileMode.Create overwrites an existing file, so any earlier log at this path is
            // lost.
            StreamWriter file_writer = new StreamWriter(File.Open(this.LogFileInfo.FullName, FileMode.Create));

            if (null != file_writer)
            {
                file_writer.WriteLine(string.Format("{0:G}: ***  Logfile '{1} created.  ***", DateTime.Now, _logfile));
                file_writer.Close();
            }
        }//_helperCreateLogFile

        public TortetraLogFile()
        {
            // The folder comes from the TEMP environment variable; if it is unset the path becomes
            // "\TalvoMex.log" at the drive root.
            string tmpfolder = System.Environment.GetEnvironmentVariable("TEMP");

            _logfile = new FileInfo(tmpfolder + "\\TalvoMex.log");
            _helperCreateLogFile();
        }//constructor

        public FileInfo LogFileInfo
        {
            get { return _logfile; }
            set { _logfile = value; }
        }//LogFileInfo

        /// <summary>
        /// Deleting a missing file does nothing, and the file is then recreated with a fresh
        /// header.
        /// </summary>
        public void ClearLogFile()
        {
            _logfile.Delete();
            _helperCreateLogFile();
        }//ClearLogFile 

        public void WriteLine(string message, TortetraLogMessageType type)
        {
            string logmsgtype = "";

            // An undefined value such as (TortetraLogMessageType)0 throws here, before the file is
            // opened.
            switch (type)
            {
                case TortetraLogMessageType.Info: logmsgtype = "!Info!"; break;
                case TortetraLogMessageType.Warning: logmsgtype = "!Warning!"; break;
                case TortetraLogMessageType.Error: logmsgtype = "!Error!"; break;
                default:
                    throw new Exception(string.Format("Program error: bad TortetraLogMessageType '{0}'.", type));
            }
            StreamWriter file_writer = new StreamWriter(File.Open(this.LogFileInfo.FullName, FileMode.Append));

            if (null != file_writer)
            {
                // The "G" format uses the current culture's short date and long time, followed by
                // the type tag, a colon and then the message.
                file_writer.WriteLine(string.Format("{0:G} {1}: ", DateTime.Now, logmsgtype) + message);
                file_writer.Close();
            }
        }//WriteLine

        public void WriteLine(string message)
        {
            WriteLine(message, TortetraLogMessageType.Info);
        }//WriteLine

    }//class TortetraLogFile
}
