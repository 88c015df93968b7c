/*
 * Maps the first command line argument, if any is given, to the XmlSettingPath parameter; any
 * further arguments are ignored.
 */
using NorsaRio.Concrete.CmdLineUtils;
using NorsaRio.Enums;


namespace XEP_AddDataCalculator.Concrete.AppStart
{
	public class XEP_SCCmdLineParser : OBVOLOR_CmdLineParser
	{
		public XEP_SCCmdLineParser(string[] args)
		{	
			if(args.Length != 0)
			{
				m_parameters.Add(XEP_eProcessExchangeItems.XmlSettingPath.ToString(), args[0]);
			}
		}
	}
}
