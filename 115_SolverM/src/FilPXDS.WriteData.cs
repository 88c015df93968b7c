/*
 * Serializes solver model sections into a binary stream through a BinaryWriter and records where
 * each section starts and how many records it holds in a shared int header array, indexed by
 * Header.e_ix values converted with GetHashCode. Each writer captures the stream position before
 * its first record, writes fixed-width records padded with zeros, and then stores that position
 * (narrowed from long to int) and a count in two header slots. Most writers write nothing and
 * leave their slots untouched when their input is null or empty. Because every section takes the
 * current stream position as its address, sections land in the stream in the order the methods are
 * called. WaterHeightTryRead walks the same water-table record layout back out of a byte array
 * using the header.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class WriteData
        {
            /// <summary>
            /// Writes up to five sections in a fixed order: three hanging-node tables grouped by
            /// target dimension, then the exc triplet table, then the weight tables. Nothing is
            /// written unless data is non-null and calculated. The weight section is filled from
            /// node ids gathered while the three tables are written, so it has to come after them.
            /// </summary>
            public static void HangingNodes(System.IO.BinaryWriter bw, ref int[] header_array, VelkaData.HangingNodes data)
            {
                if (data != null && data.calculated)
                {
                    // The order of this list fixes the order of the tables in the stream: the
                    // to-1d table first, then to-2d, then to-3d.
                    List<int> types = new List<int>();
                    types.Add(1);
                    types.Add(2);
                    types.Add(3);
                    // Collects node ids from all three tables for the weight section. A node met
                    // in several slave entries is added each time, so its weights are written that
                    // many times and number_areas counts every repeat.
                    List<int> indexs_weights = new List<int>();
                    foreach (int type in types)
                    {
                        // Each table merges the three source lists that share a target dimension,
                        // in 1d, 2d, 3d source order. For example, table 2 holds the data1dTo2d
                        // entries, then data2dTo2d, then data3dTo2d. The default arm cannot be
                        // reached from the fixed types list.
                        List<VelkaData.HangingNodes.Data> datas = type switch
                        {
                            1 => [.. data.data1dTo1d.Concat(data.data2dTo1d).Concat(data.data3dTo1d)],
                            2 => [.. data.data1dTo2d.Concat(data.data2dTo2d).Concat(data.data3dTo2d)],
                            3 => [.. data.data1dTo3d.Concat(data.data2dTo3d).Concat(data.data3dTo3d)],
                            _ => throw new NotImplementedException("Unsupported dataPart in HangingNodes " + type.ToString() + "!")
                        };
                        // An empty table writes nothing and leaves its two header slots as they
                        // were.
                        if (datas.Count > 0)
                        {
                            // Taken before the first record so that the header address points at
                            // the start of the table.
                            long actual_pozition = bw.BaseStream.Position;//pozice kam zacat psat
                            for (int i = 0; i < datas.Count; i++)
                            {
                                int slave_typ = (int)datas[i].slave_typ;
                                // MAX_NODE is the fixed width of every per-node array of a slave
                                // element, and each array is padded with int zeros up to it. An
                                // unknown slave type throws here, before any byte of that record
                                // is written.
                                int MAX_NODE = datas[i].slave_typ switch
                                {
                                    VelkaData.HangingNodes.Data.e_slave_type._1d => 2,
                                    VelkaData.HangingNodes.Data.e_slave_type._2d => 4,
                                    VelkaData.HangingNodes.Data.e_slave_type._3d => 8,
                                    _ => throw new NotImplementedException("HangingNodes.Data.e_type: " + datas[i].slave_typ.ToString() + "!")
                                };
                                // The record head holds four values: slave type, slave_macro,
                                // slave element count and bit_deactivation. Four int zeros and
                                // eight float zeros follow.
                                bw.Write(slave_typ);

                                bw.Write(datas[i].slave_macro);

                                // int znaci kolik slave-elementů je definovano v datech
                                int number_of_slave_elements_in_data = datas[i].slave_elem_nodes_map_to_master_elems.Count;

                                bw.Write(number_of_slave_elements_in_data);

                                bw.Write(datas[i].bit_deactivation);

                                // The loop starts at 4 because four head ints are already written,
                                // so it adds the remaining four to reach eight int cells.
                                for (int j = 4; j < 8; j++)
                                {
                                    bw.Write(0);
                                }

                                for (int j = 0; j < 8; j++)
                                {
                                    bw.Write(0.0f);
                                }

                                // vypis slave elementů
                                for (int j = 0; j < number_of_slave_elements_in_data; j++)
                                {
                                    // This is the number of per-node entries for this slave
                                    // element. When it exceeds MAX_NODE the padding loops run zero
                                    // times and every entry is still written, so the element takes
                                    // more than its slot width.
                                    int eleelems = datas[i].slave_elem_nodes_map_to_master_elems[j].Count;

                                    // Zjistit SlaveElementID podle uzlu
                                    var elem = datas[i].slave_elem_nodes_map_to_master_elems[j].FirstOrDefault(x => x.slave_element > 0);
                                    // The slave element id comes from the first entry whose
                                    // slave_element is positive, and 0 is written when none is.
                                    // For example, entries with slave_element 0, 17, 17 give 17.
                                    int slave1delement = elem != null ? elem.slave_element : 0;

                                    // Zapsat Slave 1D Element
                                    bw.Write(slave1delement);

                                    // list uzlů s mapou elementů

                                    List<int> iidrMasivu = new List<int>();
                                    // Both branches write the element array the same way. The
                                    // weighted branch also queues qualifying node ids into
                                    // iidrMasivu while it walks the entries.
                                    if (!data.weights)
                                    {
                                        for (int k = 0; k < eleelems; k++)
                                        {
                                            bw.Write(datas[i].slave_elem_nodes_map_to_master_elems[j][k].element);
                                        }

                                        // Pads the element array with int zeros. For example, a 2d
                                        // slave (MAX_NODE 4) with 3 entries gets 1 zero.
                                        for (int k = 0; k < MAX_NODE - eleelems; k++)
                                        {
                                            bw.Write(0);
                                        }
                                    }
                                    else
                                    {
                                        for (int k = 0; k < eleelems; k++)
                                        {
                                            int red = datas[i].slave_elem_nodes_map_to_master_elems[j][k].node;
                                            // Only nodes with a positive id and an entry in the
                                            // region weights are queued for the weight tables.
                                            // Each written count still refers to
                                            // its node position, so a node with id 0 or less gets
                                            // a count but no weights.
                                            if (red > 0 && data.approximation_region_weights.ContainsKey(red))
                                            {
                                                iidrMasivu.Add(red);
                                            }

                                            bw.Write(datas[i].slave_elem_nodes_map_to_master_elems[j][k].element);
                                        }
                                        for (int k = 0; k < MAX_NODE - eleelems; k++)
                                        {
                                            bw.Write(0);
                                        }
                                    }

                                    // With weights on, a second array of MAX_NODE ints follows the
                                    // element array: the number of region weights of each node, or
                                    // 0, then padding. For example, nodes 5 (3 weights) and 9
                                    // (none) with MAX_NODE 4 give 3, 0, 0, 0.
                                    if (data.weights)
                                    {
                                        for (int k = 0; k < eleelems; k++)
                                        {
                                            int hm = datas[i].slave_elem_nodes_map_to_master_elems[j][k].node;
                                            if (data.approximation_region_weights.ContainsKey(hm))
                                            {
                                                bw.Write(data.approximation_region_weights[hm].Count);
                                            }
                                            else
                                            {
                                                bw.Write(0);
                                            }
                                        }

                                        for (int k = 0; k < MAX_NODE - eleelems; k++)
                                        {
                                            bw.Write(0);
                                        }

                                        // Queued ids are appended per slave element, so
                                        // indexs_weights follows the order in which elements and
                                        // nodes appear in the stream.
                                        indexs_weights.AddRange(iidrMasivu);
                                    }

                                    // The exc array is written whether or not weights are on,
                                    // padded to MAX_NODE. A slave element therefore holds 1 +
                                    // 2*MAX_NODE values without weights and 1 + 3*MAX_NODE with
                                    // them.
                                    for (int k = 0; k < eleelems; k++)
                                    {
                                        bw.Write(datas[i].slave_elem_nodes_map_to_master_elems[j][k].exc);
                                    }

                                    for (int k = 0; k < MAX_NODE - eleelems; k++)
                                    {
                                        bw.Write(0);
                                    }

                                }
                            }
                            // Stores the table address and the number of Data records (not slave
                            // elements). The default arm cannot be reached from the fixed types
                            // list.
                            switch (type)
                            {
                                case 1:
                                    header_array[Header.e_ix.PX_HANGMAK_TO1D_TAB.GetHashCode()] = (int)actual_pozition;
                                    header_array[Header.e_ix.PX_HANGMAK_TO1D_POC.GetHashCode()] = datas.Count;
                                    break;
                                case 2:
                                    header_array[Header.e_ix.PX_HANGMAK_TO2D_TAB.GetHashCode()] = (int)actual_pozition;
                                    header_array[Header.e_ix.PX_HANGMAK_TO2D_POC.GetHashCode()] = datas.Count;
                                    break;
                                case 3:
                                    header_array[Header.e_ix.PX_HANGMAK_TO3D_TAB.GetHashCode()] = (int)actual_pozition;
                                    header_array[Header.e_ix.PX_HANGMAK_TO3D_POC.GetHashCode()] = datas.Count;
                                    break;
                                default:
                                    throw new NotImplementedException("Unsupported dataPart in HangingNodes " + type.ToString() + "!");
                            }// end switch(datapart)                       
                        }
                    }
                    // EXC
                    if (data.exc != null && data.exc.Count > 0)
                    {
                        // The exc table is written only when the list is non-empty. Each tuple
                        // becomes three floats, so 2 tuples add 6 floats, that is 24 bytes.
                        header_array[Header.e_ix.PX_HANGMAK_EXC_TAB.GetHashCode()] = (int)bw.BaseStream.Position;
                        header_array[Header.e_ix.PX_HANGMAK_EXC_POC.GetHashCode()] = data.exc.Count;
                        for (int i = 0; i < data.exc.Count; i++)
                        {
                            bw.Write((float)data.exc[i].Item1);
                            bw.Write((float)data.exc[i].Item2);
                            bw.Write((float)data.exc[i].Item3);
                        }
                    }

                    //Váhy
                    if(data.weights)
                    {
                        // This section is skipped when weights are off or when no node has any
                        // weight. If weights exist but no node id was queued, the header still
                        // gets the position with a count of 0.
                        if (data.approximation_region_weights.Sum(x => x.Value.Count) > 0)
                        {
                            int number_areas = 0;
                            long act_position = bw.BaseStream.Position;
                            // The two passes walk the same id order: first every Item1, then every
                            // Item2 narrowed to float, so the n-th value of the second block pairs
                            // with the n-th value of the first. For example, ids [5, 9] with 2 and
                            // 1 weights give 3 Item1 values, then 3 Item2 values, and number_areas
                            // is 3.
                            foreach (int index in indexs_weights)
                            {
                                // Every queued id passed a ContainsKey check when it was queued,
                                // so this lookup finds its entry.
                                var areas = data.approximation_region_weights[index];
                                for (int i = 0; i < areas.Count; i++)
                                {
                                    bw.Write(areas[i].Item1);
                                }
                                number_areas += areas.Count;
                            }
                            foreach(int index in indexs_weights)
                            {
                                var areas = data.approximation_region_weights[index];
                                for (int i = 0; i < areas.Count; i++)
                                {
                                    bw.Write((float)areas[i].Item2);
                                }
                            }
                            // The header keeps only the start of the Item1 block and the pair
                            // count. The Item2 block begins right after number_areas Item1 values.
                            header_array[Header.e_ix.PX_HANGMAK_AR_TAB.GetHashCode()] = (int)act_position;
                            header_array[Header.e_ix.PX_HANGMAK_AR_POC.GetHashCode()] = number_areas;
                        }
                    }
                }
            }//end HangingNodes

            /// <summary>
            /// Writes one table into the TO2D header slots, the same slots HangingNodes uses for
            /// its second table, so whichever of the two runs later sets those entries. The slot
            /// width is fixed at 4 for every record.
            /// </summary>
            public static void HangingNodes2dTo2dSvar(System.IO.BinaryWriter bw, ref int[] header_array, List<VelkaData.HangingNodesSvar.Data> data)
            {
                if (data != null && data.Count > 0)
                {
                    int MAX_NODE = 4;
                    long actual_pozition = bw.BaseStream.Position;//pozice kam zacat psat
                    for (int i = 0; i < data.Count; i++)
                    {

                        // Unlike HangingNodes, the record head starts at slave_macro and has no
                        // slave type or deactivation bits. Two values plus six zeros make eight
                        // int cells, followed by eight float zeros.
                        bw.Write(data[i].slave_macro);

                        // int znaci kolik slave-elementů je definovano v datech
                        int number_of_slave_elements_in_data = data[i].slave_elem_nodes_map_to_master_elems.Count;

                        bw.Write(number_of_slave_elements_in_data);

                        // The loop starts at 2 because two head ints are already written.
                        for (int j = 2; j < 8; j++)
                        {
                            bw.Write(0);
                        }

                        for (int j = 0; j < 8; j++)
                        {
                            bw.Write(0.0f);
                        }

                        // vypis slave elementů
                        for (int j = 0; j < number_of_slave_elements_in_data; j++)
                        {
                            // The slave element id is taken from the first entry whatever its
                            // value, and 0 is used when the entry list is empty. HangingNodes
                            // instead searches for the first positive one.
                            int eleelems = data[i].slave_elem_nodes_map_to_master_elems[j].Count;


                            // Zjistit SlaveElementID podle uzlu
                            int slave1delement = eleelems > 0 ? data[i].slave_elem_nodes_map_to_master_elems[j][0].slave_element : 0;

                            // Zapsat Slave 1D Element
                            bw.Write(slave1delement);

                            // list uzlů s mapou elementů
                            for (int k = 0; k < eleelems; k++)
                            {
                                bw.Write(data[i].slave_elem_nodes_map_to_master_elems[j][k].element);
                            }

                            // Pads the element ids to four values.
                            for (int k = 0; k < MAX_NODE - eleelems; k++)
                            {
                                bw.Write(0);
                            }

                            // Four int zeros follow the element ids in every slave element, so
                            // each element is nine values: id, four elements, four zeros.
                            for (int k = 0; k < MAX_NODE; k++)
                            {
                                bw.Write(0);
                            }

                        }
                    }
                    header_array[Header.e_ix.PX_HANGMAK_TO2D_TAB.GetHashCode()] = (int)actual_pozition;
                    header_array[Header.e_ix.PX_HANGMAK_TO2D_POC.GetHashCode()] = data.Count;
                }
            }

            /// <summary>
            /// Writes a fixed-size entry table first, then all node lists one after another in the
            /// same order. Each entry holds node_id_result, its list count and a six-element zero
            /// array. This method writes no per-list offset, only the counts, so list k follows the
            /// lists of all earlier entries.
            /// </summary>
            public static void ReductionMasstoNodes(System.IO.BinaryWriter br, ref int[] header_array, List<FilPXDS.ReductionMasstoNode> reductions)
            {
                if (reductions != null && reductions.Count > 0)
                {
                    long pos_poc_reduction_masstonodes = br.BaseStream.Position;
                    for (int i = 0; i < reductions.Count; i++)
                    {
                        br.Write(reductions[i].node_id_result);// ID uzlu region
                        br.Write(reductions[i].nodes_new.Count);//pocet uzlů
                        SolverMc.Functions.Write(br, new int[6]);
                    }
                    for (int i = 0; i < reductions.Count; i++)
                    {
                        SolverMc.Functions.Write(br, reductions[i].nodes_new);
                    }
                    // Stores the entry count and the start of the entry table. The node lists
                    // follow the table directly.
                    header_array[Header.e_ix.PX_RED_MASS_POC.GetHashCode()] = reductions.Count;
                    header_array[Header.e_ix.PX_RED_MASS_TAB.GetHashCode()] = (int)pos_poc_reduction_masstonodes;
                }
            }

            /// <summary>
            /// Writes node_data as given, followed by a six-element zero array, and fills the
            /// DE_REGION slots. The items of reductions are not written; only its Count is stored.
            /// Nothing happens unless both inputs are non-empty.
            /// </summary>
            public static void ReductionMasstoNodes(System.IO.BinaryWriter br, ref int[] header_array, List<FilPXDS.ReductionMasstoNode> reductions, int[] node_data)
            {
                if (reductions != null && reductions.Count > 0 && node_data != null && node_data.Length != 0)
                {
                    long pos_poc_reduction_masstonodes = br.BaseStream.Position;
                    SolverMc.Functions.Write(br, node_data);
                    SolverMc.Functions.Write(br, new int[6]);
                    header_array[Header.e_ix.PX_DE_REGION_POC.GetHashCode()] = reductions.Count;
                    header_array[Header.e_ix.PX_DE_REGION_TAB.GetHashCode()] = (int)pos_poc_reduction_masstonodes;
                }
            }

            /// <summary>
            /// Writes one record per dictionary key in enumeration order; the int values are not
            /// read. type selects the record layout and an_type selects the header group, 1 for
            /// HEAT and 2 for SEEP. A type outside 1 to 3, or an_type outside 1 and 2, writes no
            /// record and sets no header slot.
            /// </summary>
            public static void Thermal(System.IO.BinaryWriter br, ref int[] header_array, Dictionary<FilPXDS.Multiphysics.Data, int> data, int type, int an_type)
            {
                if (data != null && data.Count > 0)
                {
                    long pos_poc_thermal = br.BaseStream.Position;

                    foreach (FilPXDS.Multiphysics.Data thermal in data.Keys)
                    {
                        if (an_type == 1)
                        {
                            switch (type)
                            {
                                case 1:// 1d
                                    br.Write(thermal.NCSS); // PZ_HE_NCS_N : S
                                    // The three head ints after NCSS come from rezerve. The
                                    // checked conversion throws OverflowException if rezerve does
                                    // not fit in int.
                                    br.Write(checked((int)thermal.rezerve)); // PZ_HE_NCSS : S
                                    br.Write(checked((int)thermal.rezerve)); // PZ_HE_NCS : S
                                    br.Write(checked((int)thermal.rezerve)); // PZ_HE_PID : S
                                    // The 1d layout is 4 ints and 8 doubles. Conductivity is
                                    // stored multiplied by A, so KXX 2 and A 0.5 give 1.0.
                                    br.Write((double)(thermal.KXX * thermal.A)); // PZ_HE_KX_SOU
                                    br.Write((double)thermal.RO); // PZ_HE_RO_SOU
                                    br.Write((double)thermal.C); // PZ_HE_C_SOU
                                    br.Write((double)thermal.HF); // PZ_TE_HF
                                    br.Write((double)thermal.rezerve); // PZ_HE_Q 
                                    br.Write((double)thermal.rezerve); // PZ_HE_TMIN
                                    br.Write((double)thermal.rezerve); // PZ_HE_TVNI 
                                    br.Write((double)thermal.rezerve); // PZ_HE_TVNE 
                                    break;
                                case 2:// 2D
                                    br.Write(thermal.NCSS); // PZ_HE_NCS_N : S
                                    br.Write(checked((int)thermal.rezerve)); // PZ_HE_NCSS : S
                                    br.Write(checked((int)thermal.rezerve)); // PZ_HE_NCS : S
                                    br.Write(checked((int)thermal.rezerve)); // PZ_HE_PID : S
                                    // The 2d layout is 4 ints and 8 doubles, with no A factor and
                                    // one angle.
                                    br.Write((double)thermal.KXX); // PZ_HE_KX_SOU
                                    br.Write((double)thermal.KYY); // PZ_HE_KY_SOU
                                    // The cast applies to ALFA1 alone, and the product converts
                                    // radians to degrees, so π/6 is written as 30.
                                    br.Write((double)thermal.ALFA1 * (180 / Math.PI));       // PZ_HE_AB_SOU
                                    br.Write((double)thermal.H);                           // PZ_HE_H_SOU
                                    br.Write((double)thermal.RO);                          // PZ_HE_RO_SOU
                                    br.Write((double)thermal.C);                           // PZ_HE_C_SOU
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_Q
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TMIN
                                    break;
                                case 3:// 3D
                                    // The 3d layout is 4 ints and 12 doubles, with three angles
                                    // converted to degrees and no PZ_HE_Q field.
                                    br.Write(thermal.NCSS);                               // PZ_HE_NCS_N : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCSS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_PID : S
                                    br.Write((double)thermal.KXX);                        // PZ_HE_KX_SOU
                                    br.Write((double)thermal.KYY);                        // PZ_HE_KY_SOU
                                    br.Write((double)thermal.KZZ);                        // PZ_HE_KZ_SOU
                                    br.Write((double)thermal.ALFA1 * (180 / Math.PI));       // PZ_HE_AB_SOU
                                    br.Write((double)thermal.ALFA2 * (180 / Math.PI));       // PZ_HE_FI_SOU
                                    br.Write((double)thermal.ALFA3 * (180 / Math.PI));       // PZ_HE_THETA_SOU
                                    br.Write((double)thermal.RO);                          // PZ_HE_RO_SOU
                                    br.Write((double)thermal.C);                           // PZ_HE_C_SOU
                                    br.Write((double)thermal.HF);                          // PZ_TE_HF
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TMIN
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TVNI
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TVNE
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (an_type == 2)
                        {
                            // The an_type 2 layouts match the an_type 1 layouts field for field;
                            // only the header slots chosen below differ.
                            switch (type)
                            {
                                case 1:// 1d
                                    br.Write(thermal.NCSS);                               // PZ_HE_NCS_N : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCSS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_PID : S
                                    br.Write((double)(thermal.KXX * thermal.A));           // PZ_HE_KX_SOU
                                    br.Write((double)thermal.RO);                          // PZ_HE_RO_SOU
                                    br.Write((double)thermal.C);                           // PZ_HE_C_SOU
                                    br.Write((double)thermal.HF);                          // PZ_TE_HF
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_Q
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TMIN
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TVNI
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TVNE
                                    break;
                                case 2:// 2d
                                    br.Write(thermal.NCSS);                               // PZ_HE_NCS_N : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCSS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_PID : S
                                    br.Write((double)thermal.KXX);                        // PZ_HE_KX_SOU
                                    br.Write((double)thermal.KYY);                        // PZ_HE_KY_SOU
                                    br.Write((double)thermal.ALFA1 * (180 / Math.PI));       // PZ_HE_AB_SOU
                                    br.Write((double)thermal.H);                           // PZ_HE_H_SOU
                                    br.Write((double)thermal.RO);                          // PZ_HE_RO_SOU
                                    br.Write((double)thermal.C);                           // PZ_HE_C_SOU
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_Q
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TMIN
                                    break;
                                case 3:// 3d
                                    br.Write(thermal.NCSS);                               // PZ_HE_NCS_N : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCSS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_NCS : S
                                    br.Write(checked((int)thermal.rezerve));                    // PZ_HE_PID : S
                                    br.Write((double)thermal.KXX);                        // PZ_HE_KX_SOU
                                    br.Write((double)thermal.KYY);                        // PZ_HE_KY_SOU
                                    br.Write((double)thermal.KZZ);                        // PZ_HE_KZ_SOU
                                    br.Write((double)thermal.ALFA1 * (180 / Math.PI));       // PZ_HE_AB_SOU
                                    br.Write((double)thermal.ALFA2 * (180 / Math.PI));       // PZ_HE_FI_SOU
                                    br.Write((double)thermal.ALFA3 * (180 / Math.PI));       // PZ_HE_THETA_SOU
                                    br.Write((double)thermal.RO);                          // PZ_HE_RO_SOU
                                    br.Write((double)thermal.C);                           // PZ_HE_C_SOU
                                    br.Write((double)thermal.HF);                          // PZ_TE_HF
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TMIN
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TVNI
                                    br.Write((double)thermal.rezerve);                          // PZ_HE_TVNE
                                    break;

                            }
                        }
                    }

                    // The header is set after all records, using the position taken before the
                    // first record and the number of keys as the count.
                    if (an_type == 1)
                    {
                        if (type == 1)
                        {
                            header_array[Header.e_ix.PX_1D_HEAT_TAB.GetHashCode()] = (int)pos_poc_thermal;
                            header_array[Header.e_ix.PX_1D_HEAT_POC.GetHashCode()] = data.Count;
                        }
                        else if (type == 2)
                        {
                            header_array[Header.e_ix.PX_2D_HEAT_TAB.GetHashCode()] = (int)pos_poc_thermal;
                            header_array[Header.e_ix.PX_2D_HEAT_POC.GetHashCode()] = data.Count;
                        }
                        else if (type == 3)
                        {
                            header_array[Header.e_ix.PX_3D_HEAT_TAB.GetHashCode()] = (int)pos_poc_thermal;
                            header_array[Header.e_ix.PX_3D_HEAT_POC.GetHashCode()] = data.Count;
                        }
                    }
                    else if (an_type == 2)
                    {
                        if (type == 1)
                        {
                            header_array[Header.e_ix.PX_1D_SEEP_TAB.GetHashCode()] = (int)pos_poc_thermal;
                            header_array[Header.e_ix.PX_1D_SEEP_POC.GetHashCode()] = data.Count;
                        }
                        else if (type == 2)
                        {
                            header_array[Header.e_ix.PX_2D_SEEP_TAB.GetHashCode()] = (int)pos_poc_thermal;
                            header_array[Header.e_ix.PX_2D_SEEP_POC.GetHashCode()] = data.Count;
                        }
                        else if (type == 3)
                        {
                            header_array[Header.e_ix.PX_3D_SEEP_TAB.GetHashCode()] = (int)pos_poc_thermal;
                            header_array[Header.e_ix.PX_3D_SEEP_POC.GetHashCode()] = data.Count;
                        }
                    }
                }
            }

            /// <summary>
            /// Each entry becomes a 16-byte record: int key, Item2 as float, and two int zeros.
            /// Item1 is not stored. The caller picks the header slots, and WaterHeightTryRead reads
            /// this layout from the PX_WATER_TABLE slots.
            /// </summary>
            public static void WaterHeight(System.IO.BinaryWriter br, ref int[] header_array, int header_pozition_adress, int header_pozition_number, Dictionary<int, (double, double)> geotechNodesInfo)
            {
                if (geotechNodesInfo != null && geotechNodesInfo.Count > 0)
                {
                    long pos_data = br.BaseStream.Position;

                    foreach (var item in geotechNodesInfo)
                    {
                        // Zapis dat
                        br.Write(item.Key);
                        // Narrowing to float keeps about seven significant digits of the height.
                        br.Write((float)item.Value.Item2);
                        br.Write(0);
                        br.Write(0);
                    }

                    header_array[header_pozition_adress] = (int)pos_data;
                    header_array[header_pozition_number] = geotechNodesInfo.Count;
                }
            }

            /// <summary>
            /// Reads the records written by WaterHeight straight from a byte array, starting at the
            /// offset held in the PX_WATER_TABLE_TAB slot. BitConverter uses the byte order of the
            /// running machine.
            /// </summary>
            public static void WaterHeightTryRead(int[] header_array, byte[] array, Dictionary<int, (double, double)> geotechNodesInfo)
            {
                // Reading goes ahead only when header_array is at least as long as the larger of
                // the two slot indices. A shorter header reads nothing.
                if (header_array.Length >= Math.Max(Header.e_ix.PX_WATER_TABLE_POC.GetHashCode(), Header.e_ix.PX_WATER_TABLE_TAB.GetHashCode()))
                {
                    // Data
                    int header_pozition_adress = Header.e_ix.PX_WATER_TABLE_TAB.GetHashCode();
                    int header_pozition_number = Header.e_ix.PX_WATER_TABLE_POC.GetHashCode();
                    int position = header_array[header_pozition_adress];
                    int number_data = header_array[header_pozition_number];

                    int reed_position = position;

                    if (number_data > 0 && geotechNodesInfo == null) geotechNodesInfo = new Dictionary<int, (double, double)>(number_data);
                    for (int i = 0; i < number_data; i++)
                    {
                        int hodnota1 = BitConverter.ToInt32(array, reed_position);
                        reed_position += sizeof(int);
                        float hodnota2 = BitConverter.ToSingle(array, reed_position);
                        // This skips the rest of the 16-byte record: 4 bytes already read for the
                        // key, then 12 more past the float and the two zero ints. A table at 100
                        // has its second record at 116.
                        reed_position += sizeof(float) + 2 * sizeof(int);
                        // Item1 is set to -1 because the stream holds no value for it.
                        // Dictionary.Add throws ArgumentException on a repeated key, including a
                        // key already present in the dictionary passed in.
                        geotechNodesInfo.Add(hodnota1, (-1, Convert.ToDouble(hodnota2)));
                    }
                }
            }

            /// <summary>
            /// Writes one eight-int-cell record per entry; the dictionary keys are not written.
            /// Unlike most writers here, it sets the header even for an empty dictionary, with a
            /// count of 0.
            /// </summary>
            public static void MaterialData(System.IO.BinaryWriter br, ref int[] header_array, int header_pozition_adress, int header_pozition_number, Dictionary<(int, int?), MaterialDataInfo> list_material_viscosity)
            {
                if (list_material_viscosity != null)
                {
                    long pos_data = br.BaseStream.Position;
                    int number_data = 0;

                    foreach (var item in list_material_viscosity)
                    {
                        number_data++;

                        // Each field sets its bit only when it equals exactly 1: diagram 1,
                        // odtezovani 2, DLL_type 4, poskozeni 8. diagram 1 with poskozeni 1 gives
                        // 9, and a field set to 2 leaves its bit clear.
                        int flags = 0; // bitfield
                        if (item.Value.diagram == 1)
                        {
                            flags += 1;
                        }
                        if (item.Value.odtezovani == 1)
                        {
                            flags += 2;
                        }
                        if (item.Value.DLL_type == 1)
                        {
                            flags += 4;
                        }
                        if (item.Value.poskozeni == 1)
                        {
                            flags += 8;
                        }

                        // Zapis dat
                        br.Write(item.Value.material_id); // material ID
                        br.Write(item.Value.function_id); // diagramm id for viscosity
                        br.Write(flags);
                        br.Write(item.Value.size_PnLin);

                        // Zapis prázdných dat
                        br.Write(0); // local index pro dll t_UmlRuby
                        br.Write(0); // local index pro dll t_OdtezovaniRuby
                        br.Write(0); // local index pro dll t_PoskozeniRuby
                        br.Write(0); // pozice v souboru v BytePos na Lout file FaktorTableBody vector<float>
                        
                    }

                    // number_data equals the dictionary count, since every entry writes one
                    // record.
                    header_array[header_pozition_adress] = (int)pos_data;
                    header_array[header_pozition_number] = number_data;
                }
            }

            /// <summary>
            /// Compresses a sorted element-to-load-type map into ranges of consecutive element ids
            /// that share the same type. Each range is four ints: start, end, type and 0. The
            /// header is set only when the map is non-empty.
            /// </summary>
            public static void ThermalTable(System.IO.BinaryWriter br, ref int[] header_array, int header_pozition_adress, int header_pozition_number, SortedDictionary<int, int> load)
            {
                long pos_data = br.BaseStream.Position;
                int number_load = 0;

                // The local function raises the enclosing number_load each time it runs, so the
                // stored count equals the ranges actually written.
                void write (int start_elem, int end_elem, int type)
                {
                    // Zapis dat
                    br.Write(start_elem); // STARTELEM : EI : INx_S
                    br.Write(end_elem); // ENDELEM : EI : INx_S
                    br.Write(type);// pro tepelnou a filtracni analyzu se 1== tuha pec a 2== proudnice   // LOADTPE : EI : INn_S
                    br.Write(0);// ELEMSET          : EI : INn_Q

                    number_load++;
                }

                if (load != null && load.Count > 0)
                {
                    int start_elem = load.First().Key;
                    int end_elem = 0;
                    var keys = load.Keys.ToList();
                    int count = keys.Count();
                    // Trace for {1:1, 2:1, 3:2, 5:2}: i=2 closes 1..2 type 1; i=3 hits a gap,
                    // closes 3..3 type 2, then writes 5..5 type 2. Three ranges in all.
                    for (int i = 1; i < count; i++)
                    {
                        int prev_key = keys[i - 1];
                        int key = keys[i];
                        bool equals_load = load[prev_key] == load[key];
                        if (!equals_load || (key - prev_key) > 1)
                        {
                            // A range ends at the previous key when the type changes or the ids
                            // are not consecutive. The current key then starts a new range.
                            end_elem = keys[i - 1];
                            write(start_elem, end_elem, load[end_elem]);
                            start_elem = keys[i];
                        }
                        else if (count - 1 == i && equals_load)
                        {
                            // When the last key continues the open range, the range closes
                            // including that key. {4:2, 5:2} gives the single range 4..5.
                            end_elem = keys[i];
                            write(start_elem, end_elem, load[end_elem]);
                            start_elem = keys[i];
                        }

                        if(count - 1 == i && !equals_load)
                        {
                            // When the last key differs in type, the first branch has already set
                            // start_elem to it, so it is written as a one-element range.
                            end_elem = keys[i];
                            write(start_elem, end_elem, load[end_elem]);
                            start_elem = keys[i];
                        }
                        else if(count - 1 == i && equals_load && (key - prev_key) > 1)
                        {
                            // When the last key has the same type but follows a gap, the first
                            // branch closed the earlier range, and this writes the last key alone.
                            start_elem = keys[i];
                            end_elem = keys[i];
                            write(start_elem, end_elem, load[end_elem]);
                        }
                    }
                    // With a single key the loop never runs, so that key is written as a
                    // one-element range.
                    if (count == 1)
                    {
                        end_elem = keys[0];
                        write(start_elem, end_elem, load[end_elem]);
                    }

                    header_array[header_pozition_adress] = (int)pos_data;
                    header_array[header_pozition_number] = number_load;
                }
            }

        }

        public static partial class Header
        {

            /// <summary>
            /// velikost bunky headru
            /// </summary> 
            public const int value_size = 4;// pokud se prida nova polozka headeru, plati, ze nahrazuje dosavadni rezervu, takze se nemeni pozice jednotlivych polozek headeru... pokud se pridavaji cele headery, je to jine

            /// <summary>
            /// WaterHeightTryRead checks header_array.Length against the e_ix slot indices, not
            /// against this constant.
            /// </summary>
            public const int number_int_header = 512;
        }
    }
}
