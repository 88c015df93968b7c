using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Supports
        {
            /// <summary>
            /// Adds one nodal support over the given nodes that fixes the listed rotations rigidly.
            /// Its id is the next one after maxIdOfSupports (which is advanced), its index the
            /// current number of nodal supports; the rotation is shared with the support it was
            /// derived from, if any.
            /// </summary>
            void CreateAndAssignFixedRotSupports(List<(int, int)> nodes, Rotation rotation, List<direction> directions, ref int maxIdOfSupports)
            {
                if (nodes == null || nodes.Count == 0 || directions == null || directions.Count == 0) return;
                var springs = directions.Select(d => (Spring_base)new Spring_linear(d, null, true)).ToList();
                maxIdOfSupports++;
                var support = new NodalSupport(maxIdOfSupports, nodal_support.Count, nodes.ToList(), rotation, springs);
                nodal_support.Add(support.id, support);
            }

            /// <summary>
            /// Index of the value closest to the target (the first one on a tie); -1 for an empty
            /// or null list.
            /// </summary>
            static int FindClosestIndex(List<double> values, double target)
            {
                int best = -1;
                double bestDistance = double.MaxValue;
                for (int i = 0; i < (values?.Count ?? 0); i++)
                {
                    double d = Math.Abs(values[i] - target);
                    if (d < bestDistance)
                    {
                        bestDistance = d;
                        best = i;
                    }
                }
                return best;
            }
        }
    }
}
