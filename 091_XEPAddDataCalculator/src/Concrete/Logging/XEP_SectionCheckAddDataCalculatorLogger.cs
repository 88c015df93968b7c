/*
 * Adapts Prism's ILoggerFacade to log4net. The constructor gets a logger for this type and loads
 * log4net settings from an XML file. Log then sends each message to the log4net level that matches
 * its Prism category.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using log4net;
using log4net.Config;
using System.IO;

namespace XEP_AddDataCalculator.Concrete.Logging
{
    public class XEP_SectionCheckAddDataCalculatorLogger : ILoggerFacade
    {
         private readonly ILog m_logger;

        public XEP_SectionCheckAddDataCalculatorLogger()
        {
            m_logger = LogManager.GetLogger(typeof(XEP_SectionCheckAddDataCalculatorLogger));
            // The path is relative, so it is resolved against the process's current working
            // directory, not the assembly's folder.
            XmlConfigurator.Configure(new FileInfo("AddDataCalculator\\Setting\\XEP_SectionCheckAddDataCalculatorLoggerConfig.xml"));
        }

        public void Log(string message, Category category, Priority priority)
        {
            // Exception maps to log4net Error; a category outside these four cases writes nothing.
            switch (category)
            {
                case Category.Debug:
                    {
                        m_logger.Debug(message);
                        break;
                    }
                case Category.Warn:
                    {
                        m_logger.Warn(message);
                        break;
                    }
                case Category.Exception:
                    {
                        m_logger.Error(message);
                        break;
                    }
                case Category.Info:
                    {
                        m_logger.Info(message);
                        break;
                    }
            }
        }
    }
}
