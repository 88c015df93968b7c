/*
 * Extension helpers for internal-force records and numbers: copying or summing six force
 * components, tolerance comparisons, NaN and null fallbacks, and ratios that avoid dividing by
 * near-zero.
 */
using SyneLin.OpenModel.Result;
using System;
using System.Windows;
using PrideLor.Math;
using JalteRex.EmdData.Interface;

namespace MellaRia.Common
{
	public static class Extensions
	{
		/// <summary>
		/// Maps Vy and Vz onto Qy and Qz, while the other four components keep their names.
		/// </summary>
		public static ResultOfInternalForces CopyForces(this IXEP_EmdBaseInternalForcesData internalForces)
		{
			return new ResultOfInternalForces
			{
				N = internalForces.N,
				Qy = internalForces.Vy,
				Qz = internalForces.Vz,
				Mx = internalForces.Mx,
				My = internalForces.My,
				Mz = internalForces.Mz
			};
		}
		/// <summary>
		/// Adds in place, so the first record changes and the second is only read.
		/// </summary>
		public static void AddForces(this IXEP_EmdBaseInternalForcesData forces, IXEP_EmdBaseInternalForcesData addForces)
		{
			forces.N += addForces.N;
			forces.Vy += addForces.Vy;
			forces.Vz += addForces.Vz;

			forces.Mx += addForces.Mx;
			forces.My += addForces.My;
			forces.Mz += addForces.Mz;
		}

		public static bool IsEqual(this double val, double compVal, double precision = 1e-6)
		{
			return Math.Abs(val - compVal) <= precision;
		}
		public static bool IsEqual(this Point pnt, Point pntCmp, double precision = 1e-6)
		{
			return XEP_MathUtils.CompareDouble(pnt.X, pntCmp.X, precision)
			   && XEP_MathUtils.CompareDouble(pnt.Y, pntCmp.Y, precision);
		}

		public static double GetNullableValue(this double? val, double defaultVal = 0.0)
		{
			return val.HasValue && !double.IsNaN(val.Value) ? val.Value : defaultVal;
		}
		
		public static double GetNaNValue(this double val, double defaultVal = 0.0)
		{
			return !double.IsNaN(val) ? val : defaultVal;
		}
		
		/// <summary>
		/// A denominator within 1e-6 of zero gives 0.0 instead of infinity or NaN, e.g. 5 / 1e-7
		/// gives 0.
		/// </summary>
		public static double SafeRatio(this double numerator, double denominator)
		{
			return !denominator.IsEqual(0, 1e-6) ? numerator / denominator : 0.0;
		}

		public static double SafeUCRatio(this double? numerator, double? denominator)
		{
			if (numerator == null || denominator == null)
				return 0.0;

			// A negative ratio is reported as 3.0, e.g. -2 / 4 gives 3.0 rather than -0.5.
			if (numerator.Value.SafeRatio(denominator.Value) < 0)
				return 3.0;

			return numerator.Value.SafeRatio(denominator.Value);
		}
	}
}
