/*
 * Two log4net repositories, each with its own logger. init builds the system log, a UTF-16 text
 * file, and initReport builds the report, an XML file whose header opens a report element and
 * whose footer closes it. Report.Info, Warn and Error each write one escaped message element to
 * the report and note its id in the system log. Until the matching init runs, both loggers are the
 * "Trash" logger, so earlier calls still succeed but do not reach these files. shutdown closes the
 * report before the system log.
 */
using System;
using System.Security;
using System.Text;
using log4net;
using log4net.Layout;
using log4net.Appender;
using System.Reflection;
using log4net.Repository;
using log4net.Config;
using log4net.Filter;
using WELBENEX.Tools.DBC;
using System.IO;

namespace WELBENEX.Tools.Logger
{
    public static class Report
    {
        /// <summary>
        /// Message element template; for example, Info(7, "Done", 3) writes &lt;message id="7"
        /// type="info"&gt;&lt;text&gt;Done&lt;/text&gt;&lt;param id="0"
        /// value="3"/&gt;&lt;/message&gt; as one report line.
        /// </summary>
        private const string MESSAGE_BEGIN = "<message id=\"{0}\" type=\"{1}\">";
        private const string MESSAGE_END = "</message>";
        private const string TEXT = "<text>{0}</text>";
        private const string PARAM = "<param id=\"{0}\" value=\"{1}\"/>";

        public static void Info(UInt32 _id, string _text, params object[] _params)
        {
            // Only null is rejected; before initReport the field already holds the "Trash" logger,
            // so the check passes and the message goes there.
            DBCCond.Require(LogDefs.report != null, "Report must init before using");
            string str = string.Format(
                MESSAGE_BEGIN,
                _id, "info");

            if (_text != null)
            {
                // Text and parameter values are escaped, so a text such as "Imported beams <{0}>."
                // keeps the report well-formed XML.
                str += string.Format(TEXT, SecurityElement.Escape(_text));
            }

            // An explicit null array skips the parameters, and a call with nothing after the text
            // gets an empty array, so the loop does not run; each entry is numbered by its index
            // from 0.
            if (_params != null)
            {
                for (Int32 i = 0; i < _params.GetLength(0); ++i)
                {
                    str += string.Format(PARAM, i, SecurityElement.Escape(Convert.ToString(_params[i])));
                }
            }
            str += MESSAGE_END;
            LogDefs.report.Info(str);

            LogDefs.logger.Info(string.Format("ReportInfo: Add message {0}", _id));
        }

        public static void Warn(UInt32 _id, string _text, params object[] _params)
        {
            DBCCond.Require(LogDefs.report != null, "Report must init before using");
            string str = string.Format(
                MESSAGE_BEGIN,
                _id, "warning");

            if (_text != null)
            {
                str += string.Format(TEXT, SecurityElement.Escape(_text));
            }

            if (_params != null)
            {
                for (Int32 i = 0; i < _params.GetLength(0); ++i)
                {
                    str += string.Format(PARAM, i, SecurityElement.Escape(Convert.ToString(_params[i])));
                }
            }
            str += MESSAGE_END;
            // Written at Info level as in every Report method; the severity appears only in the
            // type attribute, and the report's Level.All filter accepts it either way.
            LogDefs.report.Info(str);

            LogDefs.logger.Info(string.Format("ReportWarning: Add message {0}", _id));
        }

        public static void Error(UInt32 _id, string _text, params object[] _params)
        {
            DBCCond.Require(LogDefs.report != null, "Report must init before using");
            string str = string.Format(
                MESSAGE_BEGIN,
                _id, "error");

            if (_text != null)
            {
                str += string.Format(TEXT, SecurityElement.Escape(_text));
            }

            if (_params != null)
            {
                for (Int32 i = 0; i < _params.GetLength(0); ++i)
                {
                    str += string.Format(PARAM, i, SecurityElement.Escape(Convert.ToString(_params[i])));
                }
            }
            str += MESSAGE_END;
            LogDefs.report.Info(str);

            LogDefs.logger.Info(string.Format("ReportError: Add message {0}", _id));
        }
    }

    public static class LogDefs
    {
        public const string SYSTEM_LOG = "WELBENEX.SYSTEM";
        public const string SYSTEM_REPOSITY = "WELBENEX.SYSTEM.REPOSITY";
        public const string REPORT_LOG = "WELBENEX.REPORT";
        public const string REPORT_REPOSITY = "WELBENEX.REPORT.REPOSITY";

        /// <summary>
        /// Checked only at init: an existing log of 12,000,000 bytes is deleted before the appender
        /// opens it and so starts afresh, while one of 9,000,000 bytes is kept and appended to.
        /// </summary>
        const long LOG_FILE_MAX_SIZE = 10000000; // ~10Mb
        const string DEFAULT_LOG_NAME = "\\VelnoFen\\welbenex.log";

        public static void init(string _welbenexLogFile)
        {
            ILoggerRepository rep = LogManager.CreateRepository(SYSTEM_REPOSITY);
            PatternLayout layout = new PatternLayout("%-8utcdate{HH:mm:ss,fff} | %-6timestamp [%15.15thread] | %-5level %9.10logger | %ndc - %message%newline");
            LevelMatchFilter filter = new LevelMatchFilter();
            filter.LevelToMatch = log4net.Core.Level.Error;
            filter.ActivateOptions();

            FileAppender fileAppender = new FileAppender();
            if (_welbenexLogFile != null)
            {
                fileAppender.File = _welbenexLogFile;
            }
            else
            {
                // DEFAULT_LOG_NAME starts with a backslash, so plain concatenation with the folder
                // path forms the full file path.
                String  commonApplicationDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                fileAppender.File = commonApplicationDataDir + DEFAULT_LOG_NAME;
            }
            if (File.Exists(fileAppender.File) &&
                new FileInfo(fileAppender.File).Length > LOG_FILE_MAX_SIZE)
            {
                File.Delete(fileAppender.File);
            }
            fileAppender.Layout = layout;
            fileAppender.Encoding = Encoding.Unicode;
            fileAppender.LockingModel = new FileAppender.MinimalLock();
            fileAppender.AddFilter(filter);
            fileAppender.ActivateOptions();

            BasicConfigurator.Configure(rep, fileAppender);
            // Until this assignment logger returns the "Trash" logger, so the banner below is the
            // first output of init that goes to the new file.
            m_welbenexLogger = LogManager.GetLogger(SYSTEM_REPOSITY, SYSTEM_LOG);

            logger.Info(" **** WELBENEX logger started ****");
            Assembly assembly = typeof(LogDefs).Assembly;
            AssemblyTitleAttribute TitleAttribute = (AssemblyTitleAttribute)Attribute.
                GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            AssemblyFileVersionAttribute FileVersionAttribute = (AssemblyFileVersionAttribute)Attribute.
                GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            AssemblyCompanyAttribute CompanyAttribute = (AssemblyCompanyAttribute)Attribute.
                GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
            AssemblyCopyrightAttribute CopyrightAttribute = (AssemblyCopyrightAttribute)Attribute.
                GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            logger.Info("*************************************************************");
            logger.Info("***** " + TitleAttribute.Title + "  v." + FileVersionAttribute.Version);
            logger.Info("***** " + CompanyAttribute.Company + " " + CopyrightAttribute.Copyright);
            logger.Info("***** ------------------------------------------------- *****");
        }

        public static void initReport(string _fileName)
        {
            FileAppender appender = new FileAppender();
            appender.File = _fileName;
            appender.Encoding = Encoding.Unicode;
            // ExclusiveLock keeps the file held for the whole run, and AppendToFile false
            // overwrites any earlier report, so each call starts a new document.
            appender.LockingModel = (FileAppender.LockingModelBase)new FileAppender.ExclusiveLock();
            appender.AppendToFile = false;
            
            initReport(true, appender);
        }

        public static void initReport(bool _createXmlDeclaration, IAppender _appender)
        {
            ILoggerRepository rep = LogManager.CreateRepository(REPORT_REPOSITY);
            PatternLayout layout = new PatternLayout("%message%newline");
            // Without the declaration Header is still null here, and the += below turns it into
            // "<report>\r\n" alone, since null concatenated with a string gives that string.
            if (_createXmlDeclaration)
            {
                layout.Header = "<?xml version=\"1.0\"?>\r\n";
            }
            layout.Header += "<report>\r\n";
            // The header is written when the file opens and the footer when the appender closes,
            // so the file is a complete XML document only after shutdownReport.
            layout.Footer = "</report>";
            LevelMatchFilter filter = new LevelMatchFilter();
            filter.LevelToMatch = log4net.Core.Level.All;
            filter.ActivateOptions();

            // The layout and filter are set through AppenderSkeleton, so any other appender is
            // logged and rejected with an exception, after the repository has been created but
            // before it is configured.
            AppenderSkeleton appender = _appender as AppenderSkeleton;
            if (appender == null)
            {
                logger.Error("Invaliid appender");
                throw new Exception("Invalid appender");
            }
            appender.Layout = layout;
            appender.AddFilter(filter);
            appender.ActivateOptions();

            BasicConfigurator.Configure(rep, appender);
            m_welbenexReport = LogManager.GetLogger(REPORT_REPOSITY, REPORT_LOG);

            logger.Info("**** Report init ****");
        }

        public static void shutdownReport()
        {
            foreach (ILoggerRepository rep in LogManager.GetAllRepositories())
            {
                if (rep.Name == REPORT_REPOSITY)
                {
                    logger.Info(" **** WELBENEX report shutdown ****");
                    rep.Shutdown();
                    LogManager.ShutdownRepository(REPORT_REPOSITY);
                    // Points report back at "Trash", so later Report calls no longer write to the
                    // closed repository.
                    m_welbenexReport = LogManager.GetLogger("Trash");
                }
            }
        }

        public static void shutdown()
        {
            // The report goes first so its shutdown line still reaches the system log before that
            // repository is closed.
            shutdownReport();
            logger.Info(" **** WELBENEX logger shutdown ****");
            LogManager.ShutdownRepository(SYSTEM_REPOSITY);
        }

        private static ILog m_welbenexLogger = LogManager.GetLogger("Trash");
        private static ILog m_welbenexReport = LogManager.GetLogger("Trash");

        public static ILog logger { get { return m_welbenexLogger; } }
        internal static ILog report { get { return m_welbenexReport; } }
    }
}
