using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// The common part of every solver material: ids, linearity, the thermal and fluid values of
        /// the input and the conversions of the input's enumerations.
        /// </summary>
        [Serializable]
        public partial class Material
        {
            public enum e_linear_type { Nonlinear = 0, Linear = 1, Materially_nonlinear = 2, Materially_and_geometrically_nonlinear = 3 }
            public enum e_nonlinear_behavior { Elastic, Plastic, Bilinear, Ideal_plastic }
            public enum e_cementClass { S, N, R }
            public enum e_drainage_type { Drained, UndrainedA, UndrainedB, UndrainedC }
            public enum e_mass_yield_criteria { Elastic, MohrCoulomb }
            public enum e_planes_yield_criteria { MohrCoulombSimple, BartonBandis }
            public enum e_material_stiffness_matrix { Tangent = 0, Elastic = 1 }

            public int id { get; private set; }
            /// <summary>The id of the material this one was derived from (modification, temperature), else null.</summary>
            public int? id_org { get; private set; }
            public int ix { get; private set; }
            public e_linear_type linear_type { get; protected set; }
            public bool XFemDiscontinuity { get; internal set; }
            public bool creep { get; protected set; }
            public StructureModification.SurfaceModification modification { get; set; }
            public double? density { get; private set; }
            public double? heat_capacity { get; private set; }
            public double? moisture_capacity { get; private set; }
            public double? diffusion_coefficient { get; private set; }
            public (e_cementClass cic, double fcm28, double age, double E, bool beton)? concrete { get; set; }
            public (double Kxx, double Kyy, double? convection, double alfa1, double alfa2, double ambient)? thermal_conductivity { get; private set; }
            public (double Kxx, double Kyy, double? convection, double alfa1, double alfa2, double ambient)? permeability_coefficient { get; private set; }

            public Material() { }
            public Material(int material_id, int material_ix)
            {
                id = material_id;
                ix = material_ix;
            }
            public Material(material_base rim, int i, e_linear_type linear_type) : this(ConvertUint(rim.id), i)
            {
                this.linear_type = linear_type;
                XFemDiscontinuity = rim.xfem_discontinuitySpecified && rim.xfem_discontinuity;
                if (rim.densitySpecified) density = rim.density;
                if (rim.heat_capacitySpecified) heat_capacity = rim.heat_capacity;
                if (rim.moisture_capacitySpecified) moisture_capacity = rim.moisture_capacity;
                if (rim.diffusion_coefficientSpecified) diffusion_coefficient = rim.diffusion_coefficient;
                if (rim.thermal_conductivity != null && rim.thermal_conductivity.Length > 0)
                    thermal_conductivity = ToConductivity(rim.thermal_conductivity);
                if (rim.permeability_coefficient != null && rim.permeability_coefficient.Length > 0)
                    permeability_coefficient = ToConductivity(rim.permeability_coefficient);
            }
            /// <summary>[Kxx, Kyy, convection, alfa1, alfa2, ambient]; a missing Kyy is Kxx, a missing convection is none.</summary>
            static (double, double, double?, double, double, double) ToConductivity(double[] v)
            {
                double At(int k) => v.Length > k ? v[k] : 0;
                return (v[0], v.Length > 1 ? v[1] : v[0], v.Length > 2 ? v[2] : null, At(3), At(4), At(5));
            }
            static int ConvertUint(uint u) => checked((int)u);

            public void SetIdIx(int? id_org, int id, int ix)
            {
                this.id_org = id_org;
                this.id = id;
                this.ix = ix;
            }

            /// <summary>Two materials are equal when their type, origin, linearity and the thermal values agree (the ids may differ).</summary>
            public virtual bool Equals(Material mat)
            {
                if (mat == null || GetType() != mat.GetType()) return false;
                const double eps = 1e-6;
                static bool Same(double? a, double? b) => a.HasValue == b.HasValue && (!a.HasValue || SolverMc.Functions.CompareTwoValues(a.Value, b.Value, eps));
                return id_org == mat.id_org && linear_type == mat.linear_type && XFemDiscontinuity == mat.XFemDiscontinuity && creep == mat.creep
                    && Same(density, mat.density) && Same(heat_capacity, mat.heat_capacity) && Same(moisture_capacity, mat.moisture_capacity)
                    && Same(diffusion_coefficient, mat.diffusion_coefficient)
                    && Nullable.Equals(thermal_conductivity, mat.thermal_conductivity) && Nullable.Equals(permeability_coefficient, mat.permeability_coefficient);
            }

            public bool TryGetThermalConductivity(out double Kxx, out double Kyy, out double? convection, out double alfa1, out double alfa2, out double ambient)
                => TryGet(thermal_conductivity, out Kxx, out Kyy, out convection, out alfa1, out alfa2, out ambient);
            public bool TryGetPermeabilityCoefficient(out double Kxx, out double Kyy, out double? convection, out double alfa1, out double alfa2, out double ambient)
                => TryGet(permeability_coefficient, out Kxx, out Kyy, out convection, out alfa1, out alfa2, out ambient);
            static bool TryGet((double Kxx, double Kyy, double? convection, double alfa1, double alfa2, double ambient)? v, out double Kxx, out double Kyy, out double? convection, out double alfa1, out double alfa2, out double ambient)
            {
                (Kxx, Kyy, convection, alfa1, alfa2, ambient) = v ?? (0, 0, null, 0, 0, 0);
                return v.HasValue;
            }

            /// <summary>A material that is not only linear elastic goes to the nonlinear material library (FemPnLin).</summary>
            public bool IsMaterialForFempnlin()
                => linear_type != e_linear_type.Linear && this is not (Material_thermal or Material_soilin or Material_gas);

            /// <summary>
            /// The specific weight of the material; under water the saturated weight where the material has one
            /// (with fluid flow the water weight is carried by the pore pressure, so the dry weight stays).
            /// </summary>
            public double GetSpecificWeight(bool dry, bool water, bool fluid_flow_dependency = false)
            {
                var t = GetType();
                if (!dry && water && !fluid_flow_dependency && t.GetProperty("saturated_specific_weight")?.GetValue(this) is double sat)
                    return sat;
                if (t.GetProperty("specific_weight")?.GetValue(this) is double w)
                    return w;
                return 0;
            }

            /// <summary>Linearity of the input: a material asked to stay linear elastic is linear whatever its model.</summary>
            public static e_linear_type LinearType(e_linear_type linear_type, bool only_linear_elastic)
                => only_linear_elastic ? e_linear_type.Linear : linear_type;
            public static e_linear_type ConvertMaterialLinearType(material_linearity_type t) => t switch
            {
                material_linearity_type.LINEAR => e_linear_type.Linear,
                material_linearity_type.MATERIALLY_NONLINEAR => e_linear_type.Materially_nonlinear,
                material_linearity_type.MATERIALLY_AND_GEOMETRICALLY_NONLINEAR => e_linear_type.Materially_and_geometrically_nonlinear,
                _ => e_linear_type.Nonlinear,
            };
            public static e_nonlinear_behavior ConvertNonlinearBehavior(material_nonlinear_behavior b) => b switch
            {
                material_nonlinear_behavior.ELASTIC => e_nonlinear_behavior.Elastic,
                material_nonlinear_behavior.PLASTIC => e_nonlinear_behavior.Plastic,
                material_nonlinear_behavior.BILINEAR => e_nonlinear_behavior.Bilinear,
                _ => e_nonlinear_behavior.Ideal_plastic,
            };
            public static e_drainage_type ConvertDrainageType(material_drainage_type t) => (e_drainage_type)(int)t;
            public static e_mass_yield_criteria ConvertMassYieldCriteriaType(material_mass_yield_criteria t) => (e_mass_yield_criteria)(int)t;
            public static e_material_stiffness_matrix ConvertMaterialStiffnessMatrix(material_stiffness_matrix_type t)
                => t == material_stiffness_matrix_type.ELASTIC ? e_material_stiffness_matrix.Elastic : e_material_stiffness_matrix.Tangent;
            public static e_planes_yield_criteria ConvertPlanesYieldCriteriaType(material_planes_yield_criteria t) => (e_planes_yield_criteria)(int)t;

            /// <summary>The material of a member section (its first physical material).</summary>
            public static Material TakeMaterial(MemberSection section, Materials mats)
            {
                var ids = section.GetMaterialIds();
                return ids.Count > 0 && mats.TryGetMaterialById(ids[0], out Material m) ? m : null;
            }
            /// <summary>
            /// The material that acts on one element: a temperature-dependent material gives the material
            /// of the table entry valid at the element's temperature (the highest entry not above it, the
            /// first one below the table); every other material is returned as it is. The choice is cached
            /// in ESC per material, temperature and water.
            /// </summary>
            public static Material TakeMaterial(int element_type, int element_id, Material material, Materials mats, ref ElementsSpecialChar ESC, Dictionary<int, (double temperature, bool water_present)> temperature_water)
            {
                if (material is not Material_thermal thermal || mats == null || thermal.materials_temp.Count == 0)
                    return material;
                double temperature = ESC.reference_temperature;
                bool water = false;
                if (temperature_water != null && temperature_water.TryGetValue(element_id, out var tw))
                    (temperature, water) = tw;
                var key = Tuple.Create(material.id, temperature, water);
                if (ESC.material_temperature_water_data.TryGetValue(key, out Material cached))
                    return cached;
                var entry = thermal.materials_temp[0];
                if (!double.IsNaN(temperature))
                    foreach (var e in thermal.materials_temp)
                        if (e.temperature <= temperature) entry = e;
                Material taken = mats.material[entry.mat_ix];
                ESC.material_temperature_water_data[key] = taken;
                return taken;
            }
        }

        /// <summary>The isotropic material models: E, G, Poisson's ratio, thermal expansion, specific weight and the temperature of the values.</summary>
        [Serializable]
        public partial class Material_isotropic_base : Material
        {
            public double E { get; protected set; }
            public double G { get; protected set; }
            public double mi { get; protected set; }
            public double alfa { get; protected set; }
            public double specific_weight { get; protected set; }
            public double temperature { get; protected set; }
            public MaterialViscoParameters visco_parameters { get; private set; }
            /// <summary>Unit weight below the water table; the specific weight unless a soil model gives its own.</summary>
            public double saturated_specific_weight { get; protected set; }
            /// <summary>Structural strength of a soil; zero where the model has none.</summary>
            public double structural_strength_coefficient { get; protected set; }

            public Material_isotropic_base() { }
            public Material_isotropic_base(int material_id, int material_ix, double E, double G, double mi, double alfa, double specific_weight, double temperature)
                : base(material_id, material_ix)
            {
                this.E = E; this.G = G; this.mi = mi; this.alfa = alfa; this.specific_weight = specific_weight; this.temperature = temperature;
                saturated_specific_weight = specific_weight;
            }
            public Material_isotropic_base(material_isotropic_base rim, int i, MaterialViscoParameters mvp, e_linear_type linear_type)
                : base(rim, i, linear_type)
            {
                E = rim.elasticity_modulus; G = rim.shear_modulus; mi = rim.poisson_ratio;
                alfa = rim.thermal_expansion_coefficient; specific_weight = rim.specific_weight;
                saturated_specific_weight = rim.specific_weight;
                visco_parameters = mvp;
            }
            public override bool Equals(Material mat_b)
            {
                const double eps = 1e-6;
                return base.Equals(mat_b) && mat_b is Material_isotropic_base m
                    && SolverMc.Functions.CompareTwoValues(E, m.E, eps) && SolverMc.Functions.CompareTwoValues(G, m.G, eps)
                    && SolverMc.Functions.CompareTwoValues(mi, m.mi, eps) && SolverMc.Functions.CompareTwoValues(alfa, m.alfa, eps)
                    && SolverMc.Functions.CompareTwoValues(specific_weight, m.specific_weight, eps);
            }
            /// <summary>The stiffnesses are scaled by the modification factor (the lambda of a bisection on top).</summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                double f = m.factor_E_G * (m.factor_bisection?.lambda ?? 1d);
                E *= f;
                G *= f;
            }
        }

        public partial class Materials
        {
            public Material GetMaterialById(int id)
            {
                return material[IdToIxMaterial(id)];
            }
            public bool TryGetMaterialById(int id, out Material mat)
            {
                mat = materialIds.TryGetValue(id, out int ix) ? material[ix] : null;
                return mat != null;
            }
        }

        public partial class Material_isotropic_plastic
        {
            public Function diagram { get; private set; }
            public Material.e_nonlinear_behavior behavior { get; private set; }
            public TensionStiffening tension_stiffening { get; private set; }
            public bool damage { get; private set; }

            public Material_isotropic_plastic() { }
        }

        /// <summary>The isotropic linear elastic material: the isotropic values alone, always linear.</summary>
        [Serializable]
        public class Material_isotropic_linear_elastic : Material_isotropic_base
        {
            public Material_isotropic_linear_elastic() { }
            public Material_isotropic_linear_elastic(material_isotropic_linear_elastic rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, e_linear_type.Linear) { }
            public Material_isotropic_linear_elastic(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient)
                : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                linear_type = e_linear_type.Linear;
            }
        }

        /// <summary>A gas filling (solids): it has no stiffness values of its own to read or to modify.</summary>
        [Serializable]
        public class Material_gas : Material
        {
            public Material_gas() { }
            public Material_gas(material_gas rim, int i) : base(rim, i, e_linear_type.Linear) { }

            /// <summary>No stiffness to scale, so a modification leaves it unchanged (as the stiffness-matrix materials).</summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m) { }
        }

        /// <summary>
        /// An orthotropic solid given by its stiffness matrix: matrix holds D11, D12, D13, D22, D23, D33, D44, D55, D66;
        /// with the specific weight and the thermal expansion in x, y and z.
        /// </summary>
        [Serializable]
        public class Material_orthotropic_linear_elastic_solid_stiffness_matrix : Material
        {
            public double[] matrix { get; private set; } = new double[9];
            public double specific_weight { get; protected set; }
            public double thermal_expansion_coefficient_x { get; private set; }
            public double thermal_expansion_coefficient_y { get; private set; }
            public double thermal_expansion_coefficient_z { get; private set; }

            public Material_orthotropic_linear_elastic_solid_stiffness_matrix() { }
            public Material_orthotropic_linear_elastic_solid_stiffness_matrix(material_orthotropic_linear_elastic_solid_stiffness_matrix rim, int i) : base(rim, i, e_linear_type.Linear)
            {
                matrix = [rim.d11, rim.d12, rim.d13, rim.d22, rim.d23, rim.d33, rim.d44, rim.d55, rim.d66];
                specific_weight = rim.specific_weight;
                thermal_expansion_coefficient_x = rim.thermal_expansion_coefficient_x;
                thermal_expansion_coefficient_y = rim.thermal_expansion_coefficient_y;
                thermal_expansion_coefficient_z = rim.thermal_expansion_coefficient_z;
            }

            /// <summary>Like the surface stiffness matrix, the given matrix is not scaled by a modification.</summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m) { }
        }
    }
}
