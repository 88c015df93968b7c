/*
 * Holds beam section stiffness values, taken either from an XML member_section_properties record
 * with material links looked up in VD.materials, or from PrurezInfo slots computed for a
 * Section_geometry. NaN marks values that were never supplied, such as the shear center, warping
 * values and drying perimeter. The two Modify overloads scale the values by member or section
 * factors, and SetWarpingDeactivation can clear the warping values afterward.
 */
using System;
using static SolverMi.XML;

namespace SolverM;

public partial  class VelkaData
{
	[Serializable]
	public class Section_stiffness : MemberSection
	{
		public Sections.PhysicalProperties physical_properties { get; private set; }
		public double It { get; private set; }
		public double Iu { get; private set; }
		public double Iv { get; private set; }
		public double A { get; private set; }
		public double Ax { get; private set; }
		public double Au { get; private set; }
		public double Av { get; private set; }
		public double alfa_12 { get; private set; }
		public double A_weight { get; private set; }
		public double A_mass { get; private set; }
		public double weight { get; private set; }
		public double TempLoadWidth { get; private set; }
		public double TempLoadHeight { get; private set; }

		public bool shear_deactivation { get; private set; }

		/// <summary>
		/// Holds the u and v offsets, the shear center, the axis angle and the id to use. The XML
		/// constructor sets u and v to 0 and replaces a NaN shear center with 0.
		/// </summary>
		public (double u, double v, double shear_center_u, double shear_center_v, double alpha, int id_org)? section_diffs;

		public double shear_center_u { get; private set; } = double.NaN;
		public double shear_center_v { get; private set; } = double.NaN;
		public bool warping_deactivation { get; private set; } = true;
		public double Iw { get; private set; } = double.NaN;
		public double warping_beta_u { get; private set; } = double.NaN;
		public double warping_beta_v { get; private set; } = double.NaN;
		public double warping_beta_omega { get; private set; } = double.NaN;
		public double drying_perimeter { get; private set; } = double.NaN;
		
		/// <summary>
		/// Filled only by the PrurezInfo constructor, from slots 35 and 36.
		/// </summary>
		public (double E, double G)? EG { get; private set; }

		public double T_y_m { get; private set; } = double.NaN;
		public double T_z_m { get; private set; } = double.NaN;

		public double T_y_b { get; private set; } = double.NaN;
		public double T_z_b { get; private set; } = double.NaN;

		public Section_stiffness()
		{
		}

		public Section_stiffness(SolverMi.XML.member_section_properties RFS, ref VelkaData VD, int i) : base((int)RFS.id, i)
		{
			// plastic_hinges stays unset when the record has no plastic code values; the bending
			// ratio is null when not specified.
			if (RFS.plastic_code_values != null)
				plastic_hinges = (
					RFS.plastic_code_values.normal,
					RFS.plastic_code_values.shear_u,
					RFS.plastic_code_values.shear_v,
					RFS.plastic_code_values.torsion,
					RFS.plastic_code_values.bending_u,
					RFS.plastic_code_values.bending_v,
					RFS.plastic_code_values.moments_of_bending_ratioSpecified ? RFS.plastic_code_values.moments_of_bending_ratio : null
				);

			Material mat = VD.materials.GetMaterialById((int)RFS.material);
			physical_properties = new(mat.id, null, null, null);

			// Only the ids of the viscosity and initial strain parameters are kept, after they are
			// looked up.
			if (RFS.material_visco_parameterSpecified)
			{
				Material_visco_parameter material_visco_parameter =
					VD.materials.materialViscoParameters.GetMaterialViscoParameterById(ConvertUint(RFS.material_visco_parameter));
				physical_properties.SetViscosity(material_visco_parameter.id);
			}

			if (RFS.material_initial_strainSpecified)
			{
				Material_initial_strain material_initial_strain =
					VD.materials.materialShrinkageParameters.GetMaterialShrinkageParameterById(ConvertUint(RFS.material_initial_strain));
				physical_properties.SetShrinkage(material_initial_strain.id);
			}


			It = RFS.moment_of_inertia_torsion;
			Iu = RFS.moment_of_bending_u;
			Iv = RFS.moment_of_bending_v;
			A = RFS.axial_area;
			Ax = A;
			Au = RFS.area_shear_u;
			Av = RFS.area_shear_v;

			// When both shear areas are zero, each is derived from a fixed constant divided by GG,
			// the material's third output parameter; a GG of zero gives infinite areas. In this
			// branch the record's shear_deactivation flag is not consulted.
			if (Au == 0 && Av == 0)
			{
				shear_deactivation = true;

				Material mat1 = VD.materials.GetMaterialById((int)RFS.material);
				physical_properties.SetMaterial(mat1.id);

				physical_properties.GetMaterial(VD.materials).TryGetMaterialParametres(out double E, out double _, out double GG, out double[] _, out double _, out _);
				Au = 17694.0E9 / GG;
				Av = 39811.0E9 / GG;
			}
			else if (RFS.shear_deactivationSpecified && RFS.shear_deactivation)
			{
				// An explicit deactivation sets both shear areas to 100 times the axial area; for
				// example, Ax 0.02 gives 2.0.
				shear_deactivation = true;
				Au = 100 * Ax;
				Av = 100 * Ax;
			}


			A_weight = RFS.area_for_self_weight;
			A_mass = A_weight;

			TempLoadHeight = RFS.depth_for_temperature_load;
			TempLoadWidth = RFS.width_for_temperature_load;

			alfa_12 = RFS.inclination_of_main_axes;

			if (RFS.shear_center_distance_uSpecified)
			{
				shear_center_u = RFS.shear_center_distance_u;
			}

			if (RFS.shear_center_distance_vSpecified)
			{
				shear_center_v = RFS.shear_center_distance_v;
			}

			// In the WARPING model, warping is on only if a warping constant is given, but an
			// explicit flag overrides this either way. Other models keep warping off and leave Iw
			// and the betas as NaN.
			if (VD.globalStructureSettings.model == model_type.WARPING)
			{
				warping_deactivation = false;

				if (!RFS.warping_constantSpecified)
				{
					warping_deactivation = true;
				}

				if (RFS.warping_deactivationSpecified)
				{
					warping_deactivation = RFS.warping_deactivation;
				}
			}

			if (!warping_deactivation)
			{
				if (RFS.warping_constantSpecified)
				{
					Iw = RFS.warping_constant;
				}

				if (RFS.warping_beta_uSpecified)
				{
					warping_beta_u = RFS.warping_beta_u;
				}

				if (RFS.warping_beta_vSpecified)
				{
					warping_beta_v = RFS.warping_beta_v;
				}

				if (RFS.warping_beta_omegaSpecified)
				{
					warping_beta_omega = RFS.warping_beta_omega;
				}
			}

			if (RFS.drying_perimeterSpecified)
			{
				drying_perimeter = RFS.drying_perimeter;
			}

			// Axis offsets are zero on this path, and an absent shear center counts as zero.
			section_diffs = (0.0, 0.0, double.IsNaN(shear_center_u) ? 0.0 : shear_center_u,
				double.IsNaN(shear_center_v) ? 0.0 : shear_center_v, alfa_12, id_org ?? id);
		}

		public Section_stiffness(Section_geometry SG, double[] PrurezInfo, double alfa, int id, int ix, int material_id) : base(id, ix)
		{
			physical_properties = new(material_id, null, null, null);

			// Slot 84 is the highest one read, so a null or shorter array leaves every value at
			// its default (zero or NaN), while physical_properties is still set.
			if (PrurezInfo != null && PrurezInfo.Length >= 85)
			{
				It = PrurezInfo[71];
				Iu = PrurezInfo[61];
				Iv = PrurezInfo[66];
				Ax = PrurezInfo[51];
				A = Ax;
				Au = PrurezInfo[52];
				Av = PrurezInfo[54];

				// Same rule as the XML path: deactivated shear uses 100 times the axial area.
				if (SG.shear_deactivation)
				{
					shear_deactivation = true;
					Au = 100 * Ax;
					Av = 100 * Ax;
				}

				A_weight = Ax;
				A_mass = Ax;
				weight = PrurezInfo[39];
				shear_center_u = PrurezInfo[58];
				shear_center_v = PrurezInfo[59];
				Iw = PrurezInfo[76];
				warping_beta_u = PrurezInfo[82];
				warping_beta_v = PrurezInfo[83];
				warping_beta_omega = PrurezInfo[84];
				alfa_12 = alfa;
				drying_perimeter = PrurezInfo[79];
				// Slots 6 and 7 feed both the offsets here and T_y_b and T_z_b below.
				section_diffs = (PrurezInfo[6], PrurezInfo[7], shear_center_u, shear_center_v, alfa_12, SG.id_org ?? id);

				EG = (PrurezInfo[35], PrurezInfo[36]);

				T_y_m = PrurezInfo[30];
				T_z_m = PrurezInfo[31];
				T_y_b = PrurezInfo[6];
				T_z_b = PrurezInfo[7];
			}
		}

		/// <summary>
		/// NaN values stay NaN under scaling. Warping can only be switched off here, never back on.
		/// material_id replaces the material even when m is null.
		/// </summary>
		public void Modify(StructureModification.MemberModification m, int? material_id)
		{
			if (m != null)
			{
				It *= m.factor_Ix;
				Iu *= m.factor_Iu;
				Iv *= m.factor_Iv;

				if (Iw != double.NaN)
				{
					Iw *= m.factor_Iw;
				}

				Ax *= m.factor_Ax;
				Au *= m.factor_Au;
				Av *= m.factor_Av;
				A_weight *= m.factor_weight;
				A_mass *= m.factor_mass;

				warping_deactivation = warping_deactivation || m.warping_deactivate;
			}

			if (material_id != null)
			{
				physical_properties.SetMaterial((int)material_id);
			}
		}

		/// <summary>
		/// Scales only the six stiffness values; Iw and the weight and mass areas are left
		/// unchanged.
		/// </summary>
		public override void Modify(StructureModification.MemberSectionModification m, bool doModif = true)
		{
			if (m != null)
			{
				It *= m.factor_Ix;
				Iu *= m.factor_Iu;
				Iv *= m.factor_Iv;
				Ax *= m.factor_Ax;
				Au *= m.factor_Au;
				Av *= m.factor_Av;
			}
		}

		/// <summary>
		/// Turning warping off clears Iw and the betas to NaN; turning it on leaves them as they
		/// are and does not restore earlier values.
		/// </summary>
		public void SetWarpingDeactivation(bool deactivate)
		{
			warping_deactivation = deactivate;

			if (warping_deactivation)
			{
				Iw = double.NaN;
				warping_beta_u = double.NaN;
				warping_beta_v = double.NaN;
				warping_beta_omega = double.NaN;
			}
		}
	}
}
