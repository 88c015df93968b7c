/*
 * Reads text line by line, parses each line into an emd line object and hands the whole list to a
 * parser that builds the tree exposed as Root.
 */
using System.Collections.Generic;
using System.IO;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// class for reading StreamReader and creating Emd lines structure (Dom)
    /// </summary>
    internal class XEP_EmdFileReader : IXEP_EmdFileReader
    {
        private IXEP_EmdDom m_domCreator;

        public XEP_EmdFileReader()
        {
            m_domCreator = XEP_EmdFactory.CreateEmdLinesParser();
        }

        public IXEP_EmdLine Root => m_domCreator.Root;

        public void Read(StreamReader reader)
        {
            //reload emddom
            m_domCreator = XEP_EmdFactory.CreateEmdLinesParser();
            List<IXEP_EmdLine> emdLines = new List<IXEP_EmdLine>();

            string lineStr;
            // Line numbers are zero-based, so the first line read is passed as 0.
            int lineNum = 0;

            while ((lineStr = reader.ReadLine()) != null)
            {
                IXEP_EmdLine emdLine = XEP_EmdFactory.CreateEmdLine();

                emdLine.Parse(lineStr, lineNum);

                emdLines.Add(emdLine);

                lineNum++;
            }

            // The tree is built once, after all lines are parsed, so the parser sees the complete
            // list.
            m_domCreator.CreateDom(emdLines);
        }
    }
}
