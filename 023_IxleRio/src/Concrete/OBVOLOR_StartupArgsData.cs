/*
 * Takes the two setting paths from the parsed command line and picks the one the application
 * reads.
 */
using NorsaRio.Abstract.AppStart;
using NorsaRio.Concrete.CmdLineUtils;

namespace IxleRio.Concrete
{
    public class OBVOLOR_StartupArgsData : IXEP_StartupArgsData
    {
        public OBVOLOR_StartupArgsData(OBVOLOR_CmdLineParser arg)
        {
            XmlSettingPath = arg["XmlSettingPath"];
            XmlSettingPathPrestart = arg["XmlSettingPathStart"];
            // The pre-start path wins whenever the parser yields a non-null value for it.
            AppXmlSettingPath = XmlSettingPathPrestart ?? XmlSettingPath;
        }

        public string AppXmlSettingPath { get; set; }

        public string XmlSettingPath { get; private set; }

        public string XmlSettingPathPrestart { get; private set; }//for prestart
    }
}
