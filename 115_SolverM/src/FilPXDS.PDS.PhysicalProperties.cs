using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class Elements_1D
        {
            public partial class Stiffness
            {
                /// <summary>
                /// Adds one surface zone of a section geometry to the stiffness's physical
                /// properties and registers its (material, viscosity) pair in the binary material
                /// table. A zone that is time dependent (viscosity or shrinkage) and has a curing
                /// time records (zone, surface, material, curing time, viscosity, shrinkage) in
                /// reinforcements_change: members whose zones age differently then get their own
                /// copy of the section. The area and drying perimeter of the zone are passed for
                /// the notional size and are not stored.
                /// </summary>
                void AddSurfacePhysicalProperties(int zone_id, int elem_first_id, int entity, int surface_id, VelkaData.Sections.PhysicalProperties physical_property,
                    ref Dictionary<(int, int?), int> list_material_viscosity_id, long? time, double? area, double? perimeter_drying,
                    ref List<(int, int, int, int, int?, int?)> reinforcements_change)
                {
                    if (physical_property == null) return;
                    physical_properties.Add((zone_id, entity, surface_id, physical_property));

                    int material_id = physical_property.GetMaterialId();
                    int? viscosity_id = physical_property.GetViscosityId();
                    if (list_material_viscosity_id != null)
                        FilePNL_INB.Materials.TakeOrAddMaterialId(material_id, viscosity_id, true, ref list_material_viscosity_id);

                    int? shrinkage_id = physical_property.GetShrinkageIdAlways();
                    if (time.HasValue && (viscosity_id.HasValue || shrinkage_id.HasValue))
                    {
                        reinforcements_change ??= new List<(int, int, int, int, int?, int?)>();
                        reinforcements_change.Add((zone_id, surface_id, material_id, checked((int)time.Value), viscosity_id, shrinkage_id));
                    }
                }

                /// <summary>
                /// True for a zone entry (point, line or surface of the section geometry) that
                /// carries time-dependent properties of its own: viscosity, shrinkage or relaxation.
                /// </summary>
                static bool HasSpecificPhysicalProperties((int zone_id, int entity, int entity_id, VelkaData.Sections.PhysicalProperties properties) item)
                    => item.entity != (int)VelkaData.PhysicalPropertiesEntity.B
                       && item.properties != null
                       && (item.properties.GetViscosityId().HasValue
                           || item.properties.GetShrinkageIdAlways().HasValue
                           || item.properties.GetRelaxationId().HasValue);
            }
        }
    }
}
