/*
 * Per-analysis state: predecessor index defaulting to -1, sub-analysis indices, own index,
 * progress flags.
 */
using System.Collections.Generic;

namespace SolverM
{
	public class Analysis
	{
		public int pre_ix = -1;
		public List<int> sub_ix = new List<int>();
		public uint ix;

		public bool in_process;
		public bool calculated;
	}
}
