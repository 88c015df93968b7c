/*
 * Defines material types inside VelkaData: a setter for the generalized Kelvin chain's fitting
 * function, and an orthotropic layer material. The layer gets its six in-plane stiffness terms in
 * one of three ways: copied from an XML stiffness-matrix record, computed by CalcMatrix from
 * engineering constants, or passed in directly. It also compares itself with another material
 * within a tolerance and scales its stiffnesses by a modification factor.
 */
using Newtonsoft.Json;
using SolverMc;
using static SolverMi.XML;
using System;

namespace SolverM;

public partial class VelkaData
{

	public partial class Material_visco_isotropic_elastic_generalized_kelvin_chain : Material_visco_parameter
	{
		/// <summary>
		/// Replaces the stored fitting function with the one given; a null argument is stored as
		/// passed.
		/// </summary>
		public void SetFittingFunction(Function.FittingFunction fittingFunction)
		{
			this.fittingFunction = fittingFunction;
		}
	}

	[Serializable]
	public class Material_orthotropic_linear_elastic_stiffness_matrix_layer : Material
	{
		/// <summary>
		/// Six stiffness terms in the order d11, d12, d13, d22, d23, d33, which is how the XML
		/// stiffness-matrix constructor fills them.
		/// </summary>
		public double[] matrix { get; private set; } = new double[6];

		public double Gyz { get; private set; }
		public double Gxz { get; private set; }

		public double specific_weight { get; private set; }
		public double thermal_coef_x { get; private set; }
		public double thermal_coef_y { get; private set; }

		public Material_orthotropic_linear_elastic_stiffness_matrix_layer()
		{

		}

		public Material_orthotropic_linear_elastic_stiffness_matrix_layer(SolverMi.XML.material_orthotropic_linear_elastic_stiffness_matrix_layer rim, int i) : base((material_base)rim, i, e_linear_type.Linear)
		{
			matrix[0] = rim.d11;
			matrix[1] = rim.d12;
			matrix[2] = rim.d13;
			matrix[3] = rim.d22;
			matrix[4] = rim.d23;
			matrix[5] = rim.d33;

			specific_weight = rim.specific_weight;

			thermal_coef_x = rim.thermal_expansion_coefficient_x;
			thermal_coef_y = rim.thermal_expansion_coefficient_y;

			Gyz = rim.shear_modulus_yz;
			Gxz = rim.shear_modulus_xz;
		}

		/// <summary>
		/// Derives the matrix from engineering constants instead of reading it, so d13 and d23
		/// always end up zero on this path.
		/// </summary>
		public Material_orthotropic_linear_elastic_stiffness_matrix_layer(SolverMi.XML.material_orthotropic_linear_elastic_layer rim, int i) : base((material_base)rim, i, e_linear_type.Linear)
		{
			matrix = CalcMatrix(
				rim.poisson_ratio_xy,
				rim.poisson_ratio_yx,
				rim.elasticity_modulus_x,
				rim.elasticity_modulus_y,
				rim.shear_modulus_xy
			);

			specific_weight = rim.specific_weight;

			thermal_coef_x = rim.thermal_expansion_coefficient_x;
			thermal_coef_y = rim.thermal_expansion_coefficient_y;

			Gyz = rim.shear_modulus_yz;
			Gxz = rim.shear_modulus_xz;
		}



		/// <summary>
		/// Keeps the passed array itself, not a copy, so a later Modify also changes the caller's
		/// array.
		/// </summary>
		public Material_orthotropic_linear_elastic_stiffness_matrix_layer(int material_id, int material_ix,
			double shear_modulus_y, double shear_modulus_x, double specific_weight, double alpha_x, double alpha_y,
			double[] matrix) : base(material_id, material_ix)
		{
			Gyz = shear_modulus_y;
			Gxz = shear_modulus_x;
			this.specific_weight = specific_weight;
			thermal_coef_x = alpha_x;
			thermal_coef_y = alpha_y;
			this.matrix = matrix;
		}

		/// <summary>
		/// Besides the base comparison, every scalar and all six matrix terms must agree within
		/// 1E-6.
		/// </summary>
		public override bool Equals(Material mat_b)
		{
			Material_orthotropic_linear_elastic_stiffness_matrix_layer mat_b_typed = mat_b as Material_orthotropic_linear_elastic_stiffness_matrix_layer;

			double eps = 1E-6;

			return
				base.Equals(mat_b_typed) &&
				Functions.CompareTwoValues(Gyz, mat_b_typed.Gyz, eps) &&
				Functions.CompareTwoValues(Gxz, mat_b_typed.Gxz, eps) &&
				Functions.CompareTwoValues(specific_weight, mat_b_typed.specific_weight, eps) &&
				Functions.CompareTwoValues(thermal_coef_x, mat_b_typed.thermal_coef_x, eps) &&
				Functions.CompareTwoValues(thermal_coef_y, mat_b_typed.thermal_coef_y, eps) &&
				Functions.CompareTwoArrays(matrix, mat_b_typed.matrix, eps);
		}

		/// <summary>
		/// Scales both transverse shear moduli and every matrix term by factor_E_G; specific weight
		/// and the thermal coefficients are left unchanged.
		/// </summary>
		public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
		{
			Gyz *= m.factor_E_G;
			Gxz *= m.factor_E_G;
			matrix[0] *= m.factor_E_G;
			matrix[1] *= m.factor_E_G;
			matrix[2] *= m.factor_E_G;
			matrix[3] *= m.factor_E_G;
			matrix[4] *= m.factor_E_G;
			matrix[5] *= m.factor_E_G;
		}

		/// <summary>
		/// Plane stress terms with D = 1 - nu_xy*nu_yx. For nu_xy 0.3, nu_yx 0.15, Ex 10 and Ey 5,
		/// D is 0.955, d11 is 10.47, d22 is 5.24 and d12 = 0.3*5/0.955 = 1.57. d33 is the shear
		/// modulus as given.
		/// </summary>
		public static double[] CalcMatrix(double poisson_ratio_xy, double poisson_ratio_yx, double elasticity_modulus_x, double elasticity_modulus_y, double shear_modulus_xy)
		{
			double[] matrix = new double[6];

			double D = 1 - poisson_ratio_xy * poisson_ratio_yx;

			matrix[0] = elasticity_modulus_x / D;
			matrix[3] = elasticity_modulus_y / D;
			matrix[5] = shear_modulus_xy;
			matrix[1] = poisson_ratio_xy * elasticity_modulus_y / D;
			matrix[2] = 0;
			matrix[4] = 0;

			return matrix;
		}
	}
}
