using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Material
        {
            /// <summary>The material's characteristic parameters (see the instance form) for an element; the element's state does not change them.</summary>
            public static bool TryGetMaterialParametres(Material material, int element_id, ref ElementsSpecialChar ESC, Dictionary<int, (double temperature, bool water_present)> temperatures,
                out double E, out double Mi, out double G, out double[] alfaT, out double T, out StructureModification.SurfaceModification surfaceModification)
                => material.TryGetMaterialParametres(out E, out Mi, out G, out alfaT, out T, out surfaceModification);

            /// <summary>Makes the material linear elastic.</summary>
            internal void DeactivateNonlinearity() => linear_type = e_linear_type.Linear;
        }

        public partial class Materials
        {
            /// <summary>
            /// The material whose moduli are scaled by the creep factor 1/(1+φ) and by the aging ratio E(t)/E, made
            /// once per material and factor; the same id when neither changes it.
            /// </summary>
            public int ModifyMaterialCreep(double? creep, int matId, double? e_modif)
            {
                double factor = (creep ?? 1d) * (e_modif ?? 1d);
                if (factor == 1d) return matId;
                var key = (matId, (float?)creep, (float?)e_modif);
                if (mod_creep_created_mats.TryGetValue(key, out int created)) return created;
                Material org = GetMaterialById(matId);
                Material copy = DeepClone(org, false);
                copy.SetIdIx(org.id_org ?? org.id, materialIds.Keys.Max() + 1, material.Count);
                copy.Modify(new StructureModification.MaterialModification.MaterialModificationFactor(null, factor,
                    creep.HasValue ? StructureModification.MaterialModification.MaterialModificationFactor.GetCreepDiagramDefault()
                                   : StructureModification.MaterialModification.MaterialModificationFactor.GetAgingDiagramDefault()));
                AddMaterial(copy);
                mod_creep_created_mats.Add(key, copy.id);
                return copy.id;
            }

            /// <summary>
            /// The material of a surface (or of its layer) after the surface modifications: concrete aged to the age
            /// the last modification gives for the layer (its own, or that of all layers, -1) takes the modulus of
            /// that age. A deactivated layer and other materials stay as they are.
            /// </summary>
            public Material ModifyMaterial(List<StructureModification.SurfaceModification> m, Material mat, int layer = -1, bool deactivated = false)
            {
                if (m == null || mat == null || deactivated || !mat.concrete.HasValue || mat is not Material_isotropic_base iso) return mat;
                long? age = null;
                foreach (var mod in m)
                {
                    var perLayer = mod.aging_layers_dll?.LastOrDefault(x => x.layer_ix == layer || x.layer_ix == -1);
                    if (perLayer.HasValue && perLayer.Value != default) age = perLayer.Value.aging_dll;
                    else if (mod.aging_dll.HasValue) age = mod.aging_dll;
                }
                if (!age.HasValue || iso.E == 0) return mat;
                var c = mat.concrete.Value;
                double Et = FortranFunctions.DCERheology_CalculateEcm_t(iso.E, (int)c.cic, c.fcm28, age.Value, c.age, c.beton);
                return GetMaterialById(ModifyMaterialCreep(null, mat.id, Et / iso.E));
            }

            /// <summary>
            /// Whether the material takes tension stiffening on members (1D, the plastic models of fibre sections)
            /// and on surfaces and solids (2D, also the damage models).
            /// </summary>
            private static void IsTensionStiffening(Material m, out bool is1d, out bool is2d)
            {
                is1d = m is Material_isotropic_plastic p && p.tension_stiffening != null;
                is2d = is1d
                    || (m is Material_isotropic_damage_faria f && f.tension_stiffening != null)
                    || (m is Material_isotropic_anisotropic_damage_concrete c && c.tension_stiffening != null);
            }

            /// <summary>Makes the materials the deactivation names (all of them when it says so) linear elastic.</summary>
            public void ModifyMaterials(StructureModification.DeactivationNonlinearities nL)
            {
                var (all, ids) = nL.material_nonlinearity_models;
                foreach (var mat in material)
                {
                    if (!all && (ids == null || !ids.Contains(mat.id))) continue;
                    mat.DeactivateNonlinearity();
                    if (!mat.IsMaterialForFempnlin()) material_FemPnLin.Remove(mat.id);
                }
            }
        }
    }
}
