/*
 * Holds the counters of a polyhedron healing run as plain settable properties: dimensions before
 * and after, counts of eliminated points, edges and open faces, face manipulations and merges,
 * healer attempt counts, up to two offending indices and an eElementReportErrorCode.
 */
namespace Dormebex.NUtilLibrary
{
	public class CElementReport
	{
		/// <summary>
		/// Copies each argument into the property at the matching position; firstp and secondp fill
		/// the two index properties and errc the error code.
		/// </summary>
		public CElementReport(int olddim, int newdim, int npointseliminated, int nedgeseliminated,
			int nopenfaceseliminated, int nfacesmanipulated, int nfacemergesperformed,
			int ntriedhealer, int ntriedhealer2,
			int firstp, int secondp, eElementReportErrorCode errc)
		{
			Olddim = olddim;
			Newdim = newdim;
			Npointseliminated = npointseliminated;
			Nedgeseliminated = nedgeseliminated;
			Nopenfaceseliminated = nopenfaceseliminated;
			Nfacesmanipulated = nfacesmanipulated;
			Nfacemergesperformed = nfacemergesperformed;
			Ntriedhealer = ntriedhealer;
			Ntriedhealer2 = ntriedhealer2;
			First_identical_point_or_edge_or_warped_face_index = firstp;
			Second_identical_point_or_edge_index = secondp;
			Errorcode = errc;
		}

		public int Olddim { get; set; }
		public int Newdim { get; set; }
		public int Npointseliminated { get; set; }
		public int Nedgeseliminated { get; set; }
		public int Nopenfaceseliminated { get; set; }
		public int Nfacesmanipulated { get; set; }
		public int Nfacemergesperformed { get; set; }
		public int Ntriedhealer { get; set; }
		public int Ntriedhealer2 { get; set; }
		public int First_identical_point_or_edge_or_warped_face_index { get; set; }
		public int Second_identical_point_or_edge_index { get; set; }
		public eElementReportErrorCode Errorcode { get; set; }
	}
}
