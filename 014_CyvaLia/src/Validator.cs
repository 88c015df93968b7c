/*
 * Collects log events for the report. The constructor registers a log4net MemoryAppender through
 * LogDefs.initReport. createReportXml formats every captured event with that appender's layout,
 * adds the layout header and footer, and parses the result as XML. The layout must produce one
 * well-formed document, with the root that ReportDlg expects, or LoadXml throws an XmlException.
 */
using System.IO;
using System.Xml;

using log4net.Appender;
using log4net.Layout;
using log4net.Core;

using WELBENEX.Tools.Logger;

namespace CyvaLia
{
    public class Validator
    {
        #region public API
        public Validator()
        {
            m_appender = new MemoryAppender();
            LogDefs.initReport(true, m_appender);
            new MemoryAppender();
        }

        public XmlDocument createReportXml()
        {
            XmlDocument xmlRoot = new XmlDocument();

            MemoryAppender mA = m_appender as MemoryAppender;

            if (mA != null)
            {
                string strXml = null;
                ILayout lm = ((AppenderSkeleton)mA).Layout;
                // GetEvents does not clear the buffer, so each call includes all events captured
                // so far.
                LoggingEvent[] LEvents = mA.GetEvents();

                StringWriter sw = new StringWriter();

                // The header comes first, then the events in capture order, then the footer.
                strXml = lm.Header;

                foreach (LoggingEvent LEvent in LEvents)
                {
                    lm.Format(sw, LEvent);
                }

                strXml += sw.ToString();
                strXml += lm.Footer;

                xmlRoot.LoadXml(strXml);
            }
            else
            {
                LogDefs.logger.Error( "Invalid appender class.");
            }
            return xmlRoot;
        }

        public IAppender reportAppender { get { return m_appender; } }

        #endregion //public API

        private readonly IAppender m_appender;


    }
}
