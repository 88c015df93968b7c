/*
 * Turns an XML member_section_geometry record into a cross-section model. It reads optional flags,
 * then builds nodes, lines, openings and surfaces in that order, because each needs the ones
 * before it. Next it adds physical nodes, lines and surfaces and registers their materials with
 * VD.materials. User-given section values go both into PrurezInfo slots and into SectionProperties
 * for FileCS_I.TryCreate, whose result becomes prurez_data_in. InterpolateGeometry builds an
 * intermediate section from two others and records the second section and the distance in
 * section2, which GetSection2SubfolderName turns into a relative path.
 */
using SolverMc;
using SolverMi;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM;

public partial class VelkaData
{
	[Serializable]
	public partial class Section_geometry : MemberSection
	{
		private (int section_id, double dist)? _section2;
		public int? section_parent;
		public (double, double) ecc;
		public FileCS_I prurez_data_in;
		public FileCS_R prurez_data;
		public StructureModification.DeactivationMemberSectionPhysicalPart deactivation;

		public (int section_id, double dist)? section2
		{
			get { return _section2; }
			// Rounds the distance to three decimals, so 0.12345 is stored as 0.123 and matches the
			// N3 text used for the subfolder name; null is stored unchanged.
			set { _section2 = value.HasValue ? (value.Value.section_id, Math.Round(value.Value.dist, 3)) : value; }
		}

		public double user_delta { get; private set; }
		public bool phased_section { get; private set; }
		public bool shear_deactivation { get; private set; }
		public int section_type { get; private set; }
		public e_spec spec { get; private set; }
		public Mesh mesh { get; private set; }
		public string matcsx { get; private set; } = string.Empty;
		/// <summary>
		/// Stays true unless the record specifies the flag.
		/// </summary>
		public bool shear_eccentricity_deactivation { get; private set; } = true;

		public (bool done, Guid task) guid_info { get; private set; } = (false, Guid.NewGuid());
		private Tables table { get; }
		public Nodes nodes { get; private set; }
		public Lines lines { get; private set; }
		public Openings openings { get; private set; }
		public Surfaces surfaces { get; private set; }
		public List<InitialStrain> initial_strains { get; set; } = [];
		public List<PhysicalNode> physical_nodes { get; set; } = [];
		public List<PhysicalLine> physical_lines { get; set; } = [];
		public List<PhysicalSurface> physical_surfaces { get; set; } = [];
		public Section_stiffness section_stiffness { get; private set; }
		/// <summary>
		/// Defaults to true; the constructor clears it only under the WARPING model.
		/// </summary>
		public bool warping_deactivation { get; private set; } = true;
		/// <summary>
		/// Stays NaN until the record gives a width or a depth for temperature load.
		/// </summary>
		public double temp_load_width { get; private set; } = double.NaN;
		public double temp_load_height { get; private set; } = double.NaN;
		/// <summary>
		/// The constructor writes user-defined values into slots 51, 52, 54, 61, 66, 71 and 76 and
		/// sets slot 95 to 1. The Section_stiffness PrurezInfo constructor reads these same slots
		/// for A, Au, Av, Iu, Iv, It and Iw.
		/// </summary>
		public double[] PrurezInfo = new double[100];

		public Section_geometry() { }


		public Section_geometry(SolverMi.XML.member_section_geometry RSG, ref VelkaData VD, int i) : base((int)RSG.id, i)
		{
			if (RSG.user_deltaSpecified)
			{
				user_delta = RSG.user_delta;
			}

			if (RSG.phase_sectionSpecified)
			{
				phased_section = RSG.phase_section;
			}

			if (RSG.shear_deactivationSpecified)
			{
				shear_deactivation = RSG.shear_deactivation;
			}

			// Outside the WARPING model the record's warping flag is ignored and warping stays
			// deactivated.
			if (VD.globalStructureSettings.model == model_type.WARPING)
			{
				warping_deactivation = false;
				if (RSG.warping_deactivationSpecified)
				{
					warping_deactivation = RSG.warping_deactivation;
				}
			}

			if (RSG.shear_eccentricity_deactivationSpecified)
			{
				shear_eccentricity_deactivation = RSG.shear_eccentricity_deactivation;
			}

			if (RSG.depth_for_temperature_loadSpecified)
			{
				temp_load_height = RSG.depth_for_temperature_load;
			}

			if (RSG.width_for_temperature_loadSpecified)
			{
				temp_load_width = RSG.width_for_temperature_load;
			}

			// spec becomes parametric only for an explicit true; otherwise it keeps its default
			// value.
			if (RSG.consider_as_section_propertiesSpecified && RSG.consider_as_section_properties == true)
			{
				spec = e_spec.parametric;
			}

			// Order matters here: lines need nodes, openings need lines, and surfaces need both
			// lines and openings.
			table = new(ref RSG);
			nodes = new(ref RSG);
			lines = new(RSG.lines, nodes, true);

			// All returns true for an empty list, so a section with no lines also gets type 6.
			if (lines.line.All(x => x is Circle_line))
			{
				section_type = 6;
			}

			openings = Openings.CreateOpenings(RSG.openings, lines);
			surfaces = new(RSG.surfaces, lines, openings);

			// RSG.physical_properties itself must not be null, since only its arrays are checked.
			if (RSG.physical_properties.initial_strains != null)
			{
				for (int j = 0; j < RSG.physical_properties.initial_strains.Length; j++)
				{
					initial_strains.Add(new InitialStrain(ref RSG.physical_properties.initial_strains[j], j, VD));
				}
			}

			if (RSG.physical_properties.nodes != null)
			{
				for (int j = 0; j < RSG.physical_properties.nodes.Length; j++)
				{
					// Each physical item gets its material id plus optional viscosity, initial
					// strain and relaxation ids (null when not specified), along with this section
					// and its index j.
					physical_nodes.Add(new PhysicalNode(ref RSG.physical_properties.nodes[j], new(ConvertUint(RSG.physical_properties.nodes[j].material),
						RSG.physical_properties.nodes[j].material_visco_parameterSpecified ? ConvertUint(RSG.physical_properties.nodes[j].material_visco_parameter) : null,
						RSG.physical_properties.nodes[j].material_initial_strainSpecified ? ConvertUint(RSG.physical_properties.nodes[j].material_initial_strain) : null,
						RSG.physical_properties.nodes[j].relaxationSpecified ? ConvertUint(RSG.physical_properties.nodes[j].relaxation) : null), this, j));
					// Registers the material with the phase flag, taken as false when the record
					// does not specify one.
					VD.materials.member_section_type_method((int)RSG.physical_properties.nodes[j].material, RSG.phase_sectionSpecified ? RSG.phase_section : false);
				}
			}
			if (RSG.physical_properties.lines != null)
			{
				for (int j = 0; j < RSG.physical_properties.lines.Length; j++)
				{
					physical_lines.Add(new PhysicalLine(ref RSG.physical_properties.lines[j], new(ConvertUint(RSG.physical_properties.lines[j].material),
						RSG.physical_properties.lines[j].material_visco_parameterSpecified ? ConvertUint(RSG.physical_properties.lines[j].material_visco_parameter) : null,
						RSG.physical_properties.lines[j].material_initial_strainSpecified ? ConvertUint(RSG.physical_properties.lines[j].material_initial_strain) : null,
						RSG.physical_properties.lines[j].relaxationSpecified ? ConvertUint(RSG.physical_properties.lines[j].relaxation) : null), this, j));
					VD.materials.member_section_type_method((int)RSG.physical_properties.lines[j].material, RSG.phase_sectionSpecified ? RSG.phase_section : false);
				}
			}
			if (RSG.physical_properties.surfaces != null)
			{
				for (int j = 0; j < RSG.physical_properties.surfaces.Length; j++)
				{
					physical_surfaces.Add(new PhysicalSurface(ref RSG.physical_properties.surfaces[j], new(ConvertUint(RSG.physical_properties.surfaces[j].material),
						RSG.physical_properties.surfaces[j].material_visco_parameterSpecified ? ConvertUint(RSG.physical_properties.surfaces[j].material_visco_parameter) : null,
						RSG.physical_properties.surfaces[j].material_initial_strainSpecified ? ConvertUint(RSG.physical_properties.surfaces[j].material_initial_strain) : null,
						RSG.physical_properties.surfaces[j].relaxationSpecified ? ConvertUint(RSG.physical_properties.surfaces[j].relaxation) : null), this, j));
					VD.materials.member_section_type_method((int)RSG.physical_properties.surfaces[j].material, RSG.phase_sectionSpecified ? RSG.phase_section : false);
				}
			}

			// Writes a slot only for values the record specifies; unspecified slots keep whatever
			// they held before.
			if (RSG.defined_properties != null)
			{
				PrurezInfo[95] = 1;

				if (RSG.defined_properties.axial_areaSpecified)
				{
					PrurezInfo[51] = RSG.defined_properties.axial_area;
				}

				if (RSG.defined_properties.area_shear_uSpecified)
				{
					PrurezInfo[52] = RSG.defined_properties.area_shear_u;
				}

				if (RSG.defined_properties.area_shear_vSpecified)
				{
					PrurezInfo[54] = RSG.defined_properties.area_shear_v;
				}

				if (RSG.defined_properties.moment_of_bending_uSpecified)
				{
					PrurezInfo[61] = RSG.defined_properties.moment_of_bending_u;
				}

				if (RSG.defined_properties.moment_of_bending_vSpecified)
				{
					PrurezInfo[66] = RSG.defined_properties.moment_of_bending_v;
				}

				if (RSG.defined_properties.moment_of_inertia_torsionSpecified)
				{
					PrurezInfo[71] = RSG.defined_properties.moment_of_inertia_torsion;
				}

				if (RSG.defined_properties.warping_constantSpecified)
				{
					PrurezInfo[76] = RSG.defined_properties.warping_constant;
				}
			}

			(int gradient_number, double gradient_ratio)? gradient_mesh = null;
			// user_S mirrors the defined properties written to PrurezInfo above, and user_R holds
			// the defined coefficients. Both use -1 for any value the record leaves out, and each
			// stays null when its block is absent.
			FileCS_I.SectionProperties? user_S=null, user_R=null;
			const double NO_SET = -1;
			if (RSG.gradient_mesh_on_lines != null)
				gradient_mesh = (RSG.gradient_mesh_on_lines.gradient_number, RSG.gradient_mesh_on_lines.gradient_ratio);
			if (RSG.defined_properties != null)
				user_S = new FileCS_I.SectionProperties(
					RSG.defined_properties.axial_areaSpecified ? RSG.defined_properties.axial_area : NO_SET,
					RSG.defined_properties.area_shear_uSpecified ? RSG.defined_properties.area_shear_u : NO_SET,
					RSG.defined_properties.area_shear_vSpecified ? RSG.defined_properties.area_shear_v : NO_SET,
					RSG.defined_properties.moment_of_bending_uSpecified ? RSG.defined_properties.moment_of_bending_u : NO_SET,
					RSG.defined_properties.moment_of_bending_vSpecified ? RSG.defined_properties.moment_of_bending_v : NO_SET,
					RSG.defined_properties.moment_of_inertia_torsionSpecified ? RSG.defined_properties.moment_of_inertia_torsion : NO_SET,
					RSG.defined_properties.warping_constantSpecified ? RSG.defined_properties.warping_constant : NO_SET
				);
			if (RSG.defined_coefficients != null)
			{
				user_R = new FileCS_I.SectionProperties(
					RSG.defined_coefficients.axial_areaSpecified ? RSG.defined_coefficients.axial_area : NO_SET,
					RSG.defined_coefficients.area_shear_uSpecified ? RSG.defined_coefficients.area_shear_u : NO_SET,
					RSG.defined_coefficients.area_shear_vSpecified ? RSG.defined_coefficients.area_shear_v : NO_SET,
					RSG.defined_coefficients.moment_of_bending_uSpecified ? RSG.defined_coefficients.moment_of_bending_u : NO_SET,
					RSG.defined_coefficients.moment_of_bending_vSpecified ? RSG.defined_coefficients.moment_of_bending_v : NO_SET,
					RSG.defined_coefficients.moment_of_inertia_torsionSpecified ? RSG.defined_coefficients.moment_of_inertia_torsion : NO_SET,
					RSG.defined_coefficients.warping_constantSpecified ? RSG.defined_coefficients.warping_constant : NO_SET
				);
			}			
			// Must run last because it uses user_delta, section_type and the finished
			// physical_surfaces; if it fails, prurez_data_in stays null.
			if (FileCS_I.TryCreate(user_delta, section_type, gradient_mesh, user_S, user_R, physical_surfaces, out FileCS_I p))
			{
				prurez_data_in = p;
			}
		}

		public Section_geometry DeepCloneSection()
		{
			return DeepClone(this);
		}

		public Dictionary<int, Material> GetMaterialTable()
		{
			return table.materials;
		}


		/// <summary>
		/// Clones s1 and calls Nodes.Interpolate on the clone's nodes with s2.nodes and dist. It
		/// then records s2.id and dist (rounded by the setter) as section2 and passes false with a
		/// new Guid to SetGuid.
		/// </summary>
		public static Section_geometry InterpolateGeometry(Section_geometry s1, Section_geometry s2, double dist)
		{
			Section_geometry section = s1.DeepCloneSection();

			section.nodes.Interpolate(s2.nodes, dist);

			section.section2 = (s2.id, dist);

			section.SetGuid(false, Guid.NewGuid());

			return section;
		}

		/// <summary>
		/// Returns an empty path when section2 is null. Otherwise the folder is id_org (or id)
		/// joined with the second section id, and the subfolder is the distance in N3 with dots
		/// turned into underscores. For example, id 5, section 8 and dist 0.5 give 5_8 and 0_500
		/// under a culture using '.' as the decimal separator.
		/// </summary>
		public string GetSection2SubfolderName()
		{
			string folder = section2 == null ? string.Empty : $"{id_org ?? id}_{section2.Value.section_id}";
			string subfolder = section2 == null ? string.Empty : $"{section2.Value.dist:N3}".Replace('.', '_');
			return Path.Combine(folder, subfolder);
		}
	}
}
