/*
 * Reads the XmlSettingPath parameter from the parsed command line and uses the same value as
 * AppXmlSettingPath, the path the bootstrapper reads the input XML from.
 */
using NorsaRio.Abstract.AppStart;
using NorsaRio.Concrete.CmdLineUtils;
using NorsaRio.Enums;


namespace XEP_AddDataCalculator.Concrete.AppStart
{
	public class XEP_StartupArgsData : IXEP_StartupArgsData
	{
		public XEP_StartupArgsData(OBVOLOR_CmdLineParser arg)
		{
			XmlSettingPath = arg[XEP_eProcessExchangeItems.XmlSettingPath.ToString()];
			AppXmlSettingPath = XmlSettingPath;
		}

		public string XmlSettingPath { get; set; }

		public string AppXmlSettingPath { get; set; }
	}
}
