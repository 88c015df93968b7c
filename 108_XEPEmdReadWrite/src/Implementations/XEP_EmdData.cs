/*
 * Carries the result of one member load: the data cache and the member and section identifiers,
 * which the read service sets after a successful load.
 */
using CalcExe;
using System.Collections.Generic;
using System.Windows.Forms;
using XEP_SectionCheckInterfaces.Sdf;
using ControlsLibrary;
using XEP_Prism.Interfaces;

namespace XEP_EmdReadWrite.Implementations
{
    class XEP_EmdData: IXEP_EmdData
    {
        public XEP_EmdData()
        {
            // These stay as placeholders until a load succeeds; CombiIDs stays null.
            SectionID = -1;
            MemberID = string.Empty;
        }
        public TDataCache DataCache { get; set; }
        public int SectionID { get; set; }
        public string MemberID { get; set; }
        public List<int> CombiIDs { get; set; }
    }
}
