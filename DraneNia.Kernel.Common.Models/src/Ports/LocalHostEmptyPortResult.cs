/*
 * Report of a free-port search. Tested cannot be replaced, but it starts as an empty list that
 * entries can be added to.
 */
using System.Collections.Generic;

namespace DraneNia.Kernel.Common.Models.Ports
{
    public class LocalHostEmptyPortResult
    {
        public int StartPort { get; set; }

        public int FinalPort { get; set; }

        public bool IsFinalPortConnectAble { get; set; }

        public int MaximumAttemps { get; set; }

        public IList<int> Tested { get; } = new List<int>();
    }
}
