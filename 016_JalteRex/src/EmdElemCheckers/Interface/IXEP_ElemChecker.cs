/*
 * Configured through write-only setters and a params list of essential attribute names, then
 * applied to one element at a time by CheckElem.
 */
using System.Collections.Generic;
using JalteRex.General.Interface;

namespace JalteRex.EmdElemCheckers.Interface
{
    public interface IXEP_ElemChecker
    {
        void AddAttNameEssential(params string[] attNames);
        string FileName { set; }
        string Name { set; }
        List<string> Names { set; }

        void CheckElem(IXEP_EmdElement elem);
    }
}
