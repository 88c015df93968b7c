/*
 * Tree node holding an index, its parent branch and child branches.
 */
using System.Collections.Generic;

namespace SolverM
{
    public class Branch
    {
        public int pro_ix;
        public Branch parent;
        public List<Branch> sub_branch = new List<Branch>();
    }
}
