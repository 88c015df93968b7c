/*
 * Internal contract whose CreateDom takes a list of parsed EMD lines and whose Root returns an
 * IXEP_EmdLine.
 */
using System.Collections.Generic;

namespace JalteRex.General.Interface
{
    interface IXEP_EmdDom
    {
        IXEP_EmdLine Root { get; }
        void CreateDom(List<IXEP_EmdLine> linesEmd);
    }
}
