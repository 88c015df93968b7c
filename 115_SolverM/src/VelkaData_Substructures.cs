using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Lists left unset stay empty, never null, when retained or condensed is missing.
        /// </summary>
        [System.Serializable]
        public class Substructure
        {
            #region Properties
            public int id { get; private set; }

            public System.Collections.Generic.List<int> c_member { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> c_surface { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> c_solid { get; private set; } = new System.Collections.Generic.List<int>();

            public System.Collections.Generic.List<int> r_member { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> r_surface { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> r_solid { get; private set; } = new System.Collections.Generic.List<int>();
            #endregion

            public Substructure(substructure_generation s)
            {
                // The unsigned id is converted and then cast to int.
                this.id = (int)VelkaData.ConvertUint(s.id);

                if (s.retained != null)
                {
                    this.r_member = VelkaData.ConvertUintArrayToList(s.retained.members);
                    this.r_surface = VelkaData.ConvertUintArrayToList(s.retained.surfaces);
                    this.r_solid = VelkaData.ConvertUintArrayToList(s.retained.solids);
                }

                if (s.condensed != null)
                {
                    this.c_member = VelkaData.ConvertUintArrayToList(s.condensed.members);
                    this.c_surface = VelkaData.ConvertUintArrayToList(s.condensed.surfaces);
                    this.c_solid = VelkaData.ConvertUintArrayToList(s.condensed.solids);
                }                                                                  
            }
        }

        [System.Serializable]
        public class SubstructureReference
        {
            #region Properties
            public int analysis_ref { get; private set; }
            public System.Collections.Generic.List<int> substructure_ids { get; private set; } = new System.Collections.Generic.List<int>();
            #endregion
            public SubstructureReference(substructure_reference r)
            {
                this.analysis_ref = (int)VelkaData.ConvertUint(r.analysis_ref);

                if (r.substructure_ids != null)
                {
                    this.substructure_ids = VelkaData.ConvertUintArrayToList(r.substructure_ids);
                }
            }
        }

        [System.Serializable]
        public class Substructures
        {

            #region Properties
            /// <summary>
            /// Stays null, not empty, when no generation entries are given, so callers must check
            /// for null.
            /// </summary>
            public System.Collections.Generic.List<Substructure> substructure { get; private set; }
            /// <summary>
            /// Null when no reference is supplied.
            /// </summary>
            public SubstructureReference reference { get; private set; }

            /// <summary>
            /// Not set by the constructor; its default stays 0 until it is assigned.
            /// </summary>
            public int analysis_ref { get; set; }
            #endregion

            public Substructures(substructure_generation[] generation, substructure_reference reference)
            {
                if (generation != null && generation.Length > 0)
                {
                    this.substructure = new System.Collections.Generic.List<Substructure>();

                    foreach (var item in generation)
                    {
                        this.substructure.Add(new Substructure(item));
                    }
                }

                if (reference != null)
                {
                    this.reference = new SubstructureReference(reference);
                }
            }
        }
    }
}
