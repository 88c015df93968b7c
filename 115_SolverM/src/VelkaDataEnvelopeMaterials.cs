/*
 * Holds the input parameters of several solver material models: one isotropic material that adds a
 * temperature to its base, plus orthotropic damage, timber, and Tsai-Wu surface and solid
 * materials. Each orthotropic type can be built in two ways. One is from its SolverMi.XML record,
 * copying fields one-to-one and deriving the linear type. The other is from explicit values plus a
 * bool that picks Linear or Materially_nonlinear. Equals overrides run base.Equals, then compare
 * field by field with a tolerance of 1e-6. Modify overrides scale stiffness values in place, so
 * calling one twice applies its factor twice.
 */
using System;
using SolverMc;

namespace SolverM
{
	public partial class VelkaData
	{
		public partial class Material_isotropic_nonlinear_elastic_without_wall_tension_surface : Material_isotropic_base
		{
			/// <summary>
			/// Passes the material constants to Material_isotropic_base, then maps the bool to the
			/// linear type: true gives Linear and false gives Materially_nonlinear.
			/// </summary>
			public Material_isotropic_nonlinear_elastic_without_wall_tension_surface ( int material_id , int material_ix , double temperature , double elasticity_modulus , double shear_modulus , double poisson_ratio , double specific_weight , double thermal_expansion_coefficient , bool linear ) :
				base ( material_id , material_ix , elasticity_modulus , shear_modulus , poisson_ratio , thermal_expansion_coefficient , specific_weight , temperature )
			{
				// This assignment runs after the base constructor, so it replaces whatever linear
				// type the base left.
				linear_type = linear ? e_linear_type.Linear : e_linear_type.Materially_nonlinear;
			}
			#region Overrides
			/// <summary>
			/// Two materials count as equal only if base.Equals holds and the temperatures agree
			/// within epsilon, as judged by Functions.CompareTwoValues.
			/// </summary>
			public override bool Equals ( Material mat_b )
			{
				// The as-cast yields null when mat_b is another material type. Because &&
				// short-circuits, nelmb.temperature is read only after base.Equals(nelmb) has
				// returned true.
				var nelmb = mat_b as Material_isotropic_nonlinear_elastic_without_wall_tension_surface;
				// This is the tolerance for the comparison below; changing it changes how close
				// two temperatures must be to count as the same material.
				double epsilon = 1e-6;
				return
					base.Equals ( nelmb ) &&
					Functions.CompareTwoValues ( temperature , nelmb.temperature , epsilon );
			}
			#endregion
		}
		/// <summary>
		/// Orthotropic material with separate stiffness, strength, hardening and fracture-energy
		/// values for each axis or axis pair. Every property has a private setter, so after
		/// construction only Modify in this class changes any of them.
		/// </summary>
		[ Serializable ]
		public class Material_orthotropic_damage_sandhaas : Material
		{
			/// <summary>
			/// Ex, Ey, Ez and the three shear moduli below are the values Modify always scales by
			/// factor_E_G.
			/// </summary>
			public double Ex { get; private set; }
			public double Ey { get; private set; }
			public double Ez { get; private set; }
			public double Gyz { get; private set; }
			public double Gxz { get; private set; }
			public double Gxy { get; private set; }
			/// <summary>
			/// The Poisson ratios are copied and compared but never scaled by Modify.
			/// </summary>
			public double poisson_yz { get; private set; }
			public double poisson_xz { get; private set; }
			public double poisson_xy { get; private set; }
			/// <summary>
			/// Specific weight and the thermal coefficients are only copied and compared; no code
			/// here alters them afterwards.
			/// </summary>
			public double specific_weight { get; private set; }
			public double thermal_coef_x { get; private set; }
			public double thermal_coef_y { get; private set; }
			public double thermal_coef_z { get; private set; }
			/// <summary>
			/// Per-axis hardening moduli; Modify scales them together with the stiffnesses only
			/// when linear_type is Linear.
			/// </summary>
			public double hardening_x { get; private set; }
			public double hardening_y { get; private set; }
			public double hardening_z { get; private set; }
			/// <summary>
			/// Ultimate strengths in compression, tension and shear are kept exactly as given, and
			/// Modify leaves them alone.
			/// </summary>
			public double ultimate_compressive_strength_x { get; private set; }
			public double ultimate_compressive_strength_y { get; private set; }
			public double ultimate_compressive_strength_z { get; private set; }
			public double ultimate_tensile_strength_x { get; private set; }
			public double ultimate_tensile_strength_y { get; private set; }
			public double ultimate_tensile_strength_z { get; private set; }
			public double ultimate_shear_strength_yz { get; private set; }
			public double ultimate_shear_strength_xz { get; private set; }
			public double ultimate_shear_strength_xy { get; private set; }
			/// <summary>
			/// Tensile fracture energies per axis and shear fracture energies per plane are copied
			/// and compared like the strengths, and never scaled.
			/// </summary>
			public double tensile_fracture_energy_x { get; private set; }
			public double tensile_fracture_energy_y { get; private set; }
			public double tensile_fracture_energy_z { get; private set; }
			public double shear_fracture_energy_yz { get; private set; }
			public double shear_fracture_energy_xz { get; private set; }
			public double shear_fracture_energy_xy { get; private set; }
			/// <summary>
			/// Every property stays at 0. linear_type is whatever Material's parameterless
			/// constructor leaves.
			/// </summary>
			public Material_orthotropic_damage_sandhaas ( ) { }
			/// <summary>
			/// Builds the material from its XML record with index i. The linear type handed to the
			/// base is computed before the body runs. When linearity_typeSpecified is false, the
			/// value 0 cast to e_linear_type is used instead of converting rim.linearity_type.
			/// only_linear_elastic counts as false unless its Specified flag is set, and LinearType
			/// combines the two.
			/// </summary>
			public Material_orthotropic_damage_sandhaas ( SolverMi.XML.material_orthotropic_damage_sandhaas rim , int i ) :
				base ( rim , i , LinearType ( (e_linear_type ) ( rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : 0 ) , rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false ) )
			{
				// Each property is copied from the like-named XML field without conversion or
				// range checks, so zero or negative inputs pass straight through.
				Ex = rim.elasticity_modulus_x;
				Ey = rim.elasticity_modulus_y;
				Ez = rim.elasticity_modulus_z;
				Gyz = rim.shear_modulus_yz;
				Gxz = rim.shear_modulus_xz;
				Gxy = rim.shear_modulus_xy;
				poisson_yz = rim.poisson_ratio_yz;
				poisson_xz = rim.poisson_ratio_xz;
				poisson_xy = rim.poisson_ratio_xy;
				specific_weight = rim.specific_weight;
				thermal_coef_x = rim.thermal_expansion_coefficient_x;
				thermal_coef_y = rim.thermal_expansion_coefficient_y;
				thermal_coef_z = rim.thermal_expansion_coefficient_z;
				hardening_x = rim.hardening_modulus_x;
				hardening_y = rim.hardening_modulus_y;
				hardening_z = rim.hardening_modulus_z;
				ultimate_compressive_strength_x = rim.ultimate_compressive_strength_x;
				ultimate_compressive_strength_y = rim.ultimate_compressive_strength_y;
				ultimate_compressive_strength_z = rim.ultimate_compressive_strength_z;
				ultimate_tensile_strength_x = rim.ultimate_tensile_strength_x;
				ultimate_tensile_strength_y = rim.ultimate_tensile_strength_y;
				ultimate_tensile_strength_z = rim.ultimate_tensile_strength_z;
				ultimate_shear_strength_yz = rim.ultimate_shear_strength_yz;
				ultimate_shear_strength_xz = rim.ultimate_shear_strength_xz;
				ultimate_shear_strength_xy = rim.ultimate_shear_strength_xy;
				// None of these assignments depends on another, so their order has no effect.
				tensile_fracture_energy_x = rim.tensile_fracture_energy_x;
				tensile_fracture_energy_y = rim.tensile_fracture_energy_y;
				tensile_fracture_energy_z = rim.tensile_fracture_energy_z;
				shear_fracture_energy_yz = rim.shear_fracture_energy_yz;
				shear_fracture_energy_xz = rim.shear_fracture_energy_xz;
				shear_fracture_energy_xy = rim.shear_fracture_energy_xy;
			}
			/// <summary>
			/// Builds the material from explicit values. The base gets only the id and index, and
			/// linear_type is set at the end from the bool, so this path never consults LinearType
			/// or an only-linear-elastic flag.
			/// </summary>
			public Material_orthotropic_damage_sandhaas ( int material_id , int material_ix , double temperature , bool linear , double Ex , double Ey , double Ez , double Gyz , double Gxz , double Gxy , double poisson_yz , double poisson_xz , double poisson_xy , double specific_weight , double thermal_coef_x , double thermal_coef_y , double thermal_coef_z , double hardening_x , double hardening_y , double hardening_z , double ultimate_compressive_strength_x , double ultimate_compressive_strength_y , double ultimate_compressive_strength_z , double ultimate_tensile_strength_x , double ultimate_tensile_strength_y , double ultimate_tensile_strength_z , double ultimate_shear_strength_yz , double ultimate_shear_strength_xz , double ultimate_shear_strength_xy , double tensile_fracture_energy_x , double tensile_fracture_energy_y , double tensile_fracture_energy_z , double shear_fracture_energy_yz , double shear_fracture_energy_xz , double shear_fracture_energy_xy ) :
				base ( material_id , material_ix )
			{
				// The this. prefix is required because each parameter has the same name as the
				// property it fills.
				this.Ex = Ex;
				this.Ey = Ey;
				this.Ez = Ez;
				this.Gyz = Gyz;
				this.Gxz = Gxz;
				this.Gxy = Gxy;
				this.poisson_yz = poisson_yz;
				this.poisson_xz = poisson_xz;
				this.poisson_xy = poisson_xy;
				this.specific_weight = specific_weight;
				this.thermal_coef_x = thermal_coef_x;
				this.thermal_coef_y = thermal_coef_y;
				this.thermal_coef_z = thermal_coef_z;
				this.hardening_x = hardening_x;
				this.hardening_y = hardening_y;
				this.hardening_z = hardening_z;
				this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
				this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
				this.ultimate_compressive_strength_z = ultimate_compressive_strength_z;
				this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
				this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
				this.ultimate_tensile_strength_z = ultimate_tensile_strength_z;
				this.ultimate_shear_strength_yz = ultimate_shear_strength_yz;
				this.ultimate_shear_strength_xz = ultimate_shear_strength_xz;
				this.ultimate_shear_strength_xy = ultimate_shear_strength_xy;
				this.tensile_fracture_energy_x = tensile_fracture_energy_x;
				this.tensile_fracture_energy_y = tensile_fracture_energy_y;
				this.tensile_fracture_energy_z = tensile_fracture_energy_z;
				this.shear_fracture_energy_yz = shear_fracture_energy_yz;
				this.shear_fracture_energy_xz = shear_fracture_energy_xz;
				this.shear_fracture_energy_xy = shear_fracture_energy_xy;
				// true gives Linear and false gives Materially_nonlinear; no other linear type can
				// be chosen through this constructor.
				linear_type = linear ? e_linear_type.Linear : e_linear_type.Materially_nonlinear;
			}
			/// <summary>
			/// Compares base fields first, then all 31 properties within epsilon via
			/// Functions.CompareTwoValues. The &amp;&amp; chain stops at the first mismatch, so
			/// osand's properties are read only once base.Equals(osand) has returned true.
			/// </summary>
			public override bool Equals ( Material mat_b )
			{
				// The cast gives null when mat_b is not a Material_orthotropic_damage_sandhaas.
				var osand = mat_b as Material_orthotropic_damage_sandhaas;
				double epsilon = 1e-6;
				return
					base.Equals ( osand ) &&
					Functions.CompareTwoValues ( Ex , osand.Ex , epsilon ) &&
					Functions.CompareTwoValues ( Ey , osand.Ey , epsilon ) &&
					Functions.CompareTwoValues ( Ez , osand.Ez , epsilon ) &&
					Functions.CompareTwoValues ( Gyz , osand.Gyz , epsilon ) &&
					Functions.CompareTwoValues ( Gxz , osand.Gxz , epsilon ) &&
					Functions.CompareTwoValues ( Gxy , osand.Gxy , epsilon ) &&
					Functions.CompareTwoValues ( poisson_yz , osand.poisson_yz , epsilon ) &&
					Functions.CompareTwoValues ( poisson_xz , osand.poisson_xz , epsilon ) &&
					Functions.CompareTwoValues ( poisson_xy , osand.poisson_xy , epsilon ) &&
					Functions.CompareTwoValues ( specific_weight , osand.specific_weight , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_x , osand.thermal_coef_x , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_y , osand.thermal_coef_y , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_z , osand.thermal_coef_z , epsilon ) &&
					Functions.CompareTwoValues ( hardening_x , osand.hardening_x , epsilon ) &&
					Functions.CompareTwoValues ( hardening_y , osand.hardening_y , epsilon ) &&
					Functions.CompareTwoValues ( hardening_z , osand.hardening_z , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_compressive_strength_x , osand.ultimate_compressive_strength_x , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_compressive_strength_y , osand.ultimate_compressive_strength_y , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_compressive_strength_z , osand.ultimate_compressive_strength_z , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_tensile_strength_x , osand.ultimate_tensile_strength_x , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_tensile_strength_y , osand.ultimate_tensile_strength_y , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_tensile_strength_z , osand.ultimate_tensile_strength_z , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_shear_strength_yz , osand.ultimate_shear_strength_yz , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_shear_strength_xz , osand.ultimate_shear_strength_xz , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_shear_strength_xy , osand.ultimate_shear_strength_xy , epsilon ) &&
					Functions.CompareTwoValues ( tensile_fracture_energy_x , osand.tensile_fracture_energy_x , epsilon ) &&
					Functions.CompareTwoValues ( tensile_fracture_energy_y , osand.tensile_fracture_energy_y , epsilon ) &&
					Functions.CompareTwoValues ( tensile_fracture_energy_z , osand.tensile_fracture_energy_z , epsilon ) &&
					Functions.CompareTwoValues ( shear_fracture_energy_yz , osand.shear_fracture_energy_yz , epsilon ) &&
					Functions.CompareTwoValues ( shear_fracture_energy_xz , osand.shear_fracture_energy_xz , epsilon ) &&
					Functions.CompareTwoValues ( shear_fracture_energy_xy , osand.shear_fracture_energy_xy , epsilon );
			}
			/// <summary>
			/// Scales the six elastic and shear moduli in place by factor_E_G. For example, with
			/// factor_E_G = 0.8, Ex = 12000 becomes 9600 and Gxy = 700 becomes 560. Poisson ratios,
			/// strengths and fracture energies keep their values.
			/// </summary>
			public override void Modify ( StructureModification.MaterialModification.MaterialModificationFactor m )
			{
				Ex *= m.factor_E_G;
				Ey *= m.factor_E_G;
				Ez *= m.factor_E_G;
				Gyz *= m.factor_E_G;
				Gxz *= m.factor_E_G;
				Gxy *= m.factor_E_G;
				// Hardening moduli get the same factor only for a Linear material; for any other
				// linear_type they keep their values while the moduli change.
				if ( linear_type == e_linear_type.Linear )
				{
					hardening_x *= m.factor_E_G;
					hardening_y *= m.factor_E_G;
					hardening_z *= m.factor_E_G;
				}
			}
		}
		/// <summary>
		/// Orthotropic timber material with x and y moduli, separate wall moduli and wall Poisson
		/// ratios, three shear moduli, specific weight and two thermal coefficients. It has no
		/// strength or hardening values.
		/// </summary>
		[ Serializable ]
		public class Material_orthotropic_linear_elastic_timber : Material
		{
			public double Ex { get; private set; }
			public double Ey { get; private set; }
			/// <summary>
			/// The wall moduli are stored apart from Ex and Ey, but Modify scales them by the same
			/// factor.
			/// </summary>
			public double E_wall_x { get; private set; }
			public double E_wall_y { get; private set; }
			public double Gyz { get; private set; }
			public double Gxz { get; private set; }
			public double Gxy { get; private set; }
			/// <summary>
			/// Both directions of each Poisson ratio are stored, neither derived from the other,
			/// and Equals compares each one on its own.
			/// </summary>
			public double poisson_xy { get; private set; }
			public double poisson_yx { get; private set; }
			public double poisson_wall_xy { get; private set; }
			public double poisson_wall_yx { get; private set; }
			/// <summary>
			/// Specific weight and the thermal coefficients are copied and compared but never
			/// scaled.
			/// </summary>
			public double specific_weight { get; private set; }
			public double thermal_coef_x { get; private set; }
			public double thermal_coef_y { get; private set; }
			/// <summary>
			/// Leaves every property at 0.
			/// </summary>
			public Material_orthotropic_linear_elastic_timber ( ) { }
			/// <summary>
			/// The XML path always passes e_linear_type.Linear to the base, whatever the record
			/// holds. Only the explicit-value constructor can produce Materially_nonlinear.
			/// </summary>
			public Material_orthotropic_linear_elastic_timber ( SolverMi.XML.material_orthotropic_linear_elastic_timber rim , int i ) :
				base ( rim , i , e_linear_type.Linear )
			{
				Ex = rim.elasticity_modulus_x;
				Ey = rim.elasticity_modulus_y;
				E_wall_x = rim.elasticity_modulus_wall_x;
				E_wall_y = rim.elasticity_modulus_wall_y;
				Gyz = rim.shear_modulus_yz;
				Gxz = rim.shear_modulus_xz;
				Gxy = rim.shear_modulus_xy;
				poisson_xy = rim.poisson_ratio_xy;
				poisson_yx = rim.poisson_ratio_yx;
				poisson_wall_xy = rim.poisson_ratio_wall_xy;
				poisson_wall_yx = rim.poisson_ratio_wall_yx;
				specific_weight = rim.specific_weight;
				thermal_coef_x = rim.thermal_expansion_coefficient_x;
				thermal_coef_y = rim.thermal_expansion_coefficient_y;
			}
			/// <summary>
			/// Here the bool linear decides the linear type. A material built from XML and one
			/// built from the same values with linear false therefore differ in linear_type.
			/// </summary>
			public Material_orthotropic_linear_elastic_timber ( int material_id , int material_ix , bool linear , double Ex , double Ey , double E_wall_x , double E_wall_y , double Gyz , double Gxz , double Gxy , double poisson_xy , double poisson_yx , double poisson_wall_xy , double poisson_wall_yx , double specific_weight , double thermal_coef_x , double thermal_coef_y ) :
				base ( material_id , material_ix )
			{
				// Assigns through this. because the parameters shadow the property names.
				this.Ex = Ex;
				this.Ey = Ey;
				this.E_wall_x = E_wall_x;
				this.E_wall_y = E_wall_y;
				this.Gyz = Gyz;
				this.Gxz = Gxz;
				this.Gxy = Gxy;
				this.poisson_xy = poisson_xy;
				this.poisson_yx = poisson_yx;
				this.poisson_wall_xy = poisson_wall_xy;
				this.poisson_wall_yx = poisson_wall_yx;
				this.specific_weight = specific_weight;
				this.thermal_coef_x = thermal_coef_x;
				this.thermal_coef_y = thermal_coef_y;
				linear_type = linear ? e_linear_type.Linear : e_linear_type.Materially_nonlinear;
			}
			/// <summary>
			/// Compares base fields, then all fourteen timber properties within epsilon, stopping
			/// at the first mismatch. _timber's properties are read only after base.Equals(_timber)
			/// is true.
			/// </summary>
			public override bool Equals ( Material mat_b )
			{
				var _timber = mat_b as Material_orthotropic_linear_elastic_timber;
				double epsilon = 1e-6;
				return
					base.Equals ( _timber ) &&
					Functions.CompareTwoValues ( Ex , _timber.Ex , epsilon ) &&
					Functions.CompareTwoValues ( Ey , _timber.Ey , epsilon ) &&
					Functions.CompareTwoValues ( E_wall_x , _timber.E_wall_x , epsilon ) &&
					Functions.CompareTwoValues ( E_wall_y , _timber.E_wall_y , epsilon ) &&
					Functions.CompareTwoValues ( Gyz , _timber.Gyz , epsilon ) &&
					Functions.CompareTwoValues ( Gxz , _timber.Gxz , epsilon ) &&
					Functions.CompareTwoValues ( Gxy , _timber.Gxy , epsilon ) &&
					Functions.CompareTwoValues ( poisson_xy , _timber.poisson_xy , epsilon ) &&
					Functions.CompareTwoValues ( poisson_yx , _timber.poisson_yx , epsilon ) &&
					Functions.CompareTwoValues ( poisson_wall_xy , _timber.poisson_wall_xy , epsilon ) &&
					Functions.CompareTwoValues ( poisson_wall_yx , _timber.poisson_wall_yx , epsilon ) &&
					Functions.CompareTwoValues ( specific_weight , _timber.specific_weight , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_x , _timber.thermal_coef_x , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_y , _timber.thermal_coef_y , epsilon );
			}
			/// <summary>
			/// Scales all seven moduli, including the wall moduli, by factor_E_G regardless of
			/// linear_type. For example, factor 1.25 turns E_wall_x = 400 into 500. Poisson ratios,
			/// weight and thermal values are untouched.
			/// </summary>
			public override void Modify ( StructureModification.MaterialModification.MaterialModificationFactor m )
			{
				Ex *= m.factor_E_G;
				Ey *= m.factor_E_G;
				E_wall_x *= m.factor_E_G;
				E_wall_y *= m.factor_E_G;
				Gyz *= m.factor_E_G;
				Gxz *= m.factor_E_G;
				Gxy *= m.factor_E_G;
			}
		}
		/// <summary>
		/// Tsai-Wu surface material with x and y moduli, three shear moduli, one Poisson ratio, x
		/// and y hardening and strengths, and one xy shear strength.
		/// </summary>
		[ Serializable ]
		public class Material_orthotropic_plastic_tsai_wu_surface : Material
		{
			/// <summary>
			/// The five moduli here are the values Modify always scales.
			/// </summary>
			public double Ex { get; private set; }
			public double Ey { get; private set; }
			public double Gyz { get; private set; }
			public double Gxz { get; private set; }
			public double Gxy { get; private set; }
			public double poisson_xy { get; private set; }
			public double specific_weight { get; private set; }
			public double thermal_coef_x { get; private set; }
			public double thermal_coef_y { get; private set; }
			/// <summary>
			/// Hardening per direction is scaled by Modify only for a Linear material.
			/// </summary>
			public double hardening_x { get; private set; }
			public double hardening_y { get; private set; }
			/// <summary>
			/// Strengths are copied and compared but no code in this class changes them after
			/// construction.
			/// </summary>
			public double ultimate_compressive_strength_x { get; private set; }
			public double ultimate_compressive_strength_y { get; private set; }
			public double ultimate_tensile_strength_x { get; private set; }
			public double ultimate_tensile_strength_y { get; private set; }
			public double ultimate_shear_strength_xy { get; private set; }
			/// <summary>
			/// Leaves every property at 0.
			/// </summary>
			public Material_orthotropic_plastic_tsai_wu_surface ( ) { }
			/// <summary>
			/// Derives the linear type the same way as the damage material. An unspecified
			/// linearity_type becomes 0 cast to e_linear_type, an unspecified only_linear_elastic
			/// becomes false, and LinearType combines them.
			/// </summary>
			public Material_orthotropic_plastic_tsai_wu_surface ( SolverMi.XML.material_orthotropic_plastic_tsai_wu_surface rim , int i ) :
				base ( rim , i , LinearType ( (e_linear_type ) ( rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : 0 ) , rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false ) )
			{
				// Fields are copied one-to-one from the XML record with no checks.
				Ex = rim.elasticity_modulus_x;
				Ey = rim.elasticity_modulus_y;
				Gyz = rim.shear_modulus_yz;
				Gxz = rim.shear_modulus_xz;
				Gxy = rim.shear_modulus_xy;
				poisson_xy = rim.poisson_ratio_xy;
				specific_weight = rim.specific_weight;
				thermal_coef_x = rim.thermal_expansion_coefficient_x;
				thermal_coef_y = rim.thermal_expansion_coefficient_y;
				hardening_x = rim.hardening_modulus_x;
				hardening_y = rim.hardening_modulus_y;
				ultimate_compressive_strength_x = rim.ultimate_compressive_strength_x;
				ultimate_compressive_strength_y = rim.ultimate_compressive_strength_y;
				ultimate_tensile_strength_x = rim.ultimate_tensile_strength_x;
				ultimate_tensile_strength_y = rim.ultimate_tensile_strength_y;
				ultimate_shear_strength_xy = rim.ultimate_shear_strength_xy;
			}
			/// <summary>
			/// Explicit-value path: the base gets id and index only, and linear_type is set from
			/// the bool after all properties.
			/// </summary>
			public Material_orthotropic_plastic_tsai_wu_surface ( int material_id , int material_ix , bool linear , double Ex , double Ey , double Gyz , double Gxz , double Gxy , double poisson_xy , double specific_weight , double thermal_coef_x , double thermal_coef_y , double hardening_x , double hardening_y , double ultimate_compressive_strength_x , double ultimate_compressive_strength_y , double ultimate_tensile_strength_x , double ultimate_tensile_strength_y , double ultimate_shear_strength_xy ) :
				base ( material_id , material_ix )
			{
				this.Ex = Ex;
				this.Ey = Ey;
				this.Gyz = Gyz;
				this.Gxz = Gxz;
				this.Gxy = Gxy;
				this.poisson_xy = poisson_xy;
				this.specific_weight = specific_weight;
				this.thermal_coef_x = thermal_coef_x;
				this.thermal_coef_y = thermal_coef_y;
				this.hardening_x = hardening_x;
				this.hardening_y = hardening_y;
				this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
				this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
				this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
				this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
				this.ultimate_shear_strength_xy = ultimate_shear_strength_xy;
				linear_type = linear ? e_linear_type.Linear : e_linear_type.Materially_nonlinear;
			}
			/// <summary>
			/// Equality needs base.Equals and then every stiffness, Poisson, weight, thermal,
			/// hardening and strength value within epsilon. &amp;&amp; stops at the first failing
			/// term, so otsw is read only once base.Equals(otsw) is true.
			/// </summary>
			public override bool Equals ( Material mat_b )
			{
				// The cast gives null when mat_b is of another material type.
				var otsw = mat_b as Material_orthotropic_plastic_tsai_wu_surface;
				double epsilon = 1e-6;
				return
					base.Equals ( otsw ) &&
					Functions.CompareTwoValues ( Ex , otsw.Ex , epsilon ) &&
					Functions.CompareTwoValues ( Ey , otsw.Ey , epsilon ) &&
					Functions.CompareTwoValues ( Gyz , otsw.Gyz , epsilon ) &&
					Functions.CompareTwoValues ( Gxz , otsw.Gxz , epsilon ) &&
					Functions.CompareTwoValues ( Gxy , otsw.Gxy , epsilon ) &&
					Functions.CompareTwoValues ( poisson_xy , otsw.poisson_xy , epsilon ) &&
					Functions.CompareTwoValues ( specific_weight , otsw.specific_weight , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_x , otsw.thermal_coef_x , epsilon ) &&
					Functions.CompareTwoValues ( thermal_coef_y , otsw.thermal_coef_y , epsilon ) &&
					Functions.CompareTwoValues ( hardening_x , otsw.hardening_x , epsilon ) &&
					Functions.CompareTwoValues ( hardening_y , otsw.hardening_y , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_compressive_strength_x , otsw.ultimate_compressive_strength_x , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_compressive_strength_x , otsw.ultimate_compressive_strength_x , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_compressive_strength_y , otsw.ultimate_compressive_strength_y , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_tensile_strength_x , otsw.ultimate_tensile_strength_x , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_tensile_strength_y , otsw.ultimate_tensile_strength_y , epsilon ) &&
					Functions.CompareTwoValues ( ultimate_shear_strength_xy , otsw.ultimate_shear_strength_xy , epsilon );
			}
			/// <summary>
			/// Scales the five moduli by factor_E_G, and scales hardening_x and hardening_y as well
			/// only when linear_type is Linear; strengths stay unchanged. For example, factor 2
			/// with Ey = 3000 gives 6000.
			/// </summary>
			public override void Modify ( StructureModification.MaterialModification.MaterialModificationFactor m )
			{
				Ex *= m.factor_E_G;
				Ey *= m.factor_E_G;
				Gyz *= m.factor_E_G;
				Gxz *= m.factor_E_G;
				Gxy *= m.factor_E_G;
				if ( linear_type == e_linear_type.Linear )
				{
					hardening_x *= m.factor_E_G;
					hardening_y *= m.factor_E_G;
				}
			}
		}
		[ Serializable ]
		public partial class Material_orthotropic_plastic_tsai_wu_solid : Material
		{
			/// <summary>
			/// Holds the same kinds of values as the surface material, extended with z-direction
			/// and yz, xz terms for each group.
			/// </summary>
			public double Ex { get; private set; }
			public double Ey { get; private set; }
			public double Ez { get; private set; }
			public double Gyz { get; private set; }
			public double Gxz { get; private set; }
			public double Gxy { get; private set; }
			/// <summary>
			/// All three Poisson ratios are stored as given; none is derived from the moduli.
			/// </summary>
			public double poisson_yz { get; private set; }
			public double poisson_xz { get; private set; }
			public double poisson_xy { get; private set; }
			public double specific_weight { get; private set; }
			public double thermal_coef_x { get; private set; }
			public double thermal_coef_y { get; private set; }
			public double thermal_coef_z { get; private set; }
			/// <summary>
			/// Hardening moduli per axis, copied from the record or the arguments.
			/// </summary>
			public double hardening_x { get; private set; }
			public double hardening_y { get; private set; }
			public double hardening_z { get; private set; }
			/// <summary>
			/// Ultimate strengths in compression and tension per axis, and in shear per plane.
			/// </summary>
			public double ultimate_compressive_strength_x { get; private set; }
			public double ultimate_compressive_strength_y { get; private set; }
			public double ultimate_compressive_strength_z { get; private set; }
			public double ultimate_tensile_strength_x { get; private set; }
			public double ultimate_tensile_strength_y { get; private set; }
			public double ultimate_tensile_strength_z { get; private set; }
			public double ultimate_shear_strength_yz { get; private set; }
			public double ultimate_shear_strength_xz { get; private set; }
			public double ultimate_shear_strength_xy { get; private set; }
			/// <summary>
			/// Leaves every property at 0.
			/// </summary>
			public Material_orthotropic_plastic_tsai_wu_solid ( ) { }
			/// <summary>
			/// Reads the XML record and derives the linear type exactly as the other XML
			/// constructors here that call LinearType: unspecified flags fall back to 0 and false.
			/// </summary>
			public Material_orthotropic_plastic_tsai_wu_solid ( SolverMi.XML.material_orthotropic_plastic_tsai_wu_solid rim , int i ) :
				base ( rim , i , LinearType ( (e_linear_type ) ( rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : 0 ) , rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false ) )
			{
				// Each of the 25 properties comes from the like-named XML field, with no
				// conversion or validation.
				Ex = rim.elasticity_modulus_x;
				Ey = rim.elasticity_modulus_y;
				Ez = rim.elasticity_modulus_z;
				Gyz = rim.shear_modulus_yz;
				Gxz = rim.shear_modulus_xz;
				Gxy = rim.shear_modulus_xy;
				poisson_yz = rim.poisson_ratio_yz;
				poisson_xz = rim.poisson_ratio_xz;
				poisson_xy = rim.poisson_ratio_xy;
				specific_weight = rim.specific_weight;
				thermal_coef_x = rim.thermal_expansion_coefficient_x;
				thermal_coef_y = rim.thermal_expansion_coefficient_y;
				thermal_coef_z = rim.thermal_expansion_coefficient_z;
				hardening_x = rim.hardening_modulus_x;
				hardening_y = rim.hardening_modulus_y;
				hardening_z = rim.hardening_modulus_z;
				ultimate_compressive_strength_x = rim.ultimate_compressive_strength_x;
				ultimate_compressive_strength_y = rim.ultimate_compressive_strength_y;
				ultimate_compressive_strength_z = rim.ultimate_compressive_strength_z;
				ultimate_tensile_strength_x = rim.ultimate_tensile_strength_x;
				ultimate_tensile_strength_y = rim.ultimate_tensile_strength_y;
				ultimate_tensile_strength_z = rim.ultimate_tensile_strength_z;
				ultimate_shear_strength_yz = rim.ultimate_shear_strength_yz;
				ultimate_shear_strength_xz = rim.ultimate_shear_strength_xz;
				ultimate_shear_strength_xy = rim.ultimate_shear_strength_xy;
			}
			/// <summary>
			/// Sets all 25 properties from the arguments, then maps the bool to Linear or
			/// Materially_nonlinear.
			/// </summary>
			public Material_orthotropic_plastic_tsai_wu_solid ( int material_id , int material_ix , bool linear , double Ex , double Ey , double Ez , double Gyz , double Gxz , double Gxy , double poisson_yz , double poisson_xz , double poisson_xy , double specific_weight , double thermal_coef_x , double thermal_coef_y , double thermal_coef_z , double hardening_x , double hardening_y , double hardening_z , double ultimate_compressive_strength_x , double ultimate_compressive_strength_y , double ultimate_compressive_strength_z , double ultimate_tensile_strength_x , double ultimate_tensile_strength_y , double ultimate_tensile_strength_z , double ultimate_shear_strength_yz , double ultimate_shear_strength_xz , double ultimate_shear_strength_xy ) :
				base ( material_id , material_ix )
			{
				// The this. prefix separates each property from the parameter of the same name.
				this.Ex = Ex;
				this.Ey = Ey;
				this.Ez = Ez;
				this.Gyz = Gyz;
				this.Gxz = Gxz;
				this.Gxy = Gxy;
				this.poisson_yz = poisson_yz;
				this.poisson_xz = poisson_xz;
				this.poisson_xy = poisson_xy;
				this.specific_weight = specific_weight;
				this.thermal_coef_x = thermal_coef_x;
				this.thermal_coef_y = thermal_coef_y;
				this.thermal_coef_z = thermal_coef_z;
				this.hardening_x = hardening_x;
				this.hardening_y = hardening_y;
				this.hardening_z = hardening_z;
				this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
				this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
				this.ultimate_compressive_strength_z = ultimate_compressive_strength_z;
				this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
				this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
				this.ultimate_tensile_strength_z = ultimate_tensile_strength_z;
				this.ultimate_shear_strength_yz = ultimate_shear_strength_yz;
				this.ultimate_shear_strength_xz = ultimate_shear_strength_xz;
				this.ultimate_shear_strength_xy = ultimate_shear_strength_xy;
				linear_type = linear ? e_linear_type.Linear : e_linear_type.Materially_nonlinear;
			}
		}
	}
}
