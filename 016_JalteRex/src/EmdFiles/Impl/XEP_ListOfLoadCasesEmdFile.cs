/*
 * Loads an LC emd document into a list of load-case data objects, one per LC element, which
 * GetLoadCases then exposes.
 */
using System.Collections.Generic;
using System.IO;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Emd file loader for the list of load cases.
    /// </summary>
    internal class XEP_ListOfLoadCasesEmdFile : XEP_BaseEmdFile, IXEP_ListOfLoadCasesEmdFile
    {
        private readonly List<IXEP_EmdListOfLoadCasesData> m_dataList;

        public XEP_ListOfLoadCasesEmdFile() : base("LC")
        {
            m_dataList = new List<IXEP_EmdListOfLoadCasesData>();
        }

        /// <summary>
        /// Returns the live list, so it is empty before the first Load and its contents change on
        /// each later Load.
        /// </summary>
        public IEnumerable<IXEP_EmdListOfLoadCasesData> GetLoadCases()
        {
            return m_dataList;
        }

        public override void Load(Stream stream)
        {
            base.Load(stream);
            // Cleared only after base.Load returns, so if reading the stream throws, the previous
            // load cases remain.
            m_dataList.Clear();

            if (DocumentRoot != null)
            {
                var elems = GetElements(DocumentRoot, "LC");
                // A root that is itself the only LC element becomes the single entry.
                if (DocumentRoot.Name == "LC" && elems.Count == 0)
                {
                    elems.Add(DocumentRoot);
                }

                foreach (var item in elems)
                {
                    var data = new XEP_EmdListOfLoadCasesData();
                    data.CreateFromEmdElement(item);
                    m_dataList.Add(data);
                }
            }
        }
    }
}
