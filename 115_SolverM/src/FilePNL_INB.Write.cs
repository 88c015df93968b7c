/*
 * Builds the PNL_INB data from the model and serializes it into a memory stream. The stream holds,
 * in order: header, calculation parameters, materials, initial strains, cross sections, macro
 * table summary and relaxations. FillData links each surface section to a binary material id
 * through list_material_viscosity_id and to a 1-based strain position through strain_ix. TryWrite
 * then writes each block, reserving zeroed space for every (id, offset) table and for the header,
 * and seeking back to fill that space once the positions are known. Per-type helpers write each
 * material record. An unsupported material or creep type throws, so nothing reaches the file
 * collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;

namespace SolverM
{
	/// <summary>
	/// Filling and writing PNL_INB file: materials, cross sections, initial strains, tables and
	/// relaxations, in the layout TryRead reads.
	/// </summary>
	public partial class FilePNL_INB
	{
		/// <summary>Width of the material type names in the file; the longest name is 62 characters.</summary>
		const int length_of_character_material = 64;

		/// <summary>
		/// Fills the PNL_INB data from the model. Materials, creep parameters and relaxations are
		/// taken from the model's materials; the surface sections only when their material is
		/// among the binary ids the elements already use.
		/// </summary>
		public static bool FillData(VelkaData.Mesh mesh, VelkaData.Surfaces surfaces, VelkaData.Solids solids, VelkaData.Materials materials, VelkaData.AnalysisTask task,
			Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechSolidInfo, Dictionary<(int, int?), int> list_material_viscosity_id, FilPXDS PXDSn,
			VelkaData.Sections sections, ElementsSpecialChar specChar, List<VelkaData.Function> function, bool visco_analysis, bool vacatko, out FilePNL_INB fileInb)
		{
			// The new instance supplies the defaults read below, including the integration points,
			// the quadrature type and the table summary used by TryWrite.
			fileInb = new FilePNL_INB();
			fileInb.calculation_parameters.vacatko = vacatko;
			fileInb.other_data.geotechSolidInfo = geotechSolidInfo;

			// Every model material is added here, used or not. TryWrite later writes only those
			// found in list_material_viscosity_id.
			foreach (VelkaData.Material mat in materials.material)
			{
				fileInb.materials.AddMaterial(mat);
			}
			if (materials.materialViscoParameters != null)
			{
				foreach (VelkaData.Material_visco_parameter vis in materials.materialViscoParameters.material_visco_parameter)
				{
					// A repeated id keeps the index of its first occurrence, while the duplicate
					// is still appended to the list. The index is the list count before the Add,
					// so it is 0-based.
					if (!fileInb.materials.materialviscoparameterIds.ContainsKey(vis.id))
					{
						fileInb.materials.materialviscoparameterIds.Add(vis.id, fileInb.materials.material_visco_parameter.Count);
					}
					fileInb.materials.material_visco_parameter.Add(vis);
				}
			}

			// initial strains of surfaces (shrinkage)
			Dictionary<int, int> strain_ix = new Dictionary<int, int>();
			if (materials.materialShrinkageParameters != null)
			{
				// OfType keeps only the surface initial strains, so other shrinkage kinds get no
				// position.
				foreach (var m in materials.materialShrinkageParameters.shrinkage.OfType<VelkaData.Material_initial_strain_surface>())
				{
					// The position is 1-based while the record's own id is 0-based. The first
					// strain gets position 1 and id 0, the second gets position 2 and id 1.
					strain_ix[m.id] = fileInb.strains.strain_surface.Count + 1;
					fileInb.strains.strain_surface.Add(new InitialStrains.InitialStrainsSurface(fileInb.strains.strain_surface.Count, m, function));
				}
			}

			// cross sections of surfaces
			int default_points = fileInb.calculation_parameters.number_of_integration_points_in_layers;
			// Sections that set neither integration points nor a quadrature type take these
			// defaults.
			int default_quadrature = fileInb.calculation_parameters.quadrature_type;
			foreach (VelkaData.SurfaceSection ss in sections.surface_sections)
			{
				if (ss is VelkaData.SurfaceSection_uniform su)
				{
					// A uniform section whose material and viscosity pair is not in use is left
					// out of the file entirely.
					if (TryGetBinaryMaterial(su.physical_properties, visco_analysis, list_material_viscosity_id, out int mat_ref))
					{
						fileInb.sections.AddSection(su.id, new Sections.SectionOneLayer(su.id, mat_ref, StrainReference(su.physical_properties, strain_ix),
							su.number_of_integration_points ?? default_points, su.quadrature_type.HasValue ? (int)su.quadrature_type.Value : default_quadrature));
					}
				}
				else if (ss is VelkaData.SurfaceSection_laminated sl)
				{
					List<Sections.Laminate> layers = new List<Sections.Laminate>();
					foreach (VelkaData.SurfaceSection_laminated_layer l in sl.layers)
					{
						// If any one layer's material is not in use, the whole laminated section
						// is dropped, not only that layer.
						if (!TryGetBinaryMaterial(l.physical_properties, visco_analysis, list_material_viscosity_id, out int mat_ref))
						{
							layers = null;
							break;
						}
						layers.Add(new Sections.Laminate(l.id, mat_ref, StrainReference(l.physical_properties, strain_ix), l.z_location, l.thickness, l.reinforcement_diameter, l.direction_angle,
							l.integration_points ?? default_points, 0, l.quadrature_type.HasValue ? (int)l.quadrature_type.Value : default_quadrature));
					}
					// A laminate with no layers is not written either.
					if (layers != null && layers.Count > 0)
					{
						fileInb.sections.AddSection(sl.id, new Sections.SectionLaminate(sl.id, layers, sl.automatic_shear_stiffness, sl.shear_coupling_deactivation));
					}
				}
			}

			// relaxations
			if (materials.materialRelaxations != null)
			{
				foreach (VelkaData.Material_relaxation r in materials.materialRelaxations.material_relaxation)
				{
					Relaxations.Relaxation relaxation = new Relaxations.Relaxation();
					relaxation.relaxation_id = r.id;
					relaxation.type_library = r.type_library;
					// The record holds two integers (method, then standard) and four reals
					// (ro1000, kp, fp, fpk) in this order.
					relaxation.integer_values.Add((int)r.method);
					relaxation.integer_values.Add(r.type_standard);
					relaxation.real_values.AddRange(new[] { r.ro1000, r.kp, r.fp, r.fpk });
					// Missing diagrams become empty lists, so the writer always finds a list and
					// writes a count of 0.
					relaxation.relaxation_loss_diagram = r.relaxation_loss_diagram?.Select(x => (x.time, x.gravity)).ToList() ?? new List<(double, double)>();
					relaxation.relative_decrease_of_stress_diagram = r.relative_decrease_of_stress_diagram?.Select(x => (x.time, x.relative_decrease_of_stress)).ToList() ?? new List<(double, double)>();
					fileInb.relaxations.relaxation.Add(relaxation);
				}
			}
			// FillData returns true on every path; a failure can only surface as an exception.
			return true;
		}

		/// <summary>The binary id of the section's material, when the elements use it.</summary>
		static bool TryGetBinaryMaterial(VelkaData.Sections.PhysicalProperties p, bool visco_analysis, Dictionary<(int, int?), int> list_material_viscosity_id, out int mat_ref)
		{
			mat_ref = 0;
			// The key is the material id together with the viscosity id in a visco analysis, or
			// with 0 otherwise. A null p gives false with mat_ref 0.
			return p != null && list_material_viscosity_id.TryGetValue((p.GetMaterialId(), visco_analysis ? p.GetViscosityId() : 0), out mat_ref);
		}

		/// <summary>1-based position of the section's initial strain in the file, 0 when it has none.</summary>
		static int? StrainReference(VelkaData.Sections.PhysicalProperties p, Dictionary<int, int> strain_ix)
		{
			int? id = p?.GetShrinkageIdAlways();
			// This returns null, not 0, when the section has no shrinkage or its shrinkage is not
			// a surface initial strain found in strain_ix.
			return id.HasValue && strain_ix.TryGetValue(id.Value, out int ix) ? ix : null;
		}

		/// <summary>
		/// Writes the PNL_INB file: header, calculation parameters, materials with their creep
		/// blocks, initial strains, cross sections, table summary and relaxations. The header and
		/// the offset tables are written last, over the space reserved for them.
		/// </summary>
		public static bool TryWrite(FilePNL_INB fileInb, Dictionary<(int, int?), int> list_material_viscosity_id, Dictionary<(int, int?), int> list_material_viscosity_id_previous,
			string folder, string file, string suffix, FilesMy input, int set)
		{
			if (fileInb == null)
			{
				// Given null, the method writes nothing and reports failure.
				return false;
			}
			string file_path = Path.Combine(folder, file);
			CommonFunctions.TryFileBackupInDebugString(file_path, set, suffix);
			HeaderINB h = fileInb.header_inb;
			using (MemoryStream memory = new MemoryStream())
			using (BinaryWriter sw = new BinaryWriter(memory))
			{
				// The header is skipped here and written at the end, once every block offset is
				// known. Its bytes stay zero until then.
				sw.Seek(h.size_header, SeekOrigin.Begin);

				// calculation parameters
				CalculationParameters cp = fileInb.calculation_parameters;
				// Each block's start is stored as a stream position and later written into the
				// header.
				h.offset_header_calculation_parameters = memory.Position;
				sw.Write(cp.calc_number_int4);
				sw.Write(cp.calc_number_int8);
				sw.Write(cp.calc_number_double8);
				sw.Write(cp.number_of_integration_points_in_layers);
				sw.Write(cp.quadrature_type);
				sw.Write(cp.reset_small_strain_state_variebles);
				// Boolean flags are written as 4-byte ints, 1 or 0.
				sw.Write(cp.results_at_all_integration_points_of_the_layers ? 1 : 0);
				sw.Write(cp.vacatko ? 1 : 0);

				// materials: header, table of (id, offset), then creep block and record of each
				List<(int id, VelkaData.Material mat, VelkaData.Material_visco_parameter vis)> mats = new List<(int, VelkaData.Material, VelkaData.Material_visco_parameter)>();
				// Ordering by binary id makes the material records follow their ids. A pair whose
				// material id is missing from fileInb.materials is skipped without notice.
				foreach (var item in list_material_viscosity_id.OrderBy(x => x.Value))
				{
					if (fileInb.materials.TryGetMaterialById(item.Key.Item1, out VelkaData.Material mat))
					{
						VelkaData.Material_visco_parameter vis = null;
						// A null or zero viscosity id means no creep block, because a null int? is
						// not greater than 0.
						if (item.Key.Item2 > 0)
						{
							fileInb.materials.TryGetMaterialViscoParameterById(item.Key.Item2.Value, out vis);
						}
						mats.Add((item.Value, mat, vis));
					}
				}
				h.offset_header_materials = memory.Position;
				sw.Write(h.header_materials_version);
				sw.Write(length_of_character_material);
				sw.Write(mats.Count);
				long table_materials = memory.Position;
				// The table reserves 12 bytes per material, 4 for the int id and 8 for the long
				// offset. The pairs filled in later must number at most mats.Count, or they would
				// overwrite the records that follow.
				sw.Write(new byte[12 * mats.Count]);

				MaterialRecordWriter writer = new MaterialRecordWriter { sw = sw, material_id_offset = new List<(int, long)>(), length_of_character_material = length_of_character_material, length_of_character_section = fileInb.sections.lenght_of_character };
				MaterialRecordFile file_data = new MaterialRecordFile { stream = memory };
				foreach (var m in mats)
				{
					long offset_visco = 0;
					if (m.vis != null)
					{
						// The creep block goes just before its material record, and its position
						// is passed into the record. An offset of 0 means the material has none.
						offset_visco = memory.Position;
						WriteVisco(m.vis, ref writer);
					}
					// The subtype (local approach) carries the standard of a weld only.
					int subtype = m.mat is VelkaData.Material_orthotropic_plastic_weld_surface weld ? (int)weld.standard : 0;
					UlozMaterial(m.id, MaterialTypeName(m.mat), 1, offset_visco, subtype, ref file_data, ref writer);
					WriteMaterialBody(m.mat, ref writer);
				}
				// The end position is remembered so the writer can seek back to fill the table and
				// then resume appending after the records.
				long end = memory.Position;
				memory.Position = table_materials;
				foreach (var (id, offset) in writer.material_id_offset)
				{
					sw.Write(id);
					sw.Write(offset);
				}
				memory.Position = end;

				// initial strains
				if (fileInb.strains.strain_surface.Count > 0)
				{
					h.offset_header_initial_strains = memory.Position;
					// The surface data starts right after the version and the two offsets, counted
					// as 4 + 16 bytes, so it points at the count. This holds only while the
					// version is 4 bytes and the offsets are longs.
					fileInb.strains.offset_initial_strains_surface = memory.Position + 4 + 16;
					// No solid strains are written, so their offset is 0.
					fileInb.strains.offset_initial_strains_solid = 0;
					sw.Write(fileInb.strains.header_initial_strains_version);
					sw.Write(fileInb.strains.offset_initial_strains_surface);
					sw.Write(fileInb.strains.offset_initial_strains_solid);
					sw.Write(fileInb.strains.strain_surface.Count);
					foreach (InitialStrains.InitialStrainsSurface s in fileInb.strains.strain_surface)
					{
						sw.Write(s.id);
						// Each strain writes six doubles, with only the fifth and sixth set from
						// EPS_X and EPS_Y. The time entries below repeat the same six after their
						// time.
						sw.Write(0d);
						sw.Write(0d);
						sw.Write(0d);
						sw.Write(s.strain_surface_independet.EPS_X);
						sw.Write(s.strain_surface_independet.EPS_Y);
						sw.Write(0d);
						sw.Write(s.strain_surface.Count);
						foreach (InitialStrains.InitialStrainSurface n in s.strain_surface)
						{
							sw.Write(n.TIME);
							sw.Write(0d);
							sw.Write(0d);
							sw.Write(0d);
							sw.Write(n.EPS_X);
							sw.Write(n.EPS_Y);
							sw.Write(0d);
						}
					}
				}

				// cross sections (the reader always reads this block)
				h.offset_header_cross_sections = memory.Position;
				sw.Write(fileInb.sections.header_cross_section_version);
				sw.Write(fileInb.sections.lenght_of_character);
				sw.Write(fileInb.sections.section.Count);
				long table_sections = memory.Position;
				sw.Write(new byte[12 * fileInb.sections.section.Count]);
				List<(int, long)> section_offset = new List<(int, long)>();
				foreach (var item in fileInb.sections.section)
				{
					// The position is taken before WriteSection, so the table points at the
					// section id that starts each record.
					section_offset.Add((item.Key, memory.Position));
					WriteSection(item.Value, ref writer);
				}
				end = memory.Position;
				memory.Position = table_sections;
				foreach (var (id, offset) in section_offset)
				{
					sw.Write(id);
					sw.Write(offset);
				}
				memory.Position = end;

				// table summary
				if (fileInb.other_data.summay_table.Count > 0)
				{
					// The summary is written only when it has entries. Otherwise its header offset
					// keeps whatever value h already held.
					h.offset_header_macro_table_summary = memory.Position;
					sw.Write(fileInb.other_data.summay_table.Count);
					foreach (OtherData.PNL_INB_table_summary t in fileInb.other_data.summay_table.Values)
					{
						sw.Write(t.macro_id);
						sw.Write(t.macro_element_id_from);
						sw.Write(t.macro_element_id_to);
						sw.Write(t.macro_dimension);
						sw.Write(t.macro_type);
					}
				}

				// relaxations
				if (fileInb.relaxations.relaxation.Count > 0)
				{
					h.offset_header_relaxations = memory.Position;
					sw.Write(fileInb.relaxations.header_relaxations_version);
					sw.Write(fileInb.relaxations.relaxation.Count);
					// The relaxations use the same scheme: 12 zero bytes per entry, filled with
					// (relaxation_id, offset) after the records.
					long table_relax = memory.Position;
					sw.Write(new byte[12 * fileInb.relaxations.relaxation.Count]);
					List<(int, long)> relax_offset = new List<(int, long)>();
					foreach (Relaxations.Relaxation r in fileInb.relaxations.relaxation)
					{
						relax_offset.Add((r.relaxation_id, memory.Position));
						// A relaxation record is version, id and library type, then the counted
						// ints, the counted doubles, and the two diagrams in this order.
						sw.Write(r.relaxation_version);
						sw.Write(r.relaxation_id);
						sw.Write(r.type_library);
						sw.Write(r.integer_values.Count);
						r.integer_values.ForEach(sw.Write);
						sw.Write(r.real_values.Count);
						r.real_values.ForEach(sw.Write);
						WriteRelaxationDiagram(sw, r.relaxation_loss_diagram);
						WriteRelaxationDiagram(sw, r.relative_decrease_of_stress_diagram);
					}
					end = memory.Position;
					memory.Position = table_relax;
					foreach (var (id, offset) in relax_offset)
					{
						sw.Write(id);
						sw.Write(offset);
					}
					memory.Position = end;
				}

				// header
				memory.Position = 0;
				sw.Write(h.file_type);
				sw.Write(h.file_version);
				sw.Write(h.offset_header_data_block);
				sw.Write(h.offset_header_calculation_parameters);
				sw.Write(h.offset_header_materials);
				sw.Write(h.offset_header_initial_strains);
				sw.Write(h.offset_header_cross_sections);
				sw.Write(h.offset_header_macro_table_summary);
				sw.Write(h.offset_header_macro_data_block);
				sw.Write(h.offset_header_finite_element_data_block);
				sw.Write(h.offset_header_convert_table_id_block);
				sw.Write(h.offset_header_relaxations);
				// Flushing before ToArray makes sure every byte written through sw is in the
				// stream.
				sw.Flush();

				// With a collection given, the bytes are only added to it and written to disk by
				// its owner. Without one, a temporary collection writes them at once.
				if (input != null)
				{
					input.AddFile(new FilesMy.File(file_path, memory.ToArray()));
				}
				else
				{
					FilesMy tmp = new FilesMy(string.Empty);
					tmp.AddFile(new FilesMy.File(file_path, memory.ToArray()));
					tmp.WriteAllFiles(true);
				}
			}
			// Reaching this line means every block was written. Unsupported types throw before the
			// file is added.
			return true;
		}

		/// <summary>The count, then the pairs of doubles, as ReadRelaxationDiagram reads them.</summary>
		static void WriteRelaxationDiagram(BinaryWriter sw, List<(double stress, double loss_of_stress)> diagram)
		{
			// A null diagram is written as count 0.
			diagram ??= new List<(double, double)>();
			sw.Write(diagram.Count);
			foreach (var (stress, loss) in diagram)
			{
				sw.Write(stress);
				sw.Write(loss);
			}
		}

		/// <summary>Id, type name, local approach 0, then the one-layer or the laminated record.</summary>
		static void WriteSection(Sections.SectionBase sec, ref MaterialRecordWriter writer)
		{
			BinaryWriter sw = writer.sw;
			// Every section starts with its id. A section that is neither one-layer nor laminated
			// writes only this id.
			sw.Write(sec.section_id);
			if (sec is Sections.SectionOneLayer o)
			{
				UlozTypeTypevrstvy("ONE_LAYER_CS", ref writer);
				// The 0 fills the local approach slot. In the one-layer record, a second 0 sits
				// between the material reference and the strain reference.
				sw.Write(0);
				sw.Write(o.material_reference);
				sw.Write(0);
				sw.Write(o.initial_strain_surface_reference);
				sw.Write(o.quadrature_type);
				sw.Write(o.number_of_integration_points);
			}
			else if (sec is Sections.SectionLaminate l)
			{
				UlozTypeTypevrstvy("LAMINATED_CS", ref writer);
				sw.Write(0);
				// The two laminate flags are 4-byte ints, followed by the layer count and one
				// fixed-order record per layer.
				sw.Write(l.automatic_shear_minimum_enabled ? 1 : 0);
				sw.Write(l.shear_coupling_deactivation ? 1 : 0);
				sw.Write(l.layer.Count);
				foreach (Sections.Laminate la in l.layer)
				{
					sw.Write(la.layer_id);
					sw.Write(la.material_reference);
					// Each layer also writes a 0 between its material reference and its strain
					// reference.
					sw.Write(0);
					sw.Write(la.initial_strain_surface_reference);
					sw.Write(la.z_location);
					sw.Write(la.thickness);
					sw.Write(la.reinforcement_diameter);
					sw.Write(la.direction);
					sw.Write(la.quadrature_type);
					sw.Write(la.number_of_integration_points);
					sw.Write(la.disable);
				}
			}
		}

		/// <summary>The creep block a material record points at: type name, then its parameters.</summary>
		static void WriteVisco(VelkaData.Material_visco_parameter vis, ref MaterialRecordWriter writer)
		{
			// The creep block starts with its type name, then the parameters of its kind.
			SaveMaterialType(vis.name.ToString(), ref writer);
			switch (vis)
			{
				case VelkaData.Material_visco_isotropic_elastic_standard_linear_solid s:
					// The standard linear solid writes 1 in the slot where the chain kinds write
					// their element count.
					writer.sw.Write(1);
					writer.sw.Write(s.eta);
					writer.sw.Write(s.e_modulus_one);
					writer.sw.Write(s.e_modulus_viscosity);
					break;
				case VelkaData.Material_visco_isotropic_elastic_generalized_kelvin_chain k:
					WriteChain(k.fittingFunction, ref writer);
					writer.sw.Write(k.e_modulus_one);
					// Only the Kelvin chain adds the aging flag after the modulus; the Maxwell
					// chain ends with the modulus.
					writer.sw.Write(k.aging ? 1 : 0);
					break;
				case VelkaData.Material_visco_isotropic_elastic_generalized_maxwell_chain m:
					WriteChain(m.fittingFunction, ref writer);
					writer.sw.Write(m.e_modulus_one);
					break;
				default:
					// Any other creep kind throws, which aborts the whole TryWrite before the file
					// is added.
					throw new NotSupportedException("Writing of the creep model " + vis.name + " to PNL_INB file is not supported.");
			}
		}

		/// <summary>The body of a material record, in the order the reader's case of its type name reads it.</summary>
		static void WriteMaterialBody(VelkaData.Material mat, ref MaterialRecordWriter writer)
		{
			BinaryWriter sw = writer.sw;
			// Each case must write its fields in exactly the order and with exactly the types the
			// reader expects: doubles as 8 bytes, flags as 4-byte ints. Adding a field in one
			// place without the other shifts every value after it.
			switch (mat)
			{
				case VelkaData.Material_isotropic_linear_elastic m:
					sw.Write(m.alfa);
					sw.Write(m.temperature);
					sw.Write(m.E);
					sw.Write(m.G);
					sw.Write(m.mi);
					sw.Write(m.specific_weight);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_mises m:
					WriteNonlinearElastic(m, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_tresca m:
					WriteNonlinearElastic(m, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_drucker_prager m:
					WriteNonlinearElastic(m, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_mohr_coulomb m:
					WriteNonlinearElastic(m, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_plastic m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(m.behavior == VelkaData.Material.e_nonlinear_behavior.Plastic ? 1 : 0);
					sw.Write(m.damage ? 1 : 0);
					// Unlike the other plastic materials, this one writes a damage flag but no
					// membrane flag. A missing tension stiffening is written as a default
					// instance.
					UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
					UlozDiagram(m.diagram?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
					UlozTensStif(m.tension_stiffening ?? new VelkaData.TensionStiffening(), ref writer);
					break;
				case VelkaData.Material_isotropic_plastic_mises m:
					WritePlastic(m, m.membrane, m.behavior, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_plastic_tresca m:
					WritePlastic(m, m.membrane, m.behavior, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_plastic_drucker_prager m:
					WritePlastic(m, m.membrane, m.behavior, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_plastic_mohr_coulomb m:
					WritePlastic(m, m.membrane, m.behavior, m.diagram, ref writer);
					break;
				case VelkaData.Material_isotropic_reinforcement m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(m.behavior == VelkaData.Material.e_nonlinear_behavior.Plastic ? 1 : 0);
					UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
					UlozDiagram(m.diagram?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
					break;
				case VelkaData.Material_isotropic_damage_mazars m:
					WriteDamage(m, m.ref_elem_size, m.diagram, m.tension_stiffening, ref writer);
					break;
				case VelkaData.Material_isotropic_damage_faria m:
					WriteDamage(m, m.ref_elem_size, m.diagram, m.tension_stiffening, ref writer);
					break;
				case VelkaData.Material_isotropic_anisotropic_damage_concrete m:
					WriteDamage(m, m.ref_elem_size, m.diagram, m.tension_stiffening, ref writer);
					break;
				case VelkaData.Material_isotropic_visco_elastic_standard_linear_solid m:
					WriteIsotropic(m, ref writer);
					sw.Write(m.eta);
					sw.Write(m.e_modulus_one);
					sw.Write(m.e_modulus_viscosity);
					break;
				case VelkaData.Material_isotropic_visco_elastic_generalized_maxwell_chain m:
					WriteIsotropic(m, ref writer);
					WriteChain(m.fittingFunction, ref writer);
					sw.Write(m.e_modulus_one);
					break;
				case VelkaData.Material_isotropic_visco_elastic_generalized_kelvin_chain m:
					WriteIsotropic(m, ref writer);
					WriteChain(m.fittingFunction, ref writer);
					sw.Write(m.e_modulus_one);
					sw.Write(m.aging ? 1 : 0);
					break;
				case VelkaData.Material_orthotropic_linear_elastic_stiffness_matrix_layer m:
					UlozLaminMaterial(0, m.Gyz, m.Gxz, m.specific_weight, m.thermal_coef_x, m.thermal_coef_y, m.matrix, ref writer);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_masonry_surface m:
					WriteIsotropic(m, ref writer);
					sw.Write(m.hardening);
					sw.Write(m.ultimate_tensile_strength_x);
					sw.Write(m.ultimate_tensile_strength_y);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_without_wall_tension_surface m:
					WriteIsotropic(m, ref writer);
					break;
				case VelkaData.Material_isotropic_nonlinear_elastic_geotechnics_soil m:
					WriteIsotropic(m, ref writer);
					sw.Write(m.cohesion);
					sw.Write(m.friction_angle);
					sw.Write(m.e_oedometric_reference);
					sw.Write(m.pressure_reference);
					sw.Write(m.m_power);
					sw.Write(m.structural_strength_coefficient);
					// A presence flag tells the reader whether the two values after it follow. A
					// missing shear strain threshold is written as 0.
					sw.Write(m.shear_modus_initial_reference.HasValue ? 1 : 0);
					if (m.shear_modus_initial_reference.HasValue)
					{
						sw.Write(m.shear_modus_initial_reference.Value);
						sw.Write(m.shear_strainthreshold ?? 0);
					}
					break;
				case VelkaData.Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan m:
					WriteGeotechnics(m, m.behavior, ref writer);
					sw.Write(m.cohesion);
					sw.Write(m.friction_angle);
					sw.Write(m.dilatancy_angle);
					break;
				case VelkaData.Material_isotropic_plastic_geotechnics_hoek_brown m:
					WriteGeotechnics(m, m.behavior, ref writer);
					sw.Write(m.ultimate_compressive_strength_intact_rock);
					sw.Write(m.strength_m_b_parameter);
					sw.Write(m.strength_s_parameter);
					sw.Write(m.strength_a_parameter);
					sw.Write(m.dilatancy_m_b_g_parameter);
					sw.Write(m.dilatancy_s_g_parameter);
					sw.Write(m.dilatancy_a_g_parameter);
					sw.Write((int)m.material_stiffness_matrix);
					break;
				case VelkaData.Material_isotropic_plastic_geotechnics_cam_clay m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(m.behavior == VelkaData.Material.e_nonlinear_behavior.Plastic ? 1 : 0);
					// Cam clay writes the drainage type and the saturated weight between its flags
					// and constants, and no E or G, so it does not use WriteGeotechnics.
					sw.Write((int)m.drainage_type);
					sw.Write(m.temperature);
					sw.Write(m.mi);
					sw.Write(m.specific_weight);
					sw.Write(m.saturated_specific_weight);
					sw.Write(m.alfa);
					UlozLinArray(new[] { m.csl_inclination, m.unit_void_ratio, m.lambda, m.kappa, m.ocr, m.pop, m.reference_pressure }, ref writer);
					break;
				case VelkaData.Material_isotropic_plastic_geotechnics_modified_hardening_soil m:
					WriteGeotechnics(m, m.behavior, ref writer);
					UlozLinArray(new[] { m.cohesion, m.friction_angle, m.dilatancy_angle }, ref writer);
					sw.Write(m.tension_cut_off_enabled ? 1 : 0);
					UlozLinArray(new[] { m.tension_cut_off_strength, m.e_oedometric_reference, m.pressure_reference, m.m_power, m.structural_strength_coefficient }, ref writer);
					sw.Write(m.type_shear_hardening_parameter);
					UlozLinArray(new[] { m.a_mat, m.e_50_reference, m.e_unloading_reference, m.poisson_ratio_unloading }, ref writer);
					sw.Write(m.type_preconsolidation_parameter);
					UlozLinArray(new[] { m.preoverburden_pressure, m.overconsolidation_ratio }, ref writer);
					// The nullable small-strain values are written as 0 when missing.
					sw.Write(m.small_strain_stiffness_enabled);
					sw.Write(m.shear_modulus_initial_reference ?? 0);
					sw.Write(m.shear_strain_threshold ?? 0);
					break;
				case VelkaData.Material_developer m:
					sw.Write(m.identifier);
					sw.Write(m.approach);
					sw.Write(m.action_type);
					// The parameters and the real values are each preceded by their length. After
					// them come two zero ints, then the three node lists; the first has no skipped
					// ints and the other two have two each.
					sw.Write(m.parameters.Length);
					Array.ForEach(m.parameters, sw.Write);
					sw.Write(m.real_values.Length);
					UlozLinArray(m.real_values, ref writer);
					sw.Write(0);
					sw.Write(0);
					WriteNodes(sw, m.matrix_S, 0);
					WriteNodes(sw, m.error_bounds, 2);
					WriteNodes(sw, m.increase_factor, 2);
					break;
				case VelkaData.Material_orthotropic_damage_sandhaas m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					// The linear flag is followed by 31 values in a fixed order: the moduli, the
					// Poisson ratios, the weight, the thermal coefficients, the hardening, the
					// strengths and the fracture energies.
					UlozLinArray(new[] { m.Ex, m.Ey, m.Ez, m.Gyz, m.Gxz, m.Gxy, m.poisson_yz, m.poisson_xz, m.poisson_xy, m.specific_weight,
						m.thermal_coef_x, m.thermal_coef_y, m.thermal_coef_z, m.hardening_x, m.hardening_y, m.hardening_z,
						m.ultimate_compressive_strength_x, m.ultimate_compressive_strength_y, m.ultimate_compressive_strength_z,
						m.ultimate_tensile_strength_x, m.ultimate_tensile_strength_y, m.ultimate_tensile_strength_z,
						m.ultimate_shear_strength_yz, m.ultimate_shear_strength_xz, m.ultimate_shear_strength_xy,
						m.tensile_fracture_energy_x, m.tensile_fracture_energy_y, m.tensile_fracture_energy_z,
						m.shear_fracture_energy_yz, m.shear_fracture_energy_xz, m.shear_fracture_energy_xy }, ref writer);
					break;
				case VelkaData.Material_orthotropic_plastic_tsai_wu_surface m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					// Each orthotropic plastic record writes a zero double after its linear flag.
					// The surface variant then writes 16 values, and the solid variant below
					// writes 25.
					sw.Write(0d);
					UlozLinArray(new[] { m.Ex, m.Ey, m.Gyz, m.Gxz, m.Gxy, m.poisson_xy, m.specific_weight, m.thermal_coef_x, m.thermal_coef_y,
						m.hardening_x, m.hardening_y, m.ultimate_compressive_strength_x, m.ultimate_compressive_strength_y,
						m.ultimate_tensile_strength_x, m.ultimate_tensile_strength_y, m.ultimate_shear_strength_xy }, ref writer);
					break;
				case VelkaData.Material_orthotropic_plastic_tsai_wu_solid m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(0d);
					UlozLinArray(new[] { m.Ex, m.Ey, m.Ez, m.Gyz, m.Gxz, m.Gxy, m.poisson_yz, m.poisson_xz, m.poisson_xy, m.specific_weight,
						m.thermal_coef_x, m.thermal_coef_y, m.thermal_coef_z, m.hardening_x, m.hardening_y, m.hardening_z,
						m.ultimate_compressive_strength_x, m.ultimate_compressive_strength_y, m.ultimate_compressive_strength_z,
						m.ultimate_tensile_strength_x, m.ultimate_tensile_strength_y, m.ultimate_tensile_strength_z,
						m.ultimate_shear_strength_yz, m.ultimate_shear_strength_xz, m.ultimate_shear_strength_xy }, ref writer);
					break;
				case VelkaData.Material_orthotropic_plastic_weld_surface m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(0d);
					// The weld writes 17 values here. Its standard is not in the body; it goes
					// into the record subtype.
					UlozLinArray(new[] { m.Ex, m.Ey, m.Gyz, m.Gxz, m.Gxy, m.poisson_xy, m.specific_weight, m.thermal_coef_x, m.thermal_coef_y,
						m.hardening_x, m.hardening_y, m.yield_strength_equivalent, m.yield_strength_x, m.parameter_x, m.parameter_xz, m.parameter_xy, m.parameter_x_xz }, ref writer);
					break;
				case VelkaData.Material_orthotropic_plastic_rankine_hill_surface m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(0d);
					UlozLinArray(new[] { m.Ex, m.Ey, m.Gyz, m.Gxz, m.Gxy, m.poisson_xy, m.specific_weight, m.thermal_coef_x, m.thermal_coef_y }, ref writer);
					// A code written here tells the reader which parameter set follows: 1 for the
					// diagram form, 2 for the strength form. Any other set throws.
					if (m.parameter is VelkaData.Material_orthotropic_plastic_rankine_hill_surface.Parameter_rankine_hill_diagram pd)
					{
						sw.Write(1);
						UlozLinArray(new[] { pd.alpha_coefficient, pd.beta_coefficient, pd.gamma_coefficient }, ref writer);
						UlozDiagram(pd.diagram_strain_x?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
						UlozDiagram(pd.diagram_strain_y?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
					}
					else if (m.parameter is VelkaData.Material_orthotropic_plastic_rankine_hill_surface.Parameter_rankine_hill_strenth ps)
					{
						sw.Write(2);
						UlozLinArray(new[] { ps.alpha_coefficient, ps.beta_coefficient, ps.gamma_coefficient, ps.ultimate_tensile_strength_x, ps.ultimate_tensile_strength_y,
							ps.ultimate_compressive_strength_x, ps.ultimate_compressive_strength_y, ps.compressive_plastic_strain_peak, ps.tensile_fracture_energy_x,
							ps.tensile_fracture_energy_y, ps.compressive_fracture_energy_x, ps.compressive_fracture_energy_y }, ref writer);
					}
					else
					{
						throw new NotSupportedException("Rankine-Hill material " + m.id + " has no parameters to write to PNL_INB file.");
					}
					break;
				case VelkaData.Material_isotropic_plastic_geotechnics_jointed_rock m:
					sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
					sw.Write(m.behavior == VelkaData.Material.e_nonlinear_behavior.Plastic ? 1 : 0);
					UlozLinArray(new[] { m.temperature, m.E, m.elasticity_modulus_tangent, m.G, m.mi, m.poisson_ratio_tangent, m.specific_weight, m.saturated_specific_weight, m.alfa }, ref writer);
					sw.Write(m.mass_yield_criteria == VelkaData.Material.e_mass_yield_criteria.MohrCoulomb ? 1 : 0);
					sw.Write(m.planes_yield_criteria == VelkaData.Material.e_planes_yield_criteria.BartonBandis ? 1 : 0);
					// The values of all three planes are written whatever num_planes holds.
					sw.Write(m.num_planes);
					UlozLinArray(new[] { m.alfa_1, m.beta_1, m.alfa_2, m.beta_2, m.alfa_3, m.beta_3, m.cohesion_1, m.friction_angle_1, m.dilatancy_angle_1 }, ref writer);
					sw.Write(m.tension_cut_off_1 ? 1 : 0);
					UlozLinArray(new[] { m.tension_cut_off_strength_1, m.cohesion_2, m.friction_angle_2, m.dilatancy_angle_2 }, ref writer);
					sw.Write(m.tension_cut_off_2 ? 1 : 0);
					UlozLinArray(new[] { m.tension_cut_off_strength_2, m.cohesion_3, m.friction_angle_3, m.dilatancy_angle_3 }, ref writer);
					sw.Write(m.tension_cut_off_3 ? 1 : 0);
					sw.Write(m.tension_cut_off_strength_3);
					break;
				default:
					throw new NotSupportedException("Writing of the material " + mat.GetType().Name + " to PNL_INB file is not supported.");
			}
		}

		/// <summary>The type name the reader switches on: the class name in capitals, but for the member plastic material.</summary>
		static string MaterialTypeName(VelkaData.Material mat)
		{
			// The reader switches on this name, so renaming a material class changes what the file
			// holds. Example: Material_isotropic_linear_elastic becomes
			// MATERIAL_ISOTROPIC_LINEAR_ELASTIC.
			return mat is VelkaData.Material_isotropic_plastic ? "MATERIAL_ISOTROPIC_PLASTIC_MEMBER" : mat.GetType().Name.ToUpperInvariant();
		}

		/// <summary>Membrane and linear flags (4 bytes each), behaviour code, the isotropic constants, then the diagram.</summary>
		static void WritePlastic(VelkaData.Material_isotropic_base m, bool membrane, VelkaData.Material.e_nonlinear_behavior behavior, VelkaData.Function diagram, ref MaterialRecordWriter writer)
		{
			// The membrane flag comes before the linear flag here, which differs from the other
			// isotropic layouts.
			writer.sw.Write(membrane ? 1 : 0);
			writer.sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
			writer.sw.Write(behavior == VelkaData.Material.e_nonlinear_behavior.Plastic ? 1 : 0);
			UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
			UlozDiagram(diagram?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
		}

		/// <summary>Linear flag (4 bytes), the isotropic constants, the reference element size, the diagram, then the tension stiffening.</summary>
		static void WriteDamage(VelkaData.Material_isotropic_base m, double ref_elem_size, VelkaData.Function diagram, VelkaData.TensionStiffening ts, ref MaterialRecordWriter writer)
		{
			writer.sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
			UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
			// The reference element size sits between the isotropic constants and the diagram. A
			// missing tension stiffening is written as a default instance.
			writer.sw.Write(ref_elem_size);
			UlozDiagram(diagram?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
			UlozTensStif(ts ?? new VelkaData.TensionStiffening(), ref writer);
		}

		/// <summary>Linear flag (4 bytes), behaviour code, then the isotropic constants.</summary>
		static void WriteGeotechnics(VelkaData.Material_isotropic_base m, VelkaData.Material.e_nonlinear_behavior behavior, ref MaterialRecordWriter writer)
		{
			writer.sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
			writer.sw.Write(behavior == VelkaData.Material.e_nonlinear_behavior.Plastic ? 1 : 0);
			UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
		}

		/// <summary>The skipped ints the reader steps over, the node count, then the x, y pairs of the nodes.</summary>
		static void WriteNodes(BinaryWriter sw, VelkaData.Function function, int skipped)
		{
			// A null function writes its skipped ints and a count of 0.
			List<VelkaData.GraphNode> nodes = function?.nodes ?? new List<VelkaData.GraphNode>();
			for (int i = 0; i < skipped; i++)
			{
				sw.Write(0);
			}
			sw.Write(nodes.Count);
			foreach (VelkaData.GraphNode n in nodes)
			{
				sw.Write(n.x);
				sw.Write(n.y);
			}
		}

		/// <summary>Linear flag (4 bytes), then the isotropic constants.</summary>
		static void WriteIsotropic(VelkaData.Material_isotropic_base m, ref MaterialRecordWriter writer)
		{
			// This is the shared prefix of the visco-elastic, masonry, wall-tension and soil
			// records; each case appends its own fields after it.
			writer.sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
			UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
		}

		/// <summary>Count of chain elements, then the viscosities and the moduli of the chain.</summary>
		static void WriteChain(VelkaData.Function.FittingFunction ff, ref MaterialRecordWriter writer)
		{
			// The count is number_chain_elements, and Take(n) cuts longer arrays to n values. For
			// n = 3 and five eta values, three are written; a null array writes none.
			int n = ff?.number_chain_elements ?? 0;
			writer.sw.Write(n);
			UlozLinArray(ff?.eta?.Take(n).ToArray() ?? new double[0], ref writer);
			UlozLinArray(ff?.e_modulus_viscosity?.Take(n).ToArray() ?? new double[0], ref writer);
		}

		/// <summary>Linear flag (4 bytes), the isotropic constants, then the diagram.</summary>
		static void WriteNonlinearElastic(VelkaData.Material_isotropic_base m, VelkaData.Function diagram, ref MaterialRecordWriter writer)
		{
			// All four nonlinear elastic kinds share this one layout, so their records differ only
			// in the type name.
			writer.sw.Write(m.linear_type == VelkaData.Material.e_linear_type.Linear ? 1 : 0);
			UlozIzotropMaterial(m.temperature, m.E, m.G, m.mi, m.specific_weight, m.alfa, ref writer);
			UlozDiagram(diagram?.nodes ?? new List<VelkaData.GraphNode>(), ref writer);
		}
	}
}
