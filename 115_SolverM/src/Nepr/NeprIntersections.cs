/*
 * Makes four native intersection routines callable from C# as unsafe static methods using the
 * cdecl calling convention. Each takes shapes as plain values or coordinate arrays and writes its
 * results back through the int and double pointers at the end, so callers must pin managed arrays
 * and pass valid writable storage.
 */
using System.Runtime.InteropServices;

namespace Nepr
{
	/// <summary>
	/// Contains imports of the intersection functions of the native library.
	/// </summary>
	public static class NeprIntersections
	{
		private const string DLL = "Nexx64.dll";

		[DllImport("Nexx64.dll", EntryPoint = "Nepr_line_circ", CallingConvention = CallingConvention.Cdecl)]
		public static extern unsafe void line_circ( double x1,  double y1,  double x2,  double y2,  double centre_x,  double centre_y,  double radius, int *kde, double *length, double *xtez, double *ytez);

		/// <summary>
		/// The polygon arrives as two parallel arrays of n_poly x and y coordinates.
		/// </summary>
		[DllImport("Nexx64.dll", EntryPoint = "Nepr_poly_circ", CallingConvention = CallingConvention.Cdecl)]
		public static extern unsafe void poly_circ( int n_poly, double *poly_x, double *poly_y,  double centre_x,  double centre_y,  double radius, int *kde, double *plo, double *xtez, double *ytez);

		[DllImport("Nexx64.dll", EntryPoint = "Nepr_pruliniec", CallingConvention = CallingConvention.Cdecl)]
		public static extern unsafe void pruliniec( int n, double *px, double *py,  double ax,  double ay,  double bx,  double by, int *kde, double *length, double *xtez, double *ytez);

		/// <summary>
		/// Argument order here is px1, px2, py1, py2, unlike the x-then-y pairing in pruliniec.
		/// </summary>
		[DllImport("Nexx64.dll", EntryPoint = "Nepr_pruplc", CallingConvention = CallingConvention.Cdecl)]
		public static extern unsafe void pruplc( int n1, int n2, double *px1, double *px2, double *py1, double *py2, int *kde, double *plo, double *xtez, double *ytez);
	} // class NeprIntersections
} // namespace Nepr
