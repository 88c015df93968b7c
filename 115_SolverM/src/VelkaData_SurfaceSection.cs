/*
 * Holds the properties shared by every surface section and converts the XML quadrature and drying
 * enums into internal ones. id, phase flag and drying are fixed at construction, integration
 * settings and ids have setters, and deactivation is set by subclasses. Material access is chosen
 * by runtime section type: GetMaterial reads the section's physical properties, or those of one
 * layer for laminated sections, and SetMaterial forwards to the subclass setter.
 */
using System;
using System.Linq;

namespace SolverM
{
    /// <summary>
    /// Class representing the structure data, loaded from a file *.xml.
    /// </summary>
    public partial class VelkaData
    {
        [Serializable]
        public partial class SurfaceSection
        {
            public int id { get; private set; }
            public int? id_org { get; private set; }  // ID in case of deactivation definition
            /// <summary>
            /// Both stay null until their setters run, so null means not set.
            /// </summary>
            public int? number_of_integration_points { get; private set; } = null;
            public quadrature_type? quadrature_type { get; private set; } = null;
            /// <summary>
            /// Deactivation data for the section; GetEcc on surfaces reads its partial bounds and
            /// without_eccentricities flag.
            /// </summary>
            public StructureModification.DeactivationSurfaceSectionLayer deactivation { get; protected set; } = null;
            public bool phase_section { get; private set; } = false;  // indicate whether is this surface section is called by PHASE schedule (TRUE)
            public e_drying_type drying { get; private set; } = e_drying_type.NONE; // indicates whether a surface or a part of it is subjected to drying

            public SurfaceSection(int Iid, bool phase_section = false, e_drying_type drying = e_drying_type.NONE) { 
                this.id = Iid;
                this.phase_section = phase_section;
                this.drying = drying;
            }
            public void SetNumberOfIntegrationPoints(int number_of_integration_points)
            {
                this.number_of_integration_points = number_of_integration_points;
            }
            public void SetQuadratureType(quadrature_type quadrature_type)
            {
                // Accepts the five listed quadratures and throws for any other value, such as an
                // undefined integer cast to the enum.
                switch (quadrature_type)
                {
                    case quadrature_type.GAUSS_LOBATTO_QUADRATURE:
                        this.quadrature_type = quadrature_type;
                        break;
                    case quadrature_type.TRAPEZOIDAL_RULE:
                        this.quadrature_type = quadrature_type;
                        break;
                    case quadrature_type.SIMPSONS_RULE:
                        this.quadrature_type = quadrature_type;
                        break;
                    case quadrature_type.GAUSS_LEGENDRE_QUADRATURE:
                        this.quadrature_type = quadrature_type;
                        break;
                    case quadrature_type.CLENSHAW_CURTIS_QUADRATURE:
                        this.quadrature_type = quadrature_type;
                        break;
                    default:
                        throw new Exception("Unknown type of quadrature: \"" + quadrature_type.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// Converts quadrature_type from file *.xml to common enum type
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public static VelkaData.quadrature_type ConvertQuadratureType(SolverMi.XML.quadrature_type QT)
            {
                // Maps each member to the internal member of the same name; an XML value without a
                // counterpart throws instead of falling back to a default.
                switch(QT)
                {
                    case SolverMi.XML.quadrature_type.GAUSS_LOBATTO_QUADRATURE: return VelkaData.quadrature_type.GAUSS_LOBATTO_QUADRATURE;
                    case SolverMi.XML.quadrature_type.TRAPEZOIDAL_RULE: return VelkaData.quadrature_type.TRAPEZOIDAL_RULE;
                    case SolverMi.XML.quadrature_type.SIMPSONS_RULE: return VelkaData.quadrature_type.SIMPSONS_RULE;
                    case SolverMi.XML.quadrature_type.GAUSS_LEGENDRE_QUADRATURE: return VelkaData.quadrature_type.GAUSS_LEGENDRE_QUADRATURE;
                    case SolverMi.XML.quadrature_type.CLENSHAW_CURTIS_QUADRATURE: return VelkaData.quadrature_type.CLENSHAW_CURTIS_QUADRATURE;
                    default:
                        throw new Exception("Unknown quadrature type: \"" + QT.ToString() + "\".");
                }
            }
            public static e_drying_type SetAndConvertDryingType(bool spec, SolverMi.XML.drying_type dt)
            {
                e_drying_type ret = e_drying_type.NONE;
                // When spec is false, dt is ignored and NONE is returned.
                if (spec)
                {
                    switch (dt)
                    {
                        case SolverMi.XML.drying_type.NONE:
                            ret = e_drying_type.NONE;
                            break;
                        case SolverMi.XML.drying_type.ONE:
                            ret = e_drying_type.ONE;
                            break;
                        case SolverMi.XML.drying_type.ALL:
                            ret = e_drying_type.ALL;
                            break;
                        default:
                            throw new Exception("Unknown drying type: \"" + dt.ToString() + "\".");
                    }
                }
                return ret;
            }
            /// <summary>
            /// Sets both ids together; passing null for id_org clears any earlier value.
            /// </summary>
            public void SetId(int? id_org, int id)
            {
                this.id_org = id_org;
                this.id = id;
            }
            /// <summary>
            /// Sets material
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual void SetMaterial(Material material)
            {
                // Laminated sections ignore the call, and any type not listed,
                // SurfaceSection_rigid included, throws.
                if (this is SurfaceSection_uniform) { ((SurfaceSection_uniform)this).SetMaterial(material); }
                else if (this is SurfaceSection_variable) { ((SurfaceSection_variable)this).SetMaterial(material); }
                else if (this is SurfaceSection_circle) { ((SurfaceSection_circle)this).SetMaterial(material); }
                else if (this is SurfaceSection_matrix) { ((SurfaceSection_matrix)this).SetMaterial(material); }
                else if (this is SurfaceSection_laminated) { }
                else { throw new Exception("Unknown section type \"" + GetType()?.ToString() + "\"."); }
            }
            /// <summary>
            /// Returns material. Layer_ix is not applicable for some section types.
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public Material GetMaterial(Materials materials, int layer_ix = 0)
            {
                Material Mat = null;
                // layer_ix is used only for laminated sections. A rigid section gets a new default
                // Material_isotropic_linear_elastic on each call, whatever materials holds.
                if (this is SurfaceSection_uniform) { Mat = ((SurfaceSection_uniform)this).physical_properties.GetMaterial(materials); }
                else if (this is SurfaceSection_variable) { Mat = ((SurfaceSection_variable)this).physical_properties.GetMaterial(materials); }
                else if (this is SurfaceSection_circle) { Mat = ((SurfaceSection_circle)this).physical_properties.GetMaterial(materials); }
                else if (this is SurfaceSection_matrix) { Mat = ((SurfaceSection_matrix)this).physical_properties.GetMaterial(materials); }
                else if (this is SurfaceSection_laminated) { Mat = ((SurfaceSection_laminated)this).layers[layer_ix].physical_properties.GetMaterial(materials); }
                else if (this is SurfaceSection_rigid) { Mat = new Material_isotropic_linear_elastic(); }
                else { throw new Exception("Unknown section type \"" + GetType()?.ToString() + "\"."); }
                return Mat;
            }
        }
    }
}
