/*
 * Internal line contract. It parses a line together with its index, builds an element, reverses
 * its child lines, and reports its index and indentation level.
 */
using System.Collections.Generic;

namespace JalteRex.General.Interface
{
    interface IXEP_EmdLine
    {
        void CreateFakeRoot();
        void Parse(string line, int lineIndex);
        IXEP_EmdElement CreateEmdElement();
        void ReverseLines();
        List<IXEP_EmdLine> Lines { get; }
        int LineIndex { get; }
        int IntendationLevel { get; }
    }
}
