/*
 * Turns parsed member imperfection and member strain input into load objects, and turns
 * imperfection tangents plus element internal forces into equivalent member moment loads.
 * MemberLoad_Imperfection's constructor checks each distances and type pair and fills components2
 * with MemberLoad_local_imperfection_2 entries; the fixed one-or-two-value form also fills the
 * older components list. SetValuesFromAnalysis later stores per-element forces under a lock.
 * CalculateImperfectionLoad combines a MemberLoad_local_imperfection_2 tangent with a force pair
 * to produce four MemberLoadBase moments. MemberLoad_Strain gathers one component per input entry,
 * and MemberLoad_variable_local_strain can merge a following segment onto itself.
 */
using static SolverM.FileLX;
using static SolverM.FileLX.MemberLoad;
using Newtonsoft.Json;
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
	public partial class VelkaData
	{
		public partial class MemberLoad_Imperfection : MemberLoad_base
		{
			/// <summary>
			/// Filled only from the fixed one-or-two-value input form; the general form adds
			/// nothing to this list.
			/// </summary>
			public List<MemberLoad_local_imperfection> components { get; private set; } = new List<MemberLoad_local_imperfection>();
			/// <summary>
			/// Gets one entry per y or z value set in the fixed form, or one per listed item in the
			/// general form; every entry here is built with relative input.
			/// </summary>
			public List<MemberLoad_local_imperfection_2> components2 { get; private set; } = new List<MemberLoad_local_imperfection_2>();

			public MemberLoad_Imperfection(member_imperfection_type_base m, double? limit_force = null, int? limit_force_analysis = null)
			{
				// Stored for every input form, while limit_force is passed on into each component
				// instead.
				this.limit_force_analysis = limit_force_analysis;
				double[] distances;
				distance_type dist_type;
				if (m is member_imperfection_type mC)
				{
					// A distances array and a type must come together. With neither, distances
					// stay null and the type falls back to Percentage; either one alone throws.
					if (mC.distances != null && mC.typeSpecified)
					{
						distances = mC.distances;
						dist_type = ConvertDistanceType(mC.type);
					}
					else if (mC.distances == null && mC.typeSpecified)
					{
						throw new Exception("Missing distances attribute.");
					}
					else if (mC.distances != null && !mC.typeSpecified)
					{
						throw new Exception("Missing type attribute.");
					}
					else
					{
						distances = null;
						dist_type = distance_type.Percentage;
					}

					// The array length picks the shape: one value gives a constant tangent, and
					// two values give a tangent that runs linearly from the first value to the
					// second.
					if (mC.y != null)
						// In SolverMi.XSD file is defined up to 2 values
						switch (mC.y.Length)
						{
							case 1:
								components.Add(new MemberLoad_local_imperfection(direction.y, limit_force, mC.y[0]));
								// A relative e of (0, v) gives CalcTangent a constant v along the
								// member, because e.end - e.start is not divided by length in
								// relative mode.
								components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.y, limit_force, e: (0, mC.y[0]), f: null, distances: distances, type: dist_type));
								break;
							case 2:
								components.Add(new MemberLoad_local_imperfection(direction.y, limit_force, mC.y[0], mC.y[1]));
								// Opposite end values are stored as a camber instead. With f = v/4
								// in relative mode, CalcTangent gives 4f = v at x = 0 and -4f = -v
								// at x = len; for example (0.004, -0.004) gives f = 0.001. This
								// also keeps CalcDef usable, which throws for imp.
								if (Functions.CompareTwoValues(mC.y[0], -mC.y[1]))
									components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.y, limit_force, e: null, f: mC.y[0] * 0.25, distances: distances, type: dist_type));
								else
									components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.y, limit_force, e: null, f: null, imp: (mC.y[0], mC.y[1]), distances: distances, type: dist_type));
								break;
							default:
								// Any other length, including an empty array, stops construction,
								// and the whole input is serialized into the message.
								throw new Exception("Unknown member_imperfection_type, only 1 or 2 are supported " + JsonConvert.SerializeObject(mC));
						}

					// Handled exactly like y, so both directions can add entries for the same
					// member.
					if (mC.z != null)
						// In SolverMi.XSD file is defined up to 2 values
						switch (mC.z.Length)
						{
							case 1:
								components.Add(new MemberLoad_local_imperfection(direction.z, limit_force, mC.z[0]));
								components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.z, limit_force, e: (0, mC.z[0]), f: null, distances: distances, type: dist_type));
								break;
							case 2:
								components.Add(new MemberLoad_local_imperfection(direction.z, limit_force, mC.z[0], mC.z[1]));
								if (Functions.CompareTwoValues(mC.z[0], -mC.z[1]))
									components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.z, limit_force, e: null, f: mC.z[0] * 0.25, distances: distances, type: dist_type));
								else
									components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.z, limit_force, e: null, f: null, imp: (mC.z[0], mC.z[1]), distances: distances, type: dist_type));
								break;
							default:
								throw new Exception("Unknown member_imperfection_type, only 1 or 2 are supported " + JsonConvert.SerializeObject(mC));
						}
				}
				else if (m is member_imperfection_type_general mG)
				{
					// Each general item carries its own distances and type, so the shared locals
					// are reassigned on every pass and checked by the same rules as the fixed
					// form.
					if (mG.y != null)
						foreach (var item in mG.y)
						{
							if (item.distances != null && item.typeSpecified)
							{
								distances = item.distances;
								dist_type = ConvertDistanceType(item.type);
							}
							else if (item.distances == null && item.typeSpecified)
							{
								throw new Exception("Missing distances attribute.");
							}
							else if (item.distances != null && !item.typeSpecified)
							{
								throw new Exception("Missing type attribute.");
							}
							else
							{
								distances = null;
								dist_type = distance_type.Percentage;
							}

							(double start, double end)? Ecc = null;
							// If only one end is given, the other defaults to 0.0; for example,
							// start 2.0 alone becomes (2.0, 0.0). With neither end given, e stays
							// null and only camber contributes.
							if (item.eccentricity_startSpecified || item.eccentricity_endSpecified)
								Ecc = (item.eccentricity_startSpecified ? item.eccentricity_start : 0.0, item.eccentricity_endSpecified ? item.eccentricity_end : 0.0);

							int? sign_member_begin = null;
							int? sign_member_middle = null;
							int? sign_member_end = null;
							double? sign_loc_begin = null;
							double? sign_loc_middle = null;
							double? sign_loc_end = null;
							// Without sign attributes all six sign values stay null. The three
							// member values are enum values cast to int.
							if (item.sign_attributes != null)
							{
								sign_member_begin = (int)item.sign_attributes.sign_member_begin;
								sign_member_middle = (int)item.sign_attributes.sign_member_middle;
								sign_member_end = (int)item.sign_attributes.sign_member_end;
								sign_loc_begin = item.sign_attributes.sign_location_begin;
								sign_loc_middle = item.sign_attributes.sign_location_middle;
								sign_loc_end = item.sign_attributes.sign_location_end;
							}

							// Camber maps to f and stays null unless it is specified. imp is never
							// set in this branch, so CalcDef works for these entries.
							components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.y, limit_force, e: Ecc,
								f: item.camberSpecified ? item.camber : (double?)null,
								sign_member_begin: sign_member_begin, sign_member_middle: sign_member_middle, sign_member_end: sign_member_end,
								sign_loc_begin: sign_loc_begin, sign_loc_middle: sign_loc_middle, sign_loc_end: sign_loc_end, distances: distances, type: dist_type));
						}
					// Mirrors the y loop for the z direction, with the same validation and
					// defaults.
					if (mG.z != null)
						foreach (var item in mG.z)
						{
							if (item.distances != null && item.typeSpecified)
							{
								distances = item.distances;
								dist_type = ConvertDistanceType(item.type);
							}
							else if (item.distances == null && item.typeSpecified)
							{
								throw new Exception("Missing distances attribute.");
							}
							else if (item.distances != null && !item.typeSpecified)
							{
								throw new Exception("Missing type attribute.");
							}
							else
							{
								distances = null;
								dist_type = distance_type.Percentage;
							}

							(double start, double end)? Ecc = null;
							if (item.eccentricity_startSpecified || item.eccentricity_endSpecified)
								Ecc = (item.eccentricity_startSpecified ? item.eccentricity_start : 0.0, item.eccentricity_endSpecified ? item.eccentricity_end : 0.0);

							int? sign_member_begin = null;
							int? sign_member_middle = null;
							int? sign_member_end = null;
							double? sign_loc_begin = null;
							double? sign_loc_middle = null;
							double? sign_loc_end = null;
							if (item.sign_attributes != null)
							{
								sign_member_begin = (int)item.sign_attributes.sign_member_begin;
								sign_member_middle = (int)item.sign_attributes.sign_member_middle;
								sign_member_end = (int)item.sign_attributes.sign_member_end;
								sign_loc_begin = item.sign_attributes.sign_location_begin;
								sign_loc_middle = item.sign_attributes.sign_location_middle;
								sign_loc_end = item.sign_attributes.sign_location_end;
							}

							components2.Add(new MemberLoad_local_imperfection_2(MemberLoad_local_imperfection_2.e_input.relative, direction.z, limit_force, e: Ecc,
								f: item.camberSpecified ? item.camber : (double?)null,
								sign_member_begin: sign_member_begin, sign_member_middle: sign_member_middle, sign_member_end: sign_member_end,
								sign_loc_begin: sign_loc_begin, sign_loc_middle: sign_loc_middle, sign_loc_end: sign_loc_end, distances: distances, type: dist_type));
						}
				}
				else
				{
					// Any other subtype of member_imperfection_type_base is rejected, with the
					// input serialized into the message.
					throw new Exception("Unknown member_imperfection_type " + JsonConvert.SerializeObject(m));
				}
			}

			/// <summary>
			/// Input values: [member_imperfection].[parts] & internal forces
			/// </summary>
			/// <param name="elem_values"></param>
			public void SetValuesFromAnalysis(Dictionary<int, (float[] N, float[] Q)> elem_values)
			{
				// The lock object is static, so this assignment is serialized across every
				// MemberLoad_Imperfection instance. The dictionary reference is stored as passed
				// in.
				lock (_Lock)
				{
					this.elem_values = elem_values;
				}
			}

			static object _Lock = new object();

			/// <summary>
			/// Builds four moment loads for one element segment from L_start to L_end on a member
			/// of length L. Tangents are sampled at the segment start, middle and end and scaled by
			/// factor. The middle tangent is paired with mid-segment forces in two entries, and the
			/// start and end tangents are paired with the N and Q arrays in the other two. Only the
			/// y and z directions are accepted.
			/// </summary>
			public static List<MemberLoadBase> CalculateImperfectionLoad(int elem_id, MemberLoad_local_imperfection_2 imp,
				double L_start, double L_end, double L, double factor, (float[] N, float[] Q) int_forces)
			{
				var nlns = new List<MemberLoadBase>(4);

				double imp_start = imp.CalcTangent(L_start, L) * factor;
				double imp_middle = imp.CalcTangent((L_start + L_end) * 0.5, L) * factor;
				double imp_end = imp.CalcTangent(L_end, L) * factor;

				// Segment length, used as the lever arm for the shear terms in the Nexx formulas.
				double l = L_end - L_start;

				// Indexes 1, 2, 4 and 5 of this result are passed as vy, vz, my and mz below, so
				// both force arrays need at least six entries.
				var res = Functions.CalcLinearInterpolation(int_forces.N, int_forces.Q, 0.5);   // middle

				// The tangent goes into the y or z slot of each formula and the other slot is
				// zero, so only the matching moment and shear terms contribute.
				switch (imp.direction)
				{
					case direction.y:
						double m2 = CalcStartMxNexxStart(imp_middle, 0.0, l, my: res[4], mz: res[5], vz: res[2], vy: res[1]);
						// The two entries of each pair differ only in the eighth constructor
						// argument (0, then 1). The Sprut pair uses 2 instead of 1 in the fourth
						// argument.
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 1, 1, m2, 0, 0, 0, -0, null, null, 3));
						m2 = CalcStartMxNexxEnd(imp_middle, 0.0, l, my: res[4], mz: res[5], vz: res[2], vy: res[1]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 1, 1, m2, 0, 1, 0, -0, null, null, 3));

						// The start entry reads the N array and the end entry reads the Q array
						// directly, not the interpolated result.
						m2 = CalcStartMxSprutStart(imp_start, 0.0, l, my: int_forces.N[4], mz: int_forces.N[5]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 2, 1, m2, 0, 0, 0, -0, null, null, 3));
						m2 = CalcStartMxSprutEnd(imp_end, 0.0, l, my: int_forces.Q[4], mz: int_forces.Q[5]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 2, 1, m2, 0, 1, 0, -0, null, null, 3));
						break;

					case direction.z:
						double m3 = CalcStartMxNexxStart(0.0, imp_middle, l, my: res[4], mz: res[5], vz: res[2], vy: res[1]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 1, 1, m3, 0, 0, 0, -0, null, null, 3));
						m3 = CalcStartMxNexxEnd(0.0, imp_middle, l, my: res[4], mz: res[5], vz: res[2], vy: res[1]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 1, 1, m3, 0, 1, 0, -0, null, null, 3));

						m3 = CalcStartMxSprutStart(0.0, imp_start, l, my: int_forces.N[4], mz: int_forces.N[5]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 2, 1, m3, 0, 0, 0, -0, null, null, 3));
						m3 = CalcStartMxSprutEnd(0.0, imp_end, l, my: int_forces.Q[4], mz: int_forces.Q[5]);
						nlns.Add(new MemberLoadBase(elem_id, 0, 1, 2, 1, m3, 0, 1, 0, -0, null, null, 3));
						break;
					default:
						throw new Exception("Wrong direction in imperfection_load.");
				}
				return nlns;
			}

			// umístění nexx - my: moment, vz: posouvající síla
			private static double CalcStartMxNexxStart(double imp_y, double imp_z, double l, double my, double mz, double vz, double vy)
			{
				// Worked example: my = 10, vz = 2, imp_y = 0.01, l = 4 and imp_z = 0 give 0.1 +
				// 2·(-0.02) = 0.06. CalcStartMxNexxEnd then gives -0.1 - 0.04 = -0.14, since only
				// the moment term flips sign.
				return my * imp_y + mz * imp_z + 0.5 * l * (-vz * imp_y + vy * imp_z);
			}

			private static double CalcStartMxNexxEnd(double imp_y, double imp_z, double l, double my, double mz, double vz, double vy)
			{
				return -my * imp_y - mz * imp_z + 0.5 * l * (-vz * imp_y + vy * imp_z);
			}

			// umístění sprut - my: normálová síla
			private static double CalcStartMxSprutStart(double imp_y, double imp_z, double l, double my, double mz)
			{
				// Moment part only, with no shear term; the End variant below is its exact
				// negation.
				return my * imp_y + mz * imp_z;
			}

			private static double CalcStartMxSprutEnd(double imp_y, double imp_z, double l, double my, double mz)
			{
				return -my * imp_y - mz * imp_z;
			}
		}

		/// <summary>
		/// Use "general" type instead
		/// </summary>
		[Serializable]
		public class MemberLoad_local_imperfection : MemberLoad_Imperfection_base
		{
			public direction direction { get; private set; }
			public double start { get; private set; }
			/// <summary>
			/// Null when the single-value constructor is used.
			/// </summary>
			public double? end { get; private set; }
			/// <summary>
			/// This force is used as constrain -> when is reached this force, then this member imperfection will not be applied.
			/// This attribute is ImpactOnEverything or where it's defined.
			/// </summary>
			public double? limit_force { get; private set; }

			/// <summary>
			/// Single-value form, in which end stays null.
			/// </summary>
			public MemberLoad_local_imperfection(direction dir, double? limit_force, double value)
			{
				direction = dir;
				start = value;
				this.limit_force = limit_force;
			}

			public MemberLoad_local_imperfection(direction dir, double? limit_force, double start_value, double end_value)
			{
				direction = dir;
				start = start_value;
				this.limit_force = limit_force;
				end = end_value;
			}
		}

		/// <summary>
		/// Describes one local imperfection either as a linear tangent pair imp, or as a camber f
		/// plus a linear eccentricity e. For the e/f form, CalcTangent is the derivative of CalcDef
		/// with respect to x.
		/// </summary>
		[Serializable]
		public class MemberLoad_local_imperfection_2 : MemberLoad_Imperfection_base
		{
			public e_input input { get; private set; }
			/// <summary>
			/// local
			/// </summary>
			public direction direction { get; private set; }
			/// <summary>
			/// When set, the constructor leaves e and f null, and CalcTangent interpolates this
			/// pair linearly along the member.
			/// </summary>
			public (double start, double end)? imp { get; private set; }
			public (double start, double end)? e { get; private set; }   // result: e(x) = (e.b-e.a)/l*x+e.a
			/// <summary>
			/// Midspan value of the parabolic shape: CalcDef gives f at x = len/2, multiplied by
			/// len in relative mode.
			/// </summary>
			public double? f { get; private set; }
			/// <summary>
			/// This force is used as constrain -> when is reached this force, then this member imperfection will not be applied.
			/// This attribute is ImpactOnEverything or where it's defined.
			/// </summary>
			public double? limit_force { get; private set; }

			public double[] distances { get; private set; }
			public distance_type distance_type { get; private set; }
			/// <summary>
			/// Where is in member this condition inactive, positive or negative
			/// </summary>       
			public int? sign_member_begin { get; private set; }
			public int? sign_member_middle { get; private set; }
			public int? sign_member_end { get; private set; }
			public double? sign_loc_begin { get; private set; }
			public double? sign_loc_middle { get; private set; }
			public double? sign_loc_end { get; private set; }

			/// <summary>
			/// Relative input scales the camber terms and the e start by member length. Absolute
			/// input divides the e slope by length instead.
			/// </summary>
			public enum e_input { relative, absolute };

			/// <param name="e">In absolute [mm]</param>
			/// <param name="f">In absolute [mm]</param>
			/// <param name="imp">Known from SODA</param>
			public MemberLoad_local_imperfection_2(e_input input, direction dir, double? limit_force, (double start, double end)? e, double? f,
				(double start, double end)? imp = null,
				int? sign_member_begin = null, int? sign_member_middle = null, int? sign_member_end = null,
				double? sign_loc_begin = null, double? sign_loc_middle = null, double? sign_loc_end = null,
				double[] distances = null, distance_type type = distance_type.Percentage)
			{
				this.input = input;
				this.direction = dir;
				this.imp = imp;
				this.sign_member_begin = sign_member_begin;
				this.sign_member_middle = sign_member_middle;
				this.sign_member_end = sign_member_end;
				this.sign_loc_begin = sign_loc_begin;
				this.sign_loc_middle = sign_loc_middle;
				this.sign_loc_end = sign_loc_end;
				this.distances = distances;
				this.distance_type = type;

				// imp takes precedence, so any e or f passed together with it is discarded.
				if (this.imp == null)
				{
					this.e = e;
					this.f = f;
				}
				this.limit_force = limit_force;
			}

			/// <summary>
			/// Imperfection from SODA
			/// </summary>
			public double CalcTangent(double x, double len)
			{
				// imp wins outright. Otherwise the camber slope comes first, multiplied by len in
				// relative mode, and the eccentricity slope is added after. Example in relative
				// mode with f = 0.001, len = 5 and x = 0: (4·0.001/5)·5 = 0.004.
				double tangent = 0.0;
				if (imp != null)
				{
					tangent = imp.Value.start + (imp.Value.end - imp.Value.start) * x / len;
				}
				else
				{
					if (f != null)
						tangent = (-8 * f.Value * x / (len * len)) + 4 * f.Value / len;

					if (input == e_input.relative)
						tangent *= len;

					// In relative mode e.end - e.start is already a slope. In absolute mode it is
					// a change over len; for example, (0, 10) over a length of 5000 gives 0.002.
					if (e != null)
					{
						double tangent2 = e.Value.end - e.Value.start;
						if (input == e_input.absolute)
							tangent2 /= len;
						tangent += tangent2;
					}
				}
				return tangent;
			}

			public double CalcDef(double x, double len)
			{
				// Uses the same terms as CalcTangent before differentiation. The camber parabola
				// -4f·x²/len² + 4f·x/len is zero at both ends and f at midspan; for example,
				// relative f = 0.001, len = 5 and x = 2.5 give 0.001·5 = 0.005.
				double tangent = 0.0;
				if (imp != null)
				{
					// A pure tangent pair carries no offset, so no deformation can be formed from
					// it.
					throw new Exception("Unable to calculate deformation from current input values -> use new member imperfection input.");
				}
				else
				{
					if (f != null)
						tangent = (-4 * f.Value * x * x / (len * len)) + 4 * f.Value * x / len;

					if (input == e_input.relative)
						tangent *= len;

					if (e != null)
					{
						double start_e;
						start_e = e.Value.start;
						// In relative mode e.start is multiplied by len, matching the camber
						// scaling, while the slope term below is left undivided.
						if (input == e_input.relative)
							start_e *= len;
						tangent += start_e;
						double tangent2 = (e.Value.end - e.Value.start) * x;
						if (input == e_input.absolute)
							tangent2 /= len;
						tangent += tangent2;
					}
				}
				return tangent;
			}
		}

		/// <summary>
		/// Groups the strain components of one member load, each converted from its own input
		/// entry.
		/// </summary>
		[Serializable]
		public class MemberLoad_Strain : MemberLoad_base
		{
			// there must be 1 of these elements, otherwise this won't be member load!
			public List<MemberLoad_Strain_base> components { get; private set; } = new List<MemberLoad_Strain_base>();

			public MemberLoad_Strain(member_strain ms, VelkaData vd)
			{
				// Components are appended in a fixed order by input kind, so list order follows
				// this sequence rather than the order of the input document; null arrays are
				// skipped.
				if (ms.absolute_value != null)
				{
					foreach (var item in ms.absolute_value)
						components.Add(new MemberLoad_absolute_strain(item));
				}
				if (ms.uniform_local != null)
				{
					foreach (var item in ms.uniform_local)
						components.Add(new MemberLoad_uniform_local_strain(item));
				}
				if (ms.uniform != null)
				{
					foreach (var item in ms.uniform)
						components.Add(new MemberLoad_uniform_strain(item, vd));
				}
				if (ms.concentrated_local != null)
				{
					foreach (var item in ms.concentrated_local)
						components.Add(new MemberLoad_concentrated_local_strain(item));
				}
				if (ms.concentrated != null)
				{
					foreach (var item in ms.concentrated)
						components.Add(new MemberLoad_concentrated_strain(item, vd));
				}
				if (ms.variable_local != null)
				{
					foreach (var item in ms.variable_local)
						components.Add(new MemberLoad_variable_local_strain(item));
				}
				if (ms.variable != null)
				{
					foreach (var item in ms.variable)
						components.Add(new MemberLoad_variable_strain(item, vd));
				}
				// Bourdon effect entries reuse the local uniform and local variable classes, so
				// after construction they cannot be told apart from plain local entries.
				if (ms.uniform_bourdon_effect != null)
				{
					foreach (var item in ms.uniform_bourdon_effect)
						components.Add(new MemberLoad_uniform_local_strain(item));
				}
				if (ms.variable_bourdon_effect != null)
				{
					foreach (var item in ms.variable_bourdon_effect)
						components.Add(new MemberLoad_variable_local_strain(item));
				}
			}

			/// <summary>
			/// Starts with an empty list, which AddComponents can fill later.
			/// </summary>
			public MemberLoad_Strain()
			{ }

			public void AddComponents(List<MemberLoad_Strain_base> components)
			{
				// Appends after any existing entries; the items are added by reference.
				this.components.AddRange(components);
			}
		}

		[Serializable]
		public class MemberLoad_Strain_base
		{
			/// <summary>
			/// Looks up a public property named direction on the runtime type by reflection, so it
			/// works for any subclass that declares one. A plain MemberLoad_Strain_base has no such
			/// property and returns null, as does a subclass whose direction is null.
			/// </summary>
			public direction? GetDirection()
			{
				direction? res = null;
				var prop = this.GetType().GetProperty("direction");
				if (prop != null)
					res = (direction?)prop.GetValue(this, null);
				return res;
			}
		}

		[Serializable]
		public class MemberLoad_absolute_strain : MemberLoad_Strain_base
		{
			public direction? direction { get; private set; }
			/// <summary>
			/// Starts as NaN, and the constructor always overwrites it with the input value.
			/// </summary>
			public double value { get; private set; } = double.NaN;

			public MemberLoad_absolute_strain(member_load_local_strain_absolut m)
			{
				direction = ConvertDirection(m.direction);
				value = m.value;
			}
		}

		[Serializable]
		public class MemberLoad_uniform_local_strain : MemberLoad_Strain_base
		{
			public direction? direction { get; private set; }
			public double value { get; private set; } = double.NaN;


			public MemberLoad_uniform_local_strain(member_load_uniform_local_strain m)
			{
				direction = ConvertDirection(m.direction);
				value = m.value;
			}

		}

		[Serializable]
		public class MemberLoad_uniform_strain : MemberLoad_Strain_base
		{
			public direction? direction { get; private set; }
			public double value { get; private set; } = double.NaN;
			public projection on { get; private set; }
			/// <summary>
			/// Null unless the input has a rotation; when present, it is resolved through
			/// Rotation.AssignRotation with the surrounding VelkaData.
			/// </summary>
			public Rotation rotation { get; private set; }

			public MemberLoad_uniform_strain(member_load_uniform_strain m, VelkaData vd)
			{
				direction = ConvertDirection(m.direction);
				value = m.value;
				on = ConvertProjection(m.on);
				if (m.rotation != null)
					rotation = Rotation.AssignRotation(m.rotation, vd);
			}
		}

		[Serializable]
		public class MemberLoad_concentrated_local_strain : MemberLoad_Strain_base
		{
			public direction? direction { get; private set; }
			public double[] values { get; private set; }
			public double[] distances { get; private set; }
			public distance_type distance_type { get; private set; }

			public MemberLoad_concentrated_local_strain(member_load_concentrated_local_strain m)
			{
				direction = ConvertDirection(m.direction);
				values = m.values;
				distances = m.distances;
				distance_type = ConvertDistanceType(m.type);
			}

			/// <summary>
			/// Builds a component straight from its values with no input conversion; the arrays are
			/// stored by reference.
			/// </summary>
			public MemberLoad_concentrated_local_strain(direction? direction, double[] values, double[] distances, distance_type distance_type)
			{
				this.direction = direction;
				this.values = values;
				this.distances = distances;
				this.distance_type = distance_type;
			}
		}

		[Serializable]
		public class MemberLoad_concentrated_strain : MemberLoad_Strain_base
		{
			public direction? direction { get; private set; }
			public double[] values { get; private set; }
			public double[] distances { get; private set; }
			public distance_type distance_type { get; private set; }
			/// <summary>
			/// Null unless distance_onSpecified is set on the input.
			/// </summary>
			public projection? distance_on { get; private set; }
			public Rotation rotation { get; private set; }

			public MemberLoad_concentrated_strain(member_load_concentrated_strain m, VelkaData vd)
			{
				direction = ConvertDirection(m.direction);
				values = m.values;
				distances = m.distances;
				distance_type = ConvertDistanceType(m.type);
				if (m.distance_onSpecified)
					distance_on = ConvertProjection(m.distance_on);
				if (m.rotation != null)
					rotation = Rotation.AssignRotation(m.rotation, vd);
			}
		}

		[Serializable]
		public class MemberLoad_variable_local_strain : MemberLoad_Strain_base
		{
			public direction? direction { get; private set; }
			public double[] values { get; private set; }
			public double[] distances { get; private set; }
			public distance_type distance_type { get; private set; }

			public MemberLoad_variable_local_strain(member_load_variable_local_strain m)
			{
				direction = ConvertDirection(m.direction);
				values = m.values;
				distances = m.distances;
				distance_type = ConvertDistanceType(m.type);
			}

			/// <summary>
			/// Merge components if possible.
			/// Only variable loads at determinate place or support settlement can be merged
			/// </summary>
			public bool Merge(MemberLoad_variable_local_strain vs0)
			{
				// Merges only when direction and distance type match, and this segment's last
				// value and last distance exactly equal vs0's first value and first distance, with
				// no tolerance. direction.Value throws if either direction is null. Example:
				// values [0, 5] at distances [0, 0.5] with vs0 [5, 2] at [0.5, 1] give [0, 5, 2]
				// at [0, 0.5, 1].
				bool b = (direction.Value == vs0.direction.Value) && (distance_type == vs0.distance_type)
					&& (values.Last() == vs0.values[0]) && (distances.Last() == vs0.distances[0]);

				// On false this instance is left unchanged; on true the tail of vs0 from index 1
				// is appended to both arrays.
				if (b)
				{
					var l = values.ToList();
					l.AddRange(SolverMc.Functions.CopyArray(vs0.values, 1, vs0.values.Length - 1));
					values = l.ToArray();

					var ll = distances.ToList();
					ll.AddRange(SolverMc.Functions.CopyArray(vs0.distances, 1, vs0.distances.Length - 1));
					distances = ll.ToArray();
				}
				return b;
			}
		}

		[Serializable]
		public partial class MemberLoad_variable_strain : MemberLoad_Strain_base
		{
			/// <summary>
			/// Same fields as the local variable strain, plus an optional distance_on projection.
			/// </summary>
			public direction? direction { get; private set; }
			public double[] values { get; private set; }
			public double[] distances { get; private set; }
			public distance_type distance_type { get; private set; }
			public projection? distance_on { get; private set; }
		}

	}
}
