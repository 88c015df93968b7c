/*
 * Describes an orthotropic plastic material with a Rankine–Hill surface: two elastic moduli, three
 * shear moduli, one Poisson ratio, specific weight, two thermal coefficients and a parameter
 * object. The parameter object has two forms that share alpha, beta and gamma coefficients. One
 * form holds strengths and fracture energies per direction, the other holds stress–strain diagrams
 * per direction. The XML constructor picks the form through AddRankineHillParameters by the
 * runtime type of the XML parameters and throws on any other type. Equals and Modify work only on
 * the scalar elastic data; the parameter object is neither compared nor scaled.
 */
using SolverMc;
using System;
using static SolverM.VelkaData.StructureModification.MaterialModification;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Derives directly from Material rather than Material_isotropic_base, so every elastic
        /// value is held here.
        /// </summary>
        [Serializable]
        public class Material_orthotropic_plastic_rankine_hill_surface : Material
        {
            /// <summary>
            /// Elastic modulus in x; together with Ey, multiplied by factor_E_G in Modify.
            /// </summary>
            public double Ex { get; private set; }
            public double Ey { get; private set; }
            /// <summary>
            /// Shear moduli for the yz, xz and xy planes, also multiplied by factor_E_G in Modify.
            /// </summary>
            public double Gyz { get; private set; }
            public double Gxz { get; private set; }
            public double Gxy { get; private set; }
            /// <summary>
            /// The only Poisson ratio held; Modify leaves it unchanged.
            /// </summary>
            public double poisson_xy { get; private set; }
            public double specific_weight { get; private set; }
            /// <summary>
            /// Thermal expansion coefficients exist only for x and y.
            /// </summary>
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }
            /// <summary>
            /// Either Parameter_rankine_hill_strenth or Parameter_rankine_hill_diagram when loaded
            /// from XML; the explicit constructor accepts any instance, including the base
            /// parameter class itself.
            /// </summary>
            public Parameter_rankine_hill_base parameter { get; private set; }
            /// <summary>
            /// Unspecified linearity_type in the XML becomes Nonlinear and an unspecified
            /// only_linear_elastic becomes false before LinearType combines them for the base
            /// constructor.
            /// </summary>
            public Material_orthotropic_plastic_rankine_hill_surface(SolverMi.XML.material_orthotropic_plastic_rankine_hill_surface rim, int i)
            : base(rim, i, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear,
                                          rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                // XML values are copied one to one, with none of the zero replacement or range
                // checks that the weld surface material applies.
                Ex = rim.elasticity_modulus_x;
                Ey = rim.elasticity_modulus_y;
                Gyz = rim.shear_modulus_yz;
                Gxz = rim.shear_modulus_xz;
                Gxy = rim.shear_modulus_xy;
                poisson_xy = rim.poisson_ratio_xy;
                specific_weight = rim.specific_weight;
                thermal_coef_x = rim.thermal_expansion_coefficient_x;
                thermal_coef_y = rim.thermal_expansion_coefficient_y;
                // Throws for a parameter record that is neither the diagram nor the strength form,
                // so construction fails as a whole.
                parameter = AddRankineHillParameters(rim.parameters);
            }
            /// <summary>
            /// The base gets only id and index, so linear_type is set in the body from the flag,
            /// giving Linear or Nonlinear only.
            /// </summary>
            public Material_orthotropic_plastic_rankine_hill_surface(int material_id,
                                                                     int material_ix,
                                                                     double Ex,
                                                                     double Ey,
                                                                     double Gyz,
                                                                     double Gxz,
                                                                     double Gxy,
                                                                     double poisson_xy,
                                                                     double specific_weight,
                                                                     double thermal_coef_x,
                                                                     double thermal_coef_y,
                                                                     bool linear,
                                                                     Parameter_rankine_hill_base parameter)
                : base(material_id, material_ix)
            {
                this.Ex = Ex;
                this.Ey = Ey;
                this.Gyz = Gyz;
                this.Gxz = Gxz;
                this.Gxy = Gxy;
                this.poisson_xy = poisson_xy;
                this.specific_weight = specific_weight;
                this.thermal_coef_x = thermal_coef_x;
                this.thermal_coef_y = thermal_coef_y;
                linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
                this.parameter = parameter;
            }
            /// <summary>
            /// Coefficients common to both parameter forms, set once in the constructor and
            /// read-only afterwards.
            /// </summary>
            [Serializable]
            public class Parameter_rankine_hill_base
            {
                public double alpha_coefficient { get; private set; }
                public double beta_coefficient { get; private set; }
                public double gamma_coefficient { get; private set; }
                public Parameter_rankine_hill_base(double alpha_coefficient, double beta_coefficient, double gamma_coefficient)
                {
                    this.alpha_coefficient = alpha_coefficient;
                    this.beta_coefficient = beta_coefficient;
                    this.gamma_coefficient = gamma_coefficient;
                }
            }

            /// <summary>
            /// Strength form: compressive and tensile fracture energies and ultimate strengths for
            /// x and y, plus one compressive plastic strain peak shared by both directions.
            /// </summary>
            [Serializable]
            public class Parameter_rankine_hill_strenth : Parameter_rankine_hill_base
            {
                public double compressive_fracture_energy_x { get; private set; }
                public double compressive_fracture_energy_y { get; private set; }
                public double compressive_plastic_strain_peak { get; private set; }
                public double tensile_fracture_energy_x { get; private set; }
                public double tensile_fracture_energy_y { get; private set; }
                public double ultimate_compressive_strength_x { get; private set; }
                public double ultimate_compressive_strength_y { get; private set; }
                public double ultimate_tensile_strength_x { get; private set; }
                public double ultimate_tensile_strength_y { get; private set; }
                /// <summary>
                /// Passes the three shared coefficients to the base constructor and copies the nine
                /// strength values from the XML record.
                /// </summary>
                public Parameter_rankine_hill_strenth(SolverMi.XML.rankine_hill_strength p)
                    : base(p.alpha_coefficient, p.beta_coefficient, p.gamma_coefficient)
                {
                    compressive_fracture_energy_x = p.compressive_fracture_energy_x;
                    compressive_fracture_energy_y = p.compressive_fracture_energy_y;
                    compressive_plastic_strain_peak = p.compressive_plastic_strain_peak;
                    tensile_fracture_energy_x = p.tensile_fracture_energy_x;
                    tensile_fracture_energy_y = p.tensile_fracture_energy_y;
                    ultimate_compressive_strength_x = p.ultimate_compressive_strength_x;
                    ultimate_compressive_strength_y = p.ultimate_compressive_strength_y;
                    ultimate_tensile_strength_x = p.ultimate_tensile_strength_x;
                    ultimate_tensile_strength_y = p.ultimate_tensile_strength_y;
                }
                /// <summary>
                /// Takes the values in the order the properties are declared, with the shared
                /// coefficients first.
                /// </summary>
                public Parameter_rankine_hill_strenth(double alpha_coefficient,
                                                      double beta_coefficient,
                                                      double gamma_coefficient,
                                                      double compressive_fracture_energy_x,
                                                      double compressive_fracture_energy_y,
                                                      double compressive_plastic_strain_peak,
                                                      double tensile_fracture_energy_x,
                                                      double tensile_fracture_energy_y,
                                                      double ultimate_compressive_strength_x,
                                                      double ultimate_compressive_strength_y,
                                                      double ultimate_tensile_strength_x,
                                                      double ultimate_tensile_strength_y)
                    : base(alpha_coefficient, beta_coefficient, gamma_coefficient)
                {
                    this.compressive_fracture_energy_x = compressive_fracture_energy_x;
                    this.compressive_fracture_energy_y = compressive_fracture_energy_y;
                    this.compressive_plastic_strain_peak = compressive_plastic_strain_peak;
                    this.tensile_fracture_energy_x = tensile_fracture_energy_x;
                    this.tensile_fracture_energy_y = tensile_fracture_energy_y;
                    this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
                    this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
                    this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
                    this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
                }
            }

            /// <summary>
            /// Diagram form: one stress–strain function per direction in place of scalar strengths.
            /// </summary>
            [Serializable]
            public class Parameter_rankine_hill_diagram : Parameter_rankine_hill_base
            {
                public Function diagram_strain_x { get; private set; }
                public Function diagram_strain_y { get; private set; }
                /// <summary>
                /// Builds a new Function for each direction from the XML diagrams.
                /// </summary>
                public Parameter_rankine_hill_diagram(SolverMi.XML.rankine_hill_diagram p)
                    : base(p.alpha_coefficient, p.beta_coefficient, p.gamma_coefficient)
                {
                    diagram_strain_x = new Function(p.diagram_stress_strain_x);
                    diagram_strain_y = new Function(p.diagram_stress_strain_y);
                }
                /// <summary>
                /// Stores the given functions as passed.
                /// </summary>
                public Parameter_rankine_hill_diagram(double alpha_coefficient,
                                                      double beta_coefficient,
                                                      double gamma_coefficient,
                                                      Function diagram_strain_x,
                                                      Function diagram_strain_y)
                    : base(alpha_coefficient, beta_coefficient, gamma_coefficient)
                {
                    this.diagram_strain_x = diagram_strain_x;
                    this.diagram_strain_y = diagram_strain_y;
                }
            }
            /// <summary>
            /// Chooses the parameter class by the runtime type of p, testing the diagram form first
            /// and then the strength form. For example, an XML rankine_hill_strength record fails
            /// the first as-cast, passes the second and yields a Parameter_rankine_hill_strenth.
            /// </summary>
            private static Parameter_rankine_hill_base AddRankineHillParameters(SolverMi.XML.rankine_hill_parameters_base p)
            {
                // Stays null only on the path that throws, so a returned value is never null.
                Parameter_rankine_hill_base parameter = null;
                SolverMi.XML.rankine_hill_diagram parameter_diagram = p as SolverMi.XML.rankine_hill_diagram;
                if (parameter_diagram != null)
                {
                    parameter = new Parameter_rankine_hill_diagram(parameter_diagram);
                }
                else
                {
                    SolverMi.XML.rankine_hill_strength parameter_strength = p as SolverMi.XML.rankine_hill_strength;
                    if (parameter_strength != null)
                    {
                        parameter = new Parameter_rankine_hill_strenth(parameter_strength);
                    }
                    else
                    {
                        // Any other subclass of rankine_hill_parameters_base ends here, and the
                        // message carries its type name.
                        throw new Exception("Unknown rankine hill parametrs :  \"" + p.GetType().ToString() + "\"!");
                    }
                }
                return parameter;
            }

            /// <summary>
            /// After base.Equals, compares the nine scalar properties with tolerance 1e-6;
            /// parameter is not part of the comparison.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                // Gives null when mat_b is another material class; mat_b_r properties are read
                // only after base.Equals returns true.
                Material_orthotropic_plastic_rankine_hill_surface mat_b_r = mat_b as Material_orthotropic_plastic_rankine_hill_surface;
                double epsilon = 1e-6;

                return base.Equals(mat_b_r)
                    && Functions.CompareTwoValues(Ex, mat_b_r.Ex, epsilon)
                    && Functions.CompareTwoValues(Ey, mat_b_r.Ey, epsilon)
                    && Functions.CompareTwoValues(Gyz, mat_b_r.Gyz, epsilon)
                    && Functions.CompareTwoValues(Gxz, mat_b_r.Gxz, epsilon)
                    && Functions.CompareTwoValues(Gxy, mat_b_r.Gxy, epsilon)
                    && Functions.CompareTwoValues(poisson_xy, mat_b_r.poisson_xy, epsilon)
                    && Functions.CompareTwoValues(specific_weight, mat_b_r.specific_weight, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_x, mat_b_r.thermal_coef_x, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_y, mat_b_r.thermal_coef_y, epsilon);
            }

            /// <summary>
            /// Scales only stiffness: each of the five moduli is multiplied by factor_E_G, so Gxy =
            /// 12000 with factor 0.5 becomes 6000. Poisson ratio, weight, thermal coefficients and
            /// parameter values stay as they are, and base.Modify is not called.
            /// </summary>
            public override void Modify(MaterialModificationFactor m)
            {
                Ex *= m.factor_E_G;
                Ey *= m.factor_E_G;
                Gyz *= m.factor_E_G;
                Gxz *= m.factor_E_G;
                Gxy *= m.factor_E_G;
            }
        }
    }
}
