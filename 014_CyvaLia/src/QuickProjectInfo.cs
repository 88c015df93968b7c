/*
 * Immutable pair of project name and version read by EtabsParser.readQuickInfo and passed to
 * ImportDlg for display.
 */
using System;

namespace CyvaLia
{
    class QuickProjectInfo
    {
        public QuickProjectInfo(String _prjName, String _etabsVer)
        {
            m_projectName = _prjName ;
            m_etabsVersion = _etabsVer;
        }

        public String projectName
        {
            get { return m_projectName; }
        }
        public String etabsVersion
        {
            get { return m_etabsVersion; }
        }

        readonly private String m_projectName;
        readonly private String m_etabsVersion;
    }
}
