/*
 * Parses a PNL_INB binary file into a FilePNL_INB object through the static TryRead method, which
 * loads the whole file into a byte array and walks it with a single integer cursor. A header
 * object built from the same bytes supplies absolute offsets to the material, initial strain,
 * cross-section, summary table and relaxation blocks. Most blocks hold a directory of id and
 * offset pairs, and the cursor jumps to each record in turn. Material records are decoded by a
 * switch on their space-stripped label, and optional viscosity records add entries to shared lists
 * in the materials object. Unknown labels, a solid strain block and bad flags throw, so false is
 * returned only when the file is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using static SolverM.VelkaData;

namespace SolverM
{
	/// <summary>
	/// Reading PNL_INB file.
	/// </summary>
	public partial class FilePNL_INB
	{
		/// <summary>
		/// Function that reads PNL_INB file, check file consistency and convert it to representation that SolverM can work with.
		/// </summary>
		public static bool TryRead(string folder_file, out FilePNL_INB? read_pnlinb, FilePNL_INB original = null)
		{
			// Both outputs start in their failure state and keep it only when the file is absent.
			// Every later problem, such as an unknown label or a truncated byte array, ends the
			// call with an exception instead of a false return.
			read_pnlinb = null;
			// result is never set back to false after the existence check, so the return value
			// depends only on whether the file was found.
			bool result = false;
			if (File.Exists(folder_file))
			{
				// Setting result before any parsing means the method from here on either returns
				// true or leaves through an exception; nothing in between clears the flag.
				result = true;
				// The new object is written to the out parameter at once, so every later step
				// fills this same instance through read_pnlinb.
				read_pnlinb = new FilePNL_INB();
				// The whole file is read into memory with FileShare.ReadWrite, so another process
				// may keep the file open for writing while it is read. All later reads index into
				// this single array, and BitConverter throws an argument exception when a field
				// would run past its end, as happens with a truncated file.
				byte[] data_inb = SolverMc.Functions.ReadBinaryFile(folder_file, FileShare.ReadWrite);
				// The header is decoded from the same bytes and supplies the absolute byte offsets
				// of the blocks read below. A zero offset marks an absent block for materials,
				// initial strains, tables and relaxations, but the cross-section offset is used
				// without that check.
				read_pnlinb.header_inb = new(data_inb);
				// index is the shared read cursor. Each BitConverter call reads at it and the
				// following line advances it by the width just read, so every advance must match
				// the field width in the file or all later fields in that record shift.
				int index = 0;
				
				// read header material
				int offset_headermat_id;
				// Both stay zero when the header has no material block, so the two material loops
				// below run zero times and no material is registered.
				int material_label_length = 0;
				int count_material = 0;
				
				// The material header is three 4-byte integers: an id, the fixed byte width shared
				// by every material label, and the number of materials. With the header at offset
				// 200, for example, the count sits at bytes 208 to 211 and the directory starts at
				// byte 212.
				if (read_pnlinb.header_inb.offset_header_materials > 0)
				{
					index = (int)read_pnlinb.header_inb.offset_header_materials;
					// The first integer is only stepped over; offset_headermat_id is not used
					// after this assignment.
					offset_headermat_id = BitConverter.ToInt32(data_inb, index);
					index += 4;
					// material_label_length fixes the width of both the material label and the
					// viscosity type label, so a wrong value here misplaces every field after the
					// label in every material record.
					material_label_length = BitConverter.ToInt32(data_inb, index);
					index += 4;
					// After the three integers the cursor points at the first directory entry,
					// which the next loop reads.
					count_material = BitConverter.ToInt32(data_inb, index);
					index += 4;
				}

				// material
				List<(int material_id, long offset_material)> list_offset_mat = [];
				// Each directory entry is 12 bytes: a 4-byte material id and an 8-byte absolute
				// offset of that material's record. Three materials make a 36-byte directory.
				for (int i = 0; i < count_material; i++)
				{
					// C# evaluates arguments left to right, so the id is read at the entry start,
					// then index += 4 runs, and the offset is read four bytes later. The next line
					// adds the remaining 8, leaving the cursor on the next entry.
					list_offset_mat.Add(new(BitConverter.ToInt32(data_inb, index), BitConverter.ToInt64(data_inb, index += 4)));
					index += 8;
				}

				// material
				var list_tuple_offsetmat_iso_mat_viscomat = new List<(int material_id, string material_label, int section_index, long offset_material_visco_parameter)>();
				// Each pass jumps to its record's own offset, so a case that reads nothing, such
				// as the unsupported orthotropic labels, does not disturb the next material.
				for (int i = 0; i < count_material; i++)
				{
					// material_index stays null unless a viscosity record is found, and the null
					// value is part of the registration key further down.
					int? material_index = null;
					// Convert.ToInt32 on a long throws OverflowException when the stored offset
					// exceeds the int range, so record offsets must lie below 2,147,483,648.
					index = System.Convert.ToInt32(list_offset_mat[i].offset_material);
					// Every material record begins with a fixed prefix: section index, material
					// id, a label of material_label_length bytes, a local approach integer and an
					// 8-byte viscosity offset. The type-specific fields start right after that
					// prefix at the cursor.
					int section_index = BitConverter.ToInt32(data_inb, index);
					index += 4;
					int material_id = BitConverter.ToInt32(data_inb, index);
					index += 4;
					// The label is decoded as UTF-8 from a fixed-width field, so shorter names
					// carry padding inside the field; the padding is removed below by stripping
					// every space.
					string material_label = SolverMc.Functions.ConvertByteToString(data_inb, index, material_label_length, System.Text.Encoding.UTF8);
					index += material_label_length;
					// local_approach is held for the rest of this pass; among the material cases
					// only the weld surface passes it to its constructor.
					int local_approach = BitConverter.ToInt32(data_inb, index);
					index += 4;
					// A nonzero value here is an absolute offset to a separate viscosity record
					// elsewhere in the file, not a position inside this record.
					long offset_material_visco_parameter = BitConverter.ToInt64(data_inb, index);
					index += 8;

					// Removing every space, not just trailing padding, makes the stored name match
					// case labels such as MATERIAL_ISOTROPIC_LINEAR_ELASTIC whatever padding the
					// fixed field carried.
					string material_name = material_label.Replace(" ", "");
					list_tuple_offsetmat_iso_mat_viscomat.Add((material_id, material_name, section_index, offset_material_visco_parameter));
					// A zero viscosity offset means the material has no viscosity record;
					// material_index then stays null and the material is still registered below
					// with that null index.
					if(offset_material_visco_parameter != 0)
					{
						// A separate cursor, visco_index, reads the viscosity record so the main
						// index keeps pointing at the start of this material's own fields.
						int visco_index = (int)offset_material_visco_parameter;
						// The viscosity record starts with a type label of the same fixed width as
						// material labels, and the next lines strip its spaces in the same way.
						string material_type_label = SolverMc.Functions.ConvertByteToString(data_inb, visco_index, material_label_length, System.Text.Encoding.UTF8);
						visco_index += material_label_length;
						string material_type_name = material_type_label.Replace(" ", "");
						// With two viscosity records already stored, for example, the new record
						// gets model_index 2 and material_index 3.
						int model_index = read_pnlinb.materials.material_visco_parameter.Count(); // starts from 0 and saves index of model in MATERIAL_VISCO_ISOTROPIC_ELASTIC parameters
						material_index = model_index + 1; // indexes in SolverM starts from 1 and not 0
						VelkaData.Material_visco_parameter? material_visco_parameter = null;
						// Each case reads its own layout from visco_index and builds a parameter
						// object carrying both the 1-based material index and the 0-based model
						// index.
						switch (material_type_name)
						{
							// Standard linear solid layout: a 4-byte model type followed by three
							// doubles, the momentary-strain delta, the delayed-strain coefficient
							// and the delayed-strain time. The constructor receives the three
							// doubles in that order.
							case "MATERIAL_VISCO_ISOTROPIC_ELASTIC_STANDARD_LINEAR_SOLID":
								int type_model = BitConverter.ToInt32(data_inb, visco_index); // 1 unvisco and visco 2 only visco
								visco_index += 4;
								double delta_coefficient_of_momentary_strains = BitConverter.ToDouble(data_inb, visco_index);
								visco_index += 8;
								double coefficient_of_delayed_strains = BitConverter.ToDouble(data_inb, visco_index);
								visco_index += 8;
								double time_of_delayed_strains = BitConverter.ToDouble(data_inb, visco_index);
								visco_index += 8;
								material_visco_parameter = new VelkaData.Material_visco_isotropic_elastic_standard_linear_solid((int)material_index, model_index, delta_coefficient_of_momentary_strains, coefficient_of_delayed_strains, time_of_delayed_strains);
								break;
							// Kelvin chain layout: an element count n, then n coefficient doubles,
							// n exponent doubles, a delayed-strain time and a 4-byte flag. With n
							// = 3 each array takes 24 bytes, so the time starts 52 bytes after the
							// label.
							case "MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_KELVIN_CHAIN":
								int number_of_elements = BitConverter.ToInt32(data_inb, visco_index);
								visco_index += 4;
								// Skip and Take copy the 8 * n bytes of the coefficients into a
								// new array for the converter; the cursor then moves by the same 8
								// * n bytes to reach the exponents.
								double[] fittinng_function_coeff = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(visco_index).Take(sizeof(double) * number_of_elements).ToArray());
								visco_index += sizeof(double) * number_of_elements;
								double[] fittinng_function_exp = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(visco_index).Take(sizeof(double) * number_of_elements).ToArray());
								visco_index += sizeof(double) * number_of_elements;
								double time_of_delayed_strains_ = BitConverter.ToDouble(data_inb, visco_index);
								visco_index += 8;
								// ToBoolean tests only the first byte of the field, which is true
								// when that byte is nonzero, but the flag occupies 4 bytes in the
								// file, hence the advance of 4.
								bool unviscosity = BitConverter.ToBoolean(data_inb, visco_index);
								visco_index += 4;
								// The counts and both arrays are wrapped in one FittingFunction,
								// and the flag is passed ahead of it.
								material_visco_parameter = new VelkaData.Material_visco_isotropic_elastic_generalized_kelvin_chain((int)material_index, model_index, unviscosity, new VelkaData.Function.FittingFunction(number_of_elements, fittinng_function_coeff, fittinng_function_exp), time_of_delayed_strains_);
								break;
							// Maxwell chain layout matches the Kelvin chain without the trailing
							// flag, so this record ends after the delayed-strain time.
							case "MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_MAXWELL_CHAIN":
								int _number_of_elements = BitConverter.ToInt32(data_inb, visco_index);
								visco_index += 4;
								double[] _fittinng_function_coeff = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(visco_index).Take(sizeof(double) * _number_of_elements).ToArray());
								visco_index += sizeof(double) * _number_of_elements;
								double[] _fittinng_function_exp = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(visco_index).Take(sizeof(double) * _number_of_elements).ToArray());
								visco_index += sizeof(double) * _number_of_elements;
								double _time_of_delayed_strains = BitConverter.ToDouble(data_inb, visco_index);
								visco_index += 8;
								material_visco_parameter = new VelkaData.Material_visco_isotropic_elastic_generalized_maxwell_chain((int)material_index, model_index, new VelkaData.Function.FittingFunction(_number_of_elements, _fittinng_function_coeff, _fittinng_function_exp), _time_of_delayed_strains);
								break;
							// An unrecognised viscosity label throws and stops the whole read,
							// because the size of its record cannot be determined.
							default:
								throw new Exception("Viscosity name string in reading PNL_INB is not correct or the viscosity does not exist.");
						}
						// The new record lands at list position model_index, since model_index was
						// taken from the count just before this Add; the map on the next line
						// links material index to that position.
						read_pnlinb.materials.material_visco_parameter.Add(material_visco_parameter);
						read_pnlinb.materials.materialviscoparameterIds.Add((int)material_index, model_index);
					}
					// Every material, viscous or not, is registered here with a key pairing its id
					// and its nullable viscosity index, so a material without viscosity uses the
					// pair (id, null).
					read_pnlinb.materials.list_material_viscosity_id.Add((material_id, material_index), material_id);

					// The switch uses the space-stripped label stored for this material. Each case
					// reads its fields from index, which still points just past the record prefix,
					// and passes i as the material's position in the directory.
					switch (list_tuple_offsetmat_iso_mat_viscomat[i].material_label)
					{

						// These three labels are accepted, read nothing and add no material; the
						// next pass still starts at its own offset, so later records are
						// unaffected.
						case "MATERIAL_ORTHOTROPIC_LINEAR_ELASTIC_LAYER":
						case "MATERIAL_ORTHOTROPIC_LINEAR_ELASTIC_SOLID":
						case "MATERIAL_ORTHOTROPIC_LINEAR_ELASTIC_SURFACE":
							//not supported
							break;

						// Developer material layout: identifier, approach and action type, then a
						// counted int array, a counted double array, two tensor offsets, and three
						// graph-node lists each preceded by size fields.
						case "MATERIAL_DEVELOPER":
							{
								int identifier = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int approach = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int action_type = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int count_of_parameters = BitConverter.ToInt32(data_inb, index);
								index += 4;
								// With count_of_parameters = 5 the array takes 20 bytes; the real
								// values that follow take 8 bytes per count in the same way.
								int[] parameter = SolverMc.Functions.ConvertByteToArrayInt(data_inb.Skip(index).Take(4 * count_of_parameters).ToArray());
								index += 4 * count_of_parameters;
								int count_of_real_values = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double[] real_value = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(index).Take(8 * count_of_real_values).ToArray());
								index += 8 * count_of_real_values;
								int alpha_tensor_offset = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int beta_tensor_offset = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int size_of_matrix_s = BitConverter.ToInt32(data_inb, index);
								index += 4;
								// Each graph node takes 16 bytes in the file, as the advance after
								// every ConvertByteToList shows, and the count passed in must be
								// the integer stored right before the nodes.
								List<VelkaData.GraphNode> matrix_S = VelkaData.GraphNode.ConvertByteToList(data_inb, index, size_of_matrix_s);
								index += 16 * size_of_matrix_s;
								int size_of_error_bounds = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int number_of_preserved_significant_places = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int number_of_error_bounds_values = BitConverter.ToInt32(data_inb, index);
								index += 4;
								// The error bound nodes are counted by the third integer of their
								// header, not by size_of_error_bounds; the increase factor nodes
								// are likewise counted by the last of their three integers.
								List<VelkaData.GraphNode> error_bounds = VelkaData.GraphNode.ConvertByteToList(data_inb, index, number_of_error_bounds_values);
								index += 16 * number_of_error_bounds_values;
								int size_of_increase_factor = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int number_of_increase_factor_values = BitConverter.ToInt32(data_inb, index);
								index += 4;
								int number_of_increase_factor_values_2 = BitConverter.ToInt32(data_inb, index);
								index += 4;
								List<VelkaData.GraphNode> increase_factor = VelkaData.GraphNode.ConvertByteToList(data_inb, index, number_of_increase_factor_values_2);
								index += 16 * number_of_increase_factor_values_2;

								// The three node lists become Function objects in S, error bound,
								// increase factor order, after the identifier, approach, action
								// type and the two value arrays.
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_developer(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, identifier, approach, action_type, parameter, real_value, new VelkaData.Function(matrix_S), new VelkaData.Function(error_bounds), new VelkaData.Function(increase_factor)));
								break;
							}

						// Isotropic linear elastic layout: six doubles with the thermal expansion
						// coefficient first. The constructor expects the expansion coefficient
						// last, so the argument order here differs from the file order and must be
						// kept.
						case "MATERIAL_ISOTROPIC_LINEAR_ELASTIC":
							{
								double thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_linear_elastic(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, thermal_expansion_coefficient));
								break;
							}

						// Stiffness matrix layer layout: twelve doubles, starting with a thermal
						// expansion coefficient, then mass density, weight, weight accumulation
						// and admittances a to g, ending with a shear modulus coefficient.
						case "MATERIAL_ORTHOTROPIC_LINEAR_ELASTIC_STIFFNESS_MATRIX_LAYER":
							{
								double thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double mass_density = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight_accumulation = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_a = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_b = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_c = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_d = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_e = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_f = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double admitance_g = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_moduls_a_coeff_1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								// Admittances c to g and the shear coefficient are packed in file
								// order into one six-element array, while admittances a and b are
								// passed singly.
								double[] admitance_or_shear_matrix = new double[] { admitance_c, admitance_d, admitance_e, admitance_f, admitance_g, shear_moduls_a_coeff_1 };
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_linear_elastic_stiffness_matrix_layer(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, mass_density, weight, weight_accumulation, admitance_a, admitance_b, admitance_or_shear_matrix));
								break;
							}

						// The nonlinear elastic Mises, Tresca, Drucker-Prager and Mohr-Coulomb
						// records share one layout: a 4-byte flag, six doubles, then index, column
						// and count integers and count graph nodes of 16 bytes. A count of 4 makes
						// the node block 64 bytes.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_MISES":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								// The index and column integers sit between the doubles and the
								// node count, and the cursor must pass them to reach the count.
								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								// Here the node list is the first constructor argument, ahead of
								// the id and position, and the flag is last; the plastic cases
								// place the function after the flag instead.
								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_mises(new VelkaData.Function(values), list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_thermal_expansion_coefficient, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity));
								break;
							}

						// Same layout and argument order as the nonlinear elastic Mises case; only
						// the constructed class differs.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_TRESCA":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_tresca(new VelkaData.Function(values), list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_thermal_expansion_coefficient, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity));
								break;
							}

						// Same layout and argument order as the nonlinear elastic Mises case; only
						// the constructed class differs.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_DRUCKER_PRAGER":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_drucker_prager(new VelkaData.Function(values), list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_thermal_expansion_coefficient, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity));
								break;
							}

						// Same layout and argument order as the nonlinear elastic Mises case; only
						// the constructed class differs.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_MOHR_COULOMB":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_mohr_coulomb(new VelkaData.Function(values), list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_thermal_expansion_coefficient, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity));
								break;
							}

						// Masonry surface layout: the flag and six doubles as in the other
						// nonlinear elastic cases, then two further doubles and an angle in
						// degrees, with no graph-node block.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_MASONRY_SURFACE":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double first_defimn = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double second_defimn = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double angle_in_degrees = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_masonry_surface(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_thermal_expansion_coefficient, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, first_defimn, second_defimn, angle_in_degrees, is_unviscosity));
								break;
							}

						// This layout has the flag and six doubles, where the sixth is the tensile
						// strength instead of a weight, and no graph-node block.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_WITHOUT_WALL_TENSION_SURFACE":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_thermal_expansion_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double tensile_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_without_wall_tension_surface(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_thermal_expansion_coefficient, elastic_modulus, poisson_ratio, shear_modulus, self_weight, tensile_strength, is_unviscosity));
								break;
							}

						// Geotechnics soil layout: a flag, ten doubles from the expansion
						// coefficient to the unload modulus, the a_x and a_y doubles, then an
						// integer switch for an optional z pair.
						case "MATERIAL_ISOTROPIC_NONLINEAR_ELASTIC_GEOTECHNICS_SOIL":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double reload_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double skempton_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double relative_settlement = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double unload_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double a_x = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double a_y = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								int is_a_z = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double? a_z = null;
								double? b_z = null;
								// Only the exact value 1 makes the record carry a_z and b_z; any
								// other value leaves both null and makes the record 16 bytes
								// shorter.
								if (is_a_z == 1)
								{
									a_z = BitConverter.ToDouble(data_inb, index);
									index += sizeof(double);
									b_z = BitConverter.ToDouble(data_inb, index);
									index += sizeof(double);
								}


								read_pnlinb.materials.AddMaterial(new Material_isotropic_nonlinear_elastic_geotechnics_soil(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, reload_modulus, skempton_coefficient, relative_settlement, unload_modulus, a_x, a_y, is_unviscosity, a_z, b_z));
								break;
							}

						// Plastic member layout: a flag, the combination integer, a support flag,
						// six doubles, the graph-node block, then a tension-stiffening block of
						// one integer type and four doubles.
						case "MATERIAL_ISOTROPIC_PLASTIC_MEMBER":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								bool support_tensorsion = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								// The tension-stiffening block here has the same form as in the
								// damage cases: a 4-byte type, then initial stiffness, linear
								// stiffness, cracking strength and residual strength.
								int type_stiffness_tension = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double initial_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double linear_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double initial_cracking_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double residual_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;

								// The integer type is cast directly to the TensionStiffening enum;
								// the cast accepts any integer, including ones without a named
								// member.
								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new VelkaData.Function(values), temperature_expansion_tensorsion_combination, new VelkaData.TensionStiffening((VelkaData.TensionStiffening.type_stiffness_tension)type_stiffness_tension, initial_stiffness, linear_stiffness, initial_cracking_strength, residual_strength), support_tensorsion));
								break;
							}

						// Plastic Mises, Tresca, Drucker-Prager and Mohr-Coulomb records share one
						// layout: two 4-byte flags with the shear-minimum flag first, the
						// combination integer, six doubles and the graph-node block.
						case "MATERIAL_ISOTROPIC_PLASTIC_MISES":
							{
								bool autom_shear_min_enabled = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								// The function and the shear-minimum flag come after the flag
								// argument here, and the combination integer closes the list.
								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_mises(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new VelkaData.Function(values), autom_shear_min_enabled, temperature_expansion_tensorsion_combination));
								break;
							}

						// Same layout and argument order as the plastic Mises case; only the
						// constructed class differs.
						case "MATERIAL_ISOTROPIC_PLASTIC_TRESCA":
							{
								bool autom_shear_min_enabled = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_tresca(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new VelkaData.Function(values), autom_shear_min_enabled, temperature_expansion_tensorsion_combination));
								break;
							}

						// Same layout and argument order as the plastic Mises case; only the
						// constructed class differs.
						case "MATERIAL_ISOTROPIC_PLASTIC_DRUCKER_PRAGER":
							{
								bool autom_shear_min_enabled = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_drucker_prager(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new VelkaData.Function(values), autom_shear_min_enabled, temperature_expansion_tensorsion_combination));
								break;
							}

						// Same layout and argument order as the plastic Mises case; only the
						// constructed class differs.
						case "MATERIAL_ISOTROPIC_PLASTIC_MOHR_COULOMB":
							{
								bool autom_shear_min_enabled = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_mohr_coulomb(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new VelkaData.Function(values), autom_shear_min_enabled, temperature_expansion_tensorsion_combination));
								break;
							}

						// Classic Mohr-Coulomb geotechnics layout: a flag, the combination integer
						// and nine doubles, the last three being the reload modulus, the Skempton
						// coefficient and the relative settlement; there is no graph-node block.
						case "MATERIAL_ISOTROPIC_PLASTIC_GEOTECHNICS_MOHR_COULOMB_CLASSIC":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double reload_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double skempton_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double relative_settlement = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_geotechnics_mohr_coulomb_classic(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, temperature_expansion_tensorsion_combination, reload_modulus, skempton_coefficient, relative_settlement, 0.2));
								break;
							}

						// Identical layout to the classic Mohr-Coulomb geotechnics case; only the
						// constructed class differs.
						case "MATERIAL_ISOTROPIC_PLASTIC_GEOTECHNICS_MOHR_COULOMB_ABBO_SLOAN":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double reload_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double skempton_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double relative_settlement = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, temperature_expansion_tensorsion_combination, reload_modulus, skempton_coefficient, relative_settlement, 0.2));
								break;
							}

						// Hoek-Brown layout: a flag, the combination integer, six basic doubles,
						// seven strength-evolution doubles and a closing 4-byte lateral evolution
						// type.
						case "MATERIAL_ISOTROPIC_PLASTIC_GEOTECHNICS_HOEK_BROWN":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double in_situ_value_of_coefficient_of_lateral_strenght_evolutiion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double limit_value_of_coefficient_of_lateral_strenght_evolution = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double mid_value_of_coefficient_of_lateral_strenght_evolution = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double plastic_strain_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double residual_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double total_plastic_strain_at_max_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								int type_of_lateral_evolution = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);



								// The arguments follow the file order, with the lateral evolution
								// type after the seven strength-evolution doubles.
								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_geotechnics_hoek_brown(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, temperature_expansion_tensorsion_combination, in_situ_value_of_coefficient_of_lateral_strenght_evolutiion, limit_value_of_coefficient_of_lateral_strenght_evolution, mid_value_of_coefficient_of_lateral_strenght_evolution, plastic_strain_coefficient, residual_strength, shear_coefficient, total_plastic_strain_at_max_strength, type_of_lateral_evolution, 0.2));
								break;
							}

						// Jointed rock layout mixes doubles with integer and flag fields: two
						// 4-byte thermal expansion integers and a stress count sit among the
						// doubles, and three 4-byte flags, wall tension, compaction and creep,
						// each come before their own doubles.
						case "MATERIAL_ISOTROPIC_PLASTIC_GEOTECHNICS_JOINTED_ROCK":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double fractured_elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double intact_rock_elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double fractured_poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double intact_rock_poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double fractured_self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								// Both expansion fields are 4-byte integers in the file, not
								// doubles, so they advance by sizeof(int).
								int fractured_coeff_of_thermal_expansion = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int intact_rock_coeff_of_thermal_expansion = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								// number_of_input_stresses is a plain count passed to the
								// constructor; no array of that length follows in this layout.
								int number_of_input_stresses = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double fractured_start_total_strain_at_min_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double intact_rock_minimum_strenght = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double intact_rock_start_total_strain_at_min_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double transition_strenght = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double maximum_strenght_of_intact_rock = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double maximum_strenght_of_joint = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double minimum_strenght = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double residual_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double start_total_strain_at_min_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								// Each of these flags is tested on its first byte and advances the
								// cursor by 4, like every flag in this file.
								bool wall_tension = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double residual_tensile_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double start_total_strain_at_max_tensile_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strain_at_max_tensile_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double tensile_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								bool compaction = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double total_strain_at_max_compact_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double total_strain_at_max_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double compact_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double residual_compact_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								bool walls_creep_deformation = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double walls_inelastic_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);


								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_geotechnics_jointed_rock(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, fractured_elastic_modulus, intact_rock_elastic_modulus, poisson_ratio, fractured_poisson_ratio, intact_rock_poisson_ratio, self_weight, fractured_self_weight, is_unviscosity, temperature_expansion_tensorsion_combination, fractured_coeff_of_thermal_expansion, intact_rock_coeff_of_thermal_expansion, number_of_input_stresses, fractured_start_total_strain_at_min_strength, intact_rock_minimum_strenght, intact_rock_start_total_strain_at_min_strength, transition_strenght, maximum_strenght_of_intact_rock, maximum_strenght_of_joint, minimum_strenght, residual_strength, start_total_strain_at_min_strength, wall_tension, residual_tensile_strength, start_total_strain_at_max_tensile_strength, strain_at_max_tensile_strength, tensile_strength, compaction, total_strain_at_max_compact_strength, total_strain_at_max_strength, compact_strength, residual_compact_strength, walls_creep_deformation, walls_inelastic_coefficient, 0.2));
								break;
							}

						// Cam clay layout: a flag, the combination integer and a version integer,
						// then five basic doubles without a weight value, followed by seven clay
						// parameters.
						case "MATERIAL_ISOTROPIC_PLASTIC_GEOTECHNICS_CAM_CLAY":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int version = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double initial_slope = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double initial_specific_volume = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double overconsolidation_ratio_initially = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double slope_of_a_swelling_line = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double virgin_compression_index = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double yield_stress = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double yield_stres_OC_primary = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);


								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_geotechnics_cam_clay(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, is_unviscosity, temperature_expansion_tensorsion_combination, version, initial_slope, initial_specific_volume, overconsolidation_ratio_initially, slope_of_a_swelling_line, virgin_compression_index, yield_stress, yield_stres_OC_primary, 0.2));
								break;
							}

						// Modified hardening soil layout: a flag, the combination integer, nine
						// doubles, a tension flag, five doubles, a failure type integer, four
						// doubles, an integer for vertical equivalent pressure, two doubles, then
						// is_a_z and the a_z and b_z doubles.
						case "MATERIAL_ISOTROPIC_PLASTIC_GEOTECHNICS_MODIFIED_HARDENING_SOIL":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double modulus_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double overconsolidation_ratio_initially = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double unload_modulus_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);


								bool is_tension = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double tensile_strength = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double reload_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double unload_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double critical_state_line_slope = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double reference_mean_stress = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								int failure_type = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);

								double cohesion_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double cohesion_exponent = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double hardening_exponent = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double hardening_shear_modulus_factor = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								int use_vertical_equivalent_pressure = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double skempton_coefficient = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double relative_settlement = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								// Unlike the geotechnics soil case, a_z and b_z are read whatever
								// is_a_z holds, so this record always carries both doubles, and
								// is_a_z is passed on as it stands.
								int is_a_z = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double? a_z = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double? b_z = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);


								read_pnlinb.materials.AddMaterial(new Material_isotropic_plastic_geotechnics_modified_hardening_soil(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, temperature_expansion_tensorsion_combination, modulus_ratio, overconsolidation_ratio_initially, unload_modulus_ratio, is_tension, tensile_strength, reload_modulus, unload_modulus, critical_state_line_slope, reference_mean_stress, failure_type, cohesion_ratio, cohesion_exponent, hardening_exponent, hardening_shear_modulus_factor, use_vertical_equivalent_pressure, skempton_coefficient, relative_settlement, is_a_z, a_z, b_z));
								break;
							}

						// Sandhaas damage layout: a flag, four doubles, nine dst coefficients and
						// eighteen sht coefficients, 31 doubles in all after the flag.
						case "MATERIAL_ORTHOTROPIC_DAMAGE_SANDHAAS":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double coefficient_of_corre_rotation = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_y = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_z = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_moduls = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst3 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst5 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst6 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht3 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht5 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht6 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht10 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht11 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht12 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht13 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht14 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht15 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht16 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht17 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht18 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								// The third argument is a fixed 0, not a value read from the file.
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_damage_sandhaas(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, 0, is_unviscosity, coefficient_of_corre_rotation, elastic_moduls_y, elastic_moduls_z, shear_moduls, strength_coefficient_dst1, strength_coefficient_dst2, strength_coefficient_dst3, strength_coefficient_dst4, strength_coefficient_dst5, strength_coefficient_dst6, strength_coefficient_dst7, strength_coefficient_dst8, strength_coefficient_dst9, strength_coefficient_sht1, strength_coefficient_sht2, strength_coefficient_sht3, strength_coefficient_sht4, strength_coefficient_sht5, strength_coefficient_sht6, strength_coefficient_sht7, strength_coefficient_sht8, strength_coefficient_sht9, strength_coefficient_sht10, strength_coefficient_sht11, strength_coefficient_sht12, strength_coefficient_sht13, strength_coefficient_sht14, strength_coefficient_sht15, strength_coefficient_sht16, strength_coefficient_sht17, strength_coefficient_sht18));
								break;
							}

						// Tsai-Wu surface layout: a flag, four doubles, then the dst coefficients
						// 1, 2, 4, 7, 8 and 9 and the sht coefficients 1, 2, 4, 7, 8, 9 and 14.
						// The names keep the numbering of the full set used by the Sandhaas case.
						case "MATERIAL_ORTHOTROPIC_PLASTIC_TSAI_WU_SURFACE":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								// This combination field is 8 bytes here, a double, whereas the
								// isotropic cases store their combination as a 4-byte integer.
								double thermal_expansion_tensorsion_combi = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double coefficient_of_corre_rotation = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_y = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_moduls = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht14 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_plastic_tsai_wu_surface(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, is_unviscosity, coefficient_of_corre_rotation, elastic_moduls_y, shear_moduls, strength_coefficient_dst1, strength_coefficient_dst2, strength_coefficient_dst4, strength_coefficient_dst7, strength_coefficient_dst8, strength_coefficient_dst9, strength_coefficient_sht1, strength_coefficient_sht2, strength_coefficient_sht4, strength_coefficient_sht7, strength_coefficient_sht8, strength_coefficient_sht9, strength_coefficient_sht14));
								break;
							}

						// Tsai-Wu solid layout: a flag, five doubles including a z modulus, all
						// nine dst coefficients and the sht coefficients 1 to 9, 12, 13 and 14.
						case "MATERIAL_ORTHOTROPIC_PLASTIC_TSAI_WU_SOLID":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double thermal_expansion_tensorsion_combi = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double coefficient_of_corre_rotation = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_y = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_z = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_moduls = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst3 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst5 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst6 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht3 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht5 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht6 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht12 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht13 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht14 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_plastic_tsai_wu_solid(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, is_unviscosity, coefficient_of_corre_rotation, elastic_moduls_y, elastic_moduls_z, shear_moduls, strength_coefficient_dst1, strength_coefficient_dst2, strength_coefficient_dst3, strength_coefficient_dst4, strength_coefficient_dst5, strength_coefficient_dst6, strength_coefficient_dst7, strength_coefficient_dst8, strength_coefficient_dst9, strength_coefficient_sht1, strength_coefficient_sht2, strength_coefficient_sht3, strength_coefficient_sht4, strength_coefficient_sht5, strength_coefficient_sht6, strength_coefficient_sht7, strength_coefficient_sht8, strength_coefficient_sht9, strength_coefficient_sht12, strength_coefficient_sht13, strength_coefficient_sht14));
								break;
							}

						// Weld surface layout equals the Tsai-Wu surface with sht15 added; it is
						// the only material case that also receives local_approach from the record
						// prefix.
						case "MATERIAL_ORTHOTROPIC_PLASTIC_WELD_SURFACE":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double thermal_expansion_tensorsion_combi = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double coefficient_of_corre_rotation = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_y = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_moduls = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht14 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_sht15 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_plastic_weld_surface(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, is_unviscosity, coefficient_of_corre_rotation, elastic_moduls_y, shear_moduls, strength_coefficient_dst1, strength_coefficient_dst2, strength_coefficient_dst4, strength_coefficient_dst7, strength_coefficient_dst8, strength_coefficient_dst9, strength_coefficient_sht1, strength_coefficient_sht2, strength_coefficient_sht4, strength_coefficient_sht7, strength_coefficient_sht8, strength_coefficient_sht9, strength_coefficient_sht14, strength_coefficient_sht15, local_approach));
								break;
							}

						// Rankine-Hill layout: a flag, four doubles, the dst coefficients 1, 2, 4,
						// 7, 8 and 9, then an integer selecting which parameter block follows.
						case "MATERIAL_ORTHOTROPIC_PLASTIC_RANKINE_HILL_SURFACE":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double thermal_expansion_tensorsion_combi = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double coefficient_of_corre_rotation = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_moduls_y = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_moduls = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst1 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst2 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst4 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst7 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst8 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double strength_coefficient_dst9 = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int convection_type = BitConverter.ToInt32(data_inb, index);
								index += 4;

								// Type 1 carries three diagram doubles and two graph-node blocks,
								// type 2 carries twelve strength doubles, and any other value
								// throws and stops the read.
								switch (convection_type)
								{
									case 1:
										{
											double diagram_parameter_1 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double diagram_parameter_2 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double diagram_parameter_3 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											// Each node block is preceded by index, column and
											// count integers as in the isotropic cases; the cursor
											// step after the nodes is 16 times that count.
											int result_h_h_residual_stress_in_online_x_index = BitConverter.ToInt32(data_inb, index);
											index += sizeof(int);
											int result_h_h_residual_stress_in_online_x_column = BitConverter.ToInt32(data_inb, index);
											index += sizeof(int);
											int result_h_h_residual_stress_in_online_count_of_values = BitConverter.ToInt32(data_inb, index);
											index += sizeof(int);
											List<VelkaData.GraphNode> model_result_h_h_residual_stress_in_online_value = VelkaData.GraphNode.ConvertByteToList(data_inb, index, result_h_h_residual_stress_in_online_count_of_values);
											index += 16 * result_h_h_residual_stress_in_online_count_of_values;
											int result_h_h_stress_at_proportional_limit_x_index = BitConverter.ToInt32(data_inb, index);
											index += sizeof(int);
											int result_h_h_stress_at_proportional_limit_x_column = BitConverter.ToInt32(data_inb, index);
											index += sizeof(int);
											int result_h_h_stress_at_proportional_limit_x_count_of_values = BitConverter.ToInt32(data_inb, index);
											index += sizeof(int);
											List<VelkaData.GraphNode> model_result_h_h_stress_at_proportional_limit_x_value = VelkaData.GraphNode.ConvertByteToList(data_inb, index, result_h_h_stress_at_proportional_limit_x_count_of_values);
											index += 16 * result_h_h_stress_at_proportional_limit_x_count_of_values;

											// Both node lists become Function objects inside one
											// diagram parameter object, which is the last
											// constructor argument.
											read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_plastic_rankine_hill_surface(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, coefficient_of_corre_rotation, elastic_moduls_y, shear_moduls, strength_coefficient_dst1, strength_coefficient_dst2, strength_coefficient_dst4, strength_coefficient_dst7, strength_coefficient_dst8, strength_coefficient_dst9, is_unviscosity,
										new VelkaData.Material_orthotropic_plastic_rankine_hill_surface.Parameter_rankine_hill_diagram(diagram_parameter_1, diagram_parameter_2, diagram_parameter_3, new VelkaData.Function(model_result_h_h_residual_stress_in_online_value), new VelkaData.Function(model_result_h_h_stress_at_proportional_limit_x_value))));
											break;
										}
									case 2:
										{
											double strength_parameter_1 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_2 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_3 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_4 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_5 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_6 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_7 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_8 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_9 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_10 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_11 = BitConverter.ToDouble(data_inb, index);
											index += 8;
											double strength_parameter_12 = BitConverter.ToDouble(data_inb, index);
											index += 8;

											// The strength parameters are passed out of file
											// order, as 1, 2, 3, 11, 12, 8, 9, 10, 6, 7, 4, 5; the
											// constructor order differs from the file, so this
											// mapping must be kept whenever either side changes.
											read_pnlinb.materials.AddMaterial(new VelkaData.Material_orthotropic_plastic_rankine_hill_surface(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, coefficient_of_corre_rotation, elastic_moduls_y, shear_moduls, strength_coefficient_dst1, strength_coefficient_dst2, strength_coefficient_dst4, strength_coefficient_dst7, strength_coefficient_dst8, strength_coefficient_dst9, is_unviscosity,
									new VelkaData.Material_orthotropic_plastic_rankine_hill_surface.Parameter_rankine_hill_strenth(strength_parameter_1, strength_parameter_2, strength_parameter_3, strength_parameter_11, strength_parameter_12, strength_parameter_8, strength_parameter_9, strength_parameter_10, strength_parameter_6, strength_parameter_7, strength_parameter_4, strength_parameter_5)));
											break;
										}
									default:
										throw new Exception("Rankine-hill material parameter type is wrong in reading binary file.");
								}
								break;
							}

						// Mazars damage layout: a flag, seven doubles ending with the element
						// size, the graph-node block, and the same tension-stiffening block as the
						// plastic member case.
						case "MATERIAL_ISOTROPIC_DAMAGE_MAZARS":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double element_size = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								int type_stiffness_tension = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double initial_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double linear_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double initial_cracking_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double residual_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;


								// element_size is passed last although it precedes the node block
								// in the file.
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_damage_mazars(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new Function(values), new VelkaData.TensionStiffening((VelkaData.TensionStiffening.type_stiffness_tension)type_stiffness_tension, initial_stiffness, linear_stiffness, initial_cracking_strength, residual_strength), element_size));
								break;
							}

						// Same layout and argument order as the Mazars case; only the constructed
						// class differs.
						case "MATERIAL_ISOTROPIC_DAMAGE_FARIA":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double element_size = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								int type_stiffness_tension = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double initial_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double linear_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double initial_cracking_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double residual_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;


								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_damage_faria(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new Function(values), new VelkaData.TensionStiffening((VelkaData.TensionStiffening.type_stiffness_tension)type_stiffness_tension, initial_stiffness, linear_stiffness, initial_cracking_strength, residual_strength), element_size));
								break;
							}

						// Same layout and argument order as the Mazars case; only the constructed
						// class differs.
						case "MATERIAL_ISOTROPIC_ANISOTROPIC_DAMAGE_CONCRETE":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double element_size = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								int type_stiffness_tension = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double initial_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double linear_stiffness = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double initial_cracking_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double residual_strength = BitConverter.ToDouble(data_inb, index);
								index += 8;


								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_anisotropic_damage_concrete(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new Function(values), new VelkaData.TensionStiffening((VelkaData.TensionStiffening.type_stiffness_tension)type_stiffness_tension, initial_stiffness, linear_stiffness, initial_cracking_strength, residual_strength), element_size));
								break;
							}

						// Reinforcement layout matches the plastic member up to the node block,
						// without the support flag and without a tension-stiffening block.
						case "MATERIAL_ISOTROPIC_REINFORCEMENT":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								int temperature_expansion_tensorsion_combination = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								int result_index = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int result_column = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								int count_of_values = BitConverter.ToInt32(data_inb, index);
								index += sizeof(int);
								List<VelkaData.GraphNode> values = VelkaData.GraphNode.ConvertByteToList(data_inb, index, count_of_values);
								index += 16 * count_of_values;

								// Here the combination integer is passed right after the position,
								// ahead of the doubles.
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_reinforcement(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, temperature_expansion_tensorsion_combination, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, new VelkaData.Function(values)));
								break;
							}

						// Standard linear solid layout: a flag, six basic doubles, then the
						// delayed-strain coefficient, the momentary-strain coefficient and the
						// delayed-strain time. The delayed coefficient comes first here, the
						// reverse of the standalone viscosity record read above.
						case "MATERIAL_ISOTROPIC_VISCO_ELASTIC_STANDARD_LINEAR_SOLID":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double coefficient_of_delayed_strains = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double coefficient_of_momentary_strains = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double time_of_delayed_strains = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);

								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_visco_elastic_standard_linear_solid(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, coefficient_of_delayed_strains, coefficient_of_momentary_strains, time_of_delayed_strains));
								break;
							}

						// Maxwell chain material layout: a flag, six basic doubles, then the same
						// count, coefficient, exponent and time sequence as the Maxwell viscosity
						// record.
						case "MATERIAL_ISOTROPIC_VISCO_ELASTIC_GENERALIZED_MAXWELL_CHAIN":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								double weight = BitConverter.ToDouble(data_inb, index);
								index += sizeof(double);
								int number_of_elements = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double[] fittinng_function_coeff = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(index).Take(sizeof(double) * number_of_elements).ToArray());
								index += sizeof(double) * number_of_elements;
								double[] fittinng_function_exp = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(index).Take(sizeof(double) * number_of_elements).ToArray());
								index += sizeof(double) * number_of_elements;
								double time_of_delayed_strains = BitConverter.ToDouble(data_inb, index);
								index += 8;
								VelkaData.Function.FittingFunction fittinng_function = new VelkaData.Function.FittingFunction(number_of_elements, fittinng_function_coeff, fittinng_function_exp);
								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_visco_elastic_generalized_maxwell_chain(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, fittinng_function, time_of_delayed_strains));
								break;
							}

						// Kelvin chain material layout equals the Maxwell material with a trailing
						// 4-byte flag for exponential interpolation; the literal 8 used for the
						// advances equals sizeof(double).
						case "MATERIAL_ISOTROPIC_VISCO_ELASTIC_GENERALIZED_KELVIN_CHAIN":
							{
								bool is_unviscosity = BitConverter.ToBoolean(data_inb, index);
								index += 4;
								double delta_coefficient_of_thermal_expansion = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double elastic_modulus = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double poisson_ratio = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double shear_modulus = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double self_weight = BitConverter.ToDouble(data_inb, index);
								index += 8;
								double weight = BitConverter.ToDouble(data_inb, index);
								index += 8;
								int number_of_elements = BitConverter.ToInt32(data_inb, index);
								index += 4;
								double[] fittinng_function_coeff = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(index).Take(sizeof(double) * number_of_elements).ToArray());
								index += sizeof(double) * number_of_elements;
								double[] fittinng_function_exp = SolverMc.Functions.ConvertByteToArrayDouble(data_inb.Skip(index).Take(sizeof(double) * number_of_elements).ToArray());
								index += sizeof(double) * number_of_elements;
								double time_of_delayed_strains = BitConverter.ToDouble(data_inb, index);
								index += 8;
								VelkaData.Function.FittingFunction fittinng_function = new VelkaData.Function.FittingFunction(number_of_elements, fittinng_function_coeff, fittinng_function_exp);
								bool exponential_interpolation_selected = BitConverter.ToBoolean(data_inb, index);
								index += 4;

								read_pnlinb.materials.AddMaterial(new VelkaData.Material_isotropic_visco_elastic_generalized_kelvin_chain(list_tuple_offsetmat_iso_mat_viscomat[i].material_id, i, delta_coefficient_of_thermal_expansion, elastic_modulus, poisson_ratio, shear_modulus, self_weight, weight, is_unviscosity, fittinng_function, time_of_delayed_strains, exponential_interpolation_selected));
								break;
							}
						// An unknown material label throws and stops the read, so no strain,
						// cross-section, table or relaxation block is parsed after it.
						default:
							throw new Exception("Material name string in reading PNL_INB is not correct or the material does not exist.");
					}
				}

				// The initial strain header holds a 4-byte field that is stepped over, then two
				// 8-byte absolute offsets, for the surface block and for the solid block.
				if (read_pnlinb.header_inb.offset_header_initial_strains > 0)
				{
					index = (int)read_pnlinb.header_inb.offset_header_initial_strains;
					index += sizeof(int);
					read_pnlinb.strains.offset_initial_strains_surface = BitConverter.ToInt64(data_inb, index);
					index += sizeof(long);
					read_pnlinb.strains.offset_initial_strains_solid = BitConverter.ToInt64(data_inb, index);
					index += sizeof(long);
				}

				// The surface block is a count followed by that many records, each a phase index,
				// six doubles, a value count and then one row per value.
				if (read_pnlinb.strains.offset_initial_strains_surface > 0)
				{
					index = (int)read_pnlinb.strains.offset_initial_strains_surface;

					int num_surf_init_strains = BitConverter.ToInt32(data_inb, index);
					index += sizeof(int);

					for (int i = 0; i < num_surf_init_strains; i++)
					{
						int phase_index = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						double dilatation_init_strain = BitConverter.ToDouble(data_inb, index);
						index += sizeof(double);
						double curvature_1_init_strain = BitConverter.ToDouble(data_inb, index);
						index += sizeof(double);
						double curvature_2_init_strain = BitConverter.ToDouble(data_inb, index);
						index += sizeof(double);
						double shear_strain = BitConverter.ToDouble(data_inb, index);
						index += sizeof(double);
						double shear_curvature = BitConverter.ToDouble(data_inb, index);
						index += sizeof(double);
						double s_shear_strain = BitConverter.ToDouble(data_inb, index);
						index += sizeof(double);
						int num_values = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);

						double[] coordinate_z = new double[num_values];
						double[] normal_strain = new double[num_values];
						double[] normal_curvature = new double[num_values];
						// Each value row is 56 bytes: the z coordinate, three in-plane strains,
						// the normal strain, the normal curvature and a final curvature. Only the
						// z coordinate, normal strain and normal curvature are stored, so with
						// num_values = 3 a record's rows take 168 bytes.
						for (int j = 0; j < num_values; j++)
						{
							coordinate_z[j] = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);

							double normal_strain_l = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							double normal_strain_m = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							double normal_strain_ml = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);

							normal_strain[j] = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							normal_curvature[j] = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);

							double normal_curvature_l = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
						}

						// i is passed as the record's position within the surface block, and the
						// fifth argument is a fixed 0.
						read_pnlinb.strains.strain_surface.Add(new FilePNL_INB.InitialStrains.InitialStrainsSurface(phase_index, i, shear_strain, shear_curvature, 0, coordinate_z, normal_strain, normal_curvature, num_values));
					}
				}

				// Any nonzero solid offset throws, so the read succeeds only for files without a
				// solid strain block.
				if (read_pnlinb.strains.offset_initial_strains_solid != 0)
				{
					throw new Exception("Read_pnlinb.strains.offset_initial_strains_solid is a nonzero value. This should not be happening. Check writing or reading PNL_INB file.");
				}

				// cross section reading
				index = (int)read_pnlinb.header_inb.offset_header_cross_sections;
				// The cross-section offset is used without a zero check, so the header must point
				// at a real block. Its header holds a block type, the fixed label width and the
				// section count.
				int block_type1 = BitConverter.ToInt32(data_inb, index);
				index += sizeof(int);
				int cross_section_label_length = BitConverter.ToInt32(data_inb, index);
				index += sizeof(int);
				int cros_sec_count = BitConverter.ToInt32(data_inb, index);
				index += sizeof(int);

				// read cross sections offsets 
				List<(int cross_section_id, long offset)> list_cross_sec = new List<(int, long)>();
				// Directory entries have the same 12-byte id and offset form as the material
				// directory, with the same advance of 4 inside the argument list.
				for (int i = 0; i < cros_sec_count; i++)
				{
					list_cross_sec.Add(new(BitConverter.ToInt32(data_inb, index), BitConverter.ToInt64(data_inb, index += 4)));
					index += 8;
				}

				// read cross sections
				string one_layer_cs_ = "ONE_LAYER_CS    ";
				// Type labels are compared with their padding intact, unlike material labels, so
				// the decoded field must equal these 16-character strings exactly, trailing spaces
				// included.
				string laminated_cs_ = "LAMINATED_CS    ";
				for (int i = 0; i < cros_sec_count; i++)
				{
					// Each section record starts with its id, a type label of
					// cross_section_label_length bytes and a local approach integer.
					index = Convert.ToInt32(list_cross_sec[i].offset);
					int section_id = BitConverter.ToInt32(data_inb, index);
					index += sizeof(int);
					string cross_section_type = SolverMc.Functions.ConvertByteToString(data_inb, index, cross_section_label_length, System.Text.Encoding.UTF8);
					index += cross_section_label_length;
					int local_approach = BitConverter.ToInt32(data_inb, index);
					index += sizeof(int);

					if (cross_section_type == one_layer_cs_)
					{
						// One-layer layout: a material index and four integration settings, where
						// the normal point count comes before the z order.
						int material_index = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int default_integration_order_x = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int default_integration_order_y = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int default_num_integ_points_norm = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int default_integration_order_z = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);

						// The section is registered under the directory id, while the id stored
						// inside the record goes into the section object.
						read_pnlinb.sections.AddSection(list_cross_sec[i].cross_section_id, new Sections.SectionOneLayer(section_id, material_index, default_integration_order_y, default_integration_order_z, default_num_integ_points_norm));
					}
					else if (cross_section_type == laminated_cs_)
					{
						List<Sections.Laminate> list_layer = new List<Sections.Laminate>();

						bool autom_shear_min_enabled = false;
						bool shear_coupl_deactiv = false;
						// Both laminate flags are stored as 4-byte integers and must be exactly 0
						// or 1; any other value throws instead of being taken as true.
						int dto_autom_shear_min_enabled = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int dto_shear_coupl_deactiv = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						if (dto_autom_shear_min_enabled != 1 && dto_autom_shear_min_enabled != 0)
						{
							throw new Exception("Something is wrong in reading automatic shear minimum enabled.");
						}
						if (dto_autom_shear_min_enabled == 1)
						{
							autom_shear_min_enabled = true;
						}
						if (dto_shear_coupl_deactiv != 1 && dto_shear_coupl_deactiv != 0)
						{
							throw new Exception("Something is wrong in reading shear coupling deactivation.");
						}
						if (dto_shear_coupl_deactiv == 1)
						{
							shear_coupl_deactiv = true;
						}

						// Each layer is 60 bytes: four integers, four z-coordinate doubles and
						// three integration integers, so three layers take 180 bytes after the
						// count.
						int count_of_layers = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						for (int j = 0; j < count_of_layers; j++)
						{
							int layer_material_index = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);
							int layer_coor_z_top_enabled = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);
							int layer_rotation = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);
							int local_approach_layer_rotation = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);
							double layer_integratel_coor_z_top = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							double layer_integratel_coor_z_bottom = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							double layer_integratel_coor_z_top_special = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							double layer_integratel_coor_z_bottom_special = BitConverter.ToDouble(data_inb, index);
							index += sizeof(double);
							// In layers the normal point count comes first and the x and y orders
							// follow, a different order from the one-layer record.
							int default_num_integ_points_norm = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);
							int default_integration_order_x = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);
							int default_integration_order_y = BitConverter.ToInt32(data_inb, index);
							index += sizeof(int);


							// Layers are appended in record order, so list position matches their
							// order in the file.
							list_layer.Add(new Sections.Laminate(layer_material_index, layer_coor_z_top_enabled, local_approach_layer_rotation, layer_integratel_coor_z_top, layer_integratel_coor_z_bottom, layer_integratel_coor_z_top_special, layer_integratel_coor_z_bottom_special, default_integration_order_x, default_integration_order_y, default_num_integ_points_norm));
						}
						read_pnlinb.sections.AddSection(list_cross_sec[i].cross_section_id, new Sections.SectionLaminate(section_id, list_layer, autom_shear_min_enabled, shear_coupl_deactiv));
					}
					else
					{
						// A label matching neither padded constant throws and stops the read.
						throw new Exception("Something is wrong in reading cross_section_type.");
					}

					// result is already true from the file check, so this assignment leaves the
					// return value unchanged.
					result = true;
				}

				// read tables
				if (read_pnlinb.header_inb.offset_header_macro_table_summary > 0)
				{
					// The summary block is a count followed by records of five 4-byte integers, 20
					// bytes each: section id, rows, columns, column value count and row value
					// count.
					index = (int)read_pnlinb.header_inb.offset_header_macro_table_summary;
					int num_tables = BitConverter.ToInt32(data_inb, index);
					index += sizeof(int);

					for (int i = 0; i < num_tables; i++)
					{
						int sec_Id = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int num_rows = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int num_cols = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int num_col_values = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						int num_row_values = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);

						// The key pairs the section id with the column value count, and the stored
						// object receives all five integers.
						read_pnlinb.other_data.summay_table.Add(new(sec_Id, num_col_values), new(sec_Id, num_rows, num_cols, num_col_values, num_row_values));
					}
				}


				// read relaxations
				if (read_pnlinb.header_inb.offset_header_relaxations > 0)
				{
					// The relaxation header starts with a 4-byte field that is stepped over, then
					// the count and a directory of 12-byte id and offset entries.
					index = (int)read_pnlinb.header_inb.offset_header_relaxations;
					index += sizeof(int);
					int num_relax = BitConverter.ToInt32(data_inb, index);
					index += sizeof(int);

					List<(int, long)> list_relax = new List<(int, long)>();
					for (int i = 0; i < num_relax; i++)
					{
						// The same in-argument advance as in the other directories reads the id
						// first and the 8-byte offset four bytes later.
						list_relax.Add(new(BitConverter.ToInt32(data_inb, index), BitConverter.ToInt64(data_inb, index += 4)));
						index += 8;
					}

					for (int i = 0; i < num_relax; i++)
					{
						// Each relaxation record also begins with a 4-byte field that is skipped
						// before its id.
						index = System.Convert.ToInt32(list_relax[i].Item2);
						index += sizeof(int);
						FilePNL_INB.Relaxations.Relaxation relaxation = new FilePNL_INB.Relaxations.Relaxation();

						relaxation.relaxation_id = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						relaxation.type_library = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);
						// The integer list and the real list are each stored as a count followed
						// by the values, 4 and 8 bytes apiece.
						int num_int_val = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);

						for (int j = 0; j < num_int_val; j++)
						{
							relaxation.integer_values.Add(BitConverter.ToInt32(data_inb, index));
							index += sizeof(int);
						}

						int num_real_val = BitConverter.ToInt32(data_inb, index);
						index += sizeof(int);

						for (int j = 0; j < num_real_val; j++)
						{
							relaxation.real_values.Add(BitConverter.ToDouble(data_inb, index));
							index += sizeof(double);
						}

						// ReadRelaxationDiagram advances index through its ref parameter, so the
						// second diagram is read from where the first ended and the two calls must
						// stay in this order.
						relaxation.relaxation_loss_diagram = ReadRelaxationDiagram(data_inb, ref index);
						relaxation.relative_decrease_of_stress_diagram = ReadRelaxationDiagram(data_inb, ref index);

						// The id inside the record must equal the directory id; the check runs
						// after the whole record is parsed, and a mismatch throws.
						if (relaxation.relaxation_id != list_relax[i].Item1)
						{
							throw new Exception("RELAXATION_ID in <header_relaxations> and <header_relaxation> is different in reading PNL_INB.");
						}

						read_pnlinb.relaxations.relaxation.Add(relaxation);
					}
				}

				// When an original object is given, its calculation parameters and other data are
				// assigned to the new object; this replaces the other_data that received the
				// summary tables above.
				if (original != null)
				{
					read_pnlinb.calculation_parameters = original.calculation_parameters;
					read_pnlinb.other_data = original.other_data;
				}
			}
			// True once the file existed and every block parsed; false only when the file was
			// missing.
			return result;
		}
	}
}
