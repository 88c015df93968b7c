using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class FillData
        {
            /// <summary>
            /// The stiffness of each 2D element firstElem..lastElem of a surface of the section: the section's material
            /// at the element's temperature, its layers laminated where the section has them (their unit stresses
            /// kept in the laminate table). geometricAnalysis tells whether the surface acts as a membrane.
            /// </summary>
            public static List<FilPXDS.Elements_2D.Stiffness> stiffness_2d_elements(Element_2D element_2d, FileTR fileTR, VelkaData.Mesh mesh, VelkaData.Materials mats,
                VelkaData.Sections sections, ElementsSpecialChar ET, SurfaceSection section, int surfaceId, Surface_standard.e_nonlinearity nonlinearity,
                int number_of_integration_points, int quadrature_type, int firstElem, int lastElem, TimeDependent time_dependent, bool thermal_analysis,
                bool fluid_analysis, bool diffusion_analysis, model_type model, out bool geometricAnalysis, long? curingTime, double? relativeHumidity = null)
            {
                geometricAnalysis = nonlinearity == Surface_standard.e_nonlinearity.membrane || nonlinearity == Surface_standard.e_nonlinearity.membrane_act_in_compresion;
                var result = new List<FilPXDS.Elements_2D.Stiffness>(lastElem - firstElem + 1);
                Material baseMaterial = section is SurfaceSection_laminated ? null : section.GetMaterial(mats);
                for (int elem = firstElem; elem <= lastElem; elem++)
                {
                    Material material = baseMaterial == null ? null
                        : Material.TakeMaterial(2, elem, baseMaterial, mats, ref ET, ET?.surface_temperature_water);
                    var stiffness = FilPXDS.Elements_2D.Stiffness.GetStiffness(elem, section, nonlinearity, material, mats, sections, number_of_integration_points, quadrature_type,
                        time_dependent, out var laminate, thermal_analysis, fluid_analysis, diffusion_analysis, model, 0, section.phase_section, curingTime, relativeHumidity);
                    if (laminate != null)
                    {
                        if (!element_2d.laminate_sigma_unit.TryGetValue(laminate, out int id))
                            element_2d.laminate_sigma_unit.Add(laminate, id = element_2d.laminate_sigma_unit.Count + 1);
                        element_2d.laminate_sigma_unit_type_id[elem] = id;
                    }
                    result.Add(stiffness);
                }
                return result;
            }

            /// <inheritdoc cref="stiffness_2d_elements(Element_2D, FileTR, VelkaData.Mesh, VelkaData.Materials, VelkaData.Sections, ElementsSpecialChar, SurfaceSection, int, Surface_standard.e_nonlinearity, int, int, int, int, TimeDependent, bool, bool, bool, model_type, out bool, long?, double?)"/>
            public static List<FilPXDS.Elements_2D.Stiffness> stiffness_2d_elements(Element_2D element_2d, FileTR fileTR, VelkaData.Mesh mesh, VelkaData.Materials mats,
                VelkaData.Sections sections, ElementsSpecialChar ET, SurfaceSection section, VelkaData.Mesh.Mto.Macro2d macro, Surface_standard.e_nonlinearity nonlinearity,
                int number_of_integration_points, int quadrature_type, int firstElem, int lastElem, TimeDependent time_dependent, bool thermal_analysis,
                bool fluid_analysis, bool diffusion_analysis, model_type model, out bool geometricAnalysis, long? curingTime, double? relativeHumidity = null)
                => stiffness_2d_elements(element_2d, fileTR, mesh, mats, sections, ET, section, macro.macro, nonlinearity, number_of_integration_points, quadrature_type,
                    firstElem, lastElem, time_dependent, thermal_analysis, fluid_analysis, diffusion_analysis, model, out geometricAnalysis, curingTime, relativeHumidity);

            /// <summary>
            /// Puts the elements of a surface macro into the 2D tables: each element's stiffness (one for all when a
            /// single one is given) and, where the surface has them, its subsoil and its offset from the mid-plane in
            /// local z (the eccentricity, and half the thickness toward the side the surface is aligned to).
            /// Elements of curved surfaces are listed as non-planar.
            /// </summary>
            public static void FillSurface(VelkaData.Mesh.Mto.Macro2d macro, List<FilPXDS.Elements_2D.Stiffness> stiffnesses, Element_2D element_2d, FileTR fileTR,
                SurfaceSubsoil subsoil, double? ecc = null, Surface.e_alignment? alignment = null, surface_geometry_type? geometry_type = null, FilPXDS filePXDS = null)
            {
                int subsoilId = 0;
                if (subsoil != null)
                {
                    var s = new FilPXDS.Elements_2D.Subsoil(subsoil.components, element_2d.subsoil.Count + 1);
                    subsoilId = element_2d.subsoil.Count + 1;
                    element_2d.subsoil.Add(subsoilId, s);
                }
                bool curved = macro.geometry_type == VelkaData.Mesh.Mto.Macro2d.GeometryType.non_planar
                    || (geometry_type.HasValue && geometry_type != surface_geometry_type.General && geometry_type != surface_geometry_type.Quadrangle);
                for (int elem = macro.firstElem; elem <= macro.lastElem; elem++)
                {
                    var stiffness = stiffnesses.Count == 1 ? stiffnesses[0] : stiffnesses[elem - macro.firstElem];
                    if (!element_2d.stiffness.TryGetValue(stiffness, out int id))
                        element_2d.stiffness.Add(stiffness, id = element_2d.stiffness.Count + 1);
                    element_2d.stiffness_type_id[elem] = id;

                    if (subsoilId > 0)
                        element_2d.subsoil_type_id[elem] = subsoilId;

                    double offset = ecc ?? 0;
                    if (alignment == Surface.e_alignment.plus_z) offset += stiffness.H / 2;
                    else if (alignment == Surface.e_alignment.minus_z) offset -= stiffness.H / 2;
                    if (offset != 0)
                    {
                        var e = new FilPXDS.Elements_2D.Eccentricity(offset);
                        if (!element_2d.eccentricity.TryGetValue(e, out int eccId))
                            element_2d.eccentricity.Add(e, eccId = element_2d.eccentricity.Count + 1);
                        element_2d.eccentricity_type_id[elem] = eccId;
                    }

                    if (curved && !element_2d.non_planar_element.Contains(elem))
                        element_2d.non_planar_element.Add(elem);
                }
            }
        }
    }
}
