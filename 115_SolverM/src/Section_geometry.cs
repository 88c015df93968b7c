/*
 * Handles a cross-section geometry through its whole torsion analysis: comparing two sections,
 * naming files and working folders, writing material records and reading them back, and loading
 * results. CreateMatcsString writes one text record per geometric element. A minus sign before the
 * Young's modulus marks an element as deactivated. SetDeactivationFromMatcsx reads that sign back
 * from the stored text into the deactivation set. ReadResultFromFile and its wrappers load the
 * mesh, eccentricity and section data from the FemTors output files and build the
 * Section_stiffness. Deactivations come from two places, the MATCSX text or modification lists
 * merged by AddDeactivation, and both write the same deactivation field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData.StructureModification;
using static System.Net.Mime.MediaTypeNames;
using System.Runtime.CompilerServices;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using SolverMc;
using static SolverMc.FemTors;
using StructureModificationN = SolverM.VelkaData.StructureModification.DeactivationMemberSectionPhysicalPart;
using System.Numerics;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Section_geometry : MemberSection
        {
            /// <summary>
            /// Decides whether two sections can share one result. Flags, section type and spec must
            /// be equal, and each collection must hold the same ids regardless of order;
            /// coordinates and materials are not compared. The checks run in a fixed order and the
            /// first mismatch returns false.
            /// </summary>
            public static bool SimilarGeometry(Section_geometry s1, Section_geometry s2)
            {
                if (s1.phased_section != s2.phased_section)
                {
                    return false;
                }
                if (s1.shear_deactivation != s2.shear_deactivation)
                {
                    return false;
                }
                if (s1.shear_eccentricity_deactivation != s2.shear_eccentricity_deactivation)
                {
                    return false;
                }
                if (s1.section_type != s2.section_type)
                {
                    return false;
                }
                if (s1.spec != s2.spec)
                {
                    return false;
                }
                if (s1.nodes.node.Count != s2.nodes.node.Count)
                {
                    return false;
                }
                else
                {
                    // Sorting both id sequences makes the comparison ignore order, so ids {3,1}
                    // and {1,3} match; duplicates still count, since the lengths were already
                    // checked equal.
                    if (!s1.nodes.node.Select(x => x.id).OrderBy(x => x).SequenceEqual(s2.nodes.node.Select(x => x.id).OrderBy(x => x)))
                    {
                        return false;
                    }
                }
                if (s1.lines.line.Count != s2.lines.line.Count)
                {
                    return false;
                }
                else
                {
                    if (!s1.lines.line.Select(x => x.id).OrderBy(x => x).SequenceEqual(s2.lines.line.Select(x => x.id).OrderBy(x => x)))
                    {
                        return false;
                    }
                }
                if (s1.surfaces.surface.Count != s2.surfaces.surface.Count)
                {
                    return false;
                }
                else
                {
                    if (!s1.surfaces.surface.Select(x => x.id).OrderBy(x => x).SequenceEqual(s2.surfaces.surface.Select(x => x.id).OrderBy(x => x)))
                    {
                        return false;
                    }
                }
                if (s1.physical_nodes.Count != s2.physical_nodes.Count)
                {
                    return false;
                }
                else
                {
                    if (!s1.physical_nodes.Select(x => x.id).OrderBy(x => x).SequenceEqual(s2.physical_nodes.Select(x => x.id).OrderBy(x => x)))
                    {
                        return false;
                    }
                }
                if (s1.physical_lines.Count != s2.physical_lines.Count)
                {
                    return false;
                }
                else
                {
                    if (!s1.physical_lines.Select(x => x.id).OrderBy(x => x).SequenceEqual(s2.physical_lines.Select(x => x.id).OrderBy(x => x)))
                    {
                        return false;
                    }
                }
                if (s1.physical_surfaces.Count != s2.physical_surfaces.Count)
                {
                    return false;
                }
                else
                {
                    if (!s1.physical_surfaces.Select(x => x.id).OrderBy(x => x).SequenceEqual(s2.physical_surfaces.Select(x => x.id).OrderBy(x => x)))
                    {
                        return false;
                    }
                }
                // The openings block runs only if at least one side has openings, and returns
                // false if only one side does. Below, the line ids of all openings on each side
                // are pooled and compared as sorted lists.
                if (s1.openings != null || s2.openings != null)
                {
                    if (s1.openings == null && s2.openings != null)
                    {
                        return false;
                    }
                    if (s1.openings != null && s2.openings == null)
                    {
                        return false;
                    }
                    // Both sides are known to be non-null here, because the two checks above
                    // returned when exactly one was null.
                    if (s1.openings.SurfaceOpening.Count != 0 || s2.openings.SurfaceOpening.Count != 0)
                    {
                        List<int> l1 = new List<int>();
                        List<int> l2 = new List<int>();
                        s1.openings.SurfaceOpening.ForEach(x => l1.AddRange(x.lines.Select(xx => xx.id)));
                        s2.openings.SurfaceOpening.ForEach(x => l2.AddRange(x.lines.Select(xx => xx.id)));
                        if (l1.Count != l2.Count)
                        {
                            return false;
                        }
                        if (l1.Count != 0 || l2.Count != 0)
                        {
                            if (!l1.OrderBy(x => x).SequenceEqual(l2.OrderBy(x => x)))
                            {
                                return false;
                            }
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Builds a tag that is empty for a plain section. Example: id 7 with id_org 3,
            /// section2 pointing to section 5 at distance 0.25, and modified set gives
            /// "SectionOrgCalc3_7_INTERPOLATED3_5_0.250_MODIFIED".
            /// </summary>
            public string AnInfoString()
            {
                string s = section2 == null ? string.Empty : "INTERPOLATED" + (id_org.HasValue ? id_org.Value : id) + "_" + section2.Value.section_id + "_" + section2.Value.dist.ToString("N3");
                // The "_" separator is added only when an interpolation part comes before
                // "MODIFIED". A section without id_org never gets the MODIFIED suffix, even if
                // modified is set.
                string mod = id_org.HasValue && modified ? (section2 == null ? "" : "_") + "MODIFIED" : string.Empty;
                s += mod;
                if (!string.IsNullOrWhiteSpace(s))
                {
                    s = "SectionOrgCalc" + id_org + "_" + id + "_" + s;
                }
                return s;
            } 
            /// <summary>
            /// Stores the guid that WorkingFolderPath uses as the folder name for a modified
            /// section, so this call must come before any folder or result lookup for such a
            /// section.
            /// </summary>
            public void SetGuid(bool calculated, Guid guid)
            {
                guid_info = (calculated, guid);
            }
            public void SetMatcsx(string matcsx)
            {
                this.matcsx = matcsx;
            }
            /// <summary>
            /// Parses the stored MATCSX text and rebuilds deactivation from the records whose value
            /// field is negative. Text lines are counted after empty lines are removed, so the
            /// numbers in error messages are positions among the non-empty lines.
            /// </summary>
            public void SetDeactivationFromMatcsx()
            {
                if (!string.IsNullOrWhiteSpace(matcsx))
                {
                    List<int> node = new List<int>();
                    List<int> line = new List<int>();
                    List<int> surface = new List<int>();
                    string[] separator = new string[] { Environment.NewLine };
                    string[] split_lines = matcsx.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    separator[0] = " ";
                    int end;
                    string[] split_line = split_lines[1].Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    if (!int.TryParse(split_line[0], out end))
                    {
                        throw new Exception(TroubleMessage(2));
                    }
                    end += 2;
                    for (int i = 2; i < end; i++)
                    {
                        split_line = split_lines[i].Split(separator, StringSplitOptions.RemoveEmptyEntries);
                        // Token 1 is the record kind and selects which token holds the value to
                        // test. Kind 1 uses token 3; kinds 2 and 3 use token 4, because their
                        // records carry an extra leading value. Any other kind throws.
                        if (!int.TryParse(split_line[1], out int type))
                        {
                            throw new Exception(TroubleMessage(i + 1));
                        }
                        switch (type)
                        {
                            case 1:
                                if (!double.TryParse(split_line[3], out double value_surface))
                                {
                                    throw new Exception(TroubleMessage(i + 1));
                                }
                                if (value_surface < 0)
                                {
                                    if (!int.TryParse(split_line[0], out int id_surface))
                                    {
                                        throw new Exception(TroubleMessage(i + 1));
                                    }
                                    surface.Add(id_surface);
                                }
                                break;
                            case 2:
                                if (!double.TryParse(split_line[4], out double value_line))
                                {
                                    throw new Exception(TroubleMessage(i + 1));
                                }
                                if (value_line < 0)
                                {
                                    if (!int.TryParse(split_line[0], out int id_line))
                                    {
                                        throw new Exception(TroubleMessage(i + 1));
                                    }
                                    line.Add(id_line);
                                }
                                break;
                            case 3:
                                if (!double.TryParse(split_line[4], out double value_node))
                                {
                                    throw new Exception(TroubleMessage(i + 1));
                                }
                                if (value_node < 0)
                                {
                                    if (!int.TryParse(split_line[0], out int id_node))
                                    {
                                        throw new Exception(TroubleMessage(i + 1));
                                    }
                                    node.Add(id_node);
                                }
                                break;
                            default:
                                throw new Exception(TroubleMessage(i + 1));
                        }

                    }
                    // If no record is negative, any earlier deactivation is cleared rather than
                    // kept. When the text is blank, the method leaves the field unchanged.
                    if (node.Count > 0 || line.Count > 0 || surface.Count > 0)
                    {
                        deactivation = new StructureModificationN(StructureModificationN.e_type.loaded, line, node, surface);
                    }
                    else
                    {
                        deactivation = null;
                    }
                }

                // Builds the error text with the line number, the section id and the whole MATCSX
                // text, so a failing record can be found in the input.
                string TroubleMessage(int line_number)
                {
                    return "Trouble section(" + id + ") in iTyp, line " + line_number + " in MATCSX file: " + matcsx;
                }
            }
            /// <summary>
            /// Results of a derived section are stored under its original section's id whenever
            /// id_org is set, so derived sections share their parent's file names.
            /// </summary>
            public string CreateFemTorsName()
            {
                return FemTors.CreateName(id_org.HasValue ? id_org.Value : id);
            }
            /// <summary>
            /// Combines the section folder prefix and the id (the original id if there is one) with
            /// the interpolation subfolder. A modified section gets a further level, the
            /// modification folder and then its guid.
            /// </summary>
            public string WorkingFolderPath()
            {
                string folder = Path.Combine(SolverMc.Manager.WorkingFolders.Section + (id_org.HasValue ? id_org.Value : id), GetSection2SubfolderName());
                if (modified)
                    folder = Path.Combine(folder, SolverMc.Manager.WorkingFolders.SectionModification, guid_info.Item2.ToString());

                return folder;
            }
            /// <summary>
            /// Writes the MATCSX lines for a section: a fixed first line, a placeholder count line,
            /// then surface, node and line records in that order. Every part must use an isotropic
            /// material; otherwise the optional log queue gets an error and a warning, and the
            /// method throws.
            /// </summary>
            public static List<string> CreateMatcsString(Section_geometry sectionGeometry, NewCommunication.MyQueue<NewCommunication.Action> actions = null)
            {
                List<string> list = new List<string>();
                list.Add("3.0" + Environment.NewLine);
                // The placeholder is replaced at the end, because the record counts are only known
                // after all loops have run.
                list.Add("POCET_TEMP" + Environment.NewLine);
                int count_surfaces = 0;
                int count_nodes = 0;
                int count_lines = 0;
                for (int i = 0; i < sectionGeometry.physical_surfaces.Count; i++)
                {
                    // Isotropic je pro MATCS a MATCSX identicke, uz se na nej pak ani nesaheji
                    if (sectionGeometry.table.materials[sectionGeometry.physical_surfaces[i].physical_properties.GetMaterialId()] is Material_isotropic_base material)
                    {
                        for (int j = 0; j < sectionGeometry.physical_surfaces[i].surfaces.Count; j++)
                        {
                            int id = sectionGeometry.physical_surfaces[i].surfaces[j].id;
                            // For surfaces, deactivation is checked against the geometric surface
                            // id. For nodes and lines, it is checked against the id of the
                            // physical part, so one match marks every element of that part.
                            string deactivate = sectionGeometry.deactivation != null && sectionGeometry.deactivation.surfaces.Contains(id) ? "-" : "";
                            // The drying column holds the physical surface id when the surface is
                            // marked as drying, and 0 otherwise.
                            string drying = ((SectionSurface)sectionGeometry.surfaces.GetSurfaceById(id)).drying ? sectionGeometry.physical_surfaces[i].id.ToString() : "0";
                            count_surfaces++;
                            // The second value is derived as E/(2G) − 1: E = 210000 and G = 80769
                            // give about 0.3. The minus sign sits directly before E, so a
                            // deactivated surface writes a negative modulus.
                            list.Add($"{id} 1 9 {deactivate}{material.E} {material.E / (2 * material.G) - 1} {material.G} 1 1 {material.GetSpecificWeight(false,false,false)} 1 1 {drying} " + Environment.NewLine);
                        }
                    }
                    else
                    {
                        if (actions is not null)
                        {
                            actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\"." + Environment.NewLine));
                            actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\"." + Environment.NewLine));
                        }
                        throw new Exception("Error -> Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\".");
                    }
                }
                for (int i = 0; i < sectionGeometry.physical_nodes.Count; i++)
                {
                    // Isotropic je pro MATCS a MATCSX identicke, uz se na nej pak ani nesaheji
                    if (sectionGeometry.table.materials[sectionGeometry.physical_nodes[i].physical_properties.GetMaterialId()] is Material_isotropic_base material)
                    {
                        int id = sectionGeometry.physical_nodes[i].id;
                        string deactivate = sectionGeometry.deactivation != null && sectionGeometry.deactivation.nodes.Contains(id) ? "-" : "";
                        for (int j = 0; j < sectionGeometry.physical_nodes[i].nodes.Count; j++)
                        {
                            count_nodes++;
                            int n_id = sectionGeometry.physical_nodes[i].nodes[j].id;
                            // Node records write the stored mi value instead of the ratio derived
                            // from E and G. Each record also carries the physical part's area.
                            list.Add($"{n_id} 2 5 {sectionGeometry.physical_nodes[i].area} {deactivate}{material.E} {material.mi} {material.G} {material.GetSpecificWeight(false, false, false)}" + Environment.NewLine);
                        }
                    }
                    else
                    {
                        if (actions is not null)
                        {
                            actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\"." + Environment.NewLine));
                            actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\"." + Environment.NewLine));
                        }
                        throw new Exception("Error -> Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\".");
                    }
                }
                for (int i = 0; i < sectionGeometry.physical_lines.Count; i++)
                {
                    // Isotropic je pro MATCS a MATCSX identicke, uz se na nej pak ani nesaheji
                    if (sectionGeometry.table.materials[sectionGeometry.physical_lines[i].physical_properties.GetMaterialId()] is Material_isotropic_base material)
                    {
                        int id = sectionGeometry.physical_lines[i].id;
                        string deactivate = sectionGeometry.deactivation != null && sectionGeometry.deactivation.lines.Contains(id) ? "-" : "";
                        for (int j = 0; j < sectionGeometry.physical_lines[i].lines.Count; j++)
                        {
                            count_lines++;
                            int l_id = sectionGeometry.physical_lines[i].lines[j].id;
                            // Line records carry the physical part's thickness and the same
                            // derived E/(2G) − 1 value as surfaces.
                            list.Add($"{l_id} 3 4 {sectionGeometry.physical_lines[i].thickness} {deactivate}{material.E} {material.E / (2 * material.G) - 1} {material.GetSpecificWeight(false, false, false)}" + Environment.NewLine);
                        }
                    }
                    else
                    {
                        if (actions is not null)
                        {
                            actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\"." + Environment.NewLine));
                            actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\"." + Environment.NewLine));
                        }
                        throw new Exception("Error -> Wrong material in Section_geometry ID = \"" + sectionGeometry.id + "\".");
                    }
                }
                // Example: 2 surfaces, 3 nodes and 1 line give the count line "6 2 3 1".
                // SetDeactivationFromMatcsx later reads the first number as the record count.
                list[1] = $"{count_surfaces + count_nodes + count_lines} {count_surfaces} {count_nodes} {count_lines}" + Environment.NewLine;
                return list;
            }   

            /// <summary>
            /// Returns one material id per physical part, in the order nodes, lines, surfaces. Ids
            /// shared by several parts appear more than once.
            /// </summary>
            public List<int> GetAllMaterials()
            {
                List<int> materials = new List<int>();

                foreach (var physical_node in physical_nodes)
                {
                    materials.Add(physical_node.physical_properties.GetMaterialId());
                }
                foreach (var physical_line in physical_lines)
                {
                    materials.Add(physical_line.physical_properties.GetMaterialId());
                }
                foreach (var physical_s in physical_surfaces)
                {
                    materials.Add(physical_s.physical_properties.GetMaterialId());
                }

                return materials;
            }

            /// <summary>
            /// Only true is passed on to an existing stiffness. Clearing the flag just stores
            /// false, and a stiffness built later in ReadResultFromFile takes whatever value is
            /// stored.
            /// </summary>
            public void SetWarpingDeactivation(bool deactivate)
            {
                warping_deactivation = deactivate;
                if (warping_deactivation && section_stiffness != null)
                {
                    section_stiffness.SetWarpingDeactivation(true);
                }
            }

            // vrati stupen pootoceni a true pokud probehlo poctene pootoceni
            public bool Transform(string folder, out double alfa)
            {
                bool ok = false;
                alfa = 0;
                IData.CreateIData(Path.Combine(folder, CreateFemTorsName()), IData.e_file.Output, out IData data);
                if (data is not null)
                {
                    double[] prurez_info = data.GetPrurezInfo();
                    if (prurez_info.Length == 100)
                    {
                        double t = -prurez_info[24];
                        if (Math.Abs(t) > 1e-6 && nodes.node[0].coordinate.Length == 2)
                        {
                            nodes.Transform2D(t);
                            alfa = t;
                            ok = true;
                        }
                    }
                }
                return ok;
            }
            
            /// <summary>
            /// Passes both values to the 2D node transform, but only when the first node has two
            /// coordinates; otherwise nothing changes and false is returned.
            /// </summary>
            public bool Transform(double d1, double d2)
            {
                bool ok = false;
                if (nodes.node[0].coordinate.Length == 2)
                {
                    nodes.Transform2D(d1, d2);
                    ok = true;
                }
                return ok;
            }

            /// <summary>
            /// Works on a deep clone so that the original section is never changed. On failure the
            /// out section is null. On success, the MATCSX file next to the results is loaded and
            /// deactivation is rebuilt from it.
            /// </summary>
            public static bool TryReadResultModifiedSection(Section_geometry originalSection, string path, out Section_geometry section)
            {                       
                section = DeepClone(originalSection);
                string full_path = Path.Combine(path, section.CreateFemTorsName());
                bool ok = ReadResultFromFile(section, full_path);
                if (!ok)
                {
                    section = null;
                    return ok;
                }
                string modif_sec_matcsx = File.ReadAllText(full_path + ".MATCSX");
                section.SetMatcsx(modif_sec_matcsx);
                section.SetDeactivationFromMatcsx();
                return ok;
            }

            /// <summary>
            /// Resolves the result file from the root folder, the working folder and the FemTors
            /// name, so SetGuid must have been called first for a modified section.
            /// </summary>
            public static bool ReadResult(Section_geometry sg, string root_folder)
            {
                string full_path = Path.Combine(root_folder, sg.WorkingFolderPath(), sg.CreateFemTorsName());
                return ReadResultFromFile(sg, full_path);
            }

            /// <summary>
            /// Always loads the mesh, then the eccentricity if the output can be read. It returns
            /// true only when a stiffness was built, which needs a 100-entry info array and a main
            /// material.
            /// </summary>
            public static bool ReadResultFromFile(Section_geometry sg, string file)
            {
                bool ok = false;
                sg.mesh = VelkaData.Mesh.LoadMesh(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
                IData.CreateIData(file, IData.e_file.Output, out IData data);
                if (data is not null)
                    sg.ecc = data.ecc;
                if (sg.id_org.HasValue)
                {
                    // Only derived sections, those with id_org set, pick up the MATCSX text here.
                    string s = File.ReadAllText(file + ".MATCSX");
                    sg.SetMatcsx(s);
                }
                if (data is not null)
                {
                    // The result of the CS_R read is not checked, so a missing file does not
                    // change the return value.
                    FileCS_R.TryRead(file + ".CS_R", out sg.prurez_data);
                    double[] prurez_info = data.GetPrurezInfo();
                    if (prurez_info.Length == 100 && sg.GetMainMaterial(out int mat_id))
                    {                    
                        // The angle from the output is passed negated, and the stored warping flag
                        // is applied right away, so a flag set earlier is not lost.
                        sg.section_stiffness = new Section_stiffness(sg, prurez_info, -data.transformed_alfa, sg.id, sg.ix, mat_id);
                        sg.section_stiffness.SetWarpingDeactivation(sg.warping_deactivation);
                        ok = true;
                    }
                }
                return ok;
            }

            // org section potrebuje nactit novy ecc protoze puvodni section jeste nemel spocteny stiffness a necha si tedy old ecc -> ECCOrgSectionBeing6 ma jiny ecc nez ECC6
            public void LoadEccFromParent(MinorTask.TaskInfo ti)
            {
                // Only phased sections with an original id are affected. If no analysis info is
                // found for the original, ecc stays as it was.
                if (phased_section)
                {
                    if (id_org.HasValue)
                    {
                        if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Section, ti.name, id_org.Value, out SolverMc.AnalysesInfo.AnInfo an_info, false))
                        {
                            string org_folder = an_info.folder;
                            if (!Directory.Exists(org_folder))
                            {
                                throw new Exception("Missing section folder: " + org_folder + " !");
                            }
                            IData.CreateIData(Path.Combine(org_folder, CreateFemTorsName()), IData.e_file.Output, out IData data);
                            // vzdy kopiruju od pozustaloho 
                            ecc = data.ecc;
                        }
                    }
                }
            }
            /// <summary>
            /// Merges every entry aimed at this section into deactivation: entries with section 0,
            /// this id or id_org. Union drops duplicates: nodes [1,2] merged with [2,3] give
            /// [1,2,3].
            /// </summary>
            public void AddDeactivation(List<DeactivationMemberSectionPhysicalPart> d)
            {
                if (d is not null && d.Count > 0)
                {
                    // najdu kandidata na deaktivaci/aktivaci
                    int x = d.FindIndex(x => (x.section == 0 || x.section == id || x.section == id_org));
                    if (x > -1)
                    {
                        // With no deactivation yet, a clone of the first match becomes the base
                        // and the loop starts after it. Otherwise the loop starts at the first
                        // match itself, so that entry is merged rather than skipped.
                        if (deactivation is null)
                        {
                            deactivation = DeepClone(d[x]);
                            x++;
                        }
                        for (int i = x; i < d.Count; i++)
                        {
                            if (d[i].section == 0 || d[i].section == id || d[i].section == id_org)
                            {
                                deactivation.nodes = deactivation.nodes.Union(d[i].nodes).ToList();
                                deactivation.lines = deactivation.lines.Union(d[i].lines).ToList();
                                deactivation.surfaces = deactivation.surfaces.Union(d[i].surfaces).ToList();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Ids are mapped to list indices through the table, so these lookups depend on the
            /// table's index maps matching the current lists.
            /// </summary>
            public Node NodeById(int i)
            {
                return nodes.node[table.IdToIxNode(i)];
            }

            public Line LineById(int i)
            {
                return lines.line[table.IdToIxLine(i)];
            }

            public Surface SurfaceById(int i)
            {
                return surfaces.surface[table.IdToIxSurface(i)];
            }

            public InitialStrain InitialStrainById(int i)
            {
                return initial_strains[table.IdToIxInitialStrain(i)];
            }

            public Opening_surface GetOpeningById(int i)
            {
                return openings.GetSurfaceOpeningById(i);
            }

            public void SetSectionStiffness(Section_stiffness s)
            {
                section_stiffness = s;
            }

            /// <summary>
            /// Stiffness modification of a geometry section always throws, whatever arguments are
            /// passed.
            /// </summary>
            public override void Modify(StructureModification.MemberSectionModification m, bool doModif = true)
            {
                throw new Exception("Stiffness modification for geometry section is not supported yet!");
            }
        }
    }
}
