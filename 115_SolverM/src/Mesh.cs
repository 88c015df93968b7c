/*
 * Builds the text of a .GEO geometry file and a .DIV file from the structural model data, and
 * registers each as a file named after the model, the discontinuity or the section, plus ".GEO" or
 * ".DIV", in a FilesMy collection. Each CreateGEO overload fills one list of record strings in a
 * fixed order. The order is header, nodes and lines, then surfaces; for a full VelkaData model it
 * also writes members, solids, hinges, radial meshes and contacts. Private helpers append to that
 * shared list, which is passed by ref, and several helpers pack many records into a single entry.
 * Numbers are joined to the text by plain string concatenation, so doubles are formatted with the
 * current culture. Ids for generated SURF records are taken from one counter that GEOMarcos2D
 * passes by ref to the independent-surface writers, so they continue above the largest key in
 * surfaceIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;
using static SolverM.VelkaData.Rotation2d;

namespace SolverM
{
    /// <summary>
    /// Mesh has no fields. Its constructor only runs the static writers, so building a Mesh has the
    /// same effect on input.Files as calling CreateFiles(VD, input, system); the instance itself
    /// carries nothing afterwards.
    /// </summary>
    [Serializable]
    public class Mesh
    {
        /// <summary>
        /// Writes both files for a full model: first the .GEO text built from VD, then the .DIV
        /// lines that VD.meshSettings produces. Neither step reads what the other added, so their
        /// order does not change the content of either file.
        /// </summary>
        public Mesh(VelkaData VD, Input input, Manager.e_system system)
        {
            Mesh.CreateGEO(VD, input, system);
            Mesh.CreateDIV(VD, input);
        }

        /// <summary>
        /// Discontinuity variant: the GEO side writes surfaces without their integrated nodes,
        /// lines and surfaces (integrated_object is false), and the DIV side writes a single global
        /// element size derived from d.lenght_of_elements.
        /// </summary>
        public static void CreateFiles(string name, VelkaData.Discontinuity d, Input input, Manager.e_system system)
        {
            Mesh.CreateGEO(name, d, input, system);
            Mesh.CreateDIV(name, d, input);
        }

        public static void CreateFiles(VelkaData VD, Input input, Manager.e_system system)
        {
            string name = VD.name;
            Mesh.CreateGEO(VD, input, system);
            Mesh.CreateDIV(VD, input);
        }
        /// <summary>
        /// The file name comes from sectionGeometry.CreateFemTorsName(), not from Iname. The DIV
        /// overload called here adds no file, so only the .GEO file reaches input.
        /// </summary>
        public static void CreateFiles(string Iname, VelkaData.Section_geometry sectionGeometry, FilesMy input, Manager.e_system system)
        {
            string name = sectionGeometry.CreateFemTorsName();
            Mesh.CreateGEO(name, sectionGeometry, input, system);
            Mesh.CreateDIV(name, sectionGeometry, input);
        }
        /// <summary>
        /// Full-model GEO: the header gets program code "14", and VD.name is used both in the NAME
        /// record and as the file name. Nodes and lines have to come first because every later
        /// record refers to them by id only.
        /// </summary>
        public static void CreateGEO(VelkaData VD, Input input, Manager.e_system system)
        {
            List<string> List_line = new List<string>();

            GEOHeader(VD.name, "14", ref List_line, system);
            GEONodes(VD.nodes, ref List_line);
            GEOLines(VD.lines, ref List_line);
            // GEOMarcos appends the members, surfaces, solids, hinges, radial meshes and contacts,
            // in that order, after the nodes and lines.
            GEOMarcos(ref VD, ref List_line);

            // The whole list becomes a single file entry named VD.name + ".GEO"; the strings go in
            // exactly as built, with their own trailing newlines.
            input.Files.AddFile(new FilesMy.File(VD.name + ".GEO", List_line));

        }

        /// <summary>
        /// Discontinuity GEO: it has no members, solids or contacts. GEOMarcos2D is called with
        /// integrated_object false, so NODE/LINE/ILINE/SURF sub-records of surfaces are left out
        /// while CUT, OPEN and local-axis records are still written.
        /// </summary>
        public static void CreateGEO(string name, VelkaData.Discontinuity d, Input input, Manager.e_system system)
        {
            List<string> lines = new List<string>();

            GEOHeader(name, "14", ref lines, system);
            GEONodes(d.nodes, ref lines);
            GEOLines(d.lines, ref lines);
            GEOMarcos2D(d.surfaces, ref lines, false);

            input.Files.AddFile(new FilesMy.File(name + ".GEO", lines));
        }

        /// <summary>
        /// Section GEO uses program code "15" and adds the file straight to the FilesMy passed in,
        /// not to input.Files. Integrated objects on surfaces are left out as in the discontinuity
        /// variant.
        /// </summary>
        public static void CreateGEO(string name, VelkaData.Section_geometry sectionGeometry, FilesMy input, Manager.e_system system)
        {
            List<string> ListLines = new List<string>();

            GEOHeader(name, "15", ref ListLines, system);
            GEONodes(sectionGeometry.nodes, ref ListLines);
            GEOLines(sectionGeometry.lines, ref ListLines);
            GEOMarcos2D(sectionGeometry.surfaces, ref ListLines, false);

            input.AddFile(new FilesMy.File(name + ".GEO", ListLines));
        }
        /// <summary>
        /// General overload for callers that already hold separate nodes, lines and surfaces. The
        /// caller chooses the program code, and integrated objects of surfaces are written (true).
        /// No VelkaData is passed on, so vd in GEOMarcos2D stays null.
        /// </summary>
        public static void CreateGEO(string name, FilesMy files, Manager.e_system system, string model_geo, VelkaData.Nodes nodes, VelkaData.Lines lines, VelkaData.Surfaces surfaces)
        {
            List<string> ListLines = new List<string>();

            GEOHeader(name, model_geo, ref ListLines, system);
            GEONodes(nodes, ref ListLines);
            GEOLines(lines, ref ListLines);
            GEOMarcos2D(surfaces, ref ListLines, true);

            files.AddFile(new FilesMy.File(name + ".GEO", ListLines));
        }
        /// <summary>
        /// Header records. The GEO_ESA marker comes first, and only for the TORTETRA target system.
        /// </summary>
        private static void GEOHeader(string name, string model, ref List<string> List_lines, Manager.e_system system)
        {
            //Hlavička
            if (system == Manager.e_system.TORTETRA)
            {
                List_lines.Add("GEO_ESA" + Environment.NewLine);
            }
            // The keyword is left-aligned in five characters and the name follows directly, so
            // name "frame" gives "NAME frame" followed by a newline.
            List_lines.Add(string.Format("{0,-5}" + name + Environment.NewLine, "NAME"));
            // The program code is right-aligned in five characters after the five-character
            // keyword: model "14" gives "PROG    14", that is four spaces between the keyword and
            // the code.
            List_lines.Add(string.Format("{0,-5}{1,5}", "PROG", model) + Environment.NewLine);

        }
        /// <summary>
        /// Writes one record per node, with either coordinates or a DUPL reference, and then one
        /// NOFF record listing ids in nodeDiscardedFromMesh. The layout for all nodes depends on
        /// the coordinate count of the first node.
        /// </summary>
        private static void GEONodes(VelkaData.Nodes nodes, ref List<string> List_lines)
        {
            // Nodes 
            int Node_count = nodes.node.Count();

            // Default of 3 for an empty node list: the 3D branch is then taken with nothing to
            // loop over, so an empty model raises no dimension exception.
            int dimension = 3;

            if (Node_count > 0)
            {
                // Only node 0 is checked. Every node is then read as having that many coordinates,
                // so mixed 2D and 3D nodes are not supported: a shorter node would throw on
                // coordinate[2], and extra coordinates would be dropped.
                dimension = (int)nodes.node[0].coordinate.Count();
            }
            
            if (dimension == 3)
            {
                for (int i = 0; i < Node_count; i++)
                {
                    // In 3D a node with a duplicate value is always written as DUPL, even when
                    // ghost is true. Only nodes with no duplicate that are marked ghost are left
                    // out of the file.
                    if (nodes.node[i].duplicate == null)
                    {
                        //if null
                        if (nodes.node[i].ghost == false)
                        {
                            // This entry has no newline of its own. The coordinate entry added
                            // right after it ends the record, so the two entries must stay
                            // adjacent and in this order.
                            List_lines.Add(string.Format("{0,-5}{1,5}", "NODE ", nodes.node[i].GetId()));
                            // Coordinates are concatenated with two spaces between them, so node 4
                            // at (1.5, 0, 3) gives an entry of eight spaces then "1.5  0  3" and a
                            // newline, with decimals in the current culture.
                            List_lines.Add("        " + nodes.node[i].coordinate[0] + "  " + nodes.node[i].coordinate[1] + "  " + nodes.node[i].coordinate[2] + Environment.NewLine);
                        }
                    }
                    else
                    {
                        List_lines.Add(string.Format("{0,-5}{1,5}", "NODE ", nodes.node[i].GetId()));
                        // The duplicate value is written as it stands after " DUPL ", and no
                        // coordinates are written for the node.
                        List_lines.Add(" DUPL " + nodes.node[i].duplicate + Environment.NewLine);
                    }

                }//for(i=0;i<Node_count;i++);

            }
            else if (dimension == 2)
            {
                // In 2D the ghost flag is not checked, so every node is written, either with its
                // two coordinates (four spaces between them) or with a DUPL reference.
                for (int i = 0; i < Node_count; i++)
                {
                    List_lines.Add(string.Format("{0,-5}{1,5}", "NODE", nodes.node[i].GetId()));
                    if (nodes.node[i].duplicate == null)
                    {
                        List_lines.Add("        " + nodes.node[i].coordinate[0] + "    " + nodes.node[i].coordinate[1] + Environment.NewLine);
                    }
                    else
                    {
                        List_lines.Add(" DUPL " + nodes.node[i].duplicate + Environment.NewLine);
                    }
                }
            }
            else throw new Exception("Unknown Node dimension != 2 && !=3.");

            // All discarded ids go on one line: ids 5 and 9 give "NOFF" padded to five characters,
            // then "    5" and "    9", that is "NOFF     5    9" with a newline.
            if (nodes.nodeDiscardedFromMesh.Count > 0)
            {
                string text = string.Format("{0,-5}", "NOFF");
                for (int i = 0; i < nodes.nodeDiscardedFromMesh.Count(); i++)
                {
                    text += "    " + nodes.nodeDiscardedFromMesh[i];
                }
                List_lines.Add(text + Environment.NewLine);
            }
        }
        /// <summary>
        /// A null line list writes nothing. Any line whose id is in cutLines is left out, and every
        /// other line contributes the single string from GetTypeKeyForMesh, added exactly as
        /// returned.
        /// </summary>
        private static void GEOLines(VelkaData.Lines lines, ref List<string> List_lines)
        {
            if (lines.line != null)
            {
                int L_Count = lines.line.Count();
                for (int i = 0; i < L_Count; i++)
                {
                    if (!lines.cutLines.Contains(lines.line[i].id))
                    {
                        List_lines.Add(lines.line[i].GetTypeKeyForMesh());
                    }
                }
            }
        }
        /// <summary>
        /// The full-model path: 1D macros, 2D macros with integrated objects, then 3D macros. Only
        /// VD.solids.SolidsWithoutContacts() are passed to GEOMarcos3D; GEOContacts writes the LOC3
        /// records of the solids it references.
        /// </summary>
        private static void GEOMarcos(ref VelkaData VD, ref List<string> List_line)
        {
            GEOMarcos1D(ref VD, ref List_line);
            GEOMarcos2D(VD.surfaces, ref List_line, true, VD);
            GEOMarcos3D(VD.solids.SolidsWithoutContacts(), ref List_line, true, VD.meshSettings.refinement);

            GEOHinges(ref VD, ref List_line);
            GEORadMesh(ref VD, ref List_line);
            GEOContacts(ref VD, ref List_line);
        }
        /// <summary>
        /// Writes MACR records in two passes. The first covers single members whose is_tendon is
        /// null, with their optional RSTT and refinement lines. The second covers each tendon group
        /// and then each rebar group, using the group's first member for its tendon master, RSTT
        /// and refinement data.
        /// </summary>
        private static void GEOMarcos1D(ref VelkaData VD, ref List<string> List_line)
        {
            int MARC_Count = VD.members.member.Count;
            // The number of refinement groups. When it is zero the nested refinement loops in both
            // passes are skipped completely.
            int MARC_refinement_count = VD.meshSettings.refinement.members.Count;

            for (int i = 0; i < MARC_Count; i++)
            {
                VelkaData.Member member = VD.members.member[i];
                // Members with tendon data are skipped here and written only through the groups
                // below. Inside this branch is_tendon is null, so the inner conditional always
                // yields "BEAM".
                if (member.is_tendon == null)
                {
                    //bars
                    List_line.Add(string.Format("{0,-5}{1,5} " + string.Format("{0,-7}  ", member.is_tendon != null ? (member.is_tendon.Any(x => x.Item4 == VelkaData.Member.e_tendon_type.rebar) ? "REBAR" : "TEND_SM") : "BEAM") + string.Format("{0,5}", member.line.GetId()) + Environment.NewLine, "MACR", member.GetId()));

                    // RSTT
                    if (member.pile != null)
                    {
                        // Written only for members with a pile tuple: Item4, then Item2, then half
                        // of Item1. An Item1 of 0.6 is written as 0.3.
                        List_line.Add($" RSTT     {member.pile.Value.Item4}     {member.pile.Value.Item2}     {member.pile.Value.Item1 * 0.5}" + Environment.NewLine);
                    }

                    // refinement
                    if (MARC_refinement_count != 0)
                    {
                        // Every refinement group is checked against this member. A member listed
                        // in several groups, or twice in one group, gets one set of position lines
                        // per listing.
                        for (int j = 0; j < MARC_refinement_count; j++)
                        {
                            for (int k = 0; k < VD.meshSettings.refinement.members[j].members_id.Count; k++)
                            {
                                string pos_add = string.Empty;
                                // Percentage distances give RPOS and meter distances give MPOS.
                                // Any other distance_type leaves pos_add empty, so the line begins
                                // with spaces and no keyword.
                                switch (VD.meshSettings.refinement.members[j].distance_type)
                                {
                                    case VelkaData.distance_type.Percentage:
                                        pos_add = " RPOS";
                                        break;

                                    case VelkaData.distance_type.Meters:
                                        pos_add = " MPOS";
                                        break;

                                    default:
                                        break;
                                }//switch (VD.meshSettings.refinement.members[j].distance_type);

                                // Only the listing that matches this member's id writes anything.
                                // Each distance of the group then becomes its own line.
                                if (member.id == VD.meshSettings.refinement.members[j].members_id[k])
                                {
                                    for (int g = 0; g < VD.meshSettings.refinement.members[j].distances.Count; g++)
                                    {
                                        string Text = string.Empty;
                                        // Line layout: keyword, member id, distance, each
                                        // separated by four spaces. A Percentage group with
                                        // distance 0.25 for member 3 gives " RPOS    3    0.25".
                                        Text = Text + pos_add + "    " + VD.meshSettings.refinement.members[j].members_id[k] + "    " + (VD.meshSettings.refinement.members[j].distances[g]).ToString();

                                        // When node_id is present it is read at the same index g
                                        // as distances, so it needs at least as many entries as
                                        // distances or indexing throws.
                                        if (VD.meshSettings.refinement.members[j].node_id != null)
                                        {
                                            Text += "    " + (VD.meshSettings.refinement.members[j].node_id[g]).ToString();
                                        }
                                        Text += Environment.NewLine;

                                        List_line.Add(Text);
                                    }//for (int g = 0; g < VD.meshSettings.refinement.members[j].distances.Count; g++)
                                }// if (member.id == VD.meshSettings.refinement.members[j].members_id[k])

                            }//for (int k = 0; k < VD.meshSettings.refinement.members[j].members_id.Count; k++)
                        }//for (int j = 0; j < MARC_refinement_count; j++)
                    }//if (MARC_refinement_count != 0)
                }
            }



            // Tendon groups and rebar groups are lists of member ids. The section runs when either
            // collection exists, and a null collection counts as empty.
            if (VD.members.tendons != null || VD.members.rebars != null)
            {
                //tendons groups
                List<List<int>> tendonGroups = VD.members.tendons?.ToList() ?? new();
                // The tendon count taken before rebars are appended marks the boundary: indexes
                // below it are written as TEND_SM and the rest as REBAR.
                int tendonGroupsCount = tendonGroups.Count;
                if (VD.members.rebars?.Count > 0)
                {
                    tendonGroups.AddRange(VD.members.rebars);
                }

                // With two tendon groups and one rebar group, indexes 0 and 1 become TEND_SM and
                // index 2 becomes REBAR.
                int tendonALLcount = tendonGroups.Count;
                for (int i = 0; i < tendonALLcount; i++)
                {
                    List<int> ids = tendonGroups[i];

                    List<int> ids_lines = new List<int>(tendonGroups[i].Count);
                    foreach (int j in tendonGroups[i])
                    {
                        // The record lists the id of each member's line in the same order as the
                        // member ids, so the two lists on the MACR line match up position by
                        // position.
                        ids_lines.Add(VD.members.GetMemberById(j).line.id);
                    }
                    // The first member of a group stands for the whole group: its is_tendon, pile
                    // and id drive the lines below. Each group therefore needs at least one id.
                    VelkaData.Member member = VD.members.GetMemberById(ids[0]);

                    //Lines1D
                    List_line.Add(string.Format("{0,-5}", "MACR") + "     " + Functions.ConvertToString(ids, " ") + "     " + (i < tendonGroupsCount ? "TEND_SM" : "REBAR") + "     " + Functions.ConvertToString(ids_lines, " ") + Environment.NewLine);
                    if (member.is_tendon != null)
                    {
                        string master;
                        // The master value of the first tendon entry selects the keyword: 1 gives
                        // MACC, 2 gives MAC2, 3 gives MAC3. Any other value stops the whole export
                        // with an exception that names the group's member ids.
                        switch (member.is_tendon[0].master)
                        {
                            case 1:
                                master = "MACC";
                                break;

                            case 2:
                                master = "MAC2";
                                break;

                            case 3:
                                master = "MAC3";
                                break;

                            default:
                                throw new Exception($"Unknown tendon master element dimension = \"{member.is_tendon[0].master}\" in tendon macros {Functions.ConvertToString(ids, " ")}.");
                        }//switch (member.is_tendon[0].master)

                        // The master line lists Item2 of every tendon entry of the first member,
                        // in order, separated by single spaces.
                        List_line.Add("          " + master + " " + Functions.ConvertToString(member.is_tendon.Select(x => x.Item2).ToList(), " ") + Environment.NewLine);

                        // For master 1 only, one more line gives the start of the first tendon
                        // entry, the end of the last one and the along value of the first one,
                        // each text coming from Tendon.GetGeoString.
                        if (member.is_tendon[0].master == 1)
                        {
                            //first, last, along
                            List_line.Add($"          {VelkaData.Member.Tendon.GetGeoString(member.is_tendon.First().Item1.start)} {VelkaData.Member.Tendon.GetGeoString(member.is_tendon.Last().Item1.end)} {VelkaData.Member.Tendon.GetGeoString(member.is_tendon.First().Item1.along)}" + Environment.NewLine);
                        }
                    }


                    // RSTT
                    if (member.pile != null)
                    {
                        // RSTT for a group comes from its first member only, with the same layout
                        // as for single members.
                        List_line.Add($" RSTT     {member.pile.Value.Item4}     {member.pile.Value.Item2}     {member.pile.Value.Item1 * 0.5}" + Environment.NewLine);
                    }


                    // refinement
                    if (MARC_refinement_count != 0)
                    {
                        // Refinement for a group is matched against the first member's id only, so
                        // refinements listed for other members of the group are not written here.
                        for (int j = 0; j < MARC_refinement_count; j++)
                        {
                            for (int k = 0; k < VD.meshSettings.refinement.members[j].members_id.Count; k++)
                            {
                                string pos_add = string.Empty;
                                switch (VD.meshSettings.refinement.members[j].distance_type)
                                {
                                    case VelkaData.distance_type.Percentage:
                                        pos_add = " RPOS";
                                        break;

                                    case VelkaData.distance_type.Meters:
                                        pos_add = " MPOS";
                                        break;

                                    default:
                                        break;
                                }//switch (VD.meshSettings.refinement.members[j].distance_type);

                                if (member.id == VD.meshSettings.refinement.members[j].members_id[k])
                                {
                                    for (int g = 0; g < VD.meshSettings.refinement.members[j].distances.Count; g++)
                                    {
                                        string Text = string.Empty;
                                        Text = Text + pos_add + "    " + VD.meshSettings.refinement.members[j].members_id[k] + "    " + (VD.meshSettings.refinement.members[j].distances[g]).ToString();

                                        if (VD.meshSettings.refinement.members[j].node_id != null)
                                        {
                                            Text += "    " + (VD.meshSettings.refinement.members[j].node_id[g]).ToString();
                                        }

                                        Text += Environment.NewLine;

                                        List_line.Add(Text);
                                    }//for (int g = 0; g < VD.meshSettings.refinement.members[j].distances.Count; g++)
                                }// if (member.id == VD.meshSettings.refinement.members[j].members_id[k])

                            }//for (int k = 0; k < VD.meshSettings.refinement.members[j].members_id.Count; k++)
                        }//for (int j = 0; j < MARC_refinement_count; j++)
                    }//if (MARC_refinement_count != 0)

                }
            }


        }
        /// <summary>
        /// Writes one MACR record per surface, chosen by surface subtype and geometry type. Each is
        /// followed by optional CUT, OPEN, integrated-object and local-axis entries. After all
        /// surfaces come one INVS record and one E2DW record. Generated SURF ids are drawn from
        /// surfaceIds_MAX through the independent-type writers.
        /// </summary>
        private static void GEOMarcos2D(VelkaData.Surfaces S, ref List<string> List_line, bool integrated_object, VelkaData? vd = null)
        {
            // Maps a local axis to the code used in LOCS records: x gives "  1" and y gives "  2".
            // Any other direction throws with the surface id, so z is rejected here.
            string direction_axis_to_string(VelkaData.direction axis, int surface_id)
            {
                string Text = string.Empty;

                switch (axis)
                {
                    case VelkaData.direction.x:
                        {
                            //Souřadnice osy z vektoru
                            Text += "  1";
                            break;
                        }//case VelkaData.direction.x:

                    case VelkaData.direction.y:
                        {
                            //Souřadnice osy z vektoru
                            Text += "  2";
                            break;
                        }//case VelkaData.direction.y:

                    default:
                        throw new Exception("Unknown direction type : \"" + ((object)axis).GetType().ToString() + "on surface id: " + surface_id.ToString() + "\".");
                }//switch (axis)

                return Text;
            }

            // Ids of surfaces that meet the variable-thickness condition below; they are written
            // together in the E2DW record after the loop.
            List<int> surfaceWithCondition = new List<int>();
            string Text_global = "";

            int MACR_Count = S.surface.Count();
            // Generated SURF ids start above the largest existing surface key: with a largest key
            // of 40, the first independent surface takes 41. With no surfaces the keys are not
            // read and the counter stays 0.
            int surfaceIds_MAX = MACR_Count > 0 ? S.surfaceIds.Keys.Max() : 0;
            for (int i = 0; i < (int)(MACR_Count); i++)
            {
                // Every record starts as "MACR" and the surface id: id 12 gives "MACR    12 ".
                // Independent geometry types replace this text instead of appending to it.
                Text_global = string.Format("{0,-5}{1,5} ", "MACR", S.surface[i].id);

                VelkaData.Surface s_i = S.surface[i];

                switch (s_i)
                {
                    // A duplicated surface refers to its original by id. When it has its own
                    // lines, they follow the USES keyword with the reversal sign described below.
                    case VelkaData.DuplicatedSurface s_dup:
                        Text_global += "DUPL     " + s_dup.originalId;

                        if (s_dup.geometry.lines.Count > 0)
                        {
                            Text_global += "     USES";
                            for (int j = 0; j < s_dup.geometry.lines.Count; j++)
                            {
                                string reverse_add = " ";
                                if (s_dup.geometry.lines_reverse.Contains(s_dup.geometry.lines[j].id))
                                {
                                    reverse_add = "-";
                                }

                                Text_global += "   " + reverse_add + s_dup.geometry.lines[j].id;
                            }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);
                        }

                        break;

                    // A column support can carry a nodal support, a subsoil, or both, and each
                    // writes a COLC (circular) or COLQ (rectangular) part on the same MACR line.
                    // Rectangular rotation is stored in radians and written in degrees: π/6
                    // becomes 30.
                    case VelkaData.Surface_support_column s_support_column:

                        //Support colums
                        if (s_support_column.nodal_support != null)
                        {
                            switch (s_support_column.nodal_support.column)
                            {
                                case VelkaData.NodalSupport.Column_circular c:
                                    Text_global += "COLC     " + s_support_column.node + "    " + c.diameter;
                                    break;

                                case VelkaData.NodalSupport.Column_rectangular c:
                                    Text_global += "COLQ     " + s_support_column.node + "    " + c.breadth + "    " + c.height + "    " + (c.rotation_angle / Math.PI * 180).ToString();
                                    break;

                                default:
                                    throw new Exception("Unknown " + s_support_column.GetType().ToString() + ": " + s_support_column.subsoil.column.ToString());
                            }//switch(S.surface[i].surface_support.subsoil.column)
                        }

                        if (s_support_column.subsoil != null)
                        {
                            switch (s_support_column.subsoil.column)
                            {
                                case VelkaData.SurfaceSubsoil.Column_circular c:
                                    Text_global += "COLC     " + s_support_column.node + "    " + c.diameter;
                                    break;

                                case VelkaData.SurfaceSubsoil.Column_rectangular c:
                                    Text_global += "COLQ     " + s_support_column.node + "    " + c.breadth + "    " + c.height + "    " + (c.rotation / Math.PI * 180).ToString();
                                    break;

                                default:
                                    throw new Exception("Unknown " + s_support_column.GetType().ToString() + ": " + s_support_column.subsoil.column.ToString());
                            }//switch(S.surface[i].surface_support.subsoil.column)
                        }
                        break;

                    case VelkaData.Surface_standard s_standard:
                        // geometry_type is read with .Value, so a standard surface whose
                        // geometry_type is null throws InvalidOperationException here; it must
                        // always be set.
                        switch (s_standard.geometry.geometry_type.Value)
                        {
                            case VelkaData.surface_geometry_type.Nurbs_independent:
                                {
                                    // Nurbs_independent replaces the MACR text with a SURF block
                                    // plus a MACR PART line. The counter advances, so the next
                                    // generated SURF id moves up by one.
                                    Text_global = NurbsIndependentType(S.surface[i], ref surfaceIds_MAX);
                                    break;
                                }
                            case VelkaData.surface_geometry_type.Nurbs_open_cascade:
                                // OCSTR lists the boundary lines with reversal signs. When
                                // opencascade text is present it follows in double quotes; quotes
                                // inside that text are not escaped.
                                Text_global += "OCSTR";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);

                                if (s_standard.geometry.opencascade != null)
                                {
                                    Text_global += "    \"" + s_standard.geometry.opencascade + "\"";
                                }
                                break;
                            case VelkaData.surface_geometry_type.Nurbs:
                                // NRBS puts the boundary lines on the MACR line and then two
                                // continuation lines: control node ids and weights. Both come only
                                // when nodes_nurbs and nodes_weight are set; otherwise the entry
                                // ends with just the indentation.
                                Text_global += "NRBS ";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)

                                Text_global += Environment.NewLine;

                                Text_global += "           ";

                                if (s_standard.geometry.nodes_nurbs != null && s_standard.geometry.nodes_weight != null)
                                {
                                    for (int j = 0; j < s_standard.geometry.nodes_nurbs.Count; j++)
                                    {
                                        Text_global += "    " + s_standard.geometry.nodes_nurbs[j];
                                    }

                                    Text_global += Environment.NewLine;

                                    Text_global += "           ";

                                    for (int j = 0; j < s_standard.geometry.nodes_weight.Length; j++)
                                    {
                                        Text_global += "    " + s_standard.geometry.nodes_weight[j];
                                    }
                                }
                                break;

                            case VelkaData.surface_geometry_type.Quadrangle:
                                // QUAD lists the four-sided boundary. When corner nodes are given,
                                // a CORN line follows on a new line inside the same entry.
                                Text_global += "QUAD ";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);


                                if (S.surface[i].geometry.corner_nodes.Count > 0)
                                {
                                    Text_global += Environment.NewLine;
                                    Text_global += "CORN ";
                                    for (int j = 0; j < S.surface[i].geometry.corner_nodes.Count; j++)
                                    {
                                        Text_global += "    " + S.surface[i].geometry.corner_nodes[j];
                                    }//for(int j=0;j<S.surface[i].geometry.corner_nodes.Count;j++)
                                }//if (S.surface[i].geometry.corner_nodes.Count>0)
                                break;

                            case VelkaData.surface_geometry_type.General:
                                // GEN lists the boundary lines with reversal signs and nothing
                                // else.
                                Text_global += "GEN  ";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);
                                break;

                            case VelkaData.surface_geometry_type.Rotated:
                                // ROT lists the profile lines, then a TRAN record for the same
                                // surface id with the origin node values, a continuation line with
                                // the direction values, and a line with the angle in degrees (π/2
                                // is written as 90).
                                Text_global += "ROT ";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);

                                Text_global += Environment.NewLine;

                                Text_global += string.Format("{0,-5}{1,5} ", "TRAN", S.surface[i].id) + "ROT ";

                                for (int j = 0; j < S.surface[i].geometry.rotation_vector_origin_node.Length; j++)
                                {
                                    Text_global += "    " + S.surface[i].geometry.rotation_vector_origin_node[j];
                                }//for (j=0;j<S.surface[i].geometry.rotation_vector_axis.Length;j++)

                                Text_global += Environment.NewLine;

                                Text_global += "           ";

                                for (int j = 0; j < S.surface[i].geometry.rotation_vector_direction.Length; j++)
                                {
                                    Text_global += "    " + S.surface[i].geometry.rotation_vector_direction[j];
                                }//for (j=0;j<S.surface[i].geometry.rotation_vector_axis.Length;j++)

                                Text_global += Environment.NewLine;

                                Text_global += "           " + (S.surface[i].geometry.rotation_angle * 180 / Math.PI).ToString();

                                break;
                            case VelkaData.surface_geometry_type.RotatedN:
                                {
                                    // RotatedN and PipeN also replace the text, and their writers
                                    // also advance the SURF counter although they emit no SURF
                                    // record. With a largest key of 40, a RotatedN surface
                                    // followed by a Nurbs_independent one gives the latter SURF
                                    // 42.
                                    Text_global = RotedIndependentType(S.surface[i], ref surfaceIds_MAX);
                                    break;
                                }

                            case VelkaData.surface_geometry_type.PipeN:
                                {
                                    Text_global = PipeIndependentType(S.surface[i], ref surfaceIds_MAX);
                                    break;
                                }
                            case VelkaData.surface_geometry_type.Pipe:
                                // PIPE lists the profile lines with reversal signs, then the
                                // trajectory value.
                                Text_global += "PIPE ";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);

                                Text_global += "    " + S.surface[i].geometry.trajectory;
                                break;
                            case VelkaData.surface_geometry_type.Trailed:
                                Text_global += "PIPL ";

                                Text_global += "    " + S.surface[i].geometry.rotation_angle * 180 / Math.PI;
                                Text_global += "    " + S.surface[i].geometry.trailed_lines.Count;
                                for (int j = 0; j < S.surface[i].geometry.trailed_lines.Count; j++)
                                {
                                    Text_global += "    " + S.surface[i].geometry.trailed_lines[j];
                                }

                                List<VelkaData.Line> non_trailed = S.surface[i].geometry.lines.Where(x => !S.surface[i].geometry.trailed_lines.Contains(x.id)).ToList();
                                for (int j = 0; j < non_trailed.Count; j++)
                                {
                                    Text_global += "    " + non_trailed[j].id;
                                }

                                Text_global += "    " + S.surface[i].geometry.trajectory;
                                break;
                        }

                        // Variable thickness only counts with exactly four section nodes and four
                        // thickness values. A surface with such a section must then have exactly
                        // four boundary lines, and only General or Quadrangle geometry is added to
                        // E2DW.
                        if (s_standard.section is VelkaData.SurfaceSection_variable section_variable && section_variable.nodes.Length == 4 && section_variable.thickness.Length == 4)
                        {
                            // A four-line surface of another geometry type passes this check
                            // without an error but is not added to surfaceWithCondition.
                            if (s_standard.geometry.lines.Count == 4)
                            {
                                if (s_standard.geometry.geometry_type != null && (s_standard.geometry.geometry_type == VelkaData.surface_geometry_type.General || s_standard.geometry.geometry_type == VelkaData.surface_geometry_type.Quadrangle))
                                {
                                    surfaceWithCondition.Add(s_standard.id);
                                }
                            }//if (S.surface[i].geometry.lines.Count == 4)
                            else
                            {
                                throw new Exception("Wrong combination of surface ID: " + s_standard.id + "and surfaces_section ID:" + section_variable.id + "Surface have more then 4 lines. \".");
                            }//else
                        }//if (S.surface[i].section is VelkaData.SurfaceSection_variable section_variable && section_variable.nodes.Length==4 && section_variable.thickness.Length==4)// variable thickness

                        break;

                    // Modelling surfaces handle the three independent types and OCSTR the same way
                    // as standard surfaces. Every other geometry type falls back to a GEN boundary
                    // list, and no variable-thickness check is made for them.
                    case VelkaData.Surface_modelling s_modelling:

                        switch (s_modelling.geometry.geometry_type.Value)
                        {
                            case VelkaData.surface_geometry_type.Nurbs_independent:
                                {
                                    Text_global = NurbsIndependentType(S.surface[i], ref surfaceIds_MAX);
                                    break;
                                }

                            case VelkaData.surface_geometry_type.RotatedN:
                                {
                                    Text_global = RotedIndependentType(S.surface[i], ref surfaceIds_MAX);
                                    break;
                                }

                            case VelkaData.surface_geometry_type.PipeN:
                                {
                                    Text_global = PipeIndependentType(S.surface[i], ref surfaceIds_MAX);
                                    break;
                                }

                            case VelkaData.surface_geometry_type.Nurbs_open_cascade:
                                Text_global += "OCSTR";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);

                                if (s_modelling.geometry.opencascade != null)
                                {
                                    Text_global += "    \"" + s_modelling.geometry.opencascade + "\"";
                                }
                                break;
                            default:
                                Text_global += "GEN  ";

                                for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                                {
                                    string reverse_add = " ";
                                    if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                                    {
                                        reverse_add = "-";
                                    }

                                    Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                                }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);
                                break;
                        }
                        break;

                    // Surface subtypes not matched above are written as a GEN boundary list.
                    default:
                        Text_global += "GEN  ";

                        for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)
                        {
                            string reverse_add = " ";
                            if (S.surface[i].geometry.lines_reverse.Contains(S.surface[i].geometry.lines[j].id))
                            {
                                reverse_add = "-";
                            }

                            Text_global += "   " + reverse_add + S.surface[i].geometry.lines[j].id;
                        }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);
                        break;
                }

                // The independent writers already end their text with a newline and the others do
                // not, so a newline is added only when missing. Each MACR entry then ends with
                // exactly one newline.
                if (!Text_global.EndsWith(Environment.NewLine))
                {
                    Text_global += Environment.NewLine;
                }
                List_line.Add(Text_global);


                // One CUT record per entry of intersection_definition_nodes_lines, each listing
                // that entry's ids separated by four spaces.
                if (S.surface[i].geometry.intersection_definition_nodes_lines.Count > 0)
                {
                    for (int c = 0; c < S.surface[i].geometry.intersection_definition_nodes_lines.Count; c++)
                    {
                        Text_global = ($"CUT  {S.surface[i].id}");
                        Text_global += "    " + Functions.ConvertToString(S.surface[i].geometry.intersection_definition_nodes_lines[c], "    ") + Environment.NewLine;
                        List_line.Add(Text_global);
                    }//for (int j=0;j< S.surface[i].geometry.intersection_definition_nodes_lines.Count;j++)
                }//if (S.surface[i].geometry.intersection_definition_nodes_lines.Count > 0)


                if (S.surface[i].geometry.openings.Count > 0)
                {
                    for (int c = 0; c < S.surface[i].geometry.openings.Count; c++)
                    {
                        // Each opening gets its own entry: "OPEN" right-aligned in fifteen
                        // characters, five blank characters, then the opening's line ids.
                        Text_global = string.Format("{0,15}{1,5}", "OPEN", "");
                        for (int j = 0; j < S.surface[i].geometry.openings[c].lines.Length; j++)
                        {
                            Text_global += "    " + S.surface[i].geometry.openings[c].lines[j].id;
                        }
                        Text_global += Environment.NewLine;
                        List_line.Add(Text_global);
                    }//for (int j = 0; j < S.surface[i].geometry.openings.Count; j++)
                }// if (S.surface[i].geometry.openings.Count > 0)

                // Integrated nodes, lines, independent lines and surfaces are written only when
                // the caller passes integrated_object true, each as one entry with the keyword
                // right-aligned in fifteen characters.
                if (S.surface[i].geometry.integrated_nodes.Count > 0 & integrated_object == true)
                {

                    Text_global = string.Format("{0,15}{1,5}", "NODE", "");
                    for (int j = 0; j < S.surface[i].geometry.integrated_nodes.Count; j++)
                    {
                        Text_global += "    " + S.surface[i].geometry.integrated_nodes[j];
                    }
                    Text_global += Environment.NewLine;
                    List_line.Add(Text_global);
                }

                if (S.surface[i].geometry.integrated_lines.Count > 0 & integrated_object == true)
                {

                    Text_global = string.Format("{0,15}{1,5}", "LINE", "");
                    for (int j = 0; j < S.surface[i].geometry.integrated_lines.Count; j++)
                    {
                        Text_global += "    " + S.surface[i].geometry.integrated_lines[j];
                    }
                    Text_global += Environment.NewLine;
                    List_line.Add(Text_global);
                }

                // Independent integrated lines also need integrated_lines_independent_useGenex to
                // be set; otherwise they are not written even when integrated_object is true.
                if (S.surface[i].geometry.integrated_lines_independent.Count > 0 & integrated_object == true && S.surface[i].geometry.integrated_lines_independent_useGenex)
                {
                    Text_global = string.Format("{0,15}{1,5}", "ILINE", "");
                    for (int j = 0; j < S.surface[i].geometry.integrated_lines_independent.Count; j++)
                    {
                        Text_global += "    " + S.surface[i].geometry.integrated_lines_independent[j];
                    }
                    Text_global += Environment.NewLine;
                    List_line.Add(Text_global);
                }

                if (S.surface[i].geometry.integrated_surfaces.Count > 0 & integrated_object == true)
                {

                    Text_global = string.Format("{0,15}{1,5}", "SURF", "");
                    for (int j = 0; j < S.surface[i].geometry.integrated_surfaces.Count; j++)
                    {
                        Text_global += "    " + S.surface[i].geometry.integrated_surfaces[j];
                    }
                    Text_global += Environment.NewLine;
                    List_line.Add(Text_global);
                }

                // A surface with a local-axis rotation gets one more entry. Its first record
                // depends on the rotation subtype, and when an additional rotation is set a LOCR
                // record in degrees follows inside the same entry.
                if (S.surface[i].geometry.axes_rotation != null)
                {
                    switch (S.surface[i].geometry.axes_rotation)
                    {
                        case VelkaData.Rotation2d.RotationByAngle ByAngle:
                            {
                                // The additional rotation is added to the base angle before
                                // conversion: 0.5 rad plus 0.02 rad gives 0.52 rad, written as
                                // about 29.79 degrees in a single LOCR record.
                                double angle = (double)(ByAngle.additional_rotation != null ? ByAngle.angle + ByAngle.additional_rotation : ByAngle.angle);

                                Text_global = "LOCR  " + S.surface[i].id + "    " + angle * 180 / Math.PI;
                                break;
                            }//case VelkaData.Rotation2d.RotationByAngle ByAngle:

                        case VelkaData.Rotation2d.RotationByNode RotByPoints:
                            {
                                // LOC plus the axis name in upper case (x gives LOCX), mode 2,
                                // then the values of coordinate_1 followed by coordinate_2, all on
                                // one line.
                                Text_global = "LOC" + RotByPoints.axis.ToString().ToUpper() + "  " + S.surface[i].id + "  2";

                                for (int j = 0; j < RotByPoints.coordinate_1.Length; j++)
                                {
                                    Text_global += ("  " + RotByPoints.coordinate_1[j]);
                                }

                                for (int j = 0; j < RotByPoints.coordinate_2.Length; j++)
                                {
                                    Text_global += ("  " + RotByPoints.coordinate_2[j]);
                                }

                                if (RotByPoints.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotByPoints.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case VelkaData.Rotation2d.RotationByNode RotByPoints:


                        // RotationParallelTolines is written here without the VelkaData.Rotation2d
                        // prefix because of the using static directive. It gives mode 1 with DLNS
                        // and the listed line ids.
                        case RotationParallelTolines RotParallel:
                            {
                                Text_global = "LOC" + RotParallel.axis.ToString().ToUpper() + "  " + S.surface[i].id + "  1  DLNS";

                                for (int j = 0; j < RotParallel.line.Length; j++)
                                {
                                    Text_global += ("  " + RotParallel.line[j]);
                                }

                                if (RotParallel.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotParallel.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case RotationParallelTolines RotParallel:

                        case VelkaData.Rotation2d.RotationParallelToCoordinateSystem RotParallel:
                            {
                                // Parallel to the coordinate system always writes LOCX in mode 1,
                                // whatever axis field the rotation has, followed by both
                                // coordinate sets.
                                Text_global = "LOCX  " + S.surface[i].id + "  1";

                                for (int j = 0; j < RotParallel.coordinate_1.Length; j++)
                                {
                                    Text_global += ("  " + RotParallel.coordinate_1[j]);
                                }

                                for (int j = 0; j < RotParallel.coordinate_2.Length; j++)
                                {
                                    Text_global += ("  " + RotParallel.coordinate_2[j]);
                                }

                                if (RotParallel.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotParallel.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case VelkaData.Rotation2d.RotationParallelToCoordinateSystem RotParallel:

                        case VelkaData.Rotation2d.axes_rotation_parallel_to_surface PraralelSurface:
                            {
                                // LOCS modes 1 to 5 follow the same layout: surface id, mode, axis
                                // code from direction_axis_to_string, a fourth value, then the
                                // vectors or coordinates on following lines.
                                Text_global = "LOCS   " + S.surface[i].id + "  1";
                                Text_global += direction_axis_to_string(PraralelSurface.axis, S.surface[i].id);
                                Text_global += "  0" + Environment.NewLine;

                                for (int j = 0; j < PraralelSurface.vector.Length; j++)
                                {
                                    Text_global += "  " + PraralelSurface.vector[j];
                                }

                                if (PraralelSurface.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (PraralelSurface.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case VelkaData.Rotation2d.axes_rotation_parallel_to_surface:

                        case VelkaData.Rotation2d.axes_rotation_nonparallel_to_line RotNonParallel:
                            {
                                Text_global = "LOCS  " + S.surface[i].id + "  2";
                                Text_global += direction_axis_to_string(RotNonParallel.axis, S.surface[i].id);
                                // Mode 2 writes the hash code of acute_angle as the fourth value
                                // where the other LOCS modes write 0, then coordinate_1 and
                                // coordinate_2 on separate lines.
                                Text_global += "  " + RotNonParallel.acute_angle.GetHashCode() + Environment.NewLine;

                                for (int j = 0; j < RotNonParallel.coordinate_1.Length; j++)
                                {
                                    Text_global += "  " + RotNonParallel.coordinate_1[j];
                                }

                                Text_global += Environment.NewLine;

                                for (int j = 0; j < RotNonParallel.coordinate_2.Length; j++)
                                {
                                    Text_global += "  " + RotNonParallel.coordinate_2[j];
                                }

                                if (RotNonParallel.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotNonParallel.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case VelkaData.Rotation2d.axes_rotation_nonparallel_to_line:

                        case VelkaData.Rotation2d.axes_rotation_to_vector_in_plane RotToVector:
                            {
                                Text_global = "LOCS  " + S.surface[i].id + "  3";
                                Text_global += direction_axis_to_string(RotToVector.axis, S.surface[i].id);
                                Text_global += "  0" + Environment.NewLine;
                                for (int j = 0; j < RotToVector.vector.Length; j++)
                                {
                                    Text_global += "  " + RotToVector.vector[j];
                                }

                                if (RotToVector.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotToVector.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case VelkaData.Rotation2d.axes_rotation_to_vector_in_plane:

                        case VelkaData.Rotation2d.axes_rotation_to_vector_in_plane_defined_by_point RotToPoint:
                            {
                                Text_global = "LOCS  " + S.surface[i].id + "  4";
                                Text_global += direction_axis_to_string(RotToPoint.axis, S.surface[i].id);
                                Text_global += "  0" + Environment.NewLine;
                                for (int j = 0; j < RotToPoint.coordinate_1.Length; j++)
                                {
                                    Text_global += "  " + RotToPoint.coordinate_1[j];
                                }

                                if (RotToPoint.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotToPoint.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//axes_rotation_to_vector_in_plane_defined_by_point RotToPoint:

                        case VelkaData.Rotation2d.axes_rotation_to_vector_in_plane_normal_to_line RotToLine:
                            {
                                Text_global = "LOCS  " + S.surface[i].id + "  5";
                                Text_global += direction_axis_to_string(RotToLine.axis, S.surface[i].id);
                                Text_global += "  0" + Environment.NewLine;
                                for (int j = 0; j < RotToLine.coordinate_1.Length; j++)
                                {
                                    Text_global += "  " + RotToLine.coordinate_1[j];
                                }
                                Text_global += Environment.NewLine;
                                for (int j = 0; j < RotToLine.coordinate_2.Length; j++)
                                {
                                    Text_global += "  " + RotToLine.coordinate_2[j];
                                }

                                if (RotToLine.additional_rotation != null)
                                {
                                    Text_global += (Environment.NewLine + "LOCR  " + S.surface[i].id + "    " + (RotToLine.additional_rotation * 180 / Math.PI));
                                }
                                break;
                            }//case VelkaData.Rotation2d.axes_rotation_to_vector_in_plane_normal_to_line:

                        default:
                            // Rotation subtypes not listed above stop the export with an exception
                            // naming the type and surface id.
                            throw new Exception("Unknown rotation type : \"" + S.surface[i].geometry.axes_rotation.GetType().ToString() + "on surface id: " + S.surface[i].id.ToString() + "\".");

                    }//switch
                    // The closing newline ends the last record of the entry, whether that is the
                    // LOC/LOCS line or an appended LOCR line.
                    Text_global += Environment.NewLine;
                    List_line.Add(Text_global);
                }//if (S.surface[i].geometry.axes_rotation != null)
            }//for(i=0;i<MACR_Count;i++)


            //Reverse local axis
            if (S.reverse_local_axis_on_surfaces.Count() > 0)
            {
                // All surfaces with reversed local axes go into one INVS record after the last
                // surface: "INVS " then each id after four spaces.
                Text_global = string.Format("{0,-5}", "INVS");
                for (int i = 0; i < S.reverse_local_axis_on_surfaces.Count(); i++)
                {
                    Text_global += "    " + S.reverse_local_axis_on_surfaces[i];
                }
                Text_global += Environment.NewLine;
                List_line.Add(Text_global);
            }//if (S.reverse_local_axis_on_surfaces.Count() >0)

            //2D element with only bending Stiffness
            if (surfaceWithCondition.Count() > 0)
            {
                // The surfaces collected in surfaceWithCondition go into one E2DW record in the
                // same layout. It is written only when at least one surface qualified.
                Text_global = string.Format("{0,-5}", "E2DW");
                for (int i = 0; i < surfaceWithCondition.Count(); i++)
                {
                    Text_global += "    " + surfaceWithCondition[i];
                }
                Text_global += Environment.NewLine;
                List_line.Add(Text_global);
            }//if (surfaceWithCondition.Count() > 0)
        }//private static void GEOMarcos2D(ref VelkaData VD, ref List<string>)
        /// <summary>
        /// Returns two records: a SURF block with the next generated id, then a MACR line of type
        /// PART pointing at that SURF id and listing the boundary lines. maxId is incremented
        /// before use, so it ends equal to the id just issued.
        /// </summary>
        private static string NurbsIndependentType(VelkaData.Surface s, ref int maxId)
        {
            maxId += 1;
            int id = maxId;
            string text = string.Format("{0,-5}{1,5} ", "SURF", id);
            string member = string.Format("{0,-5}{1,5} ", "MACR", s.id);

            text += "NRBS ";
            text += Environment.NewLine;
            // DIM gives the two matrix sizes from nurbs_matrix_dim and then degree_u and degree_v.
            text += "           DIM    " + s.geometry.nurbs_matrix_dim.Item1 + "    " + s.geometry.nurbs_matrix_dim.Item2 + "    " + s.geometry.degree_u + "    " + s.geometry.degree_v;
            text += Environment.NewLine;
            text += "           KNOT1 ";
            for (int j = 0; j < s.geometry.knot_u.Length; j++)
            {
                text += "    " + s.geometry.knot_u[j];
            }//for (int j = 0; j < s.geometry.knot_u.Count; j++)
            text += Environment.NewLine;
            text += "           KNOT2 ";
            for (int j = 0; j < s.geometry.knot_v.Length; j++)
            {
                text += "    " + s.geometry.knot_v[j];
            }//for (int j = 0; j < s.geometry.knot_v.Count; j++)
            text += Environment.NewLine;


            //matrix and weight
            if (s.geometry.nodes_nurbs.Count > 0)
            {
                text += "           MATRIX ";
                // nodes_nurbs is a flat list read row by row with one running index: dimensions 2
                // × 3 write entries 0–2 on the MATRIX line and 3–5 on an indented continuation
                // line. The list needs at least Item1 × Item2 entries.
                for (int i = 0, helper_matrix = 0; i < s.geometry.nurbs_matrix_dim.Item1; i++)
                {
                    if (i > 0)
                    {
                        text += "                  ";
                    }
                    for (int j = 0; j < s.geometry.nurbs_matrix_dim.Item2; j++)
                    {
                        text += "    " + s.geometry.nodes_nurbs[helper_matrix];
                        helper_matrix++;
                    }//for (int j = 0; j < S.surface[i].geometry.nurbs_matrix_dim.Item2; j++)
                    text += Environment.NewLine;
                }//for (int i = 0;i < S.surface[i].geometry.nurbs_matrix_dim.Item1; i++)
            }


            // Weights use the same row-by-row walk over nodes_weight with their own running index,
            // and are written only when the array is not empty.
            if (s.geometry.nodes_weight.Length != 0)
            {
                text += "           WGHT ";
                for (int i = 0, helper_matrix = 0; i < s.geometry.nurbs_matrix_dim.Item1; i++)
                {
                    if (i > 0)
                    {
                        text += "                ";
                    }
                    for (int j = 0; j < s.geometry.nurbs_matrix_dim.Item2; j++)
                    {
                        text += "    " + s.geometry.nodes_weight[helper_matrix];
                        helper_matrix++;
                    }//for (int j = 0; j < S.surface[i].geometry.nurbs_matrix_dim.Item2; j++)
                    text += Environment.NewLine;
                }//for (int i = 0;i < S.surface[i].geometry.nurbs_matrix_dim.Item1; i++)
            }

            // The PART line names the SURF id generated above, so the PART record always refers to
            // the block just before it in the returned text.
            member += "PART " + id;


            for (int k = 0; k < s.geometry.lines.Count; k++)
            {
                string reverse_add = " ";
                if (s.geometry.lines_reverse.Contains(s.geometry.lines[k].id))
                {
                    reverse_add = "-";
                }

                member += "   " + reverse_add + s.geometry.lines[k].id;
            }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);


            member += Environment.NewLine;
            text += member;
            return text;
        }

        /// <summary>
        /// Builds a single ROTN MACR line: origin node values, direction values, angle in degrees,
        /// trajectory, then the boundary lines with reversal signs. maxId is advanced although no
        /// SURF record is written.
        /// </summary>
        private static string RotedIndependentType(VelkaData.Surface s, ref int maxId)
        {
            maxId += 1;

            string member = string.Format("{0,-5}{1,5} ", "MACR", s.id);

            member += "ROTN ";
            for (int j = 0; j < s.geometry.rotation_vector_origin_node.Length; j++)
            {
                member += "    " + s.geometry.rotation_vector_origin_node[j];
            }//for (int j = 0; j < S.surface[i].geometry.rotation_vector_origin_node.Count; j++)

            for (int j = 0; j < s.geometry.rotation_vector_direction.Length; j++)
            {
                member += "    " + s.geometry.rotation_vector_direction[j];
            }//for (int j = 0; j < S.surface[i].geometry.rotation_vector_direction.Count; j++)

            member += "           " + (s.geometry.rotation_angle * 180 / Math.PI);

            member += "    " + s.geometry.trajectory;


            for (int k = 0; k < s.geometry.lines.Count; k++)
            {
                string reverse_add = " ";
                if (s.geometry.lines_reverse.Contains(s.geometry.lines[k].id))
                {
                    reverse_add = "-";
                }

                member += "   " + reverse_add + s.geometry.lines[k].id;
            }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++)

            member += Environment.NewLine;

            return member;
        }

        /// <summary>
        /// Builds a single PIPEN MACR line: trajectory, radius, then the boundary lines with
        /// reversal signs. maxId is advanced as in the other independent writers.
        /// </summary>
        private static string PipeIndependentType(VelkaData.Surface s, ref int maxId)
        {
            maxId += 1;

            string member = string.Format("{0,-5}{1,5} ", "MACR", s.id);

            member += "PIPEN";
            member += "    " + s.geometry.trajectory;

            member += "    " + s.geometry.radius;

            for (int k = 0; k < s.geometry.lines.Count; k++)
            {
                string reverse_add = " ";
                if (s.geometry.lines_reverse.Contains(s.geometry.lines[k].id))
                {
                    reverse_add = "-";
                }

                member += "   " + reverse_add + s.geometry.lines[k].id;
            }//for (int j = 0; j < S.surface[i].geometry.lines.Count; j++);

            member += Environment.NewLine;

            return member;
        }
        /// <summary>
        /// Writes one CONG or SOLD record per solid when it has bounding surfaces. Then come its
        /// integrated surfaces, lines and nodes (only with integrated_object true) and a LOC3
        /// record when the solid has a rotation.
        /// </summary>
        private static void GEOMarcos3D(List<VelkaData.Solid> S, ref List<string> List_line, bool integrated_object, VelkaData.MeshSettings.Refinement refinement)
        {
            string Text = "";

            int MACR_Count = S.Count();
            for (int i = 0; i < MACR_Count; i++)
            {

                string type_group = "SOLD";

                int countSurfacesWithConnections = S[i].surface.Count();


                if (S[i].layered_mesh)
                {
                    // Layered solids use CONG and need an entry in refinement.solids_layered.
                    // Their definition surface goes first and the remaining bounding surfaces
                    // follow in their original order.
                    type_group = "CONG";

                    if (countSurfacesWithConnections > 0)
                    {
                        List<int> surfaces = new List<int>(countSurfacesWithConnections);

                        foreach (VelkaData.Surface s in S[i].surface)
                        {
                            surfaces.Add(s.id);
                        }//foreach (VelkaData.Surface s in S[i].surface)

                        List<VelkaData.MeshSettings.Refinement.SolidLayered> solidsLayered = refinement.solids_layered.FindAll(x => x.solid_id == S[i].id);

                        // Find on the filtered list returns its first entry, so with several
                        // entries for one solid only the first one's definition surface is used.
                        VelkaData.MeshSettings.Refinement.SolidLayered solidLayered = solidsLayered.Find(x => x.solid_id == S[i].id);
                        // Remove takes out the first occurrence of the definition surface id, so
                        // it is not listed twice. Surfaces 5, 6, 7 with definition 6 give "    6
                        // 5    7".
                        surfaces.Remove(solidLayered.definition_surface);

                        Text = string.Format("{0,-5}{1,5}", type_group, S[i].id);
                        Text += "    " + solidLayered.definition_surface.ToString();

                        foreach (var surf_definition in surfaces)
                        {
                            Text += "    " + surf_definition.ToString();
                        }


                        Text += Environment.NewLine;

                        List_line.Add(Text);
                    }//if (countSurfacesWithConnections > 0)

                }//if (S[i].layered_mesh)

                // Non-layered solids write SOLD with their id and every bounding surface id in
                // order. A solid without surfaces gets no SOLD record but can still get the
                // entries below.
                if (S[i].layered_mesh == false)
                {
                    if (countSurfacesWithConnections > 0)
                    {
                        Text = string.Format("{0,-5}{1,5}", type_group, S[i].id);

                        for (int j = 0; j < countSurfacesWithConnections; j++)
                        {
                            Text += "    " + S[i].surface[j].id;
                        }//for (int j = 0; j < countSurfacesWithConnections; j++)
                        Text += Environment.NewLine;

                        List_line.Add(Text);
                    }//if (countSurfacesWithConnections > 0)
                }//if (S[i].layered_mesh == false)

                if (S[i].integrated_surfaces.Count > 0 & integrated_object == true)
                {
                    Text = string.Format("{0,15}{1,5}", "SURF", "");
                    for (int j = 0; j < S[i].integrated_surfaces.Count; j++)
                    {
                        Text += "    " + S[i].integrated_surfaces[j];
                    }
                    Text += Environment.NewLine;
                    List_line.Add(Text);
                }

                if (S[i].integrated_lines.Count > 0 & integrated_object == true)
                {
                    Text = string.Format("{0,15}{1,5}", "LINE", "");
                    for (int j = 0; j < S[i].integrated_lines.Count; j++)
                    {
                        Text += "    " + S[i].integrated_lines[j];
                    }
                    Text += Environment.NewLine;
                    List_line.Add(Text);
                }

                if (S[i].integrated_nodes.Count > 0 & integrated_object == true)
                {

                    Text = string.Format("{0,15}{1,5}", "NODE", "");
                    for (int j = 0; j < S[i].integrated_nodes.Count; j++)
                    {
                        Text += "    " + S[i].integrated_nodes[j];
                    }
                    Text += Environment.NewLine;
                    List_line.Add(Text);
                }

                if (S[i].rotation != null)
                {
                    List_line.Add(specific_direction_3D(S[i].rotation, S[i].id));
                }
            }
        }//private static void GEOMarcos3D(ref VelkaData VD, ref List<string>)

        /// <summary>
        /// Returns one LOC3 entry: solid id, a mode from 1 to 6 chosen by rotation subtype, and the
        /// hash code of axes_definition, followed by the defining vectors, points, curves or
        /// surfaces. Unknown subtypes throw with the solid id.
        /// </summary>
        private static string specific_direction_3D(VelkaData.Rotation3d rotation, int solid_id)
        {
            string line = string.Empty;

            switch (rotation)
            {
                case VelkaData.Rotation3d.solid_axes_rotation_two_vector two_vector:
                    {
                        // Modes 1 to 3 put each of the two defining arrays on its own line below
                        // the header.
                        line = "LOC3  " + solid_id.ToString() + "  1  " + two_vector.axes_definition.GetHashCode() + Environment.NewLine;

                        for (int j = 0; j < two_vector.vector_1.Length; j++)
                        {
                            line += ("  " + two_vector.vector_1[j]);
                        }
                        line += Environment.NewLine;

                        for (int j = 0; j < two_vector.vector_2.Length; j++)
                        {
                            line += ("  " + two_vector.vector_2[j]);
                        }
                        break;
                    }//case VelkaData.Rotation3d.solid_axes_rotation_two_vector:

                case VelkaData.Rotation3d.solid_axes_rotation_point_and_vector Point_and_vector:
                    {
                        line = "LOC3  " + solid_id.ToString() + "  2  " + Point_and_vector.axes_definition.GetHashCode() + Environment.NewLine;


                        for (int j = 0; j < Point_and_vector.coordinate_1.Length; j++)
                        {
                            line += ("  " + Point_and_vector.coordinate_1[j]);
                        }
                        line += Environment.NewLine;

                        for (int j = 0; j < Point_and_vector.vector_1.Length; j++)
                        {
                            line += ("  " + Point_and_vector.vector_1[j]);
                        }
                        break;
                    }//case VelkaData.Rotation3d.solid_axes_rotation_point_and_vector:

                case VelkaData.Rotation3d.solid_axes_rotation_two_point Two_point:
                    {
                        line = "LOC3  " + solid_id.ToString() + "  3  " + Two_point.axes_definition.GetHashCode() + Environment.NewLine;


                        for (int j = 0; j < Two_point.coordinate_1.Length; j++)
                        {
                            line += ("  " + Two_point.coordinate_1[j]);
                        }
                        line += Environment.NewLine;

                        for (int j = 0; j < Two_point.coordinate_2.Length; j++)
                        {
                            line += ("  " + Two_point.coordinate_2[j]);
                        }
                        break;
                    }//case VelkaData.Rotation3d.solid_axes_rotation_two_point:

                case VelkaData.Rotation3d.solid_axes_rotation_plane_curve Plane_cure:
                    {
                        // Curve modes 4 and 5 list the curve entries on one line below the header.
                        line = "LOC3  " + solid_id.ToString() + "  4  " + Plane_cure.axes_definition.GetHashCode() + Environment.NewLine;

                        for (int j = 0; j < Plane_cure.curves.Count; j++)
                        {
                            line += ("  " + Plane_cure.curves[j]);
                        }
                        break;
                    }//case VelkaData.Rotation3d.solid_axes_rotation_plane_curve：

                case VelkaData.Rotation3d.solid_axes_rotation_general_curve General_curve:
                    {
                        line = "LOC3  " + solid_id.ToString() + "  5  " + General_curve.axes_definition.GetHashCode() + Environment.NewLine;

                        for (int j = 0; j < General_curve.curves.Count; j++)
                        {
                            line += ("  " + General_curve.curves[j]);
                        }
                        break;
                    }//case VelkaData.Rotation3d.solid_axes_rotation_general_curve：

                case VelkaData.Rotation3d.solid_axes_rotation_surface surface:
                    {
                        // Mode 6 adds no newline after the header, so the surface ids follow on
                        // the same line as the hash code.
                        line = "LOC3  " + solid_id.ToString() + "  6  " + surface.axes_definition.GetHashCode();

                        for (int j = 0; j < surface.surfaces.Count; j++)
                        {
                            line += ("  " + surface.surfaces[j]);
                        }
                        break;
                    }//case VelkaData.Rotation3d.solid_axes_rotation_surface：

                default:
                    throw new Exception("Unknown rotation type : \"" + rotation.GetType().ToString() + "on solid id: " + solid_id.ToString() + "\".");
            }//switch
            // One closing newline ends the last line, whichever mode was written.
            line += Environment.NewLine;

            return line;
        }

        /// <summary>
        /// Writes a CON0 record for each beam or TrussN member that has at least one hinge: -1 at
        /// an end with a hinge and 0 at an end without one. Cables and springs are skipped, and any
        /// other member type throws.
        /// </summary>
        private static void GEOHinges(ref VelkaData VD, ref List<string> List_line)
        {
            //Connections 
            {
                int connection_count = VD.members.member.Count();
                string type_connection = "";
                for (int i = 0; i < connection_count; i++)
                {
                    switch (VD.members.member[i])
                    {
                        //beam
                        case VelkaData.Member_beam mend_beam:
                            {
                                if (mend_beam.start_hinge == null && mend_beam.end_hinge == null)
                                {
                                    // continue here goes to the next member of the for loop, so a
                                    // member with no hinges adds nothing to the list.
                                    continue;
                                }//no connection
                                // The member id is right-aligned in five characters: member 7 with
                                // only a start hinge gives "CON0     7  -1   0".
                                type_connection = string.Format("CON0 {0,5}", VD.members.member[i].id);

                                if (mend_beam.start_hinge != null)
                                {
                                    type_connection += "  -1";
                                }
                                else
                                {
                                    type_connection += "   0";
                                }

                                if (mend_beam.end_hinge != null)
                                {
                                    type_connection += "  -1" + Environment.NewLine;
                                }
                                else
                                {
                                    type_connection += "   0" + Environment.NewLine;
                                }
                                List_line.Add(type_connection);
                                break;
                            }

                        case VelkaData.Member_TrussN Truss:
                            {
                                if (Truss.start_hinge == null && Truss.end_hinge == null)
                                {
                                    continue;
                                }//no connection
                                type_connection = string.Format("CON0 {0,5}", VD.members.member[i].id);
                                if (Truss.start_hinge != null)
                                {
                                    type_connection += "  -1";
                                }
                                else
                                {
                                    type_connection += "   0";
                                }

                                if (Truss.end_hinge != null)
                                {
                                    type_connection += "  -1" + Environment.NewLine;
                                }
                                else
                                {
                                    type_connection += "   0" + Environment.NewLine;
                                }
                                List_line.Add(type_connection);
                                break;
                            }
                        // Cable and spring members get no CON0 record; their case only leaves the
                        // switch.
                        case VelkaData.Member_Cable:
                        case VelkaData.Member_Spring:
                            {
                                break;
                            }
                        default:
                            throw new Exception("Unknown member \"" + VD.members.member[i].GetType().ToString() + "\"!");
                    }//switch(VD.members.member[i])

                }//for (int i=0;i<connection_count; i++)
            }//Connections
        }
        /// <summary>
        /// Null entries of radialMeshes are left out first. Each remaining mesh adds a RADMESH line
        /// (surface number, segments, layers) and a RADMESH_LIST line with its list values.
        /// </summary>
        private static void GEORadMesh(ref VelkaData VD, ref List<string> List_line)
        {
            List<VelkaData.RadialMesh> radialMeshes_helper = new List<VelkaData.RadialMesh>();
            foreach (var radialMesh in VD.meshSettings.refinement.radialMeshes)
            {
                if (radialMesh != null)
                {
                    radialMeshes_helper.Add(radialMesh);
                }//if (radialMesh != null)
            }//foreach (var radialMesh in VD.meshSettings.refinement.radialMeshes)

            string Text = "";
            for (int i = 0; i < radialMeshes_helper.Count(); i++)
            {
                if (radialMeshes_helper[i] != null)
                {
                    Text += "RADMESH";
                }//if (radialMeshes_helper[i] != null)
                else
                {
                    throw new Exception("Unknown radial mesh refinement \"" + VD.meshSettings.refinement.radialMeshes[i].GetType().ToString() + "\"!");
                }
                Text += "    " + radialMeshes_helper[i].suface_number;
                Text += "    " + radialMeshes_helper[i].number_of_segments;
                Text += "    " + radialMeshes_helper[i].number_of_layers;
                Text += Environment.NewLine;

                Text += "RADMESH_LIST    ";
                for (int j = 0; j < radialMeshes_helper[i].radmesh_list.Count; j++)
                {
                    Text += "    " + radialMeshes_helper[i].radmesh_list[j];
                }
                Text += Environment.NewLine;
            }

            // All radial-mesh lines go into one entry. The entry is added even when there are no
            // radial meshes, and it is then an empty string.
            List_line.Add(Text);
        }
        /// <summary>
        /// Writes the contact section in a fixed order: solid contacts (each followed by its
        /// solid's LOC3 record when rotated), node releases, line releases, surface releases, line
        /// connections, then radial connections.
        /// </summary>
        private static void GEOContacts(ref VelkaData VD, ref List<string> List_line)
        {
            //Contacts

            //Solid contacts
            if (VD.contacts.contact_solid.Count() != 0)
            {
                int solidCountFinal = 0;
                var contact_solid_text = "";

                for (int i = 0; i < (int)(VD.contacts.contact_solid.Count()); i++)
                {
                    switch (VD.contacts.contact_solid[i])
                    {
                        case VelkaData.ContactSolidBySolid CSolidS:
                            {
                                contact_solid_text = "CONT ";
                                // The contacted solid's id is kept so its rotation can be written
                                // right after the contact record, once the switch is done.
                                solidCountFinal = CSolidS.solid.id;

                                // CONT lists the solid, then surfaces1[0] as the first surface,
                                // then every other bounding surface of the solid, so surfaces1
                                // needs at least one entry.
                                contact_solid_text += "    " + CSolidS.solid.id + "    " + CSolidS.surfaces1[0].id;

                                for (int j = 0; j < CSolidS.solid.surface.Count(); j++)
                                {
                                    if (CSolidS.surfaces1[0].id != CSolidS.solid.surface[j].id)
                                    {
                                        contact_solid_text += ("    " + CSolidS.solid.surface[j].id);
                                    }
                                }
                                break;
                            }
                        case VelkaData.ContactSolidBySurfaces CSolidByS:
                            {
                                // A null master selection gives CONS. The auto selection gives
                                // ICONS with no master value. Any other selection gives ICONSM
                                // followed by the integer value of master_surfaces.
                                if (CSolidByS.master_surfaces == null)
                                {
                                    contact_solid_text = "CONS ";
                                }
                                else if (CSolidByS.master_surfaces == VelkaData.Contact_solid.master_surf.auto)
                                {
                                    contact_solid_text = "ICONS";
                                }
                                else
                                {
                                    contact_solid_text = "ICONSM";
                                }//else

                                solidCountFinal = CSolidByS.solid.id;

                                contact_solid_text += "    " + CSolidByS.solid.id;

                                if (CSolidByS.master_surfaces != null)
                                {
                                    if (CSolidByS.master_surfaces != VelkaData.Contact_solid.master_surf.auto)
                                    {
                                        contact_solid_text += ("   " + (int)CSolidByS.master_surfaces);
                                    }
                                }

                                for (int j = 0; j < CSolidByS.surfaces1.Count(); j++)
                                {
                                    contact_solid_text += ("    " + CSolidByS.surfaces1[j].id);
                                }

                                // A literal 0 separates the surfaces1 ids from the surfaces2 ids
                                // in the same record.
                                contact_solid_text += ("    0");


                                for (int j = 0; j < CSolidByS.surfaces2.Count(); j++)
                                {
                                    contact_solid_text += ("    " + CSolidByS.surfaces2[j].id);
                                }

                                break;
                            }
                        default:
                            throw new Exception("Unknown contact solid \"" + VD.contacts.contact_solid[i].GetType().ToString() + "\"!");
                    }//switch
                    contact_solid_text += Environment.NewLine;
                    List_line.Add(contact_solid_text);

                    //Specific rotation of nodes
                    var solid = VD.solids.GetSolidById(solidCountFinal);

                    // GetSolidById is called with the id saved from the contact. When that solid
                    // has a rotation, its LOC3 record is written directly after the contact
                    // record.
                    if (solid.rotation != null)
                    {
                        List_line.Add(specific_direction_3D(solid.rotation, solidCountFinal));
                    }//if (solid.rotation != null)
                }//for(int i= 0; i < (int)(VD.contacts.contact_solid.Count()); i++)
            }//if (VD.contacts.contact_solid.Count() != 0)

            //Node release
            if (VD.contacts.node_releases.Count() != 0)
            {
                // Every node release is appended to one string, and the whole string is added as a
                // single entry after the loop.
                List<VelkaData.NodeRelease> node_release = VD.contacts.node_releases;
                string node_release_text = "";

                for (int i = 0; i < node_release.Count(); i++)
                {
                    node_release_text += "REL1D";
                    node_release_text += "    " + node_release[i].id;
                    node_release_text += "    " + node_release[i].nodes[0];

                    // The second node is written only when nodes[1] is not null; nodes needs at
                    // least two entries even when the second one is null.
                    if (node_release[i].nodes[1] != null)
                    {
                        node_release_text += "    " + node_release[i].nodes[1];
                    }
                    node_release_text += Environment.NewLine;

                    // RLS1, RLS2 and RLS3 lines list the released members, surfaces and solids by
                    // id. Each is written only when its list is not null, and an empty list still
                    // writes the bare keyword.
                    if (node_release[i].relesed_member != null)
                    {
                        node_release_text += "RLS1 ";
                        for (int j = 0; j < node_release[i].relesed_member.Count(); j++)
                        {
                            node_release_text += "    " + node_release[i].relesed_member[j].id;
                        }//for (int j=0;j< node_release[i].relesed_member.Count();j++)
                        node_release_text += Environment.NewLine;
                    }//if (node_release[i].relesed_member != null)

                    if (node_release[i].relesed_surface != null)
                    {
                        node_release_text += "RLS2 ";
                        for (int j = 0; j < node_release[i].relesed_surface.Count(); j++)
                        {
                            node_release_text += "    " + node_release[i].relesed_surface[j].id;
                        }//for (int j=0;j< node_release[i].relesed_surface.Count();j++)
                        node_release_text += Environment.NewLine;
                    }//if (node_release[i].relesed_surface != null)

                    if (node_release[i].relesed_solid != null)
                    {
                        node_release_text += "RLS3 ";
                        for (int j = 0; j < node_release[i].relesed_solid.Count(); j++)
                        {
                            node_release_text += "    " + node_release[i].relesed_solid[j].id;
                        }//for (int j=0;j< node_release[i].relesed_solid.Count();j++)
                        node_release_text += Environment.NewLine;
                    }//if (node_release[i].relesed_solid != null)
                }//for (int i=0; i<node_release.Count();i++)
                List_line.Add(node_release_text);
            }//if (VD.contacts.node_releases.Count() != 0)

            // Line releases are written like node releases (REL2D, general_id, one or two lines,
            // RLS lines), and each also gets a LOCC2 record for its local axes.
            if (VD.contacts.line_releases.Count() != 0)
            {
                List<VelkaData.LineRelease> line_release = VD.contacts.line_releases;
                string line_release_text = "";

                for (int i = 0; i < line_release.Count(); i++)
                {
                    line_release_text += "REL2D";
                    line_release_text += "    " + line_release[i].general_id;
                    line_release_text += "    " + line_release[i].lines[0];

                    if (line_release[i].lines[1] != null)
                    {
                        line_release_text += "    " + line_release[i].lines[1];
                    }
                    line_release_text += Environment.NewLine;

                    if (line_release[i].relesed_member != null)
                    {
                        line_release_text += "RLS1 ";
                        for (int j = 0; j < line_release[i].relesed_member.Count(); j++)
                        {
                            line_release_text += "    " + line_release[i].relesed_member[j].id;
                        }//for (int j=0;j< line_release[i].relesed_member.Count();j++)
                        line_release_text += Environment.NewLine;
                    }//if (line_release[i].relesed_member != null)

                    if (line_release[i].relesed_surface != null)
                    {
                        line_release_text += "RLS2 ";
                        for (int j = 0; j < line_release[i].relesed_surface.Count(); j++)
                        {
                            line_release_text += "    " + line_release[i].relesed_surface[j].id;
                        }//for (int j=0;j< line_release[i].relesed_surface.Count();j++)
                        line_release_text += Environment.NewLine;
                    }//if (line_release[i].relesed_surface != null)

                    if (line_release[i].relesed_solid != null)
                    {
                        line_release_text += "RLS3 ";
                        for (int j = 0; j < line_release[i].relesed_solid.Count(); j++)
                        {
                            line_release_text += "    " + line_release[i].relesed_solid[j].id;
                        }//for (int j=0;j< line_release[i].relesed_solid.Count();j++)
                        line_release_text += Environment.NewLine;
                    }//if (line_release[i].relesed_solid != null)

                    line_release_text += "LOCC2    ";
                    line_release_text += line_release[i].general_id;


                    // Only rotations that are Rotation1d are used. A null rotation, or one of
                    // another type, gives "ZPLUS    0".
                    if (line_release[i].rotation != null && line_release[i].rotation is VelkaData.Rotation1d)
                    {
                        switch (line_release[i].rotation)
                        {
                            case VelkaData.RotationByNode ByPoints:
                                {
                                    // For a by-node rotation only the y and z axes are accepted,
                                    // as PNTY or PNTZ; an x axis throws with the release id.
                                    switch (ByPoints.axis)
                                    {
                                        case VelkaData.direction.y:

                                            line_release_text += " PNTY   ";
                                            break;

                                        case VelkaData.direction.z:

                                            line_release_text += " PNTZ   ";
                                            break;

                                        default:

                                            throw new Exception("Unknown RotationByNode axis on linerelease \"" + line_release[i].id + "\"!");
                                    }//switch (ByPoints.axis)

                                    // Exactly three coordinates are written, so coordinates needs
                                    // at least three entries.
                                    line_release_text += " " + ByPoints.coordinates[0];
                                    line_release_text += " " + ByPoints.coordinates[1];
                                    line_release_text += " " + ByPoints.coordinates[2];

                                    // A missing rotation angle is written as 0; otherwise radians
                                    // are converted, so 0.7854 is written as about 45.
                                    line_release_text += "    " + (ByPoints.rotation_angle == null ? 0 : ByPoints.rotation_angle * (180 / Math.PI));
                                    break;
                                }//case VelkaData.RotationByNode ByPoints:

                            case VelkaData.RotationByIdObject ByID:
                                {
                                    line_release_text += " SURF   ";
                                    line_release_text += ByID.id_object;
                                    line_release_text += "    " + (ByID.rotation_angle == null ? 0 : ByID.rotation_angle * (180 / Math.PI));
                                    break;
                                }//case VelkaData.RotationByIdObject ByID:

                            case VelkaData.RotationByAngle Byangle:
                                {
                                    line_release_text += " ZPLUS   ";
                                    line_release_text += " " + Byangle.angle * (180 / Math.PI);
                                    break;
                                }//case VelkaData.RotationByAngle Byangle:

                            default:
                                throw new Exception("Unknown Rotation on linerelease \"" + line_release[i].id + "\"!");
                        }//switch(line_release[i].rotation)

                        line_release_text += Environment.NewLine;
                    }
                    else
                    {
                        line_release_text += " ZPLUS    0";
                        line_release_text += Environment.NewLine;
                    }

                }//for (int i=0; i<line_release.Count();i++)
                List_line.Add(line_release_text);
            }//if (VD.contacts.line_releases.Count() != 0)

            if (VD.contacts.surface_releases.Count() != 0)
            {
                List<VelkaData.SurfaceRelease> surface_release = VD.contacts.surface_releases;
                string surface_release_text = "";

                for (int i = 0; i < surface_release.Count(); i++)
                {
                    // partialOverlap selects REL3DX instead of REL3D. The rest follows the
                    // node-release layout, with surfaces in place of nodes and no local-axis
                    // record.
                    surface_release_text += surface_release[i].partialOverlap ? "REL3DX" : "REL3D";
                    surface_release_text += "    " + surface_release[i].id;
                    surface_release_text += "    " + surface_release[i].surfaces[0];

                    if (surface_release[i].surfaces[1] != null)
                    {
                        surface_release_text += "    " + surface_release[i].surfaces[1];
                    }
                    surface_release_text += Environment.NewLine;

                    if (surface_release[i].relesed_member != null)
                    {
                        surface_release_text += "RLS1 ";
                        for (int j = 0; j < surface_release[i].relesed_member.Count(); j++)
                        {
                            surface_release_text += "    " + surface_release[i].relesed_member[j].id;
                        }//for (int j=0;j< surface_release[i].relesed_member.Count();j++)
                        surface_release_text += Environment.NewLine;
                    }//if (surface_release[i].relesed_member != null)

                    if (surface_release[i].relesed_surface != null)
                    {
                        surface_release_text += "RLS2 ";
                        for (int j = 0; j < surface_release[i].relesed_surface.Count(); j++)
                        {
                            surface_release_text += "    " + surface_release[i].relesed_surface[j].id;
                        }//for (int j=0;j< surface_release[i].relesed_surface.Count();j++)
                        surface_release_text += Environment.NewLine;
                    }//if (surface_release[i].relesed_surface != null)

                    if (surface_release[i].relesed_solid != null)
                    {
                        surface_release_text += "RLS3 ";
                        for (int j = 0; j < surface_release[i].relesed_solid.Count(); j++)
                        {
                            surface_release_text += "    " + surface_release[i].relesed_solid[j].id;
                        }//for (int j=0;j< surface_release[i].relesed_solid.Count();j++)
                        surface_release_text += Environment.NewLine;
                    }//if (surface_release[i].relesed_solid != null)

                }//for (int i=0; i<surface_release.Count();i++)
                List_line.Add(surface_release_text);

            }//if (VD.contacts.surface_releases.Count() != 0)


            if (VD.contacts.connection.Count() != 0)
            {
                // Only LineConnection entries are kept. Other connection types in the list add
                // nothing to this section.
                List<VelkaData.LineConnection> L_connections = new List<VelkaData.LineConnection>();

                foreach (var connection in VD.contacts.connection)
                {
                    if (connection is VelkaData.LineConnection)
                    {
                        L_connections.Add((VelkaData.LineConnection)connection);
                    }//if (connection is VelkaData.LineConnection)
                }//foreach (var connection in VD.contacts.connection)

                string Text = "";

                for (int i = 0; i < L_connections.Count(); i++)
                {
                    // The connection type selects REL2DLL, REL2DLS or REL2DSL. Any other type
                    // writes no keyword, so the line then starts with the two spaces before
                    // general_id.
                    switch (L_connections[i].connection_typ)
                    {
                        case VelkaData.Connection.connection_type.line_line:
                            Text += "REL2DLL";
                            break;

                        case VelkaData.Connection.connection_type.line_surface:
                            Text += "REL2DLS";
                            break;

                        case VelkaData.Connection.connection_type.surface_line:
                            Text += "REL2DSL";
                            break;

                        default:
                            break;
                    }

                    Text += "  " + L_connections[i].general_id;
                    Text += "    " + L_connections[i].master_object;
                    Text += "    " + L_connections[i].slave_object;

                    // Master and slave parts are written only when both are set, as two values
                    // each, in the order master then slave.
                    if (L_connections[i].master_part != null && L_connections[i].slave_part != null)
                    {
                        Text += "    " + L_connections[i].master_part[0] + "    " + L_connections[i].master_part[1];
                        Text += "    " + L_connections[i].slave_part[0] + "    " + L_connections[i].slave_part[1];
                    }

                    Text += Environment.NewLine;

                    Text += "LOCC2    ";
                    Text += L_connections[i].general_id;

                    if (L_connections[i] == null)
                    {
                        Text += Environment.NewLine;
                        continue;
                    }

                    // A null rotation or an unlisted subtype goes to the default branch and gives
                    // "ZPLUS    0". A by-node rotation writes PNT plus the axis name and every
                    // coordinate, and angles are converted from radians to degrees.
                    switch (L_connections[i].rotation)
                    {
                        case VelkaData.RotationByAngle ByAngle:
                            Text += " ZPLUS    " + ByAngle.angle * (180 / Math.PI);
                            break;

                        case VelkaData.RotationByNode ByPoints:
                            Text += " PNT" + ByPoints.axis.ToString().ToUpper() + "  ";

                            for (int j = 0; j < ByPoints.coordinates.Length; j++)
                            {
                                Text += "  " + ByPoints.coordinates[j];
                            }//for (int j=0;j< ByPoints.coordinates.Length; j++)

                            Text += "    " + (ByPoints.rotation_angle == null ? 0 : ByPoints.rotation_angle * (180 / Math.PI));
                            break;

                        case VelkaData.RotationByIdObject ByID:
                            Text += " SURF    " + ByID.id_object;
                            break;

                        default:
                            Text += " ZPLUS    0";
                            break;
                    }//switch

                    Text += Environment.NewLine;
                }//for (int i=0;i<L_connections.Count();i++)

                List_line.Add(Text);
            }//if (VD.contacts.connection.Count() != 0)

            //RadialConnection
            if (VD.contacts.radialConnection.Count() != 0)
            {
                // Null radial connections are left out, and all remaining ones go into one entry.
                List<VelkaData.RadialConnection> L_connections_radial = new List<VelkaData.RadialConnection>();
                foreach (var connection_radial in VD.contacts.radialConnection)
                {
                    if (connection_radial != null)
                    {
                        L_connections_radial.Add(connection_radial);
                    }//if (connection_radial != null)
                }//foreach (var connection_radial in VD.contacts.radialConnection)
                string Text = "";
                for (int i = 0; i < L_connections_radial.Count(); i++)
                {
                    // RADCONN is written only for node_line_in_surface. For any other type the
                    // line starts straight with the surface number after four spaces.
                    if (L_connections_radial[i].connection_typ == VelkaData.ConnectionRadial.connection_type.node_line_in_surface)
                    {
                        Text += "RADCONN";
                    }//if (L_connections_radial[i].connection_typ == VelkaData.ConnectionRadial.connection_type.node_line_in_surface)

                    Text += "    " + L_connections_radial[i].suface_number;
                    Text += "    " + L_connections_radial[i].central_node;
                    Text += "    " + L_connections_radial[i].type_of_connection;

                    // confirm_release is written as 1 when true and 0 when false, after a single
                    // space.
                    if (L_connections_radial[i].confirm_release)
                    {
                        Text += " " + 1;
                    }
                    else
                    {
                        Text += " " + 0;
                    }

                    Text += Environment.NewLine;

                    Text += "RADCONN_LIST    ";
                    // The RADCONN_LIST line lists every value of radls_list, four spaces apart.
                    for (int j = 0; j < L_connections_radial[i].radls_list.Length; j++)
                    {
                        Text += "    " + L_connections_radial[i].radls_list[j];
                    }
                    Text += Environment.NewLine;
                }

                List_line.Add(Text);
            }//if (VD.contacts.radialConnection.Count() != 0)

        }

        /// <summary>
        /// The DIV content for a full model comes entirely from VD.meshSettings.AddLinesToListDIV,
        /// which fills the list given to it.
        /// </summary>
        public static void CreateDIV(VelkaData VD, Input input)
        {
            List<string> List_lines = new List<string>();


            VD.meshSettings.AddLinesToListDIV(List_lines, VD);

            input.Files.AddFile(new FilesMy.File(VD.name + ".DIV", List_lines));
        }
        public static void CreateDIV(string name, VelkaData.Discontinuity d, Input input)
        {
            List<string> div = new List<string>();

            double globalSize = 4;

            // The element length is divided by a fixed 4: a lenght_of_elements of 0.2 gives a GLOB
            // size of 0.05, written as "GLOB    0      0.05".
            double size = d.lenght_of_elements / globalSize;

            div.Add("GLOB    0      " + size + Environment.NewLine);
            // Unlike the GLOB entry, this last entry carries no newline.
            div.Add("CF_XFEM    1");

            input.Files.AddFile(new FilesMy.File(name + ".DIV", div));
        }

        public static void CreateDIV(string name, VelkaData.Section_geometry section_Geometry, FilesMy input)
        {
            List<string> div = new List<string>();

            // The list starts empty and nothing adds to it before this check, so this overload
            // adds no DIV file to input.
            if (div.Count() > 0)
            {
                input.AddFile(new FilesMy.File(name + ".DIV", div));
            }
        }
        public static void CreateDIV(string name, FilesMy files, List<string> Add_lines, double global_size)
        {
            List<string> div = new List<string>();

            // GLOB takes the caller's global size as given, and the caller's lines follow
            // unchanged, so they must carry their own newlines.
            div.Add("GLOB    0      " + global_size.ToString() + Environment.NewLine);
            div.AddRange(Add_lines);

            files.AddFile(new FilesMy.File(name + ".DIV", div));
        }
    }
}
