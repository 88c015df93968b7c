/*
 * Finds an ordering of nodes that forms a short closed tour, given pairwise costs as a flat list.
 * Symmetric costs are the upper triangle with diagonal, row by row (n(n+1)/2 entries); otherwise
 * they are a full n×n row-major matrix. Try_TSP_ACO runs ant colony optimization, keeping
 * normalized costs, pheromone levels and the node count in instance fields that GetIndex-based
 * helpers read. The recursive TSP_ACO builds one ant's tour from these fields. The three
 * Try_TSP_Dyn variants search every ordering recursively from node 0. The nested EXMfile and
 * FUNXfile classes only hold named header positions.
 */
using Serilog.Core;
using SolverMc;
using static SolverM.DebugShape;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM;

public partial class Input
{
    public partial class TSP
    {
        /// <summary>
        /// Costs read by the ACO and Dyn3 walks through GetValueMem. Try_TSP_ACO fills it with a
        /// scaled copy of the input, and Try_TSP_Dyn3 fills it with an unscaled copy.
        /// </summary>
        List<double> memL = new List<double>();
        /// <summary>
        /// Pheromone level per stored cost entry, indexed the same way as memL; it is reset to 1 at
        /// the start of each ACO run.
        /// </summary>
        List<double> pheromonL = new List<double>();
        /// <summary>
        /// Each iteration multiplies every off-diagonal pheromone entry by 1 - 0.15 = 0.85 before
        /// new deposits are added.
        /// </summary>
        double evap_rate = 0.15;
        double pher_exp = 1;
        double inv_dist_exp = 1;

        /// <summary>
        /// Searches a short tour through all nodes with ant colony optimization
        /// </summary>
        /// <returns>true if a complete tour was found, false if not</returns>
        public bool Try_TSP_ACO(MinorTask.TaskInfo taskInfo, List<(double x, double y)> coordinates, List<double> cost, out List<int> indexes, bool sym, int? iterations = null, bool noReturn = false, bool progress = false)
        {
            // The logged count is the length of the flat cost list, not the number of nodes.
            taskInfo.logger?.ForEach(lg => lg.Information($"Runs Try_TSP_ACO on {cost.Count} nodes."));

            bool debug = false;
            bool suc = false;

            indexes = null;
            double radius = 1;
            // With null input or at most 2 cost entries, nothing runs, and the method returns
            // false with indexes left null.
            if (cost != null && cost.Count > 2)
            {
                List<DebugShape> t_add = null;

                int size = cost.Count;
                // The node count comes from x² + x - 2·count = 0, i.e. n(n+1)/2 = count; e.g. 6
                // entries give roots 2 and -3, so sym takes 2... the larger root, giving n = 2 for
                // 3 entries or n = 3 for 6. Unsymmetric input uses the square root, e.g. 9 entries
                // give 3.
                if (Functions.TryFindQuadraticRoot(1, 1, -2 * Convert.ToDouble(size), out var xxx))
                {
                    int si;
                    if (sym)
                        si = Math.Max(Convert.ToInt32(xxx.x1), Convert.ToInt32(xxx.x2));
                    else
                        si = Convert.ToInt32(Math.Sqrt(Convert.ToDouble(size)));

                    // The node count must be stored before any GetValueMem, GetValuePher or
                    // AddValuePher call, because those index through this field.
                    this.size = si;
                    if (debug)
                    {
                        t_add = new List<DebugShape>();

                        radius = Math.Max(coordinates.Max(x => x.x) - coordinates.Min(x => x.x), coordinates.Max(x => x.y) - coordinates.Min(x => x.y));
                        radius /= 100;
                        for (int k = 0; k < si; k++)
                            t_add.Add(CreateEllipse(radius * 2, radius * 2, coordinates[k].x, coordinates[k].y, (0, 255, 0)));

                        taskInfo.actions.EnqueueMy(new NewCommunication.AddDrawToDebug("nodes", t_add, radius * 100));
                    }

                    // Despite its name, this ends up holding the largest off-diagonal cost, found
                    // over row < col pairs only.
                    double minCost = double.MinValue;
                    memL = cost.ToList();

                    pheromonL = cost.ToList();

                    // Every stored entry starts with the same pheromone level, so the first ants
                    // are guided by cost alone.
                    for (int pi = 0; pi < pheromonL.Count; pi++)
                        pheromonL[pi] = 1;

                    for (int row = 0; row < si; row++)
                    {
                        for (int col = row + 1; col < si; col++)
                        {
                            var rr = Math.Min(row, col);
                            var cc = Math.Max(row, col);
                            double v = GetValue(cost, si, rr, cc, sym);
                            if (minCost < v)
                            {
                                minCost = v;
                            }
                        }
                    }

                    // When the largest cost exceeds 1, all costs are divided by it so they lie at
                    // or below 1. E.g. a max of 50 turns a cost of 10 into 0.2. Smaller costs stay
                    // unscaled, and tour lengths below are measured in these scaled units.
                    if (minCost > 1)
                    {
                        for (int k = 0; k < pheromonL.Count; k++)
                        {
                            memL[k] /= minCost;
                        }
                    }

                    // Without an explicit count, the run does 5 iterations per node, capped at
                    // 200; e.g. 20 nodes give 100 and 60 nodes give 200.
                    int its;
                    if (iterations.HasValue)
                        its = iterations.Value;
                    else
                        its = Math.Min((int)(si * 5), 200);
                    int s_ants = 200;
                    int workLimitCount = 0;
                    double bestLL = double.MaxValue;
                    double bestL = double.MaxValue;
                    int[] best = new int[si + 1];
                    // Seeding with the node count makes runs on the same number of nodes repeat
                    // the same random choices.
                    var rand = new Random(si);
                    int number_of_ants;

                    { //number_of_ants
                        // The ant count shrinks as the node count grows: below 1000 nodes it is
                        // ceil(50 - 0.042·n), e.g. 100 nodes give 46. From 1000 to 10000 nodes it
                        // is ceil(7 - 0.0005·n), e.g. 2000 give 6. Above 10000 it is 2.
                        if (si <= 10000)
                        {
                            if (si < 1000)
                            {
                                if (si > s_ants)
                                {
                                    s_ants = Math.Max(40000 / si, 100);
                                }

                                number_of_ants = Convert.ToInt32(Math.Ceiling(-0.042 * si + 50));
                            }
                            else
                            {
                                number_of_ants = Convert.ToInt32(Math.Ceiling(-0.0005 * si + 7));
                            }
                        }
                        else
                        {
                            number_of_ants = 2;
                        }
                    }

                    // Holds each ant's tour and length for the current iteration only; every entry
                    // is overwritten before the deposit step reads it.
                    var best_paths = new List<(double len, int[] path)>(number_of_ants);

                    for (int k = 0; k < number_of_ants; k++)
                    {
                        best_paths.Add((0, null));
                    }

                    for (int i = 0; i < its; i++)
                    {
                        // A progress message goes out whenever 100·i is a multiple of the
                        // iteration count; e.g. with 200 iterations that is every even i,
                        // reporting i/2 percent.
                        if (progress)
                            if ((100 * i) % its == 0)
                                taskInfo.actions.EnqueueMy(new NewCommunication.Message(new SolverTaskProgress() { value = (100 * i) / its, guid = taskInfo.guid, task = taskInfo.tasksIds.First() }));
                        this.i = i;
                        for (int k = 0; k < number_of_ants; k++)
                        {
                            ant = k;
                            var ind = new int[si + 1];

                            // The nodes not yet visited are every node except the start.
                            var toUse = new HashSet<int>(si);

                            int ss = rand.Next(0, si - 1);
                            // The very first ant always starts at node 0.
                            if (i == 0 && k == 0)
                                ss = 0;
                            ind[0] = ss;

                            int ix = 0;
                            for (int k2 = 0; k2 < si; k2++)
                            {
                                if (k2 != ss)
                                {
                                    toUse.Add(k2);
                                    ix++;
                                }
                            }

                            // Fills ind[1..si-1] with the visit order and ind[si] with the start
                            // node again, and returns the closed tour length in scaled costs.
                            double l = TSP_ACO(ss, 1, si, ind, toUse, sym, rand);
                            if (l < bestL)
                            {
                                bestL = l;
                                ix = 0;
                                for (; ix < si + 1; ix++)
                                {
                                    best[ix] = ind[ix];
                                }
                            }
                            best_paths[k] = (l, ind.ToArray());
                        }

                        // Evaporation runs before deposits, so this iteration's tours are not
                        // weakened. The symmetric loop starts at row + 1, so diagonal entries are
                        // left out.
                        if (evap_rate < 1)
                        {
                            for (int row = 0; row < si; row++)
                            {
                                for (int col = sym ? row + 1 : 0; col < si; col++)
                                {
                                    pheromonL[GetIndex(si, row, col, sym)] *= 1 - evap_rate;
                                }
                            }
                        }

                        // Each ant adds 1/length to every edge of its tour, including the closing
                        // edge path[si-1]→path[si]; e.g. a tour of length 4 adds 0.25 per edge, so
                        // shorter tours reinforce more.
                        for (int k = 0; k < number_of_ants; k++)
                        {
                            var diff = 1 / best_paths[k].len;
                            for (int j = 0; j < si; j++)
                            {
                                AddValuePher(diff, best_paths[k].path[j], best_paths[k].path[j + 1], sym);
                            }
                        }

                        var t_add2 = t_add != null ? t_add.ToList() : null;
                        for (int k = 0; k < si; k++)
                        {
                            int c1 = best[k];
                            int c2 = best[k + 1];
                            if (debug)
                                t_add2.Add(CreateLine((coordinates[c1].x, coordinates[c1].y), (coordinates[c2].x, coordinates[c2].y), radius, 0.5, (250, 0, 0)));
                        }

                        // Rescales pheromone so the largest off-diagonal value becomes 1, which
                        // keeps the levels from growing without bound across iterations.
                        pheromon_max = double.MinValue;
                        for (int row = 0; row < si; row++)
                        {
                            for (int col = sym ? row + 1 : 0; col < si; col++)
                            {
                                var val = GetValuePher(row, col, sym);
                                if (val > pheromon_max)
                                {
                                    pheromon_max = val;
                                }
                            }
                        }

                        for (int row = 0; row < si; row++)
                        {
                            for (int col = sym ? row + 1 : 0; col < si; col++)
                            {
                                var id = GetIndex(si, row, col, sym);
                                pheromonL[id] /= pheromon_max;
                            }
                        }

                        if (debug)
                            taskInfo.actions.EnqueueMy(new NewCommunication.AddDrawToDebug("iter " + i, t_add2, radius * 100));

                        // The run counts consecutive iterations whose best length changed by less
                        // than 0.1% relative to the reference length. Any larger change resets
                        // both the reference and the counter.
                        if (i == 0)
                            bestLL = bestL;
                        else
                        {
                            if (Math.Abs(1 - bestL / bestLL) < 0.001)
                                workLimitCount++;
                            else
                            {
                                bestLL = bestL;
                                workLimitCount = 0;
                            }
                        }

                        // Stops after max(ants, 5) stagnant iterations in a row; e.g. with 46
                        // ants, 46 such iterations end the run early.
                        if (workLimitCount == Math.Max(number_of_ants, 5))
                            break;
                    }

                    // The best tour has si + 1 entries, with the start node repeated at the end.
                    indexes = best.ToList();
                    if (indexes.Count > 2)
                        if (indexes[0] == indexes.Last())
                        {
                            int r, c;
                            int ind_ = indexes.FindIndex(x => x == 0);

                            var ind0 = ind_ + 1;
                            r = Math.Min(indexes[ind_], indexes[ind0]);
                            c = Math.Max(indexes[ind_], indexes[ind0]);
                            double V0 = GetValue(cost, si, r, c, sym);

                            // This finds the neighbour of node 0 on the other side. When node 0 is
                            // first, the neighbour is at Count - 2, since the last entry only
                            // repeats the first.
                            ind0 = ind_ == 0 ? (indexes.Count - 2) : ind_ - 1;
                            r = Math.Min(indexes[ind_], indexes[ind0]);
                            c = Math.Max(indexes[ind_], indexes[ind0]);

                            double V1 = GetValue(cost, si, r, c, sym);

                            // These comparisons use the raw input costs. If the edge to the
                            // previous neighbour is cheaper, the tour is reversed so that node 0
                            // leaves along that cheaper edge.
                            if (V1 < V0)
                                indexes.Reverse();
                        }
                    // Drops the repeated closing node, leaving each node once.
                    indexes.RemoveAt(indexes.Count - 1);

                    // Rotates the closed tour so it starts at node 0; e.g. [2, 0, 1] becomes [0,
                    // 1, 2].
                    int startIndex = indexes.FindIndex(x => x == 0);
                    if (startIndex > 0)
                    {
                        var help = indexes.ToList();

                        int j = 0;
                        for (int i = startIndex; i < indexes.Count; i++)
                        {
                            indexes[j] = help[i];
                            j++;
                        }

                        for (int i = 0; i < startIndex; i++)
                        {
                            indexes[j] = help[i];
                            j++;
                        }
                    }

                    // After the rotation the list holds si entries, so both branches check for
                    // si entries here.
                    if (noReturn && indexes.Count == si)
                        suc = indexes.Count == si;
                    else
                        suc = indexes.Count == si;

                    if (progress)
                        taskInfo.actions.EnqueueMy(new NewCommunication.Message(new SolverTaskProgress() { value = 100, guid = taskInfo.guid, task = taskInfo.tasksIds.First() }));
                }
            }
            return suc;
        }

        /// <summary>
        /// Recursively extends one ant's tour, one frame per node, so recursion depth equals the
        /// node count. It removes each chosen node from toUse and writes it into used[ix]. The
        /// return value is the summed scaled cost of all remaining edges, including the edge back
        /// to the start.
        /// </summary>
        private double TSP_ACO(int source, int ix, int size, int[] used, HashSet<int> toUse, bool sym, Random rand)
        {
            double sum = 0;
            if (ix < size)
            {
                // The candidate set is copied into a fixed array so the index chosen by
                // RouletteWheel maps back to the same node whose probability it came from.
                var order = toUse.ToArray();

                double[] toUseDist = CalcProbabilistic(source, order, sym);

                int index = RouletteWheel(toUseDist, rand);

                var ind = order[index];

                toUse.Remove(ind);

                used[ix] = ind;

                sum = (GetValueMem(source, ind, sym)) + TSP_ACO(ind, ix + 1, size, used, toUse, sym, rand);
            }
            else
            {
                // With all nodes placed, the tour closes on the start node in used[0], which is
                // also written into the last slot.
                var ind = used.First();
                sum = GetValueMem(source, ind, sym);
                used[ix] = ind;
            }

            return sum;
        }

        /// <summary>
        /// Exact search: every ordering of nodes 1..n-1 after node 0 is tried recursively, i.e.
        /// (n-1)! tours, e.g. 24 for 5 nodes. On success the list has n + 1 entries starting and
        /// ending with 0, or n entries when noReturn is set.
        /// </summary>
        public static bool Try_TSP_Dyn(List<double> cost, out List<int> indexes, bool sym, bool noReturn = false)
        {
            bool suc = false;
            indexes = null;
            if (cost != null && cost.Count > 2)
            {
                {
                    int size = cost.Count;
                    if (Functions.TryFindQuadraticRoot(1, 1, -2 * Convert.ToDouble(size), out var xxx))
                    {
                        int si;
                        if (sym)
                            si = Math.Max(Convert.ToInt32(xxx.x1), Convert.ToInt32(xxx.x2));
                        else
                            si = Convert.ToInt32(Math.Sqrt(Convert.ToDouble(size)));

                        var toUse = new HashSet<int>(si);
                        for (int i = 1; i < si; i++)
                        {
                            toUse.Add(i);
                        }
                        // The tour is fixed to start at node 0, so only the other nodes are
                        // candidates.
                        var indx = new List<int>(si) { 0 };

                        TSP_Dyn(cost, si, 0, toUse, ref indx, sym);

                        indexes = indx;
                        // A complete closed tour has one more entry than the node count; with
                        // noReturn, the closing 0 is removed and success means exactly n entries.
                        if (noReturn && indexes.Count - 1 == si)
                        {
                            indexes.RemoveAt(indexes.Count - 1);
                            suc = indexes.Count == si;
                        }
                        else
                            suc = indexes.Count - 1 == si;
                    }
                }
            }

            return suc;
        }

        /// <summary>
        /// A linked record filled during the Dyn2 and Dyn3 searches: each level stores its chosen
        /// node in node and allocates the next level's record in path.
        /// </summary>
        private class Path
        {
            public int node;
            public Path path;
        }
        /// <summary>
        /// Like Try_TSP_Dyn, but the recursion reads costs through memL and the size field, so both
        /// are set here before the search starts; costs are copied unscaled.
        /// </summary>
        public bool Try_TSP_Dyn3(List<double> cost, out List<int> indexes, bool sym, bool noReturn = false)
        {
            bool suc = false;
            indexes = null;
            if (cost != null && cost.Count > 2)
            {
                {
                    int size = cost.Count;
                    if (Functions.TryFindQuadraticRoot(1, 1, -2 * Convert.ToDouble(size), out var xxx))
                    {
                        int si;
                        if (sym)
                            si = Math.Max(Convert.ToInt32(xxx.x1), Convert.ToInt32(xxx.x2));
                        else
                            si = Convert.ToInt32(Math.Sqrt(Convert.ToDouble(size)));

                        var toUse = new HashSet<int>(si);
                        for (int i = 1; i < si; i++)
                        {
                            toUse.Add(i);
                        }
                        var indx = new int[si + 1];
                        indx[0] = 0;

                        Path p = new Path();
                        p.node = 0;
                        memL = cost.ToList();
                        this.size = si;
                        TSP_Dyn3(0, 1, si, indx, sym, p);

                        indexes = indx.ToList();
                        if (noReturn && indexes.Count - 1 == si)
                        {
                            indexes.RemoveAt(indexes.Count - 1);
                            suc = indexes.Count == si;
                        }
                        else
                            suc = indexes.Count - 1 == si;
                    }
                }
            }

            return suc;
        }

        /// <summary>
        /// Tries each unused node at position ix on a scratch copy of the prefix. It keeps the
        /// cheapest completion and copies that suffix into used, then returns the cheapest
        /// remaining cost from source.
        /// </summary>
        private double TSP_Dyn3(int source, int ix, int size, int[] used, bool sym, Path p)
        {
            double sum = 0;

            double min = double.MaxValue;

            // Only the first ix slots are copied; the rest stay 0 and are later reset to -1.
            // Candidates start at 1 with node 0 as the fixed start, so these fillers never match a
            // candidate in the Any check.
            var newUsed = new int[size + 1];
            for (int i = 0; i < ix; i++)
            {
                newUsed[i] = used[i];
            }

            if (ix < size)
            {
                p.path = new Path();
                int minNode = 0;

                for (int i = 1; i < size; i++)
                {
                    if (newUsed.Any(x => x == i))
                        continue;
                    newUsed[ix] = i;
                    var inQ = GetValueMem(source, i, sym) + TSP_Dyn3(i, ix + 1, size, newUsed, sym, p.path);

                    if (inQ < min)
                    {
                        min = inQ;
                        minNode = i;

                        // The winning candidate's choices for positions ix..size are copied into
                        // the caller's array before the scratch slots are cleared for the next
                        // candidate.
                        for (int j = ix; j < size + 1; j++)
                        {
                            used[j] = newUsed[j];
                            newUsed[j] = -1;
                        }
                    }
                    for (int j = ix; j < size + 1; j++)
                        newUsed[j] = -1;
                }

                sum = min;
                p.node = minNode;
            }
            else
            {
                // With every position filled, the remaining cost is the edge back to node 0.
                sum = GetValueMem(source, 0, sym);
                p.node = 0;
            }

            return sum;
        }
        /// <summary>
        /// Same contract as Try_TSP_Dyn, with a Path record passed along; only the input cost list
        /// and the local size are used, not the instance fields.
        /// </summary>
        public bool Try_TSP_Dyn2(List<double> cost, out List<int> indexes, bool sym, bool noReturn = false)
        {
            bool suc = false;
            indexes = null;
            if (cost != null && cost.Count > 2)
            {
                {
                    int size = cost.Count;
                    if (Functions.TryFindQuadraticRoot(1, 1, -2 * Convert.ToDouble(size), out var xxx))
                    {
                        int si;
                        if (sym)
                            si = Math.Max(Convert.ToInt32(xxx.x1), Convert.ToInt32(xxx.x2));
                        else
                            si = Convert.ToInt32(Math.Sqrt(Convert.ToDouble(size)));

                        var toUse = new HashSet<int>(si);
                        for (int i = 1; i < si; i++)
                        {
                            toUse.Add(i);
                        }
                        var indx = new List<int>(si) { 0 };
                        Path p = new Path();
                        p.node = 0;
                        TSP_Dyn2(cost, si, 0, toUse, ref indx, sym, p);

                        indexes = indx;
                        if (noReturn && indexes.Count - 1 == si)
                        {
                            indexes.RemoveAt(indexes.Count - 1);
                            suc = indexes.Count == si;
                        }
                        else
                            suc = indexes.Count - 1 == si;
                    }
                }
            }

            return suc;
        }
        /// <summary>
        /// Each branch gets its own copies of the visited list and candidate set. The cheapest
        /// branch's list replaces used through the ref parameter, and its cost is returned.
        /// </summary>
        private double TSP_Dyn2(List<double> cost, int size, int source, HashSet<int> toUse, ref List<int> used, bool sym, Path p)
        {
            double sum = 0;

            double min = double.MaxValue;
            if (toUse.Count > 0)
            {
                p.path = new Path();
                int minNode = 0;
                // If toUse were empty this would stay the caller's list, but that case takes the
                // else branch instead.
                var min_used = used;
                foreach (int p1 in toUse)
                {
                    List<int> used1 = used.ToList();
                    used1.Add(p1);
                    var toUse2 = new HashSet<int>(toUse);
                    toUse2.Remove(p1);
                    double inQ = GetValue(cost, size, source, p1, sym) + TSP_Dyn2(cost, size, p1, toUse2, ref used1, sym, p.path);

                    if (inQ < min)
                    {
                        min = inQ;
                        minNode = p1;
                        min_used = used1;
                    }
                }

                sum = min;
                used = min_used;
                p.node = minNode;
            }
            else
            {
                sum = GetValue(cost, size, source, 0, sym);
                // The leaf closes the tour by appending the first node, which is 0 from the
                // caller, and adds its return-edge cost.
                used.Add(used.First());
                p.node = 0;
            }

            return sum;
        }

        /// <summary>
        /// Static version of the exhaustive search. Candidates are scanned in index order
        /// 0..size-1, so among equal-cost tours the first one found wins because of the strict
        /// less-than.
        /// </summary>
        private static double TSP_Dyn(List<double> cost, int size, int source, HashSet<int> toUse, ref List<int> used, bool sym)
        {
            double sum = 0;

            double min = double.MaxValue;

            // Copied before branching so the leaf can read the first node even after used is
            // replaced.
            var min_used = used.ToList();
            if (toUse.Count > 0)
            {
                for (int ix = 0; ix < size; ix++)
                    if (toUse.Contains(ix))
                    {
                        List<int> used1 = used.ToList();
                        var toUse2 = toUse.ToHashSet();
                        toUse2.Remove(ix);
                        used1.Add(ix);

                        double inQ = GetValue(cost, size, source, ix, sym) + TSP_Dyn(cost, size, ix, toUse2, ref used1, sym);

                        if (inQ < min)
                        {
                            min = inQ;
                            min_used = used1.ToList();
                        }
                    }

                sum = min;
                used = min_used;
            }
            else
            {
                // The leaf adds the cost back to the tour's first node and appends that node,
                // closing the tour.
                sum = GetValue(cost, size, source, min_used.First(), sym);

                used.Add(min_used.First());
            }

            return sum;
        }

        private void AddValuePher(double value, int row, int col, bool sym)
        {
            pheromonL[GetIndex(size, row, col, sym)] += value;
        }
        private double GetValuePher(int row, int col, bool sym)
        {
            return pheromonL[GetIndex(size, row, col, sym)];
        }

        private double GetValueMem(int row, int col, bool sym)
        {
            return memL[GetIndex(size, row, col, sym)];
        }

        private static double GetValue(List<double> cost, int size, int row, int col, bool sym)
        {
            return cost[GetIndex(size, row, col, sym)];
        }
        /// <summary>
        /// Maps a (row, col) pair to its position in the flat list. Symmetric input swaps the pair
        /// so row ≤ col.
        /// </summary>
        private static int GetIndex(int size, int row, int col, bool sym)
        {
            int ind = 0;
            if (sym)
            {
                int row2, col2;
                if (row <= col)
                {
                    row2 = row;
                    col2 = col;
                }
                else
                {
                    row2 = col;
                    col2 = row;
                }
                // Row r of the triangle starts after r earlier rows of lengths size, size-1, …,
                // i.e. size·r - (r² - r)/2 entries. E.g. size 3: (0,2)→2, (1,2)→3+1=4,
                // (2,2)→6-1+0=5, the last of 6 entries.
                ind = size * row2 - (row2 * row2 - row2) / 2 + (col2 - row2);
            }
            else
                ind = row * size + col;
            // For unsymmetric input the index is row·size + col, e.g. size 3: (1,2) → 5.
            return ind;
        }
    }

    /// <summary>
    /// Named positions in the EXM file header. Positions 5 to 12 have no name here, and value_size
    /// is 4.
    /// </summary>
    public static class EXMfile
    {
        public static class Header
        {
            public const int value_size = 4;
            public const int MX_UZOL_GSS = 0;
            public const int MX_UZOL_LSS = 1;
            public const int MX_PRUT = 2;
            public const int MX_PLOCHA = 3;
            public const int MX_SOLID = 4;

            public const int MX_VERZIA = 13;
            public const int MX_SUBVERZIA = 14;

            public const int MX_DIMMX = 15;
            public const int MX_DIM = 16;
        }
    }

    /// <summary>
    /// Named positions in the FUNX file header. The positions are not contiguous, e.g. 3 and 8 to
    /// 10 have no name, and value_size is 4.
    /// </summary>
    public static class FUNXfile
    {
        public static class Header
        {
            public const int value_size = 4;
            public const int FX_VERZIA = 0;
            public const int FX_SUBVERZIA = 11;

            public const int FX_MODEL = 1;

            public const int FX_NDIM = 2;
            public const int FX_NN = 4;
            public const int FX_NBEAM = 5;
            public const int FX_NELEM = 6;
            public const int FX_NBRIK = 7;

            public const int FX_POC = 20;

            public const int FX_TAB = 22;

            public const int FX_MAXFUN = 23;

            public const int FX_DIMIX = 55;
            public const int FX_DIM = 64;
        }
    }
}
