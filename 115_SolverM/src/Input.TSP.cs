using System;

namespace SolverM;

public partial class Input
{
    public partial class TSP
    {
        /// <summary>Number of nodes of the current table.</summary>
        int size;
        /// <summary>The iteration and the ant at work.</summary>
        int i;
        int ant;
        /// <summary>The strongest pheromone after the last deposit, by which all are divided.</summary>
        double pheromon_max;

        /// <summary>
        /// The chance of each remaining node (in the order given) to be the next from source: its pheromone to the
        /// power pher_exp times its inverse scaled cost to the power inv_dist_exp, normalised to a sum of one.
        /// </summary>
        private double[] CalcProbabilistic(int source, int[] order, bool sym)
        {
            double[] w = new double[order.Length];
            double sum = 0;
            for (int k = 0; k < order.Length; k++)
            {
                double cost = GetValueMem(source, order[k], sym);
                double attractiveness = cost > 0 ? Math.Pow(1 / cost, inv_dist_exp) : 1e12;
                w[k] = Math.Pow(GetValuePher(source, order[k], sym), pher_exp) * attractiveness;
                sum += w[k];
            }
            for (int k = 0; k < w.Length; k++)
                w[k] = sum > 0 ? w[k] / sum : 1.0 / w.Length;
            return w;
        }

        /// <summary>Picks an index with the chance its weight gives (weights summing to one).</summary>
        private static int RouletteWheel(double[] weights, Random rand)
        {
            double r = rand.NextDouble(), cumulative = 0;
            for (int k = 0; k < weights.Length; k++)
            {
                cumulative += weights[k];
                if (r < cumulative) return k;
            }
            return weights.Length - 1;
        }
    }
}
