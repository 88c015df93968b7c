/*
 * Reads each concrete material type through type-pattern switches to produce rough elastic and
 * thermal constants and a membrane stiffness matrix with transverse shear moduli for laminated
 * shells. It also estimates how many bytes of nonlinear state an element needs and applies
 * modification factors to a material and to its stress-strain diagram. Both parameter methods read
 * the shared modification field and return it alongside the constants without applying it.
 * GetModifiedNonlinearMaterial clones the material, wraps modification.k11 in a factor object and
 * passes it to Modify, which forwards to the matching subtype. ModifyDiagram rescales a diagram's
 * x axis by such a factor while keeping its y values.
 */
using System;
using System.Linq;

namespace SolverM
{ 
    /// <summary>
    /// Class that contains all geometry, material and loading data informations about structure. 
    /// </summary>
    public partial class VelkaData
    {
        #region  material

        public partial class Material
        {
            #region virtual

            /// <summary>
            /// Get some characteristic material parametres for possible estimation of unknow values. (not precise because of many materials and material parametres)
            /// </summary>
            public virtual bool TryGetMaterialParametres(out double E, out double Mi, out double G, out double[] alfaT, out double T, out StructureModification.SurfaceModification surfaceModification)
            {
                // Unknown types throw in the default case instead of returning false, so whenever
                // this method returns, the value is true.
                bool found = true;
                // Starting values mark the elastic constants as NaN, alfaT as null and T as 0;
                // every listed case overwrites E, Mi, G and alfaT, and only the soil case sets T.
                E = double.NaN; Mi = double.NaN; G = double.NaN; alfaT = null; T = 0;
                // The material's modification field is passed out as is; it is not applied to E,
                // Mi or G, and it may be null.
                surfaceModification = modification;
                switch (this)
                {
                    case Material_developer material:
                        {
                            // Isotropic case: the single alfa value is copied into all three
                            // directions.
                            E = material.E; Mi = material.mi; G = material.G; alfaT = [material.alfa, material.alfa, material.alfa];
                            break;
                        }
                    case Material_isotropic_base material:
                        {
                            E = material.E; Mi = material.mi; G = material.G; alfaT = [material.alfa, material.alfa, material.alfa];
                            break;
                        }
                    case Material_orthotropic_linear_elastic_solid_stiffness_matrix material:
                        {
                            // Only the first two entries of the stiffness matrix are read, as E
                            // and G, and Poisson's ratio is reported as 0.
                            E = material.matrix[0] ;Mi = 0; G = material.matrix[1]; alfaT = [material.thermal_expansion_coefficient_x, material.thermal_expansion_coefficient_y, material.thermal_expansion_coefficient_z];
                            break;
                        }
                    case Material_orthotropic_damage_sandhaas material:
                        {
                            // Orthotropic cases collapse direction-dependent constants into single
                            // values by taking the largest modulus, Poisson ratio and shear
                            // modulus; for example Ex = 11000 and Ey = 370 give E = 11000.
                            E = Math.Max(material.Ex, material.Ey);
                            Mi = Math.Max(Math.Max(material.poisson_xy, material.poisson_xz), material.poisson_yz);
                            G = Math.Max(Math.Max(material.Gyz, material.Gxz), material.Gxy);
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, material.thermal_coef_z];
                            break;
                        }
                    case Material_orthotropic_linear_elastic_timber material:
                        {
                            E = Math.Max(Math.Max(material.Ex, material.Ey), material.Ey);
                            Mi = Math.Max(material.poisson_xy, material.poisson_yx);
                            G = Math.Max(Math.Max(material.Gyz, material.Gxz), material.Gxy);
                            // Surface-type materials carry no z thermal coefficient, so the third
                            // component is 0.
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    case Material_orthotropic_plastic_tsai_wu_surface material:
                        {
                            E = Math.Max(material.Ex, material.Ey);
                            Mi = material.poisson_xy;
                            G = Math.Max(Math.Max(material.Gyz, material.Gxz), material.Gxy);
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    case Material_orthotropic_plastic_tsai_wu_solid material:
                        {
                            E = Math.Max(Math.Max(material.Ex, material.Ey), material.Ez);
                            Mi = Math.Max(Math.Max(material.poisson_xy, material.poisson_xz), material.poisson_yz);
                            G = Math.Max(Math.Max(material.Gyz, material.Gxz), material.Gxy);
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, material.thermal_coef_z];
                            break;
                        }
                    case Material_orthotropic_plastic_weld_surface material:
                        {
                            E = Math.Max(material.Ex, material.Ey);
                            Mi = material.poisson_xy;
                            G = Math.Max(Math.Max(material.Gyz, material.Gxz), material.Gxy);
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    case Material_orthotropic_plastic_rankine_hill_surface material:
                        {
                            // Unlike the other orthotropic cases, this one takes the smallest
                            // moduli: Ex = 200 and Ey = 150 give E = 150, and G is the least of
                            // the three shear moduli.
                            E = Math.Min(material.Ex, material.Ey);
                            Mi = material.poisson_xy;
                            G = Math.Min(Math.Min(material.Gyz, material.Gxz), material.Gxy);
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    case Material_orthotropic_linear_elastic_surface_stiffness_matrix material:
                        {
                            // Materials defined directly by a stiffness matrix report zero elastic
                            // constants rather than NaN; only their thermal coefficients are
                            // passed through.
                            E = 0; Mi = 0; G = 0;
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    case Material_isotropic_linear_elastic_stiffness_matrix material:
                        {
                            E = 0; Mi = 0; G = 0;
                            alfaT = [material.thermal_coef, material.thermal_coef, material.thermal_coef];
                            break;
                        }
                    case Material_gas:
                        {
                            // Gas reports zero for every elastic and thermal value.
                            E = 0; Mi = 0; G = 0;
                            alfaT = [0, 0, 0];
                            break;
                        }
                    case Material_orthotropic_linear_elastic_stiffness_matrix_layer material:
                        {
                            // Only the transverse shear modulus Gxz is reported; E and Mi are 0.
                            E = 0; Mi = 0; G = material.Gxz;
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, material.thermal_coef_x];
                            break;
                        }
                    case Material_soilin material:
                        { 
                            // G is derived with the isotropic relation G = E / (2(1 + Mi)): E =
                            // 30000 and Mi = 0.25 give G = 12000. This is the only case that sets
                            // T, to the structural strength coefficient.
                            E = material.E; Mi = material.mi; G = E / (2 * (1 + Mi)); alfaT = [0, 0, 0];T = material.structural_strength_coefficient;
                            break;
                        }
                    case Material_orthotropic_membrane_nonlinear_elastic_surface material:
                        {
                            // Membranes report no Poisson coupling; E is the larger of the two
                            // in-plane moduli and G is the in-plane shear modulus.
                            E = Math.Max(material.Ex, material.Ey); Mi = 0; G = material.Gxy;
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    case Material_woven_membrane_microstructure material:
                        {
                            E = Math.Max(material.Ex, material.Ey); Mi = 0; G = material.Gxy;
                            alfaT = [material.thermal_coef_x, material.thermal_coef_y, 0];
                            break;
                        }
                    default:
                        // A subtype without a case here fails at run time with this exception.
                        found = false; throw new Exception("Unknown material type \"" + GetType() + "\" in TryGetMaterialParametres.");
                }
                return found;
            }
            /// <summary>
            /// Get membrane material parametres for estimation of bend stiffness of laminated shells.
            /// </summary>
            public virtual bool TryGetMaterialParametresLaminate(out double[]? matrix, out double[]? G,out StructureModification.SurfaceModification surfaceModification)
            {
                // As in TryGetMaterialParametres, the default case throws, so a returned value is
                // always true.
                bool found = true;
                matrix = null; G = null;
                
                // Working constants default to 0; the cases that set nothing (the stiffness-matrix
                // materials and gas) therefore feed zeros into CalcMatrix and produce G = [0, 0,
                // 0].
                double mi=0,Ex=0,Ey=0,Gxy=0,Gyz=0,Gxz=0;
                surfaceModification = modification;
                switch (this)
                {
                    case Material_isotropic_reinforcement material:
                        {
                            // Reinforcement builds its six-entry matrix directly, so CalcMatrix is
                            // skipped for it; the shear entries are E scaled by a tiny thickness,
                            // e.g. E = 200000 gives Ghh = 2e-5. Its Gxz and Gyz stay 0, so G is
                            // [0, 0, 0].
                            double thickness = 1e-10; matrix = new double[6];
                            double Ghh = material.E * thickness;
                            matrix[0] = material.E;matrix[1] = 0; matrix[2] = 0;matrix[3] = Ghh;matrix[4] = 0;matrix[5] = Ghh;
                            mi = material.mi;
                            break;
                        }
                    case Material_isotropic_base material:
                        {
                            // Isotropic base uses E for both directions and its G for all three
                            // shear moduli.
                            Ex = material.E;Ey = material.E;mi = material.mi;Gxy = material.G;
                            Gyz = Gxy;Gxz = material.G;
                            break;
                        }
                    case Material_orthotropic_linear_elastic_solid_stiffness_matrix material:
                        {
                            // Only matrix[0] and matrix[1] are read, as both in-plane moduli and
                            // as all three shear moduli; Poisson's ratio is taken as 0.
                            Ex = material.matrix[0];Ey = material.matrix[0];mi = 0;
                            Gxy = material.matrix[1];Gyz = Gxy;Gxz = Gxy;
                            break;
                        }
                    case Material_orthotropic_damage_sandhaas material:
                        {
                            Ex = material.Ex; Ey = material.Ey; mi = material.poisson_xy;
                            Gxy = material.Gxy; Gyz =material.Gyz; Gxz = material.Gxz;
                            break;
                        }
                    case Material_orthotropic_linear_elastic_timber material:
                        {
                            Ex = material.Ex; Ey = material.Ey; mi = material.poisson_xy;
                            Gxy = material.Gxy; Gyz = material.Gyz; Gxz= material.Gxz;
                            break;
                        }
                    case Material_orthotropic_plastic_tsai_wu_surface material:
                        {
                            Ex = material.Ex; Ey = material.Ey; mi = material.poisson_xy;
                            Gxy = material.Gxy; Gyz = material.Gyz; Gxz= material.Gxz;
                            break;
                        }
                    case Material_orthotropic_plastic_tsai_wu_solid material:
                        {
                            // The solid variant passes the smallest of its three Poisson ratios as
                            // the single in-plane ratio.
                            Ex = material.Ex; Ey = material.Ey; mi = Math.Min(Math.Min(material.poisson_xy, material.poisson_xz), material.poisson_yz);
                            Gxy = material.Gxy; Gyz = material.Gyz; Gxz= material.Gxz;
                            break;
                        }
                    case Material_orthotropic_plastic_weld_surface material:
                        {
                            Ex = material.Ex; Ey= material.Ey; mi = material.poisson_xy;
                            Gxy = material.Gxy; Gyz = material.Gyz; Gxz= material.Gxz;
                            break;
                        }
                    case Material_orthotropic_plastic_rankine_hill_surface material:
                        {
                            Ex = material.Ex; Ey = material.Ey; mi = material.poisson_xy;
                            // Gxy is the material's own in-plane shear modulus.
                            Gxy = material.Gxy; Gyz = material.Gyz; Gxz= material.Gxz;
                            break;
                        }
                    case Material_orthotropic_linear_elastic_surface_stiffness_matrix _:
                    case Material_isotropic_linear_elastic_stiffness_matrix _:
                    case Material_gas _:
                        {
                            break;
                        }
                    case Material_orthotropic_linear_elastic_stiffness_matrix_layer material:
                        {
                            // The layer supplies its own matrix, which is returned as is, so the
                            // CalcMatrix step below is skipped for it.
                            matrix = material.matrix;
                            Gxy = Math.Min(material.Gyz, material.Gxz); Gyz = material.Gyz; Gxz= material.Gxz;
                            break;
                        }
                    case Material_orthotropic_membrane_nonlinear_elastic_surface material:
                        {
                            // Membranes set no transverse shear moduli, so their G comes out as
                            // [0, 0, 0].
                            Ex = material.Ex; Ey = material.Ey; mi = 0; Gxy = material.Gxy;
                            break;
                        }
                    case Material_woven_membrane_microstructure material:
                        {
                            Ex = material.Ex; Ey = material.Ey; mi = 0; Gxy = material.Gxy;
                            break;
                        }
                    default:
                        found = false; throw new Exception("Unknown material type \"" + GetType() + "\" in TryGetMaterialParametres.");
                }
                // Every case except reinforcement and the layer reaches here with a null matrix;
                // CalcMatrix receives the same mi for both Poisson ratios together with Ex, Ey and
                // Gxy.
                if (matrix == null)
                {
                    matrix = Material_orthotropic_linear_elastic_stiffness_matrix_layer.CalcMatrix(mi, mi, Ex, Ey, Gxy);
                }
                // Transverse shear is packed as [Gxz, Gyz, 0]; the third slot is always 0.
                G = [Gxz, Gyz, 0];
                return found;
            }
            #endregion
            #region general

            /// <summary>
            /// Static method that returns specific StateValue size for given element type when using FEM-PNLin library.
            /// </summary>
            public static long SizeInByteStateValueFromFemPnLin(Material material, int element_type, long number_element_section = 1, int number_layers = 1, string viscosityCode = "", int size_chain = 0)
            {
                // Stays 0 when the library reports no state values, in which case element_type is
                // not checked at all.
                long mem = 0;
                GetDataForFemPnLinStateValue(material, out string nonlinearityCode, out int[] parameters);
                // Index 3 of the parameter array is replaced by the chain size only when both a
                // viscosity code and a nonzero chain size are given; otherwise the value from
                // GetDataForFemPnLinStateValue is kept.
                if (viscosityCode != "" && size_chain != 0) parameters[3] = size_chain;  // change size chain for visco-elastic material with chain implementation
                // size is the number of state values the FEM-PNLin library reports for this
                // nonlinearity code, viscosity code, parameters and element type.
                int size = SolverMc.FemPnLin.NumberStateValue(nonlinearityCode, viscosityCode, parameters, element_type);
                if (size > 0)
                {
                    switch (element_type)
                    {
                        // Byte count per element type, traced with size 5: type 1 with 10 sections
                        // gives 8*5*4*10 = 1600; type 2 with 3 layers gives 8*5*4*9*3 = 4320; type
                        // 3 gives 8*5*8 = 320 regardless of sections and layers.
                        case 1: mem = 8 * size * 4 * number_element_section; break;
                        case 2: mem = 8 * size * 4 * 9 * number_layers; break;
                        case 3: mem = 8 * size * 8; break;
                        default:
                            // Any other element type throws, but only when size is positive.
                            throw new Exception("Unknow element type!");
                    }
                }
                return mem;
            }
            /// <summary>
            /// returns a deep clone of the material with the current modification applied.
            /// </summary>
            public Material GetModifiedNonlinearMaterial ()
            {
                // Without a modification the method returns this same instance, not a copy, so
                // changes to the result affect the material itself.
                Material m_nonlinear = this;
                if (modification != null)
                {
                    // The object returned by DeepClone, not this, receives the factor, which is
                    // built for this material's id from modification.k11.
                    m_nonlinear = VelkaData.DeepClone(this, false);
                    StructureModification.MaterialModification.MaterialModificationFactor mod = new ([id], modification.k11);
                    m_nonlinear.Modify(mod);
                }
                return m_nonlinear;
            }
            /// <summary>
            /// Modify both stress - strain relation for nonlinear material, if it has such a diagram.
            /// </summary>
            public virtual void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                // Dispatches on the runtime type to the subtype's own Modify; a type missing from
                // this list throws.
                switch (this)
                {
                    case Material_isotropic_linear_elastic material: material.Modify(m); break;
                    case Material_isotropic_plastic material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_mises material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_tresca material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_drucker_prager material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_mohr_coulomb material: material.Modify(m); break;
                    case Material_isotropic_plastic_mises material: material.Modify(m); break;
                    case Material_isotropic_plastic_tresca material: material.Modify(m); break;
                    case Material_isotropic_plastic_drucker_prager material: material.Modify(m); break;
                    case Material_isotropic_plastic_mohr_coulomb material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_masonry_surface material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_without_wall_tension_surface material: material.Modify(m); break;
                    case Material_orthotropic_linear_elastic_solid_stiffness_matrix material: material.Modify(m); break;
                    case Material_orthotropic_damage_sandhaas material: material.Modify(m); break;
                    case Material_orthotropic_linear_elastic_timber material: material.Modify(m); break;
                    case Material_orthotropic_plastic_tsai_wu_surface material: material.Modify(m); break;
                    case Material_orthotropic_plastic_tsai_wu_solid material: material.Modify(m); break;
                    case Material_orthotropic_plastic_weld_surface material: material.Modify(m); break;
                    case Material_orthotropic_plastic_rankine_hill_surface material: material.Modify(m); break;
                    case Material_isotropic_damage_mazars material: material.Modify(m); break;
                    case Material_isotropic_damage_faria material: material.Modify(m); break;
                    case Material_isotropic_anisotropic_damage_concrete material: material.Modify(m); break;
                    case Material_isotropic_reinforcement material: material.Modify(m); break;
                    case Material_isotropic_visco_elastic_standard_linear_solid material: material.Modify(m); break;
                    case Material_orthotropic_linear_elastic_surface_stiffness_matrix material: material.Modify(m); break;
                    case Material_isotropic_linear_elastic_stiffness_matrix material: material.Modify(m); break;
                    case Material_gas material: material.Modify(m); break;
                    case Material_isotropic_visco_elastic_generalized_maxwell_chain material: material.Modify(m); break;
                    case Material_isotropic_visco_elastic_generalized_kelvin_chain material: material.Modify(m); break;
                    case Material_isotropic_plastic_geotechnics_mohr_coulomb_classic material: material.Modify(m); break;
                    case Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan material: material.Modify(m); break;
                    case Material_isotropic_plastic_geotechnics_hoek_brown material: material.Modify(m); break;
                    case Material_isotropic_plastic_geotechnics_jointed_rock material: material.Modify(m); break;
                    case Material_isotropic_plastic_geotechnics_cam_clay material: material.Modify(m); break;
                    case Material_isotropic_nonlinear_elastic_geotechnics_soil material: material.Modify(m); break;
                    case Material_isotropic_plastic_geotechnics_modified_hardening_soil material: material.Modify(m); break;
                    case Material_orthotropic_linear_elastic_stiffness_matrix_layer material: material.Modify(m); break;
                    case Material_soilin material: material.Modify(m); break;
                    case Material_orthotropic_membrane_nonlinear_elastic_surface material: material.Modify(m); break;
                    case Material_woven_membrane_microstructure material: material.Modify(m); break;
                    default: throw new Exception("Unknown material type \"" + GetType() + "\" in modification.");
                }
            }
            /// <summary>
            /// Modify diagram in stress - strain relation for nonlinear material.
            /// </summary>
            public static void ModifyDiagram(StructureModification.MaterialModification.MaterialModificationFactor m, Function diagram)
            {
                // A factor of 0 would divide by zero in the rescaling below, so it is rejected
                // before any node moves.
                if (m.factor_E_G == 0)
                    throw new Exception("Modification factor factor_E_G cannot be equal to 0.0 for material with diagram.");
                // The search starts at index 1 and stops before the last node, so an origin at
                // either end leaves the diagram unchanged.
                for (int i = 1; i < diagram.nodes.Count - 1; i++)  //zero point is always node in diagram
                {
                    if (diagram.nodes[i].x == 0 && diagram.nodes[i].y == 0)
                    {
                        // Original x values are copied into a list of doubles before any node
                        // moves, because the scaling branches compute gaps from these unmodified
                        // positions while SetX shifts the nodes.
                        var nodes = diagram.nodes.Select(x => x.x).ToList();
                        // Item1 controls the nodes left of the origin. With _1st_segment only the
                        // segment touching the origin changes slope: its outer node moves to x /
                        // factor and every node to its left shifts by the same delta. With factor
                        // 2 and x = -0.002, -0.001, 0, delta = 0.0005, giving -0.0015, -0.0005.
                        if (m.diagram_modification.Item1 == StructureModification.MaterialModification.MaterialModificationFactor.e_diagram_modification._1st_segment)
                        {
                            double x2 = diagram.nodes[i - 1].x; double x3 = x2 / m.factor_E_G;
                            double delta = x3 - x2;
                            for (int j = 0; j < i; j++)
                                diagram.nodes[j].SetX(diagram.nodes[j].x + delta);
                        }
                        else
                        {
                            // Otherwise every left segment's width is divided by the factor,
                            // rebuilding outward from the origin: the same x values become -0.001,
                            // -0.0005, 0. Since y stays fixed, each slope is multiplied by the
                            // factor.
                            for (int j = i - 1; j > -1; j--)
                            {
                                double delta = (nodes[j] - nodes[j + 1])/m.factor_E_G;
                                diagram.nodes[j].SetX(diagram.nodes[j + 1].x + delta);
                            }
                        }
                        // Item2 treats the nodes right of the origin the same way, mirrored: with
                        // factor 2 and x = 0, 0.001, 0.003 the first-segment option gives 0.0005,
                        // 0.0025 and the scaling option gives 0.0005, 0.0015.
                        if (m.diagram_modification.Item2 == StructureModification.MaterialModification.MaterialModificationFactor.e_diagram_modification._1st_segment)
                        {
                            double x2 = diagram.nodes[i + 1].x; double x3 = x2 / m.factor_E_G;
                            double delta = x3 - x2;
                            for (int j = i + 1; j < diagram.nodes.Count; j++)
                                diagram.nodes[j].SetX(diagram.nodes[j].x + delta);
                        }
                        else
                        {
                            for (int j = i + 1; j < diagram.nodes.Count; j++)
                            {
                                double delta = (nodes[j] - nodes[j - 1])/m.factor_E_G;
                                diagram.nodes[j].SetX(diagram.nodes[j - 1].x + delta);
                            }
                        }
                        // Only the first interior node at (0, 0) is processed; the loop stops
                        // after it.
                        break;
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
