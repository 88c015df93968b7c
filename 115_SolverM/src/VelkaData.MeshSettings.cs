/*
 * Converts the mesh part of a solver_input into settings objects and writes them back out as text
 * command lines, one or more per entry, into a list the caller supplies. The MeshSettings
 * constructor builds the global settings, the refinements and, when present, the free-member
 * division settings. SetIndependentMesh is a separate step that picks the independent mesh
 * technology and checks it against the model held in VelkaData. AddLinesToListDIV then walks the
 * parts in a fixed order (global, beam, refinements, geotechnical solids, then per-member NOINS
 * lines), and each part appends its own lines ending in Environment.NewLine. Numbers are written
 * with the parameterless ToString or string interpolation, so their format follows the current
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Point_xz
        {
            /// <summary>
            /// Overwrites both coordinates in one call, so the point never mixes a new x with an
            /// old z.
            /// </summary>
            public void Set(double x, double z)
            {
                this.x = x;
                this.z = z;
            }
        }

        [Serializable]
        public partial class MeshSettings
        {
            /// <summary>
            /// Always created by the solver_input constructor, even when the input has no global
            /// settings; in that case it keeps the defaults declared in Glob.
            /// </summary>
            public Glob glob { get; private set; }
            public Refinement refinement { get; private set; }
            /// <summary>
            /// Stays null unless the input carries free_member_division_settings, so every reader
            /// has to check it for null first, as AddLinesToListDIV does.
            /// </summary>
            public Beam beam { get; private set; }
            /// <summary>
            /// Assigned only by SetIndependentMesh, and stays null when neither an independent mesh
            /// technology nor any tendons or rebars are present.
            /// </summary>
            public IndependentMeshSettings independent_mesh { get; private set; }
            /// <summary>
            /// Leaves all four settings null; AddLinesToListDIV then writes only the geotechnical
            /// and NOINS lines taken from the VelkaData it is given.
            /// </summary>
            public MeshSettings() { }



            public MeshSettings(solver_input si, VelkaData vd)
            {
                // The null-conditional passes null to Glob when mesh_settings is missing, and Glob
                // then keeps all its property defaults.
                glob = new Glob(si.mesh_settings?.global_settings);
                // Refinement reads si itself and can append excluded nodes to
                // vd.nodes.nodeDiscardedFromMesh, so vd changes as a side effect of this
                // constructor.
                refinement = new Refinement(si, vd);

                if (si.mesh_settings?.global_settings?.free_member_division_settings is not null)
                {
                    beam = new(si.mesh_settings.global_settings.free_member_division_settings);
                }
            }
            /// <summary>
            /// Must run after vd's lines, solids and members are filled, because the Sphregion
            /// check and the tendon fallback read them.
            /// </summary>
            public void SetIndependentMesh(solver_input si, VelkaData vd)
            {
                independent_mesh_technology_base? imt = null;

                // First candidate: the technology set under the structure's global settings.
                if (si.structure?.global_settings?.independent_mesh_technology is not null)
                {
                    imt = si.structure.global_settings.independent_mesh_technology;
                }
                // A technology given under the mesh settings replaces the structure-level one, so
                // when both are present the mesh-settings value wins.
                if (si.mesh_settings?.independent_mesh_settings?.mesh_technology is not null)
                {
                    imt = si.mesh_settings.independent_mesh_settings?.mesh_technology;
                }
                if (imt is not null)
                {
                    independent_mesh = IndependentMeshSettings.Convert(imt, vd);
                    // SetRefinement runs only after Convert has produced the object, since it is
                    // called on the converted instance.
                    independent_mesh.SetRefinement(si, vd);
                    // Sphregion is rejected when any line has integrated independent lines or
                    // nodes, or any solid has integrated independent solids or surfaces; a single
                    // such entry anywhere in the model is enough to throw.
                    if (independent_mesh.type == e_independent_mesh_type.Sphregion
                        && (vd.lines.line.Any(ims => ims.integrated_lines_independent?.Count > 0 || ims.integrated_nodes_independent?.Count > 0)
                        || vd.solids.solid.Any(ims => ims.integrated_solids_independent?.Count > 0 || ims.integrated_surfaces_independent?.Count > 0)))
                    {
                        throw new Exception("Spherical approimsimation region method is not suitable for the current model.");
                    }
                }
                else if (vd.members.tendons?.Count > 0 || vd.members.rebars?.Count > 0)
                {
                    independent_mesh = IndependentMeshSettings.CreateForTendons();
                }
                // Called on every path, including the one where independent_mesh stays null.
                IndependentMeshSettings.Control(vd);
            }

            /// <summary>
            /// The order of appends fixes the order of the output: global lines first, then beam
            /// division, refinements, geotechnical solids, and finally one NOINS line per
            /// qualifying member.
            /// </summary>
            public void AddLinesToListDIV(List<string> list, VelkaData VD)
            {
                if (glob is not null)
                {
                    glob.AddLinesToListDIV(list);
                }
                if (beam is not null)
                {
                    beam.AddLinesToListDIV(list);
                }
                if (refinement is not null)
                {
                    refinement.AddLinesToListDIV(list);
                }
                // Geotechnical solids are written only when at least one solid group exists.
                if (VD.geotechnical_models.solidGroups.Count > 0)
                {
                    VD.geotechnical_models.AddGeotechSolidsToDIV(list, VD);
                }
                for (int mbr_id = 0; mbr_id < VD.members.member.Count; mbr_id++)
                {
                    Member mbr = VD.members.member[mbr_id];
                    // Tendon members produce no NOINS line even when they are beams with nodes on
                    // them.
                    if (mbr.is_tendon is not null)
                    {
                        continue;
                    }
                    // The pattern variable beam hides the beam property inside this block, so beam
                    // here is the current Member_beam and not the free-member division settings.
                    if (mbr is Member_beam beam && beam.nodes_on_member?.Count > 0)
                    {
                        // NOINS is written only when at least one part of the beam has a start or
                        // end eccentricity.
                        if (beam.parts.Any(x => x.start_ecc is not null || x.end_ecc is not null))
                        {
                            // NOINS
                            string str = "NOINS";
                            // Each node adds its id followed by a 0; for example, nodes 5 and 8
                            // give "NOINS    5    0    8    0" plus a newline.
                            foreach (Member_beam.NodeOnMember nom in beam.nodes_on_member)
                            {
                                str += $"    {nom.node_id}    0";
                            }
                            str += Environment.NewLine;
                            list.Add(str);
                        }
                    }
                }
            }

            /// <summary>
            /// Maps the three input shape values one to one onto FEShape; any other value throws
            /// with the value's name in the message.
            /// </summary>
            public static FEShape ConvertFEShape(shape_of_finite_elements_type t) => t switch
            {
                shape_of_finite_elements_type.QUADRANGLES_ONLY => FEShape.Quadrangles,
                shape_of_finite_elements_type.TRIANGLES_ONLY => FEShape.Triangles,
                shape_of_finite_elements_type.TRIANGLES_AND_QUADRANGLES => FEShape.Quad_and_Tri,
                _ => throw new Exception("Unknown shape of finite elements: \"" + t.ToString() + "\"."),
            };

            /// <summary>
            /// Global mesh parameters. Each optional input replaces the default declared here only
            /// when its Specified flag is true, so input that is missing or unflagged keeps these
            /// values.
            /// </summary>
            [Serializable]
            public class Glob
            {
                #region Read-only Properties
                /// <summary>
                /// Stays 0 when no settings object is given or neither length field in it is
                /// filled.
                /// </summary>
                public double globalElementLength { get; private set; }
                public double maxNodeLineIntegrationDistance { get; private set; } = 0.000001;
                //default
                public double maxDiagonalsRatio { get; private set; } = 1.8;
                //default
                public double maxQuadrilateralPlaneDeviation { get; private set; } = 0.5;
                //default
                public int solidMeshGenerator { get; private set; } = 2;
                /// <summary>
                /// Holds 1 or 0 rather than a bool because it is written as a number in the CF_ELA
                /// line.
                /// </summary>
                public int generateElasticMesh { get; private set; } = 1;
                /// <summary>
                /// Keeps the enum's default value unless shape_of_finite_elementsSpecified is true,
                /// and AddLinesToListDIV throws for any value other than the three known shapes.
                /// </summary>
                public FEShape FE_shape { get; private set; }
                public bool generateSameQuadrilateralsWherePossible { get; private set; } = true;
                public bool divideLinesByNodes { get; private set; } = true;
                public int maxSolidRefinement { get; private set; }
                public bool connect_nodes_on_free_members { get; private set; }
                /// <summary>
                /// Four limits in the order mesh nodes, member elements, surface elements, solid
                /// elements; this is also the order of the CF_LIM line, and a limit that is not
                /// specified stays 0.
                /// </summary>
                public int[] limitOfElements { get; private set; } = new int[4];
                public bool finishGenerationAfterError { get; private set; }
                public bool generateSimpleMesh { get; private set; }
                public bool autoRefineIndependentMesh { get; private set; }
                public bool error_for_surfaces_without_elements { get; private set; }
                public bool useOpenCascadeCoordinateSystem { get; private set; }
                #endregion Read-only Properties
                public Glob(mesh_global_settings set)
                {
                    if (set is not null)
                    {
                        // The primary length field is read with no Specified check, so a zero
                        // there falls through to the alternately spelled field below.
                        globalElementLength = set.required_average_length_of_finite_elements;

                        // The alternate field is used only when the primary one is exactly 0 and
                        // the alternate is flagged as specified; for example, primary 0 and
                        // alternate 0.5 give 0.5, while primary 0.3 always keeps 0.3.
                        if (globalElementLength == 0 && set.required_average_lenght_of_finite_elementsSpecified)
                        {
                            globalElementLength = set.required_average_lenght_of_finite_elements;
                        }
                        if (set.maximal_finite_element_limits is not null)
                        {
                            if (set.maximal_finite_element_limits.mesh_nodesSpecified == true)
                            {
                                // The checked cast throws OverflowException when the input count
                                // does not fit in an int, instead of wrapping to a negative limit.
                                limitOfElements[0] = checked((int)set.maximal_finite_element_limits.mesh_nodes);
                            }
                            if (set.maximal_finite_element_limits.member_elementsSpecified == true)
                            {
                                limitOfElements[1] = checked((int)set.maximal_finite_element_limits.member_elements);
                            }
                            if (set.maximal_finite_element_limits.surface_elementsSpecified == true)
                            {
                                limitOfElements[2] = checked((int)set.maximal_finite_element_limits.surface_elements);
                            }
                            if (set.maximal_finite_element_limits.solid_elementsSpecified == true)
                            {
                                limitOfElements[3] = checked((int)set.maximal_finite_element_limits.solid_elements);
                            }
                        }
                        if (set.maximal_node_and_line_integration_distanceSpecified == true)
                        {
                            maxNodeLineIntegrationDistance = set.maximal_node_and_line_integration_distance;
                        }
                        if (set.maximal_ratio_of_finite_element_rectangle_diagonalsSpecified == true)
                        {
                            maxDiagonalsRatio = set.maximal_ratio_of_finite_element_rectangle_diagonals;
                        }
                        if (set.maximal_out_of_plane_inclination_of_quadrangle_elementSpecified == true)
                        {
                            maxQuadrilateralPlaneDeviation = set.maximal_out_of_plane_inclination_of_quadrangle_element;
                        }
                        if (set.solid_mesh_generatorSpecified == true)
                        {
                            solidMeshGenerator = GetSolidMeshGenerator(set.solid_mesh_generator);
                        }
                        // Elastic mesh generation can only be switched off here; an explicit true
                        // keeps the default of 1.
                        if (set.generate_elastic_meshSpecified == true && set.generate_elastic_mesh == false)
                        {
                            generateElasticMesh = 0;
                        }
                        if (set.generate_same_squares_where_possibleSpecified == true)
                        {
                            generateSameQuadrilateralsWherePossible = set.generate_same_squares_where_possible;
                        }
                        if (set.connect_nodes_on_free_membersSpecified == true)
                        {
                            connect_nodes_on_free_members = set.connect_nodes_on_free_members;
                        }
                        if (set.finish_surface_mesh_even_solid_mesh_generation_failedSpecified == true)
                        {
                            finishGenerationAfterError = set.finish_surface_mesh_even_solid_mesh_generation_failed;
                        }
                        if (set.shape_of_finite_elementsSpecified == true)
                        {
                            // ConvertFEShape throws for an unknown shape, so a bad value fails
                            // here while reading rather than later while writing.
                            FE_shape = ConvertFEShape(set.shape_of_finite_elements);
                        }
                        if (set.divide_lines_with_nodes_lying_on_themSpecified == true)
                        {
                            divideLinesByNodes = set.divide_lines_with_nodes_lying_on_them;
                        }
                        if (set.solid_preventive_refinement_maximal_elements_countSpecified == true)
                        {
                            // Same overflow rule as the element limits: a count larger than
                            // int.MaxValue throws.
                            maxSolidRefinement = checked((int)set.solid_preventive_refinement_maximal_elements_count);
                        }
                        if (set.error_for_surfaces_without_elementsSpecified == true)
                        {
                            error_for_surfaces_without_elements = set.error_for_surfaces_without_elements;
                        }
                        if (set.use_open_cascade_coordinate_systemSpecified == true)
                        {
                            useOpenCascadeCoordinateSystem = set.use_open_cascade_coordinate_system;
                        }
                    }
                }
                /// <summary>
                /// Nine lines are always written, from GLOB through ADD_HINGES; the lines after
                /// them depend on the flags.
                /// </summary>
                public void AddLinesToListDIV(List<string> list)
                {
                    list.Add("GLOB    0      " + globalElementLength.ToString() + Environment.NewLine);
                    // The four values keep the slot order of limitOfElements.
                    list.Add("CF_LIM    " + limitOfElements[0].ToString() + "    " + limitOfElements[1].ToString() + "    " + limitOfElements[2].ToString() + "    " + limitOfElements[3].ToString() + Environment.NewLine);
                    list.Add("CF_MIN    " + maxNodeLineIntegrationDistance.ToString() + Environment.NewLine);
                    list.Add("CF_DIAG    " + maxDiagonalsRatio.ToString() + Environment.NewLine);
                    list.Add("CF_PLAN    " + maxQuadrilateralPlaneDeviation.ToString() + Environment.NewLine);
                    list.Add("CF_T3D    " + solidMeshGenerator.ToString() + Environment.NewLine);
                    list.Add("CF_ELA    " + generateElasticMesh.ToString() + Environment.NewLine);
                    list.Add("CF_AREF    " + maxSolidRefinement.ToString() + Environment.NewLine);
                    list.Add("ADD_HINGES   0" + Environment.NewLine);
                    // CF_QUAD is written only when elastic mesh generation has been switched off,
                    // that is when generateElasticMesh is 0.
                    if (generateElasticMesh != 1)
                    {
                        if (!generateSameQuadrilateralsWherePossible)
                        {
                            list.Add("CF_QUAD    0" + Environment.NewLine);
                        }
                        else
                        {
                            list.Add("CF_QUAD    1" + Environment.NewLine);
                        }
                    }
                    // The mixed shape adds no line; only quadrangles-only and triangles-only
                    // produce a flag line.
                    switch (FE_shape)
                    {
                        case FEShape.Quadrangles:
                            list.Add("CF_QUON    1" + Environment.NewLine);
                            break;
                        case FEShape.Triangles:
                            list.Add("CF_TRI    1" + Environment.NewLine);
                            break;
                        case FEShape.Quad_and_Tri:
                            break;
                        default:
                            throw new Exception("Unknown finite element shape: " + FE_shape.ToString() + ".");
                    }
                    // CF_INTB is always written, as 1 or 0, unlike the flags below, which appear
                    // only when true.
                    if (divideLinesByNodes == true)
                    {
                        list.Add("CF_INTB    1" + Environment.NewLine);
                    }
                    else
                    {
                        list.Add("CF_INTB    0" + Environment.NewLine);
                    }
                    if (finishGenerationAfterError == true)
                    {
                        list.Add("CF_TOL    1" + Environment.NewLine);
                    }
                    if (connect_nodes_on_free_members == true)
                    {
                        list.Add("CF_INDF     1" + Environment.NewLine);
                    }
                    // A true error_for_surfaces_without_elements is written as ZS_ENABLED with
                    // value 0.
                    if (error_for_surfaces_without_elements == true)
                    {
                        list.Add("ZS_ENABLED    0" + Environment.NewLine);
                    }
                    if (useOpenCascadeCoordinateSystem == true)
                    {
                        list.Add("OC_LOC    1" + Environment.NewLine);
                    }
                }
                /// <summary>
                /// Only two generator kinds are accepted, giving 0 or 2; 2 matches the property's
                /// default, so leaving the setting out and choosing GENEX_AND_T3D_FOR_GENEX give
                /// the same CF_T3D line.
                /// </summary>
                private static int GetSolidMeshGenerator(solid_mesh_generator_type sm)
                {
                    return sm switch
                    {
                        solid_mesh_generator_type.ONLY_GENEX => 0,
                        solid_mesh_generator_type.GENEX_AND_T3D_FOR_GENEX => 2,
                        _ => throw new Exception("Unknown solid_mesh_generator_type: " + sm.ToString() + "."),
                    };
                }
            }

            /// <summary>
            /// Division settings for free members. The two nullable lengths record whether the
            /// input specified them, which decides whether their lines are written at all.
            /// </summary>
            [Serializable]
            public class Beam
            {
                #region Read-only Properties
                public double? average_lenght_of_finite_elements { get; private set; }

                public double? finite_element_length_on_curved_member { get; private set; }

                public int finite_elements_count { get; private set; }
                public double min_finite_element_length { get; private set; }
                public double max_finite_element_length { get; private set; }
                #endregion Read-only Properties

                /// <summary>
                /// Only the two lengths check their Specified flags; the count, minimum and maximum
                /// are copied unconditionally, so missing values arrive here as whatever the input
                /// object holds.
                /// </summary>
                public Beam(mesh_global_settingsFree_member_division_settings set)
                {
                    if (set.average_lenght_of_finite_elementsSpecified)
                    {
                        average_lenght_of_finite_elements = set.average_lenght_of_finite_elements;
                    }
                    if (set.finite_element_length_on_curved_memberSpecified)
                    {
                        finite_element_length_on_curved_member = set.finite_element_length_on_curved_member;
                    }
                    // The checked cast throws when the count exceeds int.MaxValue.
                    finite_elements_count = checked((int)set.finite_elements_count);
                    min_finite_element_length = set.min_finite_element_length;
                    max_finite_element_length = set.max_finite_element_length;
                }
                /// <summary>
                /// BEAMN is always written; BEAM and CLIN appear only when their nullable length
                /// has a value, and the nullable's ToString then prints the plain number.
                /// </summary>
                public void AddLinesToListDIV(List<string> list)
                {
                    if (average_lenght_of_finite_elements.HasValue)
                    {
                        list.Add("BEAM    0      " + average_lenght_of_finite_elements.ToString() + Environment.NewLine);
                    }
                    list.Add("BEAMN   " + finite_elements_count.ToString() + "    " + min_finite_element_length.ToString() + "    " + max_finite_element_length.ToString() + Environment.NewLine);
                    if (finite_element_length_on_curved_member.HasValue)
                    {
                        list.Add("CLIN    " + finite_element_length_on_curved_member.ToString() + Environment.NewLine);
                    }
                }
            }
            [Serializable]
            public partial class Refinement
            {
                #region Read-only Properties
                public List<Nodal> nodals { get; private set; } = new List<Nodal>();
                public List<Line> lines { get; private set; } = new List<Line>();
                public List<Member> members { get; private set; } = new List<Member>();
                public List<RadialMesh> radialMeshes { get; private set; } = new List<RadialMesh>();
                public List<Surface> surfaces { get; private set; } = new List<Surface>();
                public List<Solid> solids { get; private set; } = new List<Solid>();
                public List<SolidLayered> solids_layered { get; private set; } = new List<SolidLayered>();
                public List<SurfaceWithTriangleMesh> triangle_on_surfaces { get; private set; } = new List<SurfaceWithTriangleMesh>();
                public MappedSurface? mapped_surface { get; private set; }
                public MappedMember? mapped_member { get; private set; }
                public AutoMeshRefinement? auto_mesh_refinement { get; private set; }
                #endregion Readonly properties

                /// <summary>
                /// Nothing is read unless both mesh_settings and refinement_settings exist, leaving
                /// every list empty and the three optional objects null.
                /// </summary>
                public Refinement(solver_input si, VelkaData vd)
                {
                    if (si.mesh_settings is not null && si.mesh_settings.refinement_settings is not null)
                    {
                        mesh_refinement_settings? mesh_refinement_settings = si.mesh_settings.refinement_settings;
                        // Nodals
                        if (mesh_refinement_settings.nodal_mesh_refinement is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.nodal_mesh_refinement.Length; i < i_end; i++)
                            {
                                nodal_mesh_refinement_base? nmr = mesh_refinement_settings.nodal_mesh_refinement[i];
                                if (nmr is not null)
                                {
                                    // Nodal.Create chooses the subclass from the runtime type of
                                    // the entry, circular or rectangular, and throws for any other
                                    // type.
                                    nodals.Add(Nodal.Create(nmr, vd));
                                }
                                else
                                {
                                    throw new Exception("Unknown nodal_mesh_refinement \"" + mesh_refinement_settings.nodal_mesh_refinement[i].ToString() + "\".");
                                }
                            }
                        }
                        // Lines
                        if (mesh_refinement_settings.line_mesh_refinement is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.line_mesh_refinement.Length; i < i_end; i++)
                            {
                                lines.Add(Line.Create(mesh_refinement_settings.line_mesh_refinement[i]));
                            }
                        }
                        // Members
                        if (mesh_refinement_settings.member_mesh_refinement is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.member_mesh_refinement.Length; i < i_end; i++)
                            {
                                // Member refinements receive vd, so they can resolve references to
                                // the model at construction time.
                                members.Add(new Member(mesh_refinement_settings.member_mesh_refinement[i], vd));
                            }
                        }
                        // Radial meshes
                        if (mesh_refinement_settings.radial_mesh_refinement is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.radial_mesh_refinement.Length; i < i_end; i++)
                            {
                                // Both arguments are passed by ref, so RadialMesh can reassign the
                                // array element or the vd variable in this method.
                                radialMeshes.Add(new RadialMesh(ref mesh_refinement_settings.radial_mesh_refinement[i], ref vd));
                            }
                        }
                        // Surfaces
                        if (mesh_refinement_settings.surface_mesh_refinement is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.surface_mesh_refinement.Length; i < i_end; i++)
                            {
                                surfaces.Add(new Surface(mesh_refinement_settings.surface_mesh_refinement[i]));
                            }
                        }
                        if (mesh_refinement_settings.surface_mesh_refinement_triangle is not null)
                        {
                            // Unlike the other kinds, this is one object rather than an array, so
                            // at most one entry is ever added to triangle_on_surfaces.
                            triangle_on_surfaces.Add(new SurfaceWithTriangleMesh(mesh_refinement_settings.surface_mesh_refinement_triangle));
                        }
                        // Solids
                        if (mesh_refinement_settings.solid_mesh_refinement is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.solid_mesh_refinement.Length; i < i_end; i++)
                            {
                                solids.Add(new Solid(mesh_refinement_settings.solid_mesh_refinement[i]));
                            }
                        }
                        // Solids_layered
                        if (mesh_refinement_settings.solid_layered_mesh is not null)
                        {
                            for (int i = 0, i_end = mesh_refinement_settings.solid_layered_mesh.Length; i < i_end; i++)
                            {
                                solids_layered.Add(new SolidLayered(mesh_refinement_settings.solid_layered_mesh[i]));
                            }
                        }
                        // mapped_nodes_on_surface
                        if (mesh_refinement_settings.prefer_mapped_mesh is not null)
                        {
                            mapped_surface = new(mesh_refinement_settings.prefer_mapped_mesh);
                        }
                        // member_meshing_control
                        if (mesh_refinement_settings.prefer_mapped_mesh_on_member is not null)
                        {
                            mapped_member = new(mesh_refinement_settings.prefer_mapped_mesh_on_member);
                        }
                        if (mesh_refinement_settings.auto_mesh_refinement is not null)
                        {
                            auto_mesh_refinement = new(mesh_refinement_settings.auto_mesh_refinement);
                        }

                        // Excluded nodes are appended to the model's list rather than stored here,
                        // so building a second Refinement from the same input adds them again.
                        vd.nodes.nodeDiscardedFromMesh.AddRange(ConvertUintArray(mesh_refinement_settings.excluded_nodes, false));
                    }
                }
                public void AddMemberRefinement(int member_id, List<MemberPart> parts)
                { }
                /// <summary>
                /// Adds a refinement only when at least one node is given and every node has a
                /// matching distance; mismatched or empty lists are ignored without an error.
                /// Distances are taken as percentages unless another type is passed.
                /// </summary>
                public void AddMemberRefinement(int member_id, List<int?> nodes_id, List<double> distances, distance_type distance_type = distance_type.Percentage)
                {
                    if (nodes_id.Count > 0
                        && nodes_id.Count == distances.Count)
                    {
                        members.Add(new Member(member_id, nodes_id, distances, distance_type));
                    }
                }
                /// <summary>
                /// Writes nodals, lines, surfaces, solids, layered solids, triangle surfaces, then
                /// the two mapped settings, in that order; members, radialMeshes and
                /// auto_mesh_refinement are not written by this method.
                /// </summary>
                public void AddLinesToListDIV(List<string> list)
                {
                    foreach (Nodal? item in nodals)
                        item.AddLinesToListDIV(list);
                    foreach (Line? item in lines)
                        item.AddLinesToListDIV(list);
                    foreach (Surface? item in surfaces)
                        item.AddLinesToListDIV(list);
                    foreach (Solid? item in solids)
                        item.AddLinesToListDIV(list);
                    foreach (SolidLayered? item in solids_layered)
                        item.AddLinesToListDIV(list);
                    foreach (SurfaceWithTriangleMesh item in triangle_on_surfaces)
                        item.AddLinesToListDIV(list);
                    if (mapped_surface is not null)
                        mapped_surface.AddLinesToListDIV(list);
                    if (mapped_member is not null)
                        mapped_member.AddLinesToListDIV(list);
                }
                /// <summary>
                /// Base for nodal refinements that stores where the refinement sits, either as
                /// existing nodes or as raw points, never both.
                /// </summary>
                [Serializable]
                public class Nodal
                {
                    public List<Node> nodes { get; private set; } = new List<Node>();
                    public List<double[]> points { get; private set; } = new List<double[]>();

                    public Nodal(nodal_mesh_refinement_base b, VelkaData vd)
                    {
                        // At least one source is required; when both nodes and points are given,
                        // the else-if chain reads only the nodes and ignores the points.
                        if (b.nodes is null
                            && b.point is null)
                        {
                            throw new Exception("No nodes or points specified in nodal mesh refinement: \"" + b.ToString() + "\"");
                        }
                        else if (b.nodes is not null)
                        {
                            for (int i = 0, i_end = b.nodes.Length; i < i_end; i++)
                            {
                                // Node ids are cast with overflow checking and resolved through
                                // the model, so each entry refers to a Node object rather than a
                                // bare id.
                                nodes.Add(vd.GetNodeById(checked((int)b.nodes[i])));
                            }
                        }
                        else if (b.point is not null)
                        {
                            foreach (var p in b.point)
                            {
                                points.Add(ConvertPoint(p));
                            }
                        }
                    }

                    public static Nodal Create(nodal_mesh_refinement_base b, VelkaData vd)
                    {
                        return b switch
                        {
                            nodal_mesh_refinement_circular c => new Cilcular(c, vd),
                            nodal_mesh_refinement_rectangular r => new Rectangular(r, vd),
                            _ => throw new Exception("Unknown Nodal Refinement \"" + b.GetType().ToString() + "\"."),
                        };
                    }

                    /// <summary>
                    /// Dispatches on the runtime type. The cast makes the call bind to Cilcular's
                    /// own method, which hides this one by name rather than overriding it.
                    /// </summary>
                    public void AddLinesToListDIV(List<string> list)
                    {
                        switch (this)
                        {
                            case Cilcular c:
                                {
                                    c.AddLinesToListDIV(list);
                                    break;
                                }
                            case Rectangular r:
                                {
                                    r.AddLinesToListDIV(list);
                                    break;
                                }
                            default:
                                throw new Exception("Unknown nodal_mesh_refinement_circular_type \"" + this.ToString() + "\".");
                        }
                    }
                }
                /// <summary>
                /// Circular refinement around each stored node or point, written as one line per
                /// location using the command chosen by type.
                /// </summary>
                [Serializable]
                public class Cilcular : Nodal
                {
                    #region Read-only Properties
                    public enum e_type
                    {
                        Radial,      // DENW Entry
                        Gradually,       // DENG
                        Combination_rad_grad, // DENS
                        Trapezoid
                    }
                    public e_type type { get; private set; }
                    public double radius { get; private set; }
                    public double inner_finite_element_length { get; private set; }
                    public double outer_finite_element_length { get; private set; }
                    public bool equidistant_1D_element { get; private set; }
                    /// <summary>
                    /// Starts empty and is then replaced by the converted input list; when it stays
                    /// empty, no INFS lines are written.
                    /// </summary>
                    public List<int> specific_surfaces { get; private set; } = new();
                    #endregion Read-only Properties

                    /// <summary>
                    /// The base constructor runs first, so nodes or points are already filled and
                    /// their absence has already thrown.
                    /// </summary>
                    public Cilcular(nodal_mesh_refinement_circular r, VelkaData vd) : base(r, vd)
                    {
                        type = ConvertCircularType(r.type);
                        radius = r.radius;
                        inner_finite_element_length = r.inner_finite_element_length;
                        outer_finite_element_length = r.outer_finite_element_length;
                        // Stays false unless the input explicitly flags it as specified.
                        if (r.equidistant_1D_elementSpecified)
                        {
                            equidistant_1D_element = r.equidistant_1D_element;
                        }
                        specific_surfaces = ConvertUintArrayToList(r.specific_surfaces, false);
                    }
                    /// <summary>
                    /// For each node and then each point, writes the command, x, y, z, radius,
                    /// inner and outer length. For example, a Radial node at (1, 2, 0) with radius
                    /// 0.5, inner 0.1, outer 0.3 and equidistant set gives "DENW     1     2     0
                    /// 0.5     0.1     -0.3", followed by "DENB 0".
                    /// </summary>
                    public void AddLinesToListDIV(List<string> list)
                    {
                        // main line mesh circle
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            list.Add(GetTypeString() + "     "
                                    + nodes[i].coordinate[0].ToString() + "     "
                                    + nodes[i].coordinate[1].ToString() + "     "
                                    + nodes[i].coordinate[2].ToString() + "     "
                                    + radius.ToString() + "     "
                                    + inner_finite_element_length.ToString() + "     "
                                    + (equidistant_1D_element ? (outer_finite_element_length * -1).ToString() : outer_finite_element_length.ToString()) + Environment.NewLine);
                            if (equidistant_1D_element)
                            {
                                // Lines mesh will be arranged within an interval at regular intervals
                                list.Add("DENB 0" + Environment.NewLine);
                            }
                            // The same INFS line is repeated after every location, so each circle
                            // is limited to the listed surfaces.
                            if (specific_surfaces.Count > 0)
                            {
                                string s = "INFS";
                                foreach (var sp in specific_surfaces)
                                {
                                    s += "   " + sp.ToString();
                                }
                                list.Add(s + Environment.NewLine);
                            }

                        }
                        foreach (var point in points)
                        {
                            // Same layout as the node lines above, but built by interpolation from
                            // the raw point array instead of from a Node's coordinate.
                            list.Add($"{GetTypeString()}     {point[0]}     {point[1]}     {point[2]}     {radius}     {inner_finite_element_length}     {(equidistant_1D_element ? (outer_finite_element_length * -1) : outer_finite_element_length)}{Environment.NewLine}");
                            if (equidistant_1D_element)
                            {
                                // Lines mesh will be arranged within an interval at regular intervals
                                list.Add("DENB 0" + Environment.NewLine);
                            }
                            if (specific_surfaces.Count > 0)
                            {
                                string s = "INFS";
                                foreach (var sp in specific_surfaces)
                                {
                                    s += "   " + sp.ToString();
                                }
                                list.Add(s + Environment.NewLine);
                            }
                        }
                    }
                    /// <summary>
                    /// Maps each of the four types to its command; the comments on the enum members
                    /// give three of these codes, and Trapezoid gives DENQ.
                    /// </summary>
                    private string GetTypeString()
                    {
                        return type switch
                        {
                            e_type.Gradually => "DENG",
                            e_type.Radial => "DENW",
                            e_type.Combination_rad_grad => "DENS",
                            e_type.Trapezoid => "DENQ",
                            _ => throw new Exception("Unknown nodal_mesh_refinement_circular_type \"" + type.ToString() + "\"."),
                        };
                    }
                    /// <summary>
                    /// Maps the four input values one to one; any other value throws while the
                    /// object is being built.
                    /// </summary>
                    private e_type ConvertCircularType(nodal_mesh_refinement_circular_types t)
                    {
                        return t switch
                        {
                            nodal_mesh_refinement_circular_types.GRADUALLY => e_type.Gradually,
                            nodal_mesh_refinement_circular_types.RADIAL => e_type.Radial,
                            nodal_mesh_refinement_circular_types.RADIAL_AND_GRADUALLY_COMBINED => e_type.Combination_rad_grad,
                            nodal_mesh_refinement_circular_types.TRAPEZOID => e_type.Trapezoid,
                            _ => throw new Exception("Unknown nodal_mesh_refinement_circular_type \"" + t.ToString() + "\"."),
                        };
                    }
                }
                [Serializable]
                public partial class Rectangular : Nodal
                {
                    #region Read-only Properties
                    /// <summary>
                    /// Has private setters only, so these values can be assigned only by code
                    /// inside Rectangular.
                    /// </summary>
                    public double FE_length { get; private set; }
                    public double[] vectorU { get; private set; }
                    public double[] vectorV { get; private set; }
                    #endregion Read-only Properties
                }
            }
        }
    }
}
