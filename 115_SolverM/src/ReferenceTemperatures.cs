/*
 * Collects the individual reference temperatures from the structure input into three id-to-value
 * maps, for members, surfaces and solids, alongside a global temperature given by the caller. Each
 * listed id gets the value of its entry. An id may be assigned only once per kind, and a second
 * assignment throws. Modify can later switch off use_temperature_loading.
 */
using System;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class ReferenceTemperatures
        {
            public Dictionary<int, double> members { get; private set; } = new Dictionary<int, double>();
            public Dictionary<int, double> surfaces { get; private set; } = new Dictionary<int, double>();
            public Dictionary<int, double> solids { get; private set; } = new Dictionary<int, double>();
            public double global_temp { get; private set; }
            public bool use_temperature_loading { get; private set; } = true;
            public ReferenceTemperatures(ref solver_input si, double global_temp)
            {
                this.global_temp = global_temp;//We need to store it because of possible cut process, we couldn't use si to get global temperature

                // With no input, no structure or no individual temperatures, all three maps stay
                // empty.
                if (si != null && si.structure != null && si.structure.individual_reference_temperatures != null)
                {
                    var individual_reference_temperatures = si.structure.individual_reference_temperatures;
                    for (int i_ref_temp = 0, I_ref_temp = individual_reference_temperatures.Length; i_ref_temp < I_ref_temp; i_ref_temp++)
                    {
                        double value = individual_reference_temperatures[i_ref_temp].value;
                        // Duplicate checks are per map, so the same id may appear once as a
                        // member, once as a surface and once as a solid.
                        foreach (int member in ConvertUintArrayToList(individual_reference_temperatures[i_ref_temp].members, false))
                        {
                            if (members.ContainsKey(member))
                                throw new Exception("Member id=" + member.ToString() + " temperature is set multiple times!");
                            members.Add(member, value);
                        }
                        foreach (int surface in ConvertUintArrayToList(individual_reference_temperatures[i_ref_temp].surfaces, false))
                        {
                            if (surfaces.ContainsKey(surface))
                                throw new Exception("Surface id=" + surface.ToString() + " temperature is set multiple times!");
                            surfaces.Add(surface, value);
                        }
                        foreach (int solid in ConvertUintArrayToList(individual_reference_temperatures[i_ref_temp].solids, false))
                        {
                            if (solids.ContainsKey(solid))
                                throw new Exception("Solid id=" + solid.ToString() + " temperature is set multiple times!");
                            solids.Add(solid, value);
                        }
                    }
                }
            }

            public void Modify(StructureModification.DeactivationNonlinearities mod)
            {
                // A null modification leaves the flag as it is. In this class the flag is only
                // ever set to false, never back to true.
                if (mod != null && mod.temperature_dependencies)
                {
                    use_temperature_loading = false;
                }
            }
        }
    }
}
