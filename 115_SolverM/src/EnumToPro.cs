/*
 * Extension methods that turn solver-setting enum values into the keyword text written to a .PRO
 * file. Each method is a switch over its enum, and any value without a case throws an Exception
 * whose message includes the value serialized with Newtonsoft JSON. The eigenvalue mapping reuses
 * the numerical-solver mapping, so each shared keyword is spelled in one place.
 */
namespace SolverM;

internal static class EnumToPro
{
	/// <summary>
	/// The unsymmetric variants yield several comma-separated keywords in one string, e.g.
	/// IterativeUnsym gives "ITERATIVE, BICG, PREC[9]", so callers should write the result as-is
	/// rather than treat it as a single token.
	/// </summary>
	public static string GetProString(this VelkaData.numerical_solver s)
	{
		return s switch
		{
			VelkaData.numerical_solver.Direct => "DIRECT",
			VelkaData.numerical_solver.DirectUnsym => "DIRECT, UNSYM",
			VelkaData.numerical_solver.Iterative => "ITERATIVE",
			VelkaData.numerical_solver.IterativeUnsym => "ITERATIVE, BICG, PREC[9]",
			VelkaData.numerical_solver.Lanczos => "LANCZOS",
			VelkaData.numerical_solver.Polynome => "POLYNOME",
			VelkaData.numerical_solver.Subspace => "SUBSPACE",
			_ => throw new Exception("Unknown numerical solver type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(s))
		};
	}

	/// <summary>
	/// Each eigenvalue method routes through the numerical_solver overload, e.g. Icg becomes
	/// Iterative and so "ITERATIVE"; changing a solver keyword there changes the eigenvalue keyword
	/// too.
	/// </summary>
	public static string GetProString(this VelkaData.eigenvalue_method s)
	{
		return s switch
		{
			VelkaData.eigenvalue_method.Icg => VelkaData.numerical_solver.Iterative.GetProString(),
			VelkaData.eigenvalue_method.Lanczos => VelkaData.numerical_solver.Lanczos.GetProString(),
			VelkaData.eigenvalue_method.Polynom => VelkaData.numerical_solver.Polynome.GetProString(),
			VelkaData.eigenvalue_method.SubspaceIteration => VelkaData.numerical_solver.Subspace.GetProString(),
			_ => throw new Exception("Unknown eigen method type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(s)),
		};
	}

    /// <summary>
    /// The keywords by which the .PRO file sets each method; Picard's iteration count is left
    /// out.
    /// </summary>
    public static string GetString(this VelkaData.nonlinear_method s)
    {
        return s switch
        {
            VelkaData.nonlinear_method.Newton=> "NEWTON",
            VelkaData.nonlinear_method.Picard => "PICARD",
            VelkaData.nonlinear_method.NewtonPicard => "NEWTON, PICARD",
            VelkaData.nonlinear_method.ModifiedNewton => "NEWTON, NROPT[1]",
            VelkaData.nonlinear_method.TunedNewton => "NEWTON, NRMODI",
            VelkaData.nonlinear_method.DynamicRelaxation => "DYNRELAX",
            _ => throw new Exception("Unknown numerical solver type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(s))
        };
    }
    public static string GetProString(this VelkaData.mass_matrix_type m)
    {
        // Several members share a keyword: Diagonal and DiagonalAndTorsional both give "DIAG", and
        // Standard and Unit both give "STANDARD", so the output alone cannot tell these apart.
        return m switch
        {
            VelkaData.mass_matrix_type.Standard => "STANDARD",
            VelkaData.mass_matrix_type.Diagonal=> "DIAG",
            VelkaData.mass_matrix_type.DiagonalAndTorsional => "DIAG",
            VelkaData.mass_matrix_type.Full => "FULL",
            VelkaData.mass_matrix_type.Unit => "STANDARD",
            VelkaData.mass_matrix_type.Reduct=> "REDUCT",
            _ => throw new Exception("Unknown mass matrix type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(m))
        };
    }

    /// <summary>
    /// The result starts with ", " so it can be appended straight onto an already-written keyword
    /// line.
    /// </summary>
    public static string GetProStringLineAddition(this VelkaData.mass_lumping_type? m)
    {
        // A null lumping type gives an empty string, so callers can append the result
        // unconditionally.
        if(m.HasValue)
        return m switch
        {
            VelkaData.mass_lumping_type.SumAllDofs => ", LUMPM[SUMALL]",
            VelkaData.mass_lumping_type.HRZ => ", LUMPM[HRZ]",
            VelkaData.mass_lumping_type.SumTranslationDofs => ", LUMPM[SUMTDOF]",
            _ => throw new Exception("Unknown mass matrix type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(m))
        };
        else return "";
    }
}
