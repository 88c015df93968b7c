/*
 * Fills and serializes the per-macro type-and-deactivation table of a PXDS file, where each row is
 * keyed by (element kind, macro id) and holds a 32-byte row of flags. FillDeactivationMacro goes
 * through the members, solids, line releases, mesh macros and geotechnical settings, and sets
 * those flags through AddorSetData. It compares stiffness against the PXDS file of an "All"
 * dependency analysis to record stiffness changes. It reads the stiffness_type_id tables of
 * filePXDS, so those must be filled before it runs; otherwise every macro is marked absent.
 * TryRead and TryWrite move the table to and from a binary block that header slots PX_MAK_TAB
 * (offset) and PX_MAK_POC (count) locate.
 */
using SolverM;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using static SolverM.FilPXDS.TypeAndDeactivation;

namespace SolverM
{
	public partial class FilPXDS
	{
		public partial class TypeAndDeactivation
		{
			/// <summary>
			/// Each member is an index into a row's data_value. The code turns a member into its
			/// index with GetHashCode, which for an int-based enum returns the underlying value, so
			/// absence is byte 1. Byte 0 (dimenze) also serves as the record's data type when the
			/// table is read back.
			/// </summary>
			public enum parametr
			{
				dimenze = 0,
				//0
				absence = 1,
				//0 - primario, 1 - nemá, 2 - je
				typ_1d_prvku = 2,
				typ_2d_prvku_wall = 4,
				//je v actualized values pro analyzu  0 - plne nelinearni, 1 - u2d membrany, 10 linearni

				typ_2d_prvku_rot = 5,
				//dirprezd pouzije ROT,  0 - semirigid, 1 - rigid, 2 - further calculation, 3 - rigid asociated with semirigid
				typ_1d_prvku_def = 6,
				//je 10 pokud se jedna o tyc
				typ_1d_prvku_bend = 7,
				typ_3d_prvku = 9,
				plocha_3d = 10,
				//pouziva se pro casti zeminy v geotechnickych nastavenich 3Dprvky 1-3 nelin, pri nelin nastreni pro deaktivovane plochy
				rigid_link_kg = 11,
				typ_integrace = 12,
				//0 full, 1 reduced, 2 - selective
				extra_shape_func = 13,
				typ_membrany = 14,
				// 0 - membrany nemaji fici(nelinearity with negative determinant/monge surfaces dont exist), 1 tlak/vlak, 2 - fici tlak, 3 - rigid diaphragm, 4 fiction 
				typ_shear = 16,
				//ortothropni, anisotropni, isotropni//je_plocha_v_SP
				stiff_change = 17,
				//hodnoty 2-7 metoda pro tuhost (kontroluje se do nelin implementace)
							   //pokud je povoleno 5 24 68(kratit pouze vnitrni tahy)a mame zaroven 7 nebo 8
				averiging_int_forces_between_elements = 19,

			}

			public static void FillDeactivationMacro(VelkaData vd, MinorTask.TaskInfo ti, VelkaData.AnalysisTask task, FilPXDS filePXDS, VelkaData.Geotechnical_models geo_model, VelkaData.AnalysisGeotechnicalSettings geo_set)
			{

				// FindLast picks the last "All" dependency. Only its first analysisId is used to
				// name the file.
				var dependency_all = task.analysis.dependency.FindLast(x => x.typ == VelkaData.Dependency.type.All);
				// The file name is the task name plus ".PXDS" plus the analysis number formatted
				// with nDigitsFormat. This is null when there is no such dependency or the read
				// fails.
				FilPXDS filePXDS_dependency_all = dependency_all != null && FilPXDS.TryRead(Path.Combine(ti.WorkingFolder, ti.name + ".PXDS" + dependency_all.analysisId[0].analysis.ToString(ti.nDigitsFormat)), out var filePXDS_read) ? filePXDS_read : null;
				foreach (VelkaData.Member item_m in vd.members.member)
				{
					if (item_m.pile != null)
						AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.GetId(), 1, TypeAndDeactivation.parametr.averiging_int_forces_between_elements, filePXDS.type_and_deactivation);  // volitelné vypínání průměrování vnitřních sil mezi elementy 
					if (item_m.is_tendon != null)
						AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.GetId(), 10, TypeAndDeactivation.parametr.typ_1d_prvku_def, filePXDS.type_and_deactivation);
					if (item_m.GetNonlinearity() is VelkaData.MemberNonlinearity_prestressing)
					{
						AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.GetId(), 2, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
					}
					if (item_m.element_theory == VelkaData.Member.e_element_theory_type.bernoulli)
						AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.GetId(), 2, TypeAndDeactivation.parametr.typ_1d_prvku, filePXDS.type_and_deactivation);
					// Besides flagging the macro as absent, every finite element of the macro is
					// listed, with an inclusive range. For example, firstElem 20 and lastElem 23
					// give keys (1,20) through (1,23). Dictionary.Add throws if a key is already
					// present.
					if (item_m.deactivated)
					{
						AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.GetId(), VelkaData.Enums.Callback.ELEM_1D, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
						var macro = vd.mesh.mto.GetMacro1d(item_m.GetId());
						for (int j = 0; j < macro.lastElem - macro.firstElem + 1; j++)
						{
							var item_fe_macro = macro.firstElem + j;
							filePXDS.deactivation.Add((1, item_fe_macro), true);
						}
					}
				}
				int e1d_linear = vd.solids.Linear ? 1 : 0;
				foreach (VelkaData.Solid item in vd.solids.solid)
				{
					// Simplifies to: the solids are linear, or this solid asks for its rotational
					// degrees to be deactivated.
					if ((e1d_linear == 1) || (e1d_linear == 0 && item.deactivate_solid_rotational_degrees))
						AddorSetData(VelkaData.Enums.Callback.ELEM_3D, item.id, 1, TypeAndDeactivation.parametr.typ_3d_prvku, filePXDS.type_and_deactivation);
				}
				// Every member whose line id appears in a release gets the averaging flag. Null
				// line entries are skipped, and all members are scanned for each line.
				foreach (var item_kz in vd.contacts.line_releases)
				{
					foreach (var item_l in item_kz.lines)
					{
						if (item_l != null)
						{
							foreach (var item_m in vd.members.member)
							{
								if (item_m.line.id == item_l)
									AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.id, 1, TypeAndDeactivation.parametr.averiging_int_forces_between_elements, filePXDS.type_and_deactivation);  // volitelné vypínání průměrování vnitřních sil mezi elementy 
							}
						}
					}
				}

				if (vd.mesh.mto.macro1d.Count > 0)
				{
					// Built by swapping the keys and values of the current stiffness table so that
					// it can be indexed by stiffness id. ToDictionary throws on duplicate ids. It
					// stays null unless the dependency has 1D stiffness, which turns off every
					// comparison below.
					Dictionary<int, FilPXDS.Elements_1D.Stiffness> element_1d_stiffness = null;
					if (filePXDS_dependency_all?.elementR_1D?.element_1D_stiffness.Count > 0)
					{
						element_1d_stiffness = filePXDS.element_1D.stiffness.ToDictionary(x => x.Value, x => x.Key);
					}
					foreach (var val in vd.mesh.mto.macro1d)
					{
						// A macro whose first element has no stiffness type id is treated as
						// absent.
						if (filePXDS.element_1D.stiffness_type_id.TryGetValue(val.Value.firstElem, out var stiff_id) == false)
						{
							AddorSetData(VelkaData.Enums.Callback.ELEM_1D, val.Value.macro, 1, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
						}
						else if (element_1d_stiffness != null && element_1d_stiffness[stiff_id].nonlinear_section_number < 1)
						{
							// Reached only for stiffness with nonlinear_section_number below 1,
							// and only when element_1d_stiffness exists, which requires the
							// dependency file to have been read. That is why
							// filePXDS_dependency_all needs no null check here.
							if (filePXDS_dependency_all.elementR_1D.element_1D_stiffness_type_id.TryGetValue(val.Value.firstElem, out var stiff_type_id) == true)
							{
								//IF deactivated do not write stiff change
								var deactivated_stiff_all_row = filePXDS_dependency_all?.type_and_deactivation.Any(x => x.Key.data_type == VelkaData.Enums.Callback.ELEM_1D && x.Key.macro_id == val.Key && x.Value.data_value[TypeAndDeactivation.parametr.absence.GetHashCode()] > 0) == true;
								// A macro that the dependency already marks absent (absence byte
								// above 0) gets no stiff_change.
								if (deactivated_stiff_all_row == false)
								{
									// The dependency's stiffness is the first argument and the
									// current one the second. A non-none result is stored as its
									// underlying integer.
									var stiff_change = FilPXDS.Elements_1D.Stiffness.Compare(filePXDS_dependency_all.elementR_1D.element_1D_stiffness[stiff_type_id], element_1d_stiffness[stiff_id]);
									if (stiff_change != FilPXDS.e_stiff_change.none)
									{
										AddorSetData(VelkaData.Enums.Callback.ELEM_1D, val.Value.macro, stiff_change.GetHashCode(), TypeAndDeactivation.parametr.stiff_change, filePXDS.type_and_deactivation);
									}
								}
							}
						}
					}

					// ---- membránový prvek
					foreach (var item_m in vd.members.member)
					{
						// Cables acting in compression get membrane type 1. This loop runs only
						// when 1D macros exist.
						var cab = item_m as VelkaData.Member_Cable;
						if (cab != null && cab.act_in_compression == true)
						{
							AddorSetData(VelkaData.Enums.Callback.ELEM_1D, item_m.id, 1, TypeAndDeactivation.parametr.typ_membrany, filePXDS.type_and_deactivation); 
						}
					}
				}

				if (vd.mesh.mto.macro2d.Count > 0)
				{
					Dictionary<int, FilPXDS.Elements_2D.Stiffness> element_2d_stiffness = null;
					Dictionary<int, FilPXDS.Elements_2D.Stiffness> element_2d_stiffness_all = null;
					// Both the current and the dependency stiffness tables are inverted, so both
					// sides of the 2D comparison can be looked up by id.
					if (filePXDS_dependency_all?.element_2D?.stiffness.Count > 0)
					{
						element_2d_stiffness = filePXDS.element_2D.stiffness.ToDictionary(x => x.Value, x => x.Key);
						element_2d_stiffness_all = filePXDS_dependency_all.element_2D.stiffness.ToDictionary(x => x.Value, x => x.Key);
					}
					// Evaluated once per call and reused for every 2D macro.
					var any_membrane = vd.surfaces.MembraneActInCompresion(task.analysis);
					foreach (var val in vd.mesh.mto.macro2d)
					{
						if (filePXDS.element_2D.stiffness_type_id.TryGetValue(val.Value.firstElem, out var stiff_id) == false)
						{
							AddorSetData(VelkaData.Enums.Callback.ELEM_2D, val.Value.macro, 1, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
						}
						else
						{
							if (vd.surfaces.surfaceIds.ContainsKey(val.Value.macro))
							{
								var surface = vd.surfaces.GetSurfaceById(val.Value.macro);

								//--- is there define semirigid_diaph_type modification on surface? fill type bending stiff for zero or one direction in surface
								if (task.analysis.modification?.surfaces.Count > 0 && task.analysis.modification.surfaces.Any(x => x.semirigid_diaph_type != null && x.surfaces.Contains(val.Value.macro)))
								{
									// A semirigid diaphragm modification that lists this surface
									// writes 101 into the bending-type byte.
									AddorSetData(VelkaData.Enums.Callback.ELEM_2D, val.Value.macro, 101, TypeAndDeactivation.parametr.typ_1d_prvku_bend, filePXDS.type_and_deactivation);
								}

								// A non-planar 2D macro gets plocha_3d set to 1.
								if (val.Value.geometry_type == VelkaData.Mesh.Mto.Macro2d.GeometryType.non_planar)
								{
									AddorSetData(VelkaData.Enums.Callback.ELEM_2D, val.Value.macro, 1, TypeAndDeactivation.parametr.plocha_3d, filePXDS.type_and_deactivation);
								}

								if (element_2d_stiffness != null)
								{
									// The comparison runs only for NCSS below 1. If either
									// dependency lookup fails, the macro is skipped without any
									// stiff_change.
									if (element_2d_stiffness[stiff_id].NCSS < 1)
									{
										if (filePXDS_dependency_all.element_2D.stiffness_type_id.TryGetValue(val.Value.firstElem, out var stiff_type_id) == true && element_2d_stiffness_all.TryGetValue(stiff_type_id, out var element_2d_stiffness_all_result))
										{
											var stiff_change = FilPXDS.Elements_2D.Stiffness.Compare(element_2d_stiffness_all_result, element_2d_stiffness[stiff_id]);
											if (stiff_change != FilPXDS.e_stiff_change.none)
											{
												AddorSetData(VelkaData.Enums.Callback.ELEM_2D, val.Value.macro, stiff_change.GetHashCode(), TypeAndDeactivation.parametr.stiff_change, filePXDS.type_and_deactivation);
											}
										}
									}
								}

								//---membrána
								if (surface is VelkaData.Surface_standard surface_standard)
								{
									// Membrane act in compression gives 1; membrane or any other
									// nonlinearity gives 0. With no nonlinearity, the value is 1
									// only if some surface has a compression membrane and this
									// macro already has a record. That record can come from the
									// calls made earlier in this same iteration, so reordering
									// them changes the result. Otherwise nothing is written.
									int value;
									if (surface_standard.nonlinearity == VelkaData.Surface_standard.e_nonlinearity.membrane_act_in_compresion)
										value = 1;
									else if (surface_standard.nonlinearity == VelkaData.Surface_standard.e_nonlinearity.membrane)
										value = 0;
									else if (surface_standard.nonlinearity != VelkaData.Surface_standard.e_nonlinearity.none)
										value = 0;
									else if (any_membrane && ExistRecord(VelkaData.Enums.Callback.ELEM_2D, val.Value.macro, filePXDS.type_and_deactivation))
										value = 1;
									else
										continue;
									AddorSetData(VelkaData.Enums.Callback.ELEM_2D, val.Value.macro, value, TypeAndDeactivation.parametr.typ_membrany, filePXDS.type_and_deactivation);
								}
							}
						}
					}
				}

				if (vd.mesh.mto.macro3d.Count > 0)
				{
					foreach (var val in vd.mesh.mto.macro3d)
					{
						// A missing stiffness type id, or an id of 0, marks the 3D macro absent.
						if (filePXDS.element_3D.stiffness_type_id.ContainsKey(val.Value.firstElem) == false || filePXDS.element_3D.stiffness_type_id[val.Value.firstElem] == 0)
						{
							AddorSetData(VelkaData.Enums.Callback.ELEM_3D, val.Value.macro, 1, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
						}
					}
				}


				// For soil or Pasternak settings, every solid in the solid groups, and every
				// surface of each solid, is marked absent and gets 16 in plocha_3d. That write
				// passes the extra true argument.
				if (geo_set is VelkaData.GeotechnicalSoilinSettings || geo_set is VelkaData.GeotechnicalPasternakSettings)
				{
					if (geo_model.solidGroups?.Count > 0)
					{
						foreach (var soli_group in geo_model.solidGroups)
						{
							foreach (var soli in soli_group.solids)
							{
								// The solid found here is dereferenced when its surfaces are
								// iterated.
								var solid = vd.solids.GetSolidById(soli);
								AddorSetData(VelkaData.Enums.Callback.ELEM_3D, soli, 1, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
								AddorSetData(VelkaData.Enums.Callback.ELEM_3D, soli, 16, TypeAndDeactivation.parametr.plocha_3d, filePXDS.type_and_deactivation, true);

								foreach (var surf in solid.surface)
								{
									AddorSetData(VelkaData.Enums.Callback.ELEM_2D, surf.id, 1, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
									AddorSetData(VelkaData.Enums.Callback.ELEM_2D, surf.id, 16, TypeAndDeactivation.parametr.plocha_3d, filePXDS.type_and_deactivation, true);
								}
							}
						}
					}
				}
				else if (geo_set is VelkaData.GeotechnicalAssignStiffnessSettings glbv_as)
				{
					// Reads the PXDS file of the analysis that the assign-stiffness setting refers
					// to. Rows with plocha_3d above 15, such as the 16 written by the branch above
					// in that analysis, are copied into the current table as 16 plus absence 1.
					FilPXDS.TryRead(Path.Combine(ti.WorkingFolder, ti.name + ".PXDS" + glbv_as.analysis.ToString(ti.nDigitsFormat)), out var filePXDS_for_glbv_as);
					// ToList enumerates a snapshot of the other file's table.
					foreach (var item in filePXDS_for_glbv_as.type_and_deactivation.ToList())
					{
						if (item.Value.data_value[TypeAndDeactivation.parametr.plocha_3d.GetHashCode()] > 15)
						{
							AddorSetData(item.Key.data_type, item.Key.macro_id, 16, TypeAndDeactivation.parametr.plocha_3d, filePXDS.type_and_deactivation, true);
							AddorSetData(item.Key.data_type, item.Key.macro_id, 1, TypeAndDeactivation.parametr.absence, filePXDS.type_and_deactivation);
						}
					}
				}
			}

			public static void TryRead(int[] header_array, byte[] array, Dictionary<(int data_type, int macro_id), TypeAndDeactivation> type_and_deactivation)
			{
				int start = header_array[Header.e_ix.PX_MAK_TAB.GetHashCode()];
				int count = header_array[Header.e_ix.PX_MAK_POC.GetHashCode()];
				// Each record is a 4-byte macro id followed by 32 data bytes, 36 bytes in all. For
				// example, count 2 and start 100 give records at offsets 100 and 136.
				int dig_int = 32;
				int int_size = 4;
				for (int i = 0; i < count; i++)
				{
					TypeAndDeactivation type_and_deactivation_item = new TypeAndDeactivation();
					type_and_deactivation_item.macro_id = BitConverter.ToInt32(array, start);
					start = start + int_size;

					for (int j = 0; j < dig_int; j++)
					{
						type_and_deactivation_item.data_value[j] = System.Convert.ToByte(array[start]);
						start++;
					}
					// Byte 0 of the row becomes the data type in the key. A duplicate (type, id)
					// pair makes Add throw.
					type_and_deactivation.Add((type_and_deactivation_item.data_value[0]/*data_type*/, type_and_deactivation_item.macro_id), type_and_deactivation_item);
				}
			}

			public static void TryWrite(BinaryWriter br, ref int[] header_array, Dictionary<(int data_type, int macro_id), TypeAndDeactivation> type_and_deactivation)
			{
				// The position is taken before writing, so the header points at the first record.
				var start_write = br.BaseStream.Position;
				int count_write = type_and_deactivation.Count;
				if (count_write > 0)
				{
					// Rows are sorted by data type, then macro id, so the output order does not
					// depend on insertion order.
					foreach (var item in type_and_deactivation.OrderBy(x => x.Key.data_type).ThenBy(x => x.Key.macro_id))
					{
						br.Write(item.Value.macro_id);//int
						for (int j = 0; j < item.Value.data_value.Length; j++)
						{
							// Convert.ToSByte throws OverflowException for values above 127. Since
							// TryRead reads each byte back unsigned, values round-trip unchanged
							// only in the range 0 to 127.
							br.Write(System.Convert.ToSByte(item.Value.data_value[j]));// signed byte
						}
					}
					// The header slots are updated only when there is at least one row; an empty
					// table leaves them as they were. Convert.ToInt32 throws if the offset exceeds
					// int.MaxValue.
					header_array[Header.e_ix.PX_MAK_TAB.GetHashCode()] = Convert.ToInt32(start_write);
					header_array[Header.e_ix.PX_MAK_POC.GetHashCode()] = count_write;
				}
			}
		}

		/// <summary>
		/// Groups one contact container for each dimension, 0D to 3D. Each is created on
		/// construction and cannot be replaced from outside.
		/// </summary>
		public class BlockData
		{
			public FilePKON.Contact0D contact_0d { get; private set; } = new FilePKON.Contact0D();
			public FilePKON.Contact1D contact_1d { get; private set; } = new FilePKON.Contact1D();
			public FilePKON.Contact2D contact_2d { get; private set; } = new FilePKON.Contact2D();
			public FilePKON.Contact3D contact_3d { get; private set; } = new FilePKON.Contact3D();
		}

		/// <summary>
		/// Gathers the target node of a mass-to-node reduction together with the nodes and finite
		/// elements it draws from. The HashSets keep each id once.
		/// </summary>
		public class ReductionMasstoNode
		{
			public int node_id_result { get; private set; }
			public HashSet<int> nodes { get; private set; } = new HashSet<int>();
			public HashSet<int> elements_members { get; private set; } = new HashSet<int>();
			public HashSet<int> elements_surfaces { get; private set; } = new HashSet<int>();
			public HashSet<int> elements_solids { get; private set; } = new HashSet<int>();
			public HashSet<int> nodes_new { get; private set; } = new HashSet<int>();

			/// <summary>
			/// nodes holds the listed nodes plus the nodes on the listed lines. nodes_new
			/// additionally holds every node of the member, surface and solid elements, and those
			/// elements' ids go into the element sets.
			/// </summary>
			public ReductionMasstoNode(VelkaData.ReductionMassToNode.Data_base reduction, VelkaData.Mesh mesh)
			{
				this.node_id_result = reduction.node_id_result;
				this.nodes_new = reduction.nodes.ToHashSet();
				this.nodes = reduction.nodes.ToHashSet();
				for (int i = 0; i < reduction.lines.Count; i++)
				{
					var nodes_on_line = mesh.lin.GetNodesOnLine(reduction.lines[i]);
					for (int ii = 0; ii < nodes_on_line.Count; ii++)
					{
						// A node id of 0 is skipped here only; the other sources add their nodes
						// unfiltered.
						if (nodes_on_line[ii] != 0)
						{
							nodes.Add(nodes_on_line[ii]);
							nodes_new.Add(nodes_on_line[ii]);
						}
					}
				}
				for (int i = 0; i < reduction.members.Count; i++)
				{
					var nodes_on_members = mesh.mto.GetMacro1d(reduction.members[i]);
					// The element range is inclusive of lastElem, as is the solid range below.
					for (int macro_1d = nodes_on_members.firstElem; macro_1d < nodes_on_members.lastElem + 1; macro_1d++)
					{
						elements_members.Add(macro_1d);
						nodes_new.AddListtoHashSetInt(mesh.elem1d.GetNodes(macro_1d));
					}
				}
				for (int i = 0; i < reduction.surfaces.Count; i++)
				{
					// Surface elements and nodes come as whole macro collections rather than an
					// element range.
					elements_surfaces.UnionWith(mesh.mto.GetMacro2d(reduction.surfaces[i]).GetElements());
					nodes_new.UnionWith(mesh.GetMacro2dNodes(reduction.surfaces[i]));
				}
				for (int i = 0; i < reduction.solids.Count; i++)
				{
					var nodes_on_solids = mesh.mto.GetMacro3d(reduction.solids[i]);
					for (int macro_3d = nodes_on_solids.firstElem; macro_3d < nodes_on_solids.lastElem + 1; macro_3d++)
					{
						elements_solids.Add(macro_3d);
						nodes_new.AddListtoHashSetInt(mesh.elem3d.GetNodes(macro_3d));
					}
				}
			}
		}
	}
}
