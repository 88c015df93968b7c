/*
 * Turns the XML load combinations into Loads objects, keeping input order. Each combination's id
 * is mapped to its index so it can be fetched by id. GetLoadCombinationById looks up that index
 * and then reads the list at it.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        class LoadCombinations
        {
            public List<Loads> loadCombination { get; private set; } = new List<Loads>();
            public List<Loads> imperfectionCombination { get; private set; } = new List<Loads>();

            public Dictionary<int, int> loadCombinationIds { get; private set; } = new Dictionary<int, int>();
            public Dictionary<int, int> impCombinationIds { get; private set; } = new Dictionary<int, int>();

            #region Constructors

            public LoadCombinations(ref SolverMi.XML.solver_input SI, ref VelkaData VD)
            {
                // When the input has no loading section or no combinations, both collections stay
                // empty and every lookup by id throws.
                if (SI.loading != null && SI.loading.load_combination != null)
                {
                    int LCNum = SI.loading.load_combination.Length;

                    for (int ix = 0; ix < LCNum; ix++)
                    {
                        Loads load = new Loads(ref SI.loading.load_combination[ix], ref VD, ix, Loads.e_type.GeneralInputTable);
                        loadCombination.Add(load);
                        // Dictionary.Add throws on a repeated id. The stored value is used
                        // directly as a list index, so it must equal the position just added.
                        loadCombinationIds.Add(load.id, load.ix);
                    }
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Turns a missing id into an exception that names the id, instead of returning a
            /// default index.
            /// </summary>
            int IdToIxLoadCombination(int i)
            {
                if (loadCombinationIds.TryGetValue(i, out int value)) return value;
                else throw new Exception("Load Combination ID=\"" + i.ToString() + "\" was not found!");
            }

            public Loads GetLoadCombinationById(int i)
            {
                return loadCombination[IdToIxLoadCombination(i)];
            }

            #endregion
        }
    }
}
