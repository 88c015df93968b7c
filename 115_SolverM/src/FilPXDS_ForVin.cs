/*
 * Reads, rebuilds and patches a binary model file that holds an int header followed by data
 * tables. TryWrite serialises a FilPXDS into memory. It writes every table after a reserved header
 * area, each writer updates header_array by ref, and the header is written last before the bytes
 * are handed to a FilesMy container. TryRead loads the header from the first 1024 bytes and parses
 * the 2D, 3D, type-and-deactivation and water-height sections when the first header value is at
 * least 572. The two TryModifySubsoil methods read only the 2D subsoil tables, replace the
 * stiffness values flagged by each subsoil's Soilin_mod bits, and overwrite that table in place in
 * the original bytes. TypeAndDeactivation collects integer slots per macro, keyed by macro type
 * and id.
 */
using static SolverM.MinorTask;
using Newtonsoft.Json;
using Serilog;
using Serilog.Events;
using SolverM;
using SolverMc;
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography;
using System.Text.Json;
using static SolverM.VelkaData;
using static SolverM.VelkaData.Mesh;
using static SolverM.VelkaData.Mesh.Mto;
using Functions = SolverMc.Functions;
namespace SolverM
{
	public partial class FilPXDS
	{
		public partial class TypeAndDeactivation
		{
			public int macro_id
			{
				get;
				private set;
			}

			/// <summary>
			/// Each instance gets its own 32 slots. A slot index is the GetHashCode of a parametr
			/// value, and the dimenze slot holds the macro type. Any index of 32 or more throws
			/// IndexOutOfRangeException.
			/// </summary>
			public int[] data_value
			{
				get;
				private set;
			} = new int[32];


			public TypeAndDeactivation()
			{
			}

			/// <summary>
			/// Fills only two slots and leaves the rest at 0: the given parameter's slot gets value
			/// and the dimenze slot gets macro_type. If parametr is dimenze itself, the second
			/// assignment replaces value with macro_type.
			/// </summary>
			public TypeAndDeactivation(int value, parametr parametr, int macro_type, int macro_id)
			{
				this.macro_id = macro_id;
				data_value[parametr.GetHashCode()] = value;
				data_value[FilPXDS.TypeAndDeactivation.parametr.dimenze.GetHashCode()] = macro_type;
			}

			/// <summary>
			/// Inserts or updates one slot of the record keyed by (macro_type, macro_id). With
			/// sum_value, an existing slot accumulates, so 5 followed by 3 gives 8. A new record
			/// always starts from value as given, because sum_value is not used on creation. The
			/// macro type reaches the dimenze slot only when the record is created.
			/// </summary>
			public static void AddorSetData(int macro_type, int macro_id, int value, parametr parametr, Dictionary<(int, int), TypeAndDeactivation> type_and_deactivation, bool sum_value = false)
			{
				if (type_and_deactivation.ContainsKey((macro_type, macro_id)))
				{
					TypeAndDeactivation typeAndDeactivation = type_and_deactivation[(macro_type, macro_id)];
					typeAndDeactivation.data_value[parametr.GetHashCode()] = (sum_value ? (typeAndDeactivation.data_value[parametr.GetHashCode()] + value) : value);
					type_and_deactivation[(macro_type, macro_id)] = typeAndDeactivation;
				}
				else
				{
					type_and_deactivation.Add((macro_type, macro_id), new TypeAndDeactivation(value, parametr, macro_type, macro_id));
				}
			}

			public static bool ExistRecord(int macro_type, int macro_id, Dictionary<(int, int), TypeAndDeactivation> type_and_deactivation)
			{
				return type_and_deactivation.ContainsKey((macro_type, macro_id));
			}
		}


		/// <summary>
		/// Builds the whole file in memory and returns true whenever no exception escapes. The file
		/// argument is used only for the debug backup and as the name of the entry added to input.
		/// The section order below is the byte order of the output, and each writer receives
		/// header_array by ref together with the header slots it fills.
		/// </summary>
		public static bool TryWrite(FilPXDS pxds_read, Dictionary<(int, int?), MaterialDataInfo> list_material_viscosity, HeaderFile header, TaskInfo taskInfo, FilesMy input, string file, model_type model_type)
		{
			bool result = true;
			CommonFunctions.TryFileBackupInDebugString(file, taskInfo.set, "999");
			using MemoryStream memoryStream = new MemoryStream();
			using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
			{
				// Reserves one 4-byte int per header_array entry ahead of the tables. For example,
				// 256 entries put the first table at byte 1024, which matches the 1024 bytes
				// TryRead takes as the header.
				binaryWriter.Seek(pxds_read.header_array.Length * 4, SeekOrigin.Begin);
				FilPXDS.WriteData.DictValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.stiffness_type_id, Header.e_ix.PX_1D_TUH_TYP_TAB.GetHashCode(), header.number_beam);
				FilPXDS.Elements_1D.Stiffness.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.stiffness.Keys.ToList(), model_type);
				FilPXDS.WriteData.DictKeyValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.subsoil_type_id, Header.e_ix.PX_1D_SUBS_TYP_TAB.GetHashCode(), Header.e_ix.PX_1D_SUBS_TYP_POC.GetHashCode());
				FilPXDS.Elements_1D.Subsoil.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.subsoil, model_type);
				FilPXDS.Elements_1D.Release.Write(binaryWriter, ref pxds_read.header_array, pxds_read.data.contact_0d, model_type);
				FilPXDS.WriteData.DictKeyValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.eccentricity_type_id, Header.e_ix.PX_1D_EXC_TYP_TAB.GetHashCode(), Header.e_ix.PX_1D_EXC_TYP_POC.GetHashCode());
				FilPXDS.Elements_1D.Eccentricity.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.eccentricity.Keys.ToList(), model_type);
				FilPXDS.WriteData.DictKeyValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.rotation_type_id, Header.e_ix.PX_1D_ROT_TYP_TAB.GetHashCode(), Header.e_ix.PX_1D_ROT_TYP_POC.GetHashCode());
				FilPXDS.Elements_1D.Rotation.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.rotation, model_type);
				FilPXDS.WriteData.DictValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.section_change_type_id, Header.e_ix.PX_CSS_CHANGE_TYP_TAB.GetHashCode(), header.number_beam);
				FilPXDS.Elements_1D.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.element_1D_section_change.Values.ToList());
				// Takes the count of 1D stiffness type ids as a size argument, so
				// stiffness_type_id must already hold its final contents at this point.
				Element_1D.WritePulleyOld(binaryWriter, ref pxds_read.header_array, pxds_read.element_1D.stiffness_type_id.Count, pxds_read.element_1D.pulley_old);
				FilPXDS.WriteData.DictValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.stiffness_type_id, Header.e_ix.PX_2D_TUH_TYP_TAB.GetHashCode(), header.number_element);
				FilPXDS.Elements_2D.Stiffness.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.stiffness.Keys.ToList(), model_type);
				// Inline 2D subsoil type table: pairs of element id and the ixx of that element's
				// subsoil record. The table offset goes to PX_2D_SUBS_TYP_TAB and the pair count
				// to PX_2D_SUBS_POC. The checked cast throws OverflowException if the stream
				// position exceeds the int range.
				long position = binaryWriter.BaseStream.Position;
				int subsoil_size = pxds_read.element_2D.subsoil_type_id.Count;
				if (pxds_read.element_2D.subsoil_type_id != null && pxds_read.element_2D.subsoil_type_id.Count > 0 && position > 0)
				{
					foreach (var (element_id, subsoil_id) in pxds_read.element_2D.subsoil_type_id)
					{
						binaryWriter.Write(element_id);
						pxds_read.element_2D.subsoil.TryGetValue(subsoil_id, out var subsoil);
						binaryWriter.Write(subsoil.ixx);
					}
					pxds_read.header_array[Header.e_ix.PX_2D_SUBS_TYP_TAB.GetHashCode()] = checked((int)position);
					pxds_read.header_array[Header.e_ix.PX_2D_SUBS_POC.GetHashCode()] = subsoil_size;
				}
				// Set outside the branch, so the type-table count is stored even when the table is
				// empty, for example as 0.
				pxds_read.header_array[Header.e_ix.PX_2D_SUBS_TYP_POC.GetHashCode()] = pxds_read.element_2D.subsoil_type_id.Count;
				// Subsoil records follow their type table, written in the dictionary's value
				// order.
				FilPXDS.Elements_2D.Subsoil.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.subsoil.Values.ToList(), model_type);
				FilPXDS.Elements_2D.Release.Write(binaryWriter, ref pxds_read.header_array, pxds_read.data.contact_1d);
				FilPXDS.WriteData.DictKeyValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.eccentricity_type_id, Header.e_ix.PX_2D_EXC_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_EXC_TYP_POC.GetHashCode());
				FilPXDS.Elements_2D.Eccentricity.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.eccentricity.Keys.ToList(), model_type);
				FilPXDS.WriteData.DictKeyValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.laminate_sigma_unit_type_id, Header.e_ix.PX_2D_LAM_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_LAM_TYP_POC.GetHashCode());
				FilPXDS.Elements_2D.LaminateUnit.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_2D.laminate_sigma_unit.Keys.ToList());
				FilPXDS.WriteData.DictValue(binaryWriter, ref pxds_read.header_array, pxds_read.element_3D.stiffness_type_id, Header.e_ix.PX_3D_TUH_TYP_TAB.GetHashCode(), header.number_brick);
				FilPXDS.Elements_3D.Stiffness.Write(binaryWriter, ref pxds_read.header_array, pxds_read.element_3D.stiffness.Keys.ToList());
				FilPXDS.FormFinding.Element_1D.Write(binaryWriter, ref pxds_read.header_array, pxds_read.formfinding.formfinding_1d, pxds_read.formfinding.member_sets);
				FilPXDS.FormFinding.Element_2D.Write(binaryWriter, ref pxds_read.header_array, pxds_read.formfinding.formfinding_2d, pxds_read.formfinding.surface_sets);
				FilPXDS.FormFinding.Element_3D.Write(binaryWriter, ref pxds_read.header_array, pxds_read.formfinding.formfinding_3d, pxds_read.formfinding.solid_sets);
				FilPXDS.WriteData.NodalConstraint(binaryWriter, ref pxds_read.header_array, pxds_read.nodalConstraints, model_type);
				FilPXDS.WriteData.HangingNodes(binaryWriter, ref pxds_read.header_array, pxds_read.hangingNodes);
				// In debug-file mode the hanging nodes are also dumped as indented JSON, named
				// after the task, into its working folder. The dump does not change the binary
				// output.
				if (GData.IsDebugFiles() && pxds_read.hangingNodes != null)
				{
					File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_HangingNodes") + ".json", JsonConvert.SerializeObject(pxds_read.hangingNodes, Formatting.Indented));
				}
				FilPXDS.WriteData.ReductionMasstoNodes(binaryWriter, ref pxds_read.header_array, pxds_read.reductionmasstonode);
				// Two overloads run back to back, the second also taking reduction_data_node, and
				// each writes at the current stream position.
				FilPXDS.WriteData.ReductionMasstoNodes(binaryWriter, ref pxds_read.header_array, pxds_read.reductionmasstonode, pxds_read.reduction_data_node);
				// Unlike the neighbouring sections, this table slot is passed as a literal index
				// rather than as a Header.e_ix value.
				FilPXDS.WriteData.WaterHeight(binaryWriter, ref pxds_read.header_array, 103, Header.e_ix.PX_WH_POC.GetHashCode(), pxds_read.geotechNodesInfo);
				FilPXDS.WriteData.MaterialData(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_MATER_VIS_TAB.GetHashCode(), Header.e_ix.PX_MATER_VIS_POC.GetHashCode(), list_material_viscosity);
				// Heat type tables for 1D, 2D and 3D come first, then their data. Thermal gets the
				// data field's dimension suffix and 1 for heat, while the seepage block below
				// passes 2.
				FilPXDS.WriteData.ThermalTable(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_1D_HEAT_TYP_TAB.GetHashCode(), Header.e_ix.PX_1D_HEAT_TYP_POC.GetHashCode(), pxds_read.thermal.thermal_type_id_1);
				FilPXDS.WriteData.ThermalTable(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_2D_HEAT_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_HEAT_TYP_POC.GetHashCode(), pxds_read.thermal.thermal_type_id_2);
				FilPXDS.WriteData.ThermalTable(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_3D_HEAT_TYP_TAB.GetHashCode(), Header.e_ix.PX_3D_HEAT_TYP_POC.GetHashCode(), pxds_read.thermal.thermal_type_id_3);
				FilPXDS.WriteData.Thermal(binaryWriter, ref pxds_read.header_array, pxds_read.thermal.heat_data_1, 1, 1);
				FilPXDS.WriteData.Thermal(binaryWriter, ref pxds_read.header_array, pxds_read.thermal.heat_data_2, 2, 1);
				FilPXDS.WriteData.Thermal(binaryWriter, ref pxds_read.header_array, pxds_read.thermal.heat_data_3, 3, 1);
				FilPXDS.WriteData.ThermalTable(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_1D_SEEP_TYP_TAB.GetHashCode(), Header.e_ix.PX_1D_SEEP_TYP_POC.GetHashCode(), pxds_read.thermal.fluid_type_id_1);
				FilPXDS.WriteData.ThermalTable(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_2D_SEEP_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_SEEP_TYP_POC.GetHashCode(), pxds_read.thermal.fluid_type_id_2);
				FilPXDS.WriteData.ThermalTable(binaryWriter, ref pxds_read.header_array, Header.e_ix.PX_3D_SEEP_TYP_TAB.GetHashCode(), Header.e_ix.PX_3D_SEEP_TYP_POC.GetHashCode(), pxds_read.thermal.fluid_type_id_3);
				FilPXDS.WriteData.Thermal(binaryWriter, ref pxds_read.header_array, pxds_read.thermal.fluid_data_1, 1, 2);
				FilPXDS.WriteData.Thermal(binaryWriter, ref pxds_read.header_array, pxds_read.thermal.fluid_data_2, 2, 2);
				FilPXDS.WriteData.Thermal(binaryWriter, ref pxds_read.header_array, pxds_read.thermal.fluid_data_3, 3, 2);
				TypeAndDeactivation.TryWrite(binaryWriter, ref pxds_read.header_array, pxds_read.type_and_deactivation);
				Microstructure.Write(binaryWriter, ref pxds_read.header_array, pxds_read.microstructure);
				// The header is written last, once every section has stored its values in
				// header_array. Only entries 0 through PX_DIM are written, which may be fewer than
				// the space reserved at the start.
				binaryWriter.Seek(0, SeekOrigin.Begin);
				for (int i = 0; i < Header.e_ix.PX_DIM.GetHashCode() + 1; i++)
				{
					binaryWriter.Write(pxds_read.header_array[i]);
				}
				binaryWriter.Flush();
				// ToArray copies the full stream, header included. The result is only added to
				// input and is not written to disk here.
				input.AddFile(new FilesMy.File(file, memoryStream.ToArray()));
			}
			return result;
		}

		/// <summary>
		/// Returns false with an empty FilPXDS when the file is missing, otherwise true. It still
		/// returns true when the first header value is below 572, in which case only header_array
		/// and model_type are set. The file is opened with FileShare.ReadWrite, so another process
		/// may keep it open for writing.
		/// </summary>
		public static bool TryRead(string folder_file, out FilPXDS read_pxds)
		{
			bool result = false;
			read_pxds = new FilPXDS();
			if (File.Exists(folder_file))
			{
				byte[] array = Functions.ReadBinaryFile(folder_file, FileShare.ReadWrite);
				// Only the first 1024 bytes become the header, while every section reader below
				// receives the full byte array.
				read_pxds.header_array = Functions.ConvertByteToArrayInt(array.Take(1024).ToArray());
				read_pxds.model_type = FilPXDS.ReadData.GetModelTypeByInt(read_pxds.header_array[Header.e_ix.PX_MODEL.GetHashCode()]);
				if (read_pxds.header_array[0] >= 572)
				{
					// The 1D reader parses the already loaded bytes and gets an empty path. A
					// failed read leaves elementR_1D unchanged and does not make TryRead fail.
					if (FilPXDS.ReadData.ElementsR_1D.TryRead(string.Empty, out var read_data, array))
					{
						read_pxds.elementR_1D = read_data;
					}
					// For 2D and then 3D, each type-id table is read before the data table of the
					// same kind.
					read_pxds.element_2D.ReadStiffness_type_id(read_pxds.header_array, array, Header.e_ix.PX_2D_TUH_TYP_TAB.GetHashCode(), 6);
					read_pxds.element_2D.ReadStiffness(read_pxds.header_array, array, read_pxds.model_type);
					read_pxds.element_2D.ReadSubsoil_type_id(read_pxds.header_array, array, Header.e_ix.PX_2D_SUBS_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_SUBS_TYP_POC.GetHashCode());
					read_pxds.element_2D.ReadSubsoil(read_pxds.header_array, array, read_pxds.model_type);
					read_pxds.element_2D.ReadEccentricity_type_id(read_pxds.header_array, array, Header.e_ix.PX_2D_EXC_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_EXC_TYP_POC.GetHashCode());
					read_pxds.element_2D.ReadEccentricity(read_pxds.header_array, array, read_pxds.model_type);
					read_pxds.element_3D.ReadStiffness_type_id(read_pxds.header_array, array, Header.e_ix.PX_3D_TUH_TYP_TAB.GetHashCode(), 7);
					read_pxds.element_3D.ReadStiffness(read_pxds.header_array, array, read_pxds.model_type);
					TypeAndDeactivation.TryRead(read_pxds.header_array, array, read_pxds.type_and_deactivation);
					FilPXDS.WriteData.WaterHeightTryRead(read_pxds.header_array, array, read_pxds.geotechNodesInfo);
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Rewrites the subsoil record, with type code 1, for each element in every macro's range.
		/// Any element without a subsoil type entry throws, which aborts before anything is added
		/// to input. Every path that does not throw returns true.
		/// </summary>
		public static bool TryModifySubsoilSoil(string file_path, string file_name, string back_up_add_name, FileSP0 sp0, List<Macro2d> list_macro_2d, FilesMy input, int set, List<double>? c_default_value, bool global_axis_z_down, FileISB.Settings setting)
		{
			bool result = true;
			FilPXDS filPXDS = new FilPXDS();
			CommonFunctions.TryFileBackupInDebugString(file_path + file_name, set, back_up_add_name);
			byte[] array = Functions.ReadBinaryFile(Path.Combine(file_path, file_name), FileShare.ReadWrite);
			filPXDS.header_array = Functions.ConvertByteToArrayInt(array.Take(1024).ToArray());
			filPXDS.model_type = FilPXDS.ReadData.GetModelTypeByInt(filPXDS.header_array[Header.e_ix.PX_MODEL.GetHashCode()]);
			if (filPXDS.header_array[0] >= 572)
			{
				filPXDS.element_2D.ReadSubsoil_type_id(filPXDS.header_array, array, Header.e_ix.PX_2D_SUBS_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_SUBS_TYP_POC.GetHashCode());
				filPXDS.element_2D.ReadSubsoil(filPXDS.header_array, array, filPXDS.model_type);
			}
			int modified_count = 0;
			for (int i = 0; i < list_macro_2d.Count; i++)
			{
				// The range is inclusive: firstElem 10 and lastElem 12 give j = 0..2, that is
				// elements 10, 11 and 12.
				for (int j = 0; j < list_macro_2d[i].lastElem - list_macro_2d[i].firstElem + 1; j++)
				{
					int element_id = list_macro_2d[i].firstElem + j;
					if (filPXDS.element_2D.subsoil_type_id.TryGetValue(element_id, out var subsoil_id))
					{
						// Bits 0 to 4 of Soilin_mod, least significant first, choose which of c1x,
						// c1y, c1z, c2x and c2y are replaced, and cleared bits keep the stored
						// value. For example, Soilin_mod 5 (bits 0 and 2) replaces only c1x and
						// c1z.
						BitArray bitArray = new BitArray(new byte[1] { filPXDS.element_2D.subsoil[subsoil_id].Soilin_mod });
						// has_soil needs both C1 and C2x to be non-negative. When it is false,
						// every flagged value becomes 0.0 instead.
						bool has_soil = sp0.stiffness_soil[element_id].C1 >= 0.0 && sp0.stiffness_soil[element_id].C2x >= 0.0;
						int non_subsoil = filPXDS.element_2D.subsoil[subsoil_id].NONSUBS;
						// Without settings, c1x and c1y come from entries 3 and 4 of
						// c_default_value, or 1.0E+07 when the list is null. Those entries are
						// read only when the matching bit is set and has_soil is true. With
						// settings, they come from setting.c1_x and setting.c1_y, while c1z, c2x
						// and c2y always come from the element's sp0 values.
						if (setting == null)
						{
							// Records are stored per subsoil id, so elements sharing an id
							// overwrite the same record and the last element processed decides its
							// values. ixx, Soilin_mod and NONSUBS are carried over unchanged.
							filPXDS.element_2D.subsoil[subsoil_id] = new FilPXDS.Elements_2D.Subsoil(1, bitArray[0] ? (has_soil ? ((double)((c_default_value != null) ? c_default_value[3] : 1.0E+07f)) : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1x, bitArray[1] ? (has_soil ? ((double)((c_default_value != null) ? c_default_value[4] : 1.0E+07f)) : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1y, bitArray[2] ? (has_soil ? sp0.stiffness_soil[element_id].C1 : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1z, bitArray[3] ? (has_soil ? sp0.stiffness_soil[element_id].C2x : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c2x, bitArray[4] ? (has_soil ? sp0.stiffness_soil[element_id].C2y : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c2y, filPXDS.element_2D.subsoil[subsoil_id].ixx, global_axis_z_down, filPXDS.element_2D.subsoil[subsoil_id].Soilin_mod, non_subsoil);
							modified_count++;
						}
						else
						{
							filPXDS.element_2D.subsoil[subsoil_id] = new FilPXDS.Elements_2D.Subsoil(1, bitArray[0] ? (has_soil ? ((double)setting.c1_x) : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1x, bitArray[1] ? (has_soil ? ((double)setting.c1_y) : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1y, bitArray[2] ? (has_soil ? sp0.stiffness_soil[element_id].C1 : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1z, bitArray[3] ? (has_soil ? sp0.stiffness_soil[element_id].C2x : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c2x, bitArray[4] ? (has_soil ? sp0.stiffness_soil[element_id].C2y : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c2y, filPXDS.element_2D.subsoil[subsoil_id].ixx, global_axis_z_down, filPXDS.element_2D.subsoil[subsoil_id].Soilin_mod, non_subsoil);
							modified_count++;
						}
					}
					else
					{
						throw new Exception("Any Fail!\".");
					}
				}
			}
			using MemoryStream memoryStream = new MemoryStream(array);
			using BinaryWriter writer = new BinaryWriter(memoryStream);
			// The MemoryStream wraps the read array itself and cannot grow, so the rewritten table
			// is written over the old one at its header offset and must not run past the end of
			// the file. All other bytes, the header region included, stay as read, and any
			// header_array changes made by Write are not written back.
			writer.Seek(filPXDS.header_array[Header.e_ix.PX_2D_SUBS_TAB.GetHashCode()], SeekOrigin.Begin);
			FilPXDS.Elements_2D.Subsoil.Write(writer, ref filPXDS.header_array, filPXDS.element_2D.subsoil.Values.ToList(), filPXDS.model_type);
			writer.Flush();
			input.AddFile(new FilesMy.File(file_name, memoryStream.ToArray()));
			return result;
		}

		/// <summary>
		/// Same patch as TryModifySubsoilSoil, but driven by the sp0.elem_stiffness_soil entries
		/// keyed by element id, with type code 3. c1x and c1y always come from setting, which is
		/// dereferenced only when a flagged bit meets has_soil. Any entry without a subsoil type
		/// record throws.
		/// </summary>
		public static bool TryModifySubsoilPasternak(string file_path, string file_name, string back_up_add_name, FileSP0 sp0, FilesMy input, int set, bool global_axis_z_down, FileISB.Settings setting)
		{
			bool result = true;
			FilPXDS filPXDS = new FilPXDS();
			CommonFunctions.TryFileBackupInDebugString(file_path + file_name, set, back_up_add_name);
			byte[] array = Functions.ReadBinaryFile(Path.Combine(file_path, file_name), FileShare.ReadWrite);
			filPXDS.header_array = Functions.ConvertByteToArrayInt(array.Take(1024).ToArray());
			filPXDS.model_type = FilPXDS.ReadData.GetModelTypeByInt(filPXDS.header_array[Header.e_ix.PX_MODEL.GetHashCode()]);
			if (filPXDS.header_array[0] >= 572)
			{
				filPXDS.element_2D.ReadSubsoil_type_id(filPXDS.header_array, array, Header.e_ix.PX_2D_SUBS_TYP_TAB.GetHashCode(), Header.e_ix.PX_2D_SUBS_TYP_POC.GetHashCode());
				filPXDS.element_2D.ReadSubsoil(filPXDS.header_array, array, filPXDS.model_type);
			}
			foreach (var entry in sp0.elem_stiffness_soil)
			{
				if (filPXDS.element_2D.subsoil_type_id.TryGetValue(entry.Key, out var subsoil_id))
				{
					// Uses the same bit-to-field mapping as TryModifySubsoilSoil, with bits 0 to 4
					// selecting c1x, c1y, c1z, c2x and c2y.
					byte soilin_mod = filPXDS.element_2D.subsoil[subsoil_id].Soilin_mod;
					BitArray bitArray = new BitArray(new byte[1] { soilin_mod });
					bool has_soil = entry.Value.C1 >= 0.0 && entry.Value.C2x >= 0.0;
					int non_subsoil = filPXDS.element_2D.subsoil[subsoil_id].NONSUBS;
					filPXDS.element_2D.subsoil[subsoil_id] = new FilPXDS.Elements_2D.Subsoil(3, bitArray[0] ? (has_soil ? ((double)setting.c1_x) : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1x, bitArray[1] ? (has_soil ? ((double)setting.c1_y) : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1y, bitArray[2] ? (has_soil ? entry.Value.C1 : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c1z, bitArray[3] ? (has_soil ? entry.Value.C2x : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c2x, bitArray[4] ? (has_soil ? entry.Value.C2y : 0.0) : filPXDS.element_2D.subsoil[subsoil_id].c2y, filPXDS.element_2D.subsoil[subsoil_id].ixx, global_axis_z_down, filPXDS.element_2D.subsoil[subsoil_id].Soilin_mod, non_subsoil);
				}
				else
				{
					throw new Exception("Any Fail!\".");
				}
			}
			using MemoryStream memoryStream = new MemoryStream(array);
			using BinaryWriter writer = new BinaryWriter(memoryStream);
			// The table is rewritten in place, as in TryModifySubsoilSoil, so the returned bytes
			// keep the original file length.
			writer.Seek(filPXDS.header_array[Header.e_ix.PX_2D_SUBS_TAB.GetHashCode()], SeekOrigin.Begin);
			FilPXDS.Elements_2D.Subsoil.Write(writer, ref filPXDS.header_array, filPXDS.element_2D.subsoil.Values.ToList(), filPXDS.model_type);
			writer.Flush();
			input.AddFile(new FilesMy.File(file_name, memoryStream.ToArray()));
			return result;
		}
	}
}
