using System.Collections.Generic;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// Nests the parsed lines by their indentation: a line belongs to the nearest line above it
    /// with a lower level. A document with one top-level line has that line as its root; any
    /// other document gets a fake root named "Root" holding all top-level lines.
    /// </summary>
    internal class XEP_EmdDom : IXEP_EmdDom
    {
        public IXEP_EmdLine Root { get; private set; }

        public void CreateDom(List<IXEP_EmdLine> linesEmd)
        {
            IXEP_EmdLine fakeRoot = XEP_EmdFactory.CreateEmdLine();
            fakeRoot.CreateFakeRoot();

            var parents = new Stack<IXEP_EmdLine>();
            parents.Push(fakeRoot);
            foreach (IXEP_EmdLine line in linesEmd)
            {
                if (line.IntendationLevel < 0)
                {
                    continue;
                }
                while (parents.Peek() != fakeRoot && parents.Peek().IntendationLevel >= line.IntendationLevel)
                {
                    parents.Pop();
                }
                parents.Peek().Lines.Add(line);
                parents.Push(line);
            }

            Root = fakeRoot.Lines.Count == 1 ? fakeRoot.Lines[0] : fakeRoot;
        }
    }
}
