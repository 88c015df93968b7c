/*
 * Collects the discontinuities given in the solver input. Each entry is built by
 * VelkaData.FillDiscontinuity from the input element and its position in the input array. Every
 * entry is kept twice: in a list in input order, and in a dictionary keyed by its id for lookup.
 */
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable()]
        public class Discontinuities
        {
            public List<Discontinuity> discontinuity { get; private set; } = [];
            public Dictionary<int, Discontinuity> table { get; private set; } = [];
            public Discontinuities()
            { }
            public Discontinuities(ref solver_input SI, ref VelkaData VD)
            {
                // A missing discontinuities block or an empty array leaves both collections empty,
                // and every later lookup by id then throws.
                if (SI.discontinuities != null && SI.discontinuities.discontinuity.Length > 0)
                {
                    for (int i = 0; i < SI.discontinuities.discontinuity.Length; i++)
                    {
                        Discontinuity temp = VelkaData.FillDiscontinuity(SI.discontinuities.discontinuity[i], ref VD, i);
                        discontinuity.Add(temp);
                        // Dictionary.Add throws on a repeated id, so the ids produced from the
                        // input must be unique.
                        table.Add(temp.id, temp);
                    }
                }
            }
            public Discontinuity GetDiscontinuityById(int id)
            {
                Discontinuity _s = null;
                // An unknown id raises an exception that names the id instead of returning null.
                if (table.TryGetValue(id, out _s) == false)
                {
                    throw new Exception("Unable to find Discontinuity ID: \"" + id.ToString() + "\".");
                }
                return _s;
            }
        }

        [Serializable()]
        public partial class Discontinuity
        {
            public int id { get; private set; }
            public int ix { get; private set; }
            public double lenght_of_elements { get; private set; }
            public Nodes nodes { get; private set; }
            public Lines lines { get; private set; }
            public Surfaces surfaces { get; private set; }

            public e_type typ;
        }
    }
}
