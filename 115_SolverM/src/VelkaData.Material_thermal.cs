/*
 * Collects references to other materials, each paired with a temperature, into a list kept in
 * ascending temperature order. The material cannot be modified.
 */
using System;
using System.Collections.Generic;
using static SolverMi.XML;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_thermal : Material
        {
            public List<(int mat_ix, double temperature)> materials_temp { get; private set; }= new();

            public Material_thermal() : base() { }
            public Material_thermal(material_thermal m, int i) : base(m, i, e_linear_type.Linear)
            {
                foreach(thermal_material_reference c in m.material)
                    materials_temp.Add((ConvertUint(c.@ref), c.temperature));

                // OrderBy is stable, so two references at the same temperature keep their order
                // from the record.
                materials_temp = materials_temp.OrderBy((x) => x.temperature).ToList();
            }

            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                // Any modification attempt throws.
                throw new Exception("Thermal_material cannot be modified.");
            }
        }
    }
}
