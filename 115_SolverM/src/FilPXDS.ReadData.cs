/*
 * Parses and writes a binary model file whose first 2048 bytes hold 512 int header slots. Each
 * slot gives a byte offset, a record size or a count for a table later in the same byte array. On
 * the read side, ElementsR_1D.TryRead loads the bytes and takes the model type from the header. It
 * then builds the 1D stiffness and section-change tables, plus maps from 1-based element numbers
 * to 0-based table indexes; the other 1D table readers append into lists or dictionaries that
 * callers pass in. On the write side, the WriteData methods append tables to a BinaryWriter and
 * then record each table's start position and count back into the header array, so a header
 * serialised from that array is complete only after these calls.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
	public partial class FilPXDS
	{
		public partial class ReadData
		{
			/// <summary>
			/// Sized to the 512 header slots; the static readers below build their own local header
			/// array and do not fill this field.
			/// </summary>
			public int[] header_array = new int[512];

			/// <summary>
			/// Each dimension's reader starts as an empty instance, so these properties are
			/// non-null before any file is read; the private setters leave swapping them to code
			/// inside ReadData.
			/// </summary>
			public ElementsR_1D element_1D { get; private set; } = new ElementsR_1D();
			public ElementsR_2D element_2D { get; private set; } = new ElementsR_2D();
			public ElementsR_3D element_3D { get; private set; } = new ElementsR_3D();

			public class ElementsR_1D
			{
				/// <summary>
				/// Returns false only when the file is missing and no bytes were supplied; when
				/// data is given it is parsed and the path is ignored, even if the file exists.
				/// </summary>
				public static bool TryRead(string file, out ElementsR_1D read_1d, byte[] data = null)
				{
					read_1d = null;
					if (!File.Exists(file) && data == null)
						return false;

					byte[] data_array = data == null ? SolverMc.Functions.ReadBinaryFile(file) : data;

					// The header is the first 512*4 bytes, which fills 512 four-byte ints;
					// header_array[n] is then read as an absolute byte
					// offset or count in data_array.
					int[] header_array = SolverMc.Functions.ConvertByteToArrayInt(data_array.Take(512*4).ToArray());
					// The PX_MODEL slot holds an integer model code, which GetModelTypeByInt turns
					// into the model type that every record constructor below needs.
					VelkaData.model_type mdoel_type = ReadData.GetModelTypeByInt(header_array[Header.e_ix.PX_MODEL.GetHashCode()]); ;

					return TryRead(header_array, data_array, mdoel_type, out read_1d);
				}

				/// <summary>
				/// Builds a fresh instance on each call, so the type-id dictionaries start empty
				/// and their Add calls cannot meet keys from an earlier read. Stiffness is read
				/// before section changes, and nothing in this overload sets the returned flag to
				/// false.
				/// </summary>
				public static bool TryRead(int[] header_array, byte[] data_bin, VelkaData.model_type model_type, out ElementsR_1D read_1d)
				{
					bool result = true;
					read_1d = new ElementsR_1D();

					read_1d.ReadStiffness(header_array, data_bin, model_type);
					read_1d.ReadSectionChange(header_array, data_bin, model_type);

					return result;
				}

				public List<Elements_1D.Stiffness> element_1D_stiffness { get; private set; } = new();
				public List<Elements_1D.Subsoil> element_1D_subsoill { get; private set; } = new();
				public List<Elements_1D.Release> element_1D_release { get; private set; } = new();
				public List<Elements_1D.Eccentricity> element_1D_eccentricity { get; private set; } = new();
				public List<Elements_1D.Rotation> element_1D_rotation { get; private set; } = new();


				/// <summary>
				/// One entry per section-change record. The begin and end halves each keep five
				/// doubles, the fifth converted from degrees to radians, and the first of their two
				/// stored ints.
				/// </summary>
				public List<((double, double, double, double, double, int), (double, double, double, double, double, int))> element_1D_section_change { get; private set; } = new();


				/// <summary>
				/// For stiffness, keys are 1-based element numbers and values are 0-based indexes
				/// into element_1D_stiffness; elements whose stored type is 0 get no key.
				/// </summary>
				public Dictionary<int, int> element_1D_stiffness_type_id { get; private set; } = new();
				public Dictionary<int, int> element_1D_subsoil_type_id { get; private set; } = new();
				public Dictionary<int, FilePKON.Contact0D.Contact0dData> element_1D_release_type_id { get; private set; } = new();
				public Dictionary<int, int> element_1D_eccentricity_type_id { get; private set; } = new();
				public Dictionary<int, int> element_1D_rotation_type_id { get; private set; } = new();

				/// <summary>
				/// Same shape as the stiffness map, but the values index element_1D_section_change.
				/// </summary>
				public Dictionary<int, int> section_change_type_id { get; private set; } = new();



                private void ReadStiffness(int[] header_array, byte[] data_bin, VelkaData.model_type model_type)
                {
                    // A negative offset marks the per-element type table as absent.
                    int pocdel_tab_type_1d_elem = header_array[Header.e_ix.PX_1D_TUH_TYP_TAB.GetHashCode()];
                    int number_1d_elements = header_array[5];// 5,//         , POCPRVU, int 4  pocet 1D prvky
                    // Returning here also skips Element1DStiffness, so element_1D_stiffness stays
                    // empty when there are no 1D elements or no type table.
                    if (number_1d_elements < 1 || pocdel_tab_type_1d_elem < 0)
                        return;

                    // One 4-byte int per element, in element order, from the table offset; for
                    // example, 3 elements at offset 5000 read bytes 5000–5011.
                    int[] type_id_elem = SolverMc.Functions.ConvertByteToArrayInt(data_bin.Skip(pocdel_tab_type_1d_elem).Take(number_1d_elements * 4).ToArray());

                    // The stiffness records are loaded before the map is built, because the map
                    // values are positions in that list.
                    Element1DStiffness(header_array, data_bin, model_type);

                    for (int k = 0; k < number_1d_elements; k++)
                    {
                        if (type_id_elem[k] > 0)
                        {
                            // Stored types are 1-based with 0 meaning none, so element k+1 with a
                            // stored 2 maps to list index 1. Add would throw on a repeated key,
                            // which the fresh instance from TryRead avoids.
                            element_1D_stiffness_type_id.Add(k + 1, type_id_elem[k] - 1);
                        }
                    }
                }

                /// <summary>
                /// Replaces the stiffness list with one record per table entry. Record i starts at
                /// the table start plus i times the record size; for example, start 8192 and size
                /// 48 put record 2 at bytes 8288–8335, and those bytes go with the model type to
                /// the Stiffness constructor.
                /// </summary>
                public void Element1DStiffness(int[] header_array, byte[] array, VelkaData.model_type model_type)
                {
                    int byte_adress_table_chain = header_array[Header.e_ix.PX_1D_TUH_BYTE.GetHashCode()];
                    int start_adress_table_chain = header_array[Header.e_ix.PX_1D_TUH_TAB.GetHashCode()];
                    int number_sections = header_array[Header.e_ix.PX_1D_TUH_POC.GetHashCode()];

                    // Math.Max keeps the capacity from going negative, which List rejects; a
                    // negative count then just leaves the list empty.
                    element_1D_stiffness = new List<Elements_1D.Stiffness>(Math.Max(number_sections, 0));
                    for (int i = 0; i < number_sections; i++)
                    {
                        element_1D_stiffness.Add(new Elements_1D.Stiffness(model_type, array.Skip(start_adress_table_chain + (i * byte_adress_table_chain)).Take(byte_adress_table_chain).ToArray()));
                    }
                }

                private void ReadSectionChange(int[] header_array, byte[] data_bin, VelkaData.model_type model_type)
                {
                    // Same flow as ReadStiffness, but the per-element table comes from the
                    // PX_CSS_CHANGE_TYP_TAB slot and maps into element_1D_section_change.
                    int pocdel_tab_type_1d_elem = header_array[Header.e_ix.PX_CSS_CHANGE_TYP_TAB.GetHashCode()];
                    int number_1d_elements = header_array[5];// 5,//         , POCPRVU, int 4  pocet 1D prvky
                    if (number_1d_elements < 1 || pocdel_tab_type_1d_elem < 0)
                        return;

                    int[] type_id_elem = SolverMc.Functions.ConvertByteToArrayInt(data_bin.Skip(pocdel_tab_type_1d_elem).Take(number_1d_elements * 4).ToArray());

                    // Must run before the mapping loop, because Element1DSectionChange clears
                    // section_change_type_id; calling it afterwards would wipe the new mappings.
                    Element1DSectionChange(header_array, data_bin, model_type);

                    for (int k = 0; k < number_1d_elements; k++)
                    {
                        if (type_id_elem[k] > 0)
                        {
                            // For example, element 4 (k = 3) with a stored 1 maps to the first
                            // section-change record, index 0.
                            section_change_type_id.Add(k + 1, type_id_elem[k] - 1);
                        }
                    }
                }

                public void Element1DSectionChange(int[] header_array, byte[] array, VelkaData.model_type model_type)
                {
                    int start_adress_table_chain = header_array[Header.e_ix.PX_CSS_CHANGE_TAB.GetHashCode()];
                    // An offset of -1 or lower marks a missing table; then neither the list nor
                    // the map is touched.
                    if (start_adress_table_chain > -1)
                    {
                        int section_change_adress = start_adress_table_chain;
                        int number_sections = header_array[Header.e_ix.PX_CSS_CHANGE_POC.GetHashCode()];

                        // Records are a fixed 128 bytes: 7 begin doubles (56), 2 begin ints (8), 7
                        // end doubles (56) and 2 end ints (8), which add up exactly to the stride.
                        int stride = 128;
                        int doubles_len = 56;
                        int integers_len = 8;

                        // Only the map is cleared; element_1D_section_change keeps any earlier
                        // entries, and new records are appended to it.
                        section_change_type_id.Clear();
                        for (int i = 0; i < number_sections; i++)
                        {
                            // For example, a table at 1000 with i = 1 gives begin doubles at
                            // 1128–1183, begin ints at 1184–1191, end doubles at 1192–1247 and end
                            // ints at 1248–1255.
                            int byte_start_section = section_change_adress + i * stride;
                            var begin_section = SolverMc.Functions.ConvertByteToArrayDouble(array.Skip(byte_start_section).Take(doubles_len).ToArray());
                            var begin_section_types = SolverMc.Functions.ConvertByteToArrayInt(array.Skip(byte_start_section + doubles_len).Take(integers_len).ToArray());
                            var end_section = SolverMc.Functions.ConvertByteToArrayDouble(array.Skip(byte_start_section + doubles_len + integers_len).Take(doubles_len).ToArray());
                            var end_section_types = SolverMc.Functions.ConvertByteToArrayInt(array.Skip(byte_start_section + 2 * doubles_len + integers_len).Take(integers_len).ToArray());

                            // Only doubles 0–4 and the first int of each half are kept; the fifth
                            // double is multiplied by π/180, so 90 becomes about 1.5708 radians.
                            element_1D_section_change.Add(
                                (
                                    (begin_section[0], begin_section[1], begin_section[2], begin_section[3], begin_section[4] * 0.017453292519943295, begin_section_types[0]),
                                    (end_section[0], end_section[1], end_section[2], end_section[3], end_section[4] * 0.017453292519943295, end_section_types[0])
                                )
                            );
                        }
                    }
                }

                /// <summary> PX_1D_SUBS_BYTE: b odresa pocatku1 podpory na hranici 1D prvku. </summary>
                public void Element1DSubsoil(int[] header_array, byte[] array, VelkaData.model_type model_type, List<Elements_1D.Subsoil> ven)
                {
                    // Appends to the caller's list rather than to element_1D_subsoill and never
                    // clears it, so repeated calls accumulate records; a count of 0 or less adds
                    // nothing.
                    int byte_adress_table_chain = header_array[Header.e_ix.PX_1D_SUBS_BYTE.GetHashCode()];
                    int start_adress_table_chain = header_array[Header.e_ix.PX_1D_SUBS_TAB.GetHashCode()];
                    int number_sections = header_array[Header.e_ix.PX_1D_SUBS_POC.GetHashCode()];

                    for (int pointer = 0; pointer < number_sections; pointer++)
                    {
                        // Record offsets follow the same start plus index times size rule as the
                        // stiffness table.
                        ven.Add(new Elements_1D.Subsoil(model_type, array.Skip(start_adress_table_chain + (pointer * byte_adress_table_chain)).Take(byte_adress_table_chain).ToArray()));
                    }
                }

                /// <summary> PX_1D_REL_BYTE: b odresa pocatku1 pripojene tuhosti uzly 0D na hranici 1D prvku. </summary>
                public void Element1DReleaseTable(int[] header_array, byte[] array,
                    Dictionary<int, FilePKON.Contact0D.Contact0dData> ven,
                    int pozition_adress, int pozition_number)
                {
                    // Unlike the other readers here, the caller chooses which header slots hold
                    // the table start and the count.
                    int start_adress_table_chain = header_array[pozition_adress];
                    int number_sections = header_array[pozition_number];

                    // Release-table records are a fixed 10 bytes each rather than a size from the
                    // header; record 3 spans start+30 to start+39.
                    int byte_adress_table_chain = 10;

                    for (int pointer = 0; pointer < number_sections; pointer++)
                    {
                        // Keys are 0-based record positions, so a second call with the same
                        // dictionary throws on the first duplicate key.
                        ven.Add(pointer, new FilePKON.Contact0D.Contact0dData(array.Skip(start_adress_table_chain + (pointer * byte_adress_table_chain)).Take(byte_adress_table_chain).ToArray()));
                    }
                }
                /// <summary>
                /// PX_1D_REL_BYTE:b odresa pocatku1 pripojene tuhosti
                /// 0 D na hranici 1D prvku.
                /// PX_1D_REL_TAB: a Typ pripojeneho uzlu
                /// 0 1D prvek, 1 0D prvek, 2 2D prvek.
                /// </summary>
                public void Element1DRelease(int[] header_array, byte[] array, VelkaData.model_type model_type, List<Elements_1D.Release> ven)
                {
                    // Record size, start and count come from the PX_1D_REL slots; each record goes
                    // with the model type to Release and is appended to ven without clearing it.
                    int byte_adress_table_chain = header_array[Header.e_ix.PX_1D_REL_BYTE.GetHashCode()];
                    int start_adress_table_chain = header_array[Header.e_ix.PX_1D_REL_TAB.GetHashCode()];
                    int number_sections = header_array[Header.e_ix.PX_1D_REL_POC.GetHashCode()];

                    for (int pointer = 0; pointer < number_sections; pointer++)
                    {
                        ven.Add(new Elements_1D.Release(model_type, array.Skip(start_adress_table_chain + (pointer * byte_adress_table_chain)).Take(byte_adress_table_chain).ToArray()));
                    }
                }

                /// <summary> PX_1D_EXC_TAB: 
                /// Structure with data see PX_1D_EXC_BYTE
                /// </summary>
                public void Element1DEccentricity(int[] header_array, byte[] array, VelkaData.model_type model_type, List<Elements_1D.Eccentricity> ven)
                {
                    // Same pattern with the PX_1D_EXC slots; records are appended to ven in table
                    // order.
                    int byte_adress_table_chain = header_array[Header.e_ix.PX_1D_EXC_BYTE.GetHashCode()];
                    int start_adress_table_chain = header_array[Header.e_ix.PX_1D_EXC_TAB.GetHashCode()];
                    int number_sections = header_array[Header.e_ix.PX_1D_EXC_POC.GetHashCode()];

                    for (int pointer = 0; pointer < number_sections; pointer++)
                    {
                        ven.Add(new Elements_1D.Eccentricity(model_type, array.Skip(start_adress_table_chain + (pointer * byte_adress_table_chain)).Take(byte_adress_table_chain).ToArray()));
                    }
                }

                /// <summary> PX_1D_ROT_BYTE: b odresa pocatku 1 rotace vetknuti na hranici 1D prvku. </summary>
                public void Element1DRotation(int[] header_array, byte[] array, VelkaData.model_type model_type, List<Elements_1D.Rotation> ven)
                {
                    // Same pattern with the PX_1D_ROT slots; a count of 0 or less leaves ven
                    // unchanged.
                    int byte_adress_table_chain = header_array[Header.e_ix.PX_1D_ROT_BYTE.GetHashCode()];
                    int start_adress_table_chain = header_array[Header.e_ix.PX_1D_ROT_TAB.GetHashCode()];
                    int number_sections = header_array[Header.e_ix.PX_1D_ROT_POC.GetHashCode()];

                    for (int pointer = 0; pointer < number_sections; pointer++)
                    {
                        ven.Add(new Elements_1D.Rotation(model_type, array.Skip(start_adress_table_chain + (pointer * byte_adress_table_chain)).Take(byte_adress_table_chain).ToArray()));
                    }
                }
			}


			/// <summary>
			/// Holds 2D lists and lookup maps that start empty; nothing in this file fills them,
			/// and the two public fields, unlike the properties, can be replaced from outside.
			/// </summary>
			public class ElementsR_2D
			{
				public List<Elements_2D.Stiffness> stiffness { get; private set; } = new List<Elements_2D.Stiffness>();
				public List<Elements_2D.Subsoil> subsoil { get; private set; } = new List<Elements_2D.Subsoil>();
				public List<Elements_2D.Release> release { get; private set; } = new List<Elements_2D.Release>();
				public List<Elements_2D.Eccentricity> eccentricity { get; private set; } = new List<Elements_2D.Eccentricity>();


				public Dictionary<int, int> stiffness_type_id { get; private set; } = new Dictionary<int, int>();
				public Dictionary<int, int> subsoil_type_id { get; private set; } = new Dictionary<int, int>();
				public Dictionary<int, int> release_type_id { get; private set; } = new Dictionary<int, int>();
				public Dictionary<int, int> eccentricity_type_id { get; private set; } = new Dictionary<int, int>();


				public Dictionary<int, int> element_id_type_id_2D = new Dictionary<int, int>();
				public Dictionary<int, int> type_id_2D_element_id_first = new Dictionary<int, int>();
			}

			/// <summary>
			/// The 3D counterpart, holding only stiffness data; all members start empty.
			/// </summary>
			public class ElementsR_3D
			{
				public List<Elements_3D.Stiffness> stiffness { get; private set; } = new List<Elements_3D.Stiffness>();

				public Dictionary<int, int> stiffness_type_id { get; private set; } = new Dictionary<int, int>();


				public Dictionary<int, int> element_id_type_id_3D = new Dictionary<int, int>();
				public Dictionary<int, int> type_id_3D_element_id_first = new Dictionary<int, int>();
			}
		}

		[Serializable]
		public partial class WriteData
		{
            public static void Void(BinaryWriter br, ref int[] header_array,
				Dictionary<int, Elements_1D.Stiffness> element_1D_stiffness, VelkaData.model_type model_type)
			{
                // The position is captured before the loop. The header slots are updated only for
                // a non-empty dictionary, so a null or empty one leaves them as they were.
                long start_position = br.BaseStream.Position;
                int count_values = element_1D_stiffness?.Count ?? 0;

                if (element_1D_stiffness != null && element_1D_stiffness.Count > 0)
				{
					foreach (var x in element_1D_stiffness.Values)
					{
						// Each entry is checked against the five model types handled here; any
						// other type throws before the header is updated.
						switch (model_type)
						{
							case VelkaData.model_type.PLATE:
								break;
							case VelkaData.model_type.WALL_XY:
								break;
							case VelkaData.model_type.SHELL:
								break;
							case VelkaData.model_type.WARPING:
								break;
							case VelkaData.model_type.MEMBRANE:
								break;
							default:
								throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
						}

					}
					// The table offset is the stream position taken before the loop, stored as an
					// int, with the dictionary count in the POC slot.
					header_array[Header.e_ix.PX_1D_TUH_TAB.GetHashCode()] = (int)start_position;
					header_array[Header.e_ix.PX_1D_TUH_POC.GetHashCode()] = count_values;
				}
			}

			// HLAVNI Tato metoda uklada vztahy typ id
			public static void DictValue(BinaryWriter br, ref int[] header_array, 
                Dictionary<int, int> list_type, int pozition_table, int number_sum_elem)
            {
                // Writes a dense int table with one slot per element number, 1 through
                // number_sum_elem, in that order.
                long start_position = br.BaseStream.Position;
                int count_values = list_type.Count;

                // With 0 or fewer elements nothing is written and the header slot keeps its old
                // value.
                if (number_sum_elem > 0)
                {
                    for (int id = 0; id < number_sum_elem; id++)
                    {
                        int value;

                        // Если ключа нет, добавляем его с defaultValue и берём его
                        if (!list_type.TryGetValue(id + 1, out value))
                        {
                            value = 0;
                            // Missing element numbers are also inserted into the caller's
                            // dictionary with 0, so the dictionary changes as a side effect; for
                            // example, 3 elements and {2:5} write 0,5,0 and leave {2:5,1:0,3:0}.
                            list_type.Add(id + 1, value);
                        }
                        // Записываем значение в поток
                        br.Write(value);
                    }

                    // Only the start offset is recorded. A reader takes the length from the
                    // element count, as ReadStiffness does with header slot 5, where 0 means no
                    // type and other values are reduced by 1.
                    header_array[pozition_table] = (int)start_position;
                }

            }
            public static void DictKeyValue(BinaryWriter br, ref int[] header_array, 
                Dictionary<int, int> list_type, int pozition_table, int pozition_number)
            {
                long start_position = br.BaseStream.Position;
                int count_values = list_type?.Count ?? 0;

                // Writes nothing unless the dictionary is non-empty and the stream is past
                // position 0, so this table never starts at offset 0.
                if (list_type != null && list_type.Count > 0 && start_position > 0)
                {
                    // Each pair takes 8 bytes, key then value, in dictionary enumeration order;
                    // {7:2, 9:1} gives the ints 7,2,9,1.
                    foreach (var m in list_type)
                    {
                        br.Write(m.Key);
                        br.Write(m.Value);
                    }

                    header_array[pozition_table] = (int)start_position;
                    // The count stored is the number of pairs, not the number of ints.
                    header_array[pozition_number] = count_values;
                }
            }

            public static void NodalConstraint(BinaryWriter br, ref int[] header_array,
				List<VelkaData.NodalConstraint> nodal_constraints, VelkaData.model_type model_type)
			{
                // Null or empty input writes nothing and leaves the header untouched.
                if (nodal_constraints != null && nodal_constraints.Count > 0)
				{
                    long start_position = br.BaseStream.Position;

					// The loop works on a new list, so the caller's list object is not altered,
					// though the constraint objects themselves are shared.
					List<VelkaData.NodalConstraint> nc_to_write = new(nodal_constraints);

					int vazby_length = nc_to_write.Count;

					// Identity 3×3 matrix, written when a constraint has no rotation.
					double[] default_rotation = [1, 0, 0, 0, 1, 0, 0, 0, 1];

					for (int i = 0; i < vazby_length; i++)
                    {
						// The local helper captures i, so it reads the current constraint; absent
						// directions are written as 0, so every record of one model type carries
						// the same number of floats.
						void TryGetDirectionWriteType(VelkaData.direction dir)
						{
							if (nc_to_write[i].vazby.TryGetValue(dir, out double value))
							{
                                br.Write((float)value);
                            }
                            else
							{
								br.Write(0f);
							}
						}

						// Each record holds an int type, model-dependent floats, an int node
						// count, an optional negated central node, the path, an optional extra
						// node and then the 3×3 matrix. For example, a SHELL rigid body with path
						// [10,11,12] and central node 10 writes its type, 6 floats, 4, -10, the
						// path written with 1, then 11 and the matrix.
						br.Write((int)nc_to_write[i].typ);

						// Floats per model type: PLATE 3, WALL_XY 3, SHELL 6, WARPING 7, MEMBRANE
						// 3. An unknown type throws after the type int is already written and
						// before the header is set.
						switch (model_type)
						{
							case VelkaData.model_type.PLATE:
								TryGetDirectionWriteType(VelkaData.direction.x);
								TryGetDirectionWriteType(VelkaData.direction.phi_x);
								TryGetDirectionWriteType(VelkaData.direction.phi_y);
							break;
							case VelkaData.model_type.WALL_XY:
								TryGetDirectionWriteType(VelkaData.direction.x);
								TryGetDirectionWriteType(VelkaData.direction.y);
								TryGetDirectionWriteType(VelkaData.direction.phi_z);
							break;
							case VelkaData.model_type.SHELL:
								TryGetDirectionWriteType(VelkaData.direction.x);
								TryGetDirectionWriteType(VelkaData.direction.y);
								TryGetDirectionWriteType(VelkaData.direction.z);
								TryGetDirectionWriteType(VelkaData.direction.phi_x);
								TryGetDirectionWriteType(VelkaData.direction.phi_y);
								TryGetDirectionWriteType(VelkaData.direction.phi_z);
							break;
							case VelkaData.model_type.WARPING:
								TryGetDirectionWriteType(VelkaData.direction.x);
								TryGetDirectionWriteType(VelkaData.direction.y);
								TryGetDirectionWriteType(VelkaData.direction.z);
								TryGetDirectionWriteType(VelkaData.direction.phi_x);
								TryGetDirectionWriteType(VelkaData.direction.phi_y);
								TryGetDirectionWriteType(VelkaData.direction.phi_z);
								TryGetDirectionWriteType(VelkaData.direction.dof_7);
							break;
							case VelkaData.model_type.MEMBRANE:
								TryGetDirectionWriteType(VelkaData.direction.x);
								TryGetDirectionWriteType(VelkaData.direction.y);
								TryGetDirectionWriteType(VelkaData.direction.z);
							break;
							default:
							throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
						}

						int length_nodes = nc_to_write[i].nodes_path.Count;
						// Foundation had to write the length+1 for foundation marker.
						if (nc_to_write[i].typ == VelkaData.NodalConstraint.e_type.diaphragm
							|| nc_to_write[i].typ == VelkaData.NodalConstraint.e_type.rigid_body)
						{
							// Diaphragm and rigid-body constraints with more than two nodes write
							// one extra node after the path, so the stored length counts it; three
							// nodes store 4.
							if (length_nodes > 2)
							{
								length_nodes++;
                            }
                        }

						br.Write(length_nodes);

						int foundation_node = 0;
						// A central node must be the first node of the path. It is written negated
						// ahead of the path, and foundation_node becomes 1, which is passed on to
						// the path write.
						if (nc_to_write[i].central_node.HasValue)
						{
							if (nc_to_write[i].central_node.Value != nc_to_write[i].nodes_path[0])
								throw new Exception("Nodal constaint has wrong central node.");

							// mark as foundation 
							br.Write(-nc_to_write[i].nodes_path[0]);
							foundation_node = 1;

						}

						SolverMc.Functions.Write(br, nc_to_write[i].nodes_path, foundation_node);
						// Write foundation node into not constrained part of nodal constraint.
						if (nc_to_write[i].typ == VelkaData.NodalConstraint.e_type.diaphragm
							|| nc_to_write[i].typ == VelkaData.NodalConstraint.e_type.rigid_body)
						{
							// Same test as above, since length_nodes only grew when it was already
							// above 2. The extra node is nodes_path[1] when a central node was
							// marked, else nodes_path[0].
							if (length_nodes > 2)
							{
								br.Write(nc_to_write[i].nodes_path[foundation_node]);
                            }

                        }

                        // Write projection matrix
                        SolverMc.Functions.Write(br, nc_to_write[i].rotation == null ? default_rotation : nc_to_write[i].rotation.AssignRotationMatrixArray(transposition: true));
					}

                    // The header gets the offset of the first record and the number of
                    // constraints, not a byte length.
                    header_array[Header.e_ix.PX_CONSTR_TAB.GetHashCode()] = (int)start_position;
                    header_array[Header.e_ix.PX_CONSTR_POC.GetHashCode()] = vazby_length;
                }
			}
		}
	}
}
