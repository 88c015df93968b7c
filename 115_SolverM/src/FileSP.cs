/*
 * Prepares soil data for the selected 2D region and computes Pasternak-type coefficients.
 * SoilinPreperData loads the mesh, reads the SMA codes, picks the macros that have the requested
 * code and passes them to MarginElement2D. MarginElement2D splits every element into edges, flags
 * the edges that two elements share, and tags the remaining boundary edges with a line id. The
 * resulting margin_elem feeds PreperNodeDataPasternak, which chains the boundary edges into a
 * closed walk and computes the turning angle at each corner. CalculatePasternakC turns layered
 * material data into per-element C1/C2 values and updates the RSOIL entries. Soilin_call assembles
 * the PXDS, SUPX and SSTIF outputs into one file set.
 */
using SolverMc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public class FileSP
    {
        // Soil input for plain

        public int number { get; private set; }
        /// <summary>
        /// Filled by TryRead with number records.
        /// </summary>
        public List<Data> data { get; private set; } = new List<Data>();

        /// <summary>
        /// The layout is a 4-byte int count followed by count records of 12 bytes each, three
        /// 4-byte floats in machine byte order. For a count of 2 the records start at offsets 4 and
        /// 16. A count of zero or less gives an empty list, and a file shorter than the count says
        /// makes BitConverter throw.
        /// </summary>
        public static bool TryRead(string folder_file, out FileSP read_data)
        {
            bool ok = true;

            read_data = new FileSP();
            byte[] all_data = Functions.ReadBinaryFile(folder_file);

            int start_index = 0; int length = 12;
            read_data.number = BitConverter.ToInt32(all_data, start_index); start_index += 4;
            if (read_data.number > 0)
            {
                for (int i = 0; i < read_data.number; i++)
                {
                    read_data.data.Add(new Data(all_data, start_index + i * length));
                }
            }

            return ok;
        }

        /// <summary>
        /// Single-precision values from the file are widened to double.
        /// </summary>
        public class Data
        {
            public double C1 { get; private set; }
            public double C2x { get; private set; }
            public double C2y { get; private set; }

            public Data() { }
            public Data(double C1, double C2x, double C2y)
            {
                this.C1 = C1;
                this.C2x = C2x;
                this.C2y = C2y;
            }

            /// <summary>
            /// start_index is a local copy, so the caller's offset does not move.
            /// </summary>
            public Data(byte[] array, int start_index = 0)
            {
                C1 = BitConverter.ToSingle(array, start_index); start_index += sizeof(float);
                C2x = BitConverter.ToSingle(array, start_index); start_index += sizeof(float);
                C2y = BitConverter.ToSingle(array, start_index); start_index += sizeof(float);
            }

            public static void Write(BinaryWriter br)
            {

            }

            public static void Read(BinaryWriter br)
            {

            }

            /// <summary>
            /// Parses the same count-prefixed layout as FileSP.TryRead.
            /// </summary>
            public static bool TryRead(string folder_file, out FileSP read_data)
            {
                bool ok = true;

                read_data = new FileSP();
                byte[] all_data = Functions.ReadBinaryFile(folder_file);

                int start_index = 0; int length = 12;
                read_data.number = BitConverter.ToInt32(all_data, start_index); start_index += 4;
                if (read_data.number > 0)
                {
                    for (int i = 0; i < read_data.number; i++)
                    {
                        read_data.data.Add(new Data(all_data, start_index + i * length));
                    }
                }

                return ok;
            }
        }
        /// <summary>
        /// One element edge, stored with the smaller node id first so that the same edge seen from
        /// two elements compares equal. sousedi is set once the edge is found in another element,
        /// and line_id is filled later for edges left unmatched.
        /// </summary>
        public class Dataa
        {
            public int node_1 { get; private set; }
            public int node_2 { get; private set; }
            public bool sousedi { get; private set; }

            public int line_id { get; private set; }

            public Dataa() { }
            /// <summary>
            /// Equal ids take the else branch, which gives the same result.
            /// </summary>
            public Dataa(int node_1, int node_2)
            {
                if (node_1 < node_2)
                {
                    this.node_1 = node_1;
                    this.node_2 = node_2;
                }
                else
                {
                    this.node_1 = node_2;
                    this.node_2 = node_1;
                }
            }

            public void ChangeSousedi()
            {
                this.sousedi = true;
            }

            public void SetLineId(int line_id)
            {
                this.line_id = line_id;
            }
        }
        /// <summary>
        /// Runs three passes. It builds the edge list of every element in the selected macros,
        /// flags the shared edges, and computes per-node lenght_sberna values on every mesh line
        /// into list_data. A last pass gives each unshared edge the id of a line that contains both
        /// of its nodes.
        /// </summary>
        public static void MarginElement2D(List<VelkaData.Mesh.Mto.Macro2d> list_macro_2d, VelkaData.Mesh mesh, out Dictionary<int, (List<Dataa>, int)> margin_elem, out Dictionary<int, Dictionary<int, double>> list_data)
        {

            margin_elem = new Dictionary<int, (List<Dataa>, int)> { };
            for (int i = 0; i < list_macro_2d.Count; i++)
            {
                // Elements of a macro form the inclusive range firstElem..lastElem; 10..13 gives 4
                // elements.
                for (int j = 0; j < list_macro_2d[i].lastElem - list_macro_2d[i].firstElem + 1; j++)
                {
                    int elem_index = list_macro_2d[i].firstElem + j;
                    List<int> elem_nodes = mesh.GetElement2dNodes(elem_index);
                    List<Dataa> list_elem_node_data = new List<Dataa>(4);
                    // Edges are consecutive node pairs plus a closing edge from the last node back
                    // to the first; nodes [5, 8, 9] give (5,8), (8,9) and (5,9).
                    for (int k = 0; k < elem_nodes.Count; k++)
                    {
                        if (k != elem_nodes.Count - 1) { list_elem_node_data.Add(new Dataa(elem_nodes[k], elem_nodes[k + 1])); }
                        else { list_elem_node_data.Add(new Dataa(elem_nodes[0], elem_nodes[k])); }
                    }
                    // Add throws if one element index appears in two selected macros.
                    margin_elem.Add(elem_index, (list_elem_node_data, list_macro_2d[i].macro));
                }
            }

            // Compares every edge of every element with every edge of every other element.
            // Flagging both sides at once lets each edge match only one partner. Edges still
            // unflagged afterward lie on the outer boundary of the selected region.
            foreach (KeyValuePair<int, (List<Dataa>, int)> outer_pair in margin_elem)
            {
                foreach (KeyValuePair<int, (List<Dataa>, int)> inner_pair in margin_elem)
                {
                    if (outer_pair.Key != inner_pair.Key)
                    {
                        for (int i = 0; i < outer_pair.Value.Item1.Count; i++)
                        {
                            if (outer_pair.Value.Item1[i].sousedi is false)
                            {
                                for (int j = 0; j < inner_pair.Value.Item1.Count; j++)
                                {
                                    if (inner_pair.Value.Item1[j].sousedi is false)
                                    {
                                        if (outer_pair.Value.Item1[i].node_1 == inner_pair.Value.Item1[j].node_1 && outer_pair.Value.Item1[i].node_2 == inner_pair.Value.Item1[j].node_2)
                                        {
                                            outer_pair.Value.Item1[i].ChangeSousedi();
                                            inner_pair.Value.Item1[j].ChangeSousedi();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // For each line id this holds a map from node id to its lenght_sberna value.
            list_data = new Dictionary<int, Dictionary<int, double>>();
            foreach (KeyValuePair<int, int> line_index in mesh.lin.line_table) // pro všechny linie
            {
                Dictionary<int, double> data = new Dictionary<int, double>();

                List<int> nodes_on_line = mesh.lin.GetNodesOnLine(line_index.Key);

                if (nodes_on_line.Count > 0) // pokud existují uzly na linie
                {

                    bool oklad = false;
                    // When a line is closed (first node equals last), the repeated node is removed
                    // and oklad is set to true for GetLenghtSberna.
                    if (nodes_on_line.First() == nodes_on_line.Last()) { oklad = true; nodes_on_line.RemoveAt(nodes_on_line.Count - 1); }

                    double[] lenght_line_parts = mesh.lin.GetLenghtLineParts(line_index.Key, mesh, true, true, true, true, true); // get lenght line parts (idealized line elem / nonidealized line elem / beam part)
                    double[] lenght_sberna = mesh.lin.GetLenghtSberna(lenght_line_parts, oklad);

                    // Values are paired with nodes by position, so lenght_sberna must have at
                    // least as many entries as nodes. A node repeated within one line makes Add
                    // throw.
                    for (int j = 0; j < nodes_on_line.Count; j++)
                    {
                        data.Add(nodes_on_line[j], lenght_sberna[j]); // přidání vzdálenosti sběrné plochy k uzlu
                    }
                    list_data.Add(line_index.Key, data);
                }
            }

            // Each unshared edge takes the first line, in line_table order, whose node list holds
            // both of its nodes. line_id stays 0 when no line matches.
            foreach (KeyValuePair<int, (List<Dataa>, int)> dict in margin_elem) // pro všechny elementy - dictionary
            {
                foreach (Dataa data in dict.Value.Item1) // pro text data v dictionary
                {
                    if (data.sousedi is false)
                    {
                        foreach (KeyValuePair<int, int> line_index in mesh.lin.line_table) // pro všechny linie
                        {
                            // line_table maps a line id to its index in lin.lines.
                            List<int> list_node_in_line = mesh.lin.lines[line_index.Value];
                            if (list_node_in_line.Any(x => x == data.node_1))
                            {
                                if (list_node_in_line.Any(x => x == data.node_2))
                                {
                                    data.SetLineId(line_index.Key);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives every element of the selected macros the same height. A null height returns an
        /// empty map, and an element listed twice makes Add throw.
        /// </summary>
        public static Dictionary<int, double> deformation_height(double? height, List<VelkaData.Mesh.Mto.Macro2d> list_macro_2d)
        {
            Dictionary<int, double> data = new Dictionary<int, double>();
            if (height != null)
            {
                for (int i = 0; i < list_macro_2d.Count; i++)
                {
                    for (int j = 0; j < list_macro_2d[i].lastElem - list_macro_2d[i].firstElem + 1; j++)
                    {
                        int elem_index = list_macro_2d[i].firstElem + j;
                        data.Add(elem_index, (double)height);
                    }
                }
            }
            return data;
        }

        // Zpracování file mesh
        public static bool SoilinPreperData(string WorkingFolder, string name, int type_suboil, out VelkaData.Mesh mesh, out List<VelkaData.Mesh.Mto.Macro2d> list_macro_2d, out Dictionary<int, (List<Dataa>, int)> margin_elem)
        {
            // FileSMA.TryRead throws when the SMA file is missing; otherwise this returns true.
            // The per-line data from MarginElement2D is not passed out.
            bool ok = true;

            string file_SMA = Path.Combine(WorkingFolder, name + ".SMA");
            string model_folder = WorkingFolder;
            mesh = VelkaData.Mesh.LoadMesh(model_folder, name);

            list_macro_2d = new List<VelkaData.Mesh.Mto.Macro2d> { };

            // list of selected suboil
            FileSMA.TryRead(file_SMA, out FileSMA input_suboil);
            foreach (KeyValuePair<int, int> suboil in input_suboil.macro_2d)
            {
                if (suboil.Value == type_suboil) { list_macro_2d.Add(mesh.mto.GetMacro2d(suboil.Key)); }
            }
            // List of adjustment data in all selected suboil elements
            MarginElement2D(list_macro_2d, mesh, out margin_elem, out Dictionary<int, Dictionary<int, double>> list_data);

            return ok;
        }

        /// <summary>
        /// For each probe point with a positive id, it truncates the soil layers at the RSOIL
        /// deformation height. It computes each layer's stiffness as the oedometric modulus
        /// Edef(1-Mi)/((1+Mi)(1-2Mi)) divided by the layer thickness. C1 is the reciprocal of the
        /// summed layer compliances. Example: one layer with Edef 10000, Mi 0.25 and thickness 2
        /// gives a stiffness of 6000, so C1 is 6000, and C2 is 2666.67, which equals G·h/3 with G
        /// 4000.
        /// </summary>
        public static FileSP0 CalculatePasternakC(FileISB fileISB, FileRSOIL fileRsoil)
        {
            FileSP0 sp0 = new FileSP0();

            // for each IN_POINT - iter
            foreach (FileISB.Data_in_point data_in_point in fileISB.sondy_teziste.Values)
            {
                if (data_in_point.id > 0)
                {
                    double C1 = 0, C2 = 0; // For each node on edge

                    //// Pocet dilku (vypocet do hloubky deformational height) pro dany boi
                    FileRSOIL.Data data_rsoil;
                    // A missing RSOIL file, an empty RSOIL map or a missing element entry is
                    // fatal.
                    if (fileRsoil == null || fileRsoil.elem_soil.Count <= 0 || !fileRsoil.elem_soil.TryGetValue(data_in_point.id, out data_rsoil))
                    {
                        throw new Exception("Fail pasterna, missing deformation_height on elem_id :" + data_in_point.id.ToString() + "!");
                    }
                    double deformational_height = data_rsoil.def_h;

                    double hloubka = 0;
                    List<double> parts_compliance = new List<double>();
                    List<double> parts_compliance_dist = new List<double>();
                    int parts = data_in_point.geotechnical_data.Count;

                    List<double> parts_z = new List<double>(parts);

                    // Layers are added until their cumulative depth passes the deformation height,
                    // and the last layer is cut to the remainder. Z = [1, 2, 3] with height 2.5
                    // gives [1, 1.5]. A NaN height keeps every layer.
                    for (int i = 0; i < parts; i++)
                    {
                        hloubka += data_in_point.geotechnical_data[i].Z;
                        if ((double.IsNaN(deformational_height) || hloubka <= deformational_height))
                        {
                            parts_z.Add(data_in_point.geotechnical_data[i].Z);
                        }
                        else if (hloubka > deformational_height)
                        {
                            parts_z.Add(data_in_point.geotechnical_data[i].Z - (hloubka - deformational_height));
                            break;
                        }
                    }
                    parts = parts_z.Count;


                    //Dlouhodobě (Edef)
                    for (int i = 0; i < parts; i++) // Pocet dilku (vypocet do hloubky deformational height) pro dany boi
                    {
                        // CMat is 1-based in the material list.
                        FileISB.Material_data material_data = fileISB.material[data_in_point.geotechnical_data[i].CMat - 1];
                        double part_compliance = (material_data.Edef * (1 - material_data.Mi)) / (parts_z[i] * (1 + material_data.Mi) * (1 - 2 * material_data.Mi));
                        parts_compliance.Add(1 / part_compliance);
                    }
                    double total_compliance = parts_compliance.Sum();
                    C1 = 1 / total_compliance;

                    for (int i = 0; i < parts; i++)
                    {
                        FileISB.Material_data material_data = fileISB.material[data_in_point.geotechnical_data[i].CMat - 1];
                        double a = 0; double b = 0;
                        // a is the compliance of layer i and every layer below it, and b is the
                        // same sum without layer i.
                        for (int j = i; j < parts; j++) { a += parts_compliance[j]; }
                        b = a - parts_compliance[i];

                        // Edef/(1+Mi) equals twice the shear modulus; the a²+ab+b² term weights
                        // each layer by its position within the total compliance.
                        double parts_compliance_dist1 = ((material_data.Edef * parts_z[i]) / (1 + material_data.Mi)) * (a * a + a * b + b * b); //druha cast vzorce - odvozeni //C2y
                        parts_compliance_dist.Add(parts_compliance_dist1);
                    }

                    C2 = (C1 * C1) / 6 * parts_compliance_dist.Sum();


                    // The same value is used for C2x and C2y. A repeated probe id makes Add throw.
                    sp0.elem_stiffness_soil.Add(data_in_point.id, new FileSP0.Data(C1, C2, C2));

                    // update RSOIL
                    if (fileRsoil != null) { fileRsoil.elem_soil[data_in_point.id].SetC(C1, C2, C2); }
                }
            }
            return sp0;
        }
        /// <summary>
        /// Returns the line_table id of the first line, by index in lines, that holds both nodes.
        /// It returns 0 when no line does or when no table entry points to that index; the break
        /// ends the search after the first line holding both nodes.
        /// </summary>
        public static int LineIdByTwoNodes(int node_id_1, int node_id_2, Dictionary<int, int> line_table, List<List<int>> lines)
        {
            // Pro dva uzly vytvoří denici linie
            int line_id = 0;
            for (int j = 0; j < lines.Count; j++)
            {
                if (lines[j].Any(x => x == node_id_1))
                {
                    if (lines[j].Any(x => x == node_id_2))
                    {
                        foreach (KeyValuePair<int, int> line_table_item in line_table)
                        {
                            if (line_table_item.Value == j)
                            {
                                line_id = line_table_item.Key;
                                return line_id;
                            }
                        }
                        break;
                    }
                }
            }
            return line_id;
        }

        /// <summary>
        /// Keys each unshared edge by its node pair, linked to its element and line. It chains the
        /// edges into an ordered walk around the boundary and computes the signed turning angle at
        /// each node. It also decides whether a positive angle means an inner corner.
        /// </summary>
        public static void PreperNodeDataPasternak(VelkaData.Mesh mesh, Dictionary<int, (List<Dataa>, int)> margin_elem, out bool positive_angle_is_inner, out List<(int, double)> node_angle)
        {
            positive_angle_is_inner = true;
            node_angle = new List<(int, double)>();

            List<int> nodes_in_order = new List<int> { };
            // Get two nodes of arc subsoil
            // Create dictionary key - nodes dvojce, item - (id_elem, id_line)
            Dictionary<(int, int), (int, int)> nodes_sousedi_and_elem_line = new Dictionary<(int, int), (int, int)>();
            Dictionary<int, int> line_table = mesh.lin.line_table;
            List<List<int>> lines = mesh.lin.lines;
            foreach (KeyValuePair<int, (List<Dataa>, int)> dict in margin_elem) // pro všechny elementy - dictionary
            {
                for (int i = 0; i < dict.Value.Item1.Count; i++)
                {
                    if (dict.Value.Item1[i].sousedi is false)
                    {
                        int line_id = LineIdByTwoNodes(dict.Value.Item1[i].node_1, dict.Value.Item1[i].node_2, line_table, lines);
                        // Edges stored here have no partner element, so each node pair occurs
                        // once.
                        nodes_sousedi_and_elem_line.Add((dict.Value.Item1[i].node_1, dict.Value.Item1[i].node_2), (dict.Key, line_id));
                    }
                }
            }

            // Properly sort two nodes into dictionary key
            nodes_in_order.Add(nodes_sousedi_and_elem_line.First().Key.Item1);
            nodes_in_order.Add(nodes_sousedi_and_elem_line.First().Key.Item2);

            // Each pass extends the chain by one edge that touches the last node and whose other
            // end is not yet in the chain. It stops when the chain has as many nodes as there are
            // edges, which is the case for a closed loop, or when a pass adds nothing. An empty
            // edge map makes First() throw.
            while (nodes_in_order.Count != nodes_sousedi_and_elem_line.Count)
            {
                int count_before = nodes_in_order.Count;
                foreach (KeyValuePair<(int, int), (int, int)> data in nodes_sousedi_and_elem_line)
                {
                    if (!nodes_in_order.Contains(data.Key.Item2) && data.Key.Item1 == nodes_in_order.Last())
                    {
                        nodes_in_order.Add(data.Key.Item2);
                        break;
                    }
                    else if (!nodes_in_order.Contains(data.Key.Item1) && data.Key.Item2 == nodes_in_order.Last())
                    {
                        nodes_in_order.Add(data.Key.Item1);
                        break;
                    }
                }
                if (nodes_in_order.Count == count_before) { break; }
            }
            // Repeating the first two nodes closes the walk so that the corner triples wrap
            // around; [a, b, c, d] becomes [a, b, c, d, a, b], giving angles at b, c, d and a.
            nodes_in_order.Add(nodes_sousedi_and_elem_line.First().Key.Item1);
            nodes_in_order.Add(nodes_sousedi_and_elem_line.First().Key.Item2);

            // Determine if the inner node is left or right
            List<double> angle_all = new List<double>();
            List<bool> angle_is_inner = new List<bool>();

            for (int i = 0; i < nodes_in_order.Count - 2; i++)
            {
                // Coordinates of three nodes
                double[] posit_1 = mesh.GetNodeCoordinate(nodes_in_order[i]);
                double[] posit_2 = mesh.GetNodeCoordinate(nodes_in_order[i + 1]);
                double[] posit_3 = mesh.GetNodeCoordinate(nodes_in_order[i + 2]);

                double node_prox_1_x = posit_1[0] - posit_2[0];
                double node_prox_1_y = posit_1[1] - posit_2[1];
                double node_prox_2_x = posit_3[0] - posit_2[0];
                double node_prox_2_y = posit_3[1] - posit_2[1];
                // The difference of the atan2 directions from the middle node to its two
                // neighbours, in degrees, is normalised to [0, 360). Subtracting 180 turns it into
                // a deviation from a straight line. Neighbours at (-1,0) and (1,0) give 0, while
                // (-1,0) and (0,1) give -90.
                double angle_line = (Math.Atan2(node_prox_1_y, node_prox_1_x) - Math.Atan2(node_prox_2_y, node_prox_2_x)) * (360 / (2 * Math.PI));
                if (angle_line < 0) { angle_line += 360; }

                angle_all.Add(angle_line - 180);
            }

            // Determine node 3 situated left or right node from node 1 and node 2
            for (int i = 0; i < angle_all.Count; i++)
            {
                // Only the first non-collinear corner with a known edge sets the convention. If
                // that edge's element also contains the next node, a positive angle is taken as
                // inner; otherwise a negative one is.
                if (angle_all[i] != 0)
                {
                    // Get line id
                    // 2 nodes
                    int node_1 = nodes_in_order[i]; int node_2 = nodes_in_order[i + 1]; int node_3 = nodes_in_order[i + 2];
                    // Keys were stored with the smaller id first, so the pair is sorted before the
                    // lookup.
                    if (node_1 > node_2) { node_1 = nodes_in_order[i + 1]; node_2 = nodes_in_order[i]; }

                    if (nodes_sousedi_and_elem_line.TryGetValue((node_1, node_2), out (int, int) data))
                    {
                        if (mesh.GetElement2dNodes(data.Item1).Any(x => x == node_3))
                        {
                            if (angle_all[i] > 0) { positive_angle_is_inner = true; }
                            else { positive_angle_is_inner = false; }
                        }
                        else
                        {
                            if (angle_all[i] > 0) { positive_angle_is_inner = false; }
                            else { positive_angle_is_inner = true; }
                        }
                        angle_is_inner.Add(positive_angle_is_inner);
                        break;
                    }
                }
            }

            // Lists the middle node of each non-collinear corner with its signed deviation;
            // collinear nodes are omitted.
            for (int i = 0; i < angle_all.Count; i++)
            {
                if (angle_all[i] != 0)
                {
                    node_angle.Add((nodes_in_order[i + 1], angle_all[i]));
                }
            }
        }

        /// <summary>
        /// Replaces the first line containing SOILITER with "SOILITER = " and the iteration number.
        /// If no line contains it, the file is rewritten unchanged, and a missing file throws.
        /// </summary>
        public static bool ModifyPRO(string WorkingFolder, int iter, string name)
        {
            bool ok = true;
            string file_in = Path.Combine(WorkingFolder, name + ".PRO");

            string[] lines_in = File.ReadAllLines(file_in);

            for (int i = 0; i < lines_in.Length; i++)
            {
                if (lines_in[i].Contains("SOILITER")) { lines_in[i] = "SOILITER = " + iter.ToString(); break; }
            }

            File.WriteAllLines(file_in, lines_in);
            return ok;
        }

        /// <summary>
        /// Reads SP0 and writes the modified PXDS subsoil into file set 5. It clones the SUPX data,
        /// optionally adds edge supports collected in fileSSTIF, and writes SUPX and SSTIF into the
        /// same set. Existing RSOIL files are copied with a two-digit iteration suffix.
        /// </summary>
        public static List<bool> Soilin_call(string WorkingFolder, string name, string ext, List<VelkaData.Mesh.Mto.Macro2d> list_macro_2d, VelkaData.Mesh mesh, FileSUPX fileSUPX_orig, Dictionary<int, (List<Dataa>, int)> margin_elem, Dictionary<int, Dictionary<int, double>> list_data, int number_iter, List<double> c_default_value, bool rozpoustet_podpory, bool global_axis_z_down, FileISB fileISB)
        {
            List<bool> result = new List<bool>(1) { false };

            string SP0_name = name + ".SP0";
            string PXDS_name = name + ".PXDS" + ext;
            string file_in_su = Path.Combine(WorkingFolder, name + ".SUPX" + ext);
            string SSTIF_name = name + ".SSTIF";
            string file_blank = "soil_origin";

            FileSSTIF fileSSTIF = new FileSSTIF();

            FilesMy input = new FilesMy(WorkingFolder);

            // Throws when the SP0 file is missing.
            FileSP0.Data.TryRead(WorkingFolder, SP0_name, out FileSP0 fileSP0);

            FilPXDS.TryModifySubsoilSoil(WorkingFolder, PXDS_name, file_blank, fileSP0, list_macro_2d, input, set: 5, c_default_value: c_default_value, global_axis_z_down: global_axis_z_down, setting: fileISB.setting);

            // The clone keeps additions out of fileSUPX_orig, which TryAddSoilinSupports also
            // receives as the unchanged reference.
            FileSUPX fileSUPX = VelkaData.DeepClone(fileSUPX_orig, false);
            if (fileISB.setting_data.generate_edge_line_sup)
            {
                FileSUPX.TryAddSoilinSupports(ref fileSUPX, fileSUPX_orig, fileSSTIF, mesh, margin_elem, fileSP0, list_data, rozpoustet_podpory, fileISB.line_id_manual_selection);
            }

            FileSUPX.TryWrite(fileSUPX, WorkingFolder, file_in_su, file_blank, input, set: 5);
            FileSSTIF.TryWrite(fileSSTIF, SSTIF_name, input, 5);

            // copy old RSOIL
            List<string> rsoil = Directory.GetFiles(WorkingFolder, "*.RSOIL", SearchOption.AllDirectories).ToList();
            for (int i = 0; i < rsoil.Count; i++)
            {
                File.Copy(rsoil[i], rsoil[i] + number_iter.ToString("D2"));
            }

            // The single entry is true whenever no step has thrown.
            result[0] = true;
            return result;
        }
    }
}
