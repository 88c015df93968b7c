using Newtonsoft.Json;
using static SolverMi.XML;

namespace SolverM;

/// <summary>
/// XML deserialized data
/// </summary>
public partial class VelkaData
{

	/// <summary>
	/// Member division into finite elements (section, length of the part, eccentricities at the beginning and the end of the part
	/// </summary>
	public partial class MemberPart
	{
		/// <summary>
		/// Create list of MemberParts based on sections and eccentricities
		/// </summary>
		/// <param name="vd">Input Data</param>
		/// <param name="masterPart">master MemberPart covering whole member</param>
		/// <param name="sections">XML data of sections</param>
		/// <param name="eccs">XML data of member eccentricities. Could be Global or Local</param>
		/// <param name="parts">Created sub members</param>
		/// <returns>True if there are created any memberParts</returns>
		public static bool TryCreateMemberParts(VelkaData vd, MemberPart masterPart, part_section[] sections, member_eccentricities_base eccs,
			out List<MemberPart> parts)
		{
			bool ret_val = false;
			parts = new();
			List<MemberPart> sectionParts = new();
			if (sections != null && sections.Length != 0)
			{
				//JSOU ZADANY USECKY (NEBO AI USECKY)
				int max = sections.Length;

				for (int i = 0; i < max; i++)
				{
					double start_distance = 0;
					// A missing start distance continues from the previous zone's end, or from the
					// master start for the first zone.
					if (sections[i].distance_startSpecified == true)
						start_distance = sections[i].distance_start;
					else if(i > 0)
						start_distance = sectionParts.Last().end_distance;
					else
						start_distance = masterPart.start_distance;

					ConvertUint(sections[i].id);
					double end_distance = sections[i].distance_end;

					MemberSection? ms = vd.sections.GetMemberSectionById(ConvertUint(sections[i].section_start));
					MemberSection? me = vd.sections.GetMemberSectionById(ConvertUint(sections[i].section_end));

					MemberPart cur = new(0, start_distance, end_distance, ms, me, 0, 0);

					const int masterNodeId = 0;

					if (i == 0)
					{
						// Before the first section zone, a part with the master section is added.
						// It keeps the master start node and end eccentricity, and its end node 0
						// marks an interior point.
						if (masterPart.start_distance < cur.start_distance)
						{
							//vyplnim mezeru pred prvnim úsekem
							MemberPart part_start = new(0, masterPart.start_distance, cur.start_distance, masterPart.start_section, masterPart.start_section, masterPart.start_node, masterNodeId, masterPart.start_ecc, null);
							sectionParts.Add(part_start);
						}
						else
						{
							// The first zone starts at the member start, so it takes the master
							// start node.
							cur.SetStartNode(masterPart.start_node);
						}
					}
					else if (i > 0)
					{
						// A gap between section zones gets a part that runs from the master start
						// section to the master end section.
						if (sectionParts.Last().end_distance != cur.start_distance)
						{
							//vyplnim mezeru
							MemberPart part_inner = new(0,
								sectionParts.Last().end_distance,
								cur.start_distance,
								masterPart.start_section,
								masterPart.end_section);
							sectionParts.Add(part_inner);
						}
					}
					sectionParts.Add(cur);
				}

				// Space after the last section zone gets a part with the master end section and
				// end node. If there is none, the last zone takes the master end node.
				if (masterPart.end_distance > sectionParts.Last().end_distance)
				{
					//koncova mezera
					MemberPart part_end = new(0,
						sectionParts.Last().end_distance,
						masterPart.end_distance,
						masterPart.end_section,
						masterPart.end_section,
						0,
						masterPart.end_node,
						null,
						masterPart.end_ecc);
					sectionParts.Add(part_end);
				}
				else
					sectionParts.Last().SetEndNode(masterPart.end_node);
			}
			else
				sectionParts.Add(masterPart);

			//ECCENTRICITIES
			List<MemberPartEccentricity> eccentricities = new();
			if (eccs != null && eccs.part != null && eccs.part.Length != 0)
			{
				int max = eccs.part.Length;
				MemberEccentricity.CoordinateSystem cs = MemberEccentricity.CoordinateSystem.Global;
				if (eccs is member_eccentricities_local)
				{
					cs = MemberEccentricity.CoordinateSystem.Local;
				}

				for (int i = 0; i < max; i++)
				{
					MemberPartEccentricity cur = new(eccs.part[i], cs);

					//JSOU ZADANE SPECIFICKÉ ECCENTRICITIES
					if (i == 0)
					{
						// The first eccentricity zone starts after the member start, so a lead-in
						// zone from the member's start eccentricity is added.
						if (masterPart.start_distance < cur.start_distance)
						{
							//nastavim prvni eccentricitu (na zacatku excentricity muze chybet/nemusi odpovidat zacatku passu
							MemberEccentricity? last_ecc = masterPart.start_ecc;
							if (last_ecc == null)
							{
								// Zero offsets with id -1 stand in for a missing end eccentricity.
								// The zone can then be interpolated toward the first given
								// eccentricity.
								last_ecc = new(0, -1, [0, 0, 0], cs); //RIGID nemuze byt, takze nema vliv kdyz budou souradnice na 0
							}
							MemberPartEccentricity part_start = new(masterPart.start_distance,
								cur.start_distance,
								last_ecc,
								cur.start_ecc);
							eccentricities.Add(part_start);
						}
						else if (masterPart.start_ecc != null)
						{
							//Hinged ecc
							cur.SetStartEccHingeLocation(masterPart.start_ecc.hingeLocation);
						}


					}
					else if (i > 0)
					{
						// Where zones touch, a missing eccentricity on one side is taken from the
						// other, so the joint has one value.
						if (eccentricities.Last().end_distance == cur.start_distance)
						{
							//NAVAZUJE za predchozi
							if (eccentricities.Last().end_ecc != null)
							{
								if (cur.start_ecc == null)
								{
									cur.SetStartEcc(eccentricities.Last().end_ecc);
								}
							}
							else
							{
								if (cur.start_ecc != null)
								{
									eccentricities.Last().SetEndEcc(cur.start_ecc);
								}
							}
						}
						else if (eccentricities.Last().end_distance < cur.start_distance)
						{
							//trida nemlezi za predchozi, je potreba dodat dalsi
							MemberPartEccentricity mpe = new(eccentricities.Last().end_distance,
								cur.start_distance,
								sectionParts.Last().end_ecc, //To co je aktualní u prvku
								cur.start_ecc);
							eccentricities.Add(mpe);
						}
						else
							return ret_val;
					}

					eccentricities.Add(cur);
				}
				// The last zone ends before the member end, so a closing zone toward the member's
				// end eccentricity is added. Otherwise the end hinge location is carried over.
				if (masterPart.end_distance > eccentricities.Last().end_distance)
				{
					//koncova
					MemberEccentricity? last_ecc = masterPart.end_ecc;
					if (last_ecc == null)
					{
						last_ecc = new(0, -1, [0, 0, 0], cs); //RIGID nemuze byt, takze nema vliv kdyz budou souradnice na 0
					}
					MemberPartEccentricity part_start = new(eccentricities.Last().end_distance,
						masterPart.end_distance,
						eccentricities.Last().end_ecc,
						last_ecc);
					eccentricities.Add(part_start);
				}
				else if (masterPart.end_ecc != null)
				{
					//Hinged ecc
					eccentricities.Last().SetEndEccHingeLocation(masterPart.end_ecc.hingeLocation);
				}
			}
			else
			{
				//NO VALID ECCENTRICITIES
				MemberPartEccentricity mpe = new(masterPart.start_distance,
						masterPart.end_distance,
						masterPart.start_ecc, //To co je aktualní u prvku
						masterPart.end_ecc);
				eccentricities.Add(mpe);
			}

			//INTERPOLATION OF ECCENTRITY ZONES
			if (eccentricities.Count > 0)
			{
				int last_nonull = 0;
				for (int i = 0, max = eccentricities.Count; i < max; i++)
				{
					// A zero-length eccentricity zone fails the member.
					if (eccentricities[i].end_distance == eccentricities[i].start_distance)
						return ret_val;

					if (eccentricities[i].start_ecc != null)
						last_nonull = i;

					// A run of zones without a start eccentricity is filled by interpolating along
					// one zone spanning from the last zone that had one to the current zone.
					if (last_nonull < i && eccentricities[i].end_ecc != null)
					{
						//there is a gap between ecc, we need to interpolate it 
						//create full part
						MemberPartEccentricity full_ecc = new(eccentricities[last_nonull].start_distance, eccentricities[i].end_distance,
							eccentricities[last_nonull].start_ecc,
							eccentricities[i].end_ecc);

						for (int j = last_nonull + 1; j < i + 1; j = j + 2)
						{
							if (!(MemberPartEccentricity.TryCalcLinearInterpolationOfPartEccentricity(full_ecc, eccentricities[j].start_distance, eccentricities[j].end_distance, out MemberPartEccentricity interp)))
							{
								return ret_val;
							}
							// The value interpolated at a joint is written to both neighbouring
							// zones so they agree there.
							eccentricities[j - 1].SetEndEcc(interp.start_ecc);
							eccentricities[j].SetStartEcc(interp.start_ecc);
							if (i > j)
							{
								eccentricities[j].SetEndEcc(interp.end_ecc);
								eccentricities[j + 1].SetStartEcc(interp.end_ecc);
							}
						}
					}
				}
			}




			double dist = 0;
			int index_s = 0;
			int index_e = 0;
			int runs = 0;
			int sectMPsMax = sectionParts.Count;
			int eccMPsMax = eccentricities.Count;
			int absMax = sectMPsMax + eccMPsMax;
			// Merge walk. sectionParts and eccentricities each cover the member in order, and
			// every pass emits one part for the overlap of the current section zone and the
			// current eccentricity zone. dist moves to that part's end, and whichever zone ends
			// there is consumed. For example, sections 0–4 and 4–10 with eccentricity zones 0–6
			// and 6–10 give the parts 0–4, 4–6 and 6–10.
			while (dist < masterPart.end_distance)
			{
				// Every pass consumes at least one zone, so more passes than both lists together
				// means no progress. Running out of eccentricity zones before dist reaches the
				// member end means the zones do not cover the member. Both cases fail.
				if (runs > absMax || index_e == eccMPsMax)
				{
					return ret_val;
				}

				if (sectionParts[index_s].start_distance == eccentricities[index_e].start_distance)
				{
					MemberPart? cur = null;
					//ZACATKY JSOU STEJNE
					if (eccentricities[index_e].end_distance == sectionParts[index_s].end_distance)
					{
						//KONCE JSOU STEJNE
						cur = new(
							sectionParts[index_s].id,
							sectionParts[index_s].start_distance,
							sectionParts[index_s].end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							sectionParts[index_s].start_node,
							sectionParts[index_s].end_node,
							eccentricities[index_e].start_ecc,
							eccentricities[index_e].end_ecc
							);
						dist = eccentricities[index_e].end_distance;
						index_e++;
						index_s++;
					}
					else if (eccentricities[index_e].end_distance < sectionParts[index_s].end_distance)
					{
						//KONEC excentricity je driv
						if (sectionParts[index_s].start_section.id != sectionParts[index_s].end_section.id)
						{
							// section is tappered - puvodni podminky neplati
							return ret_val;
						}
						// End node 0 marks the cut point as an interior point, not an existing
						// node.
						cur = new(0,
							sectionParts[index_s].start_distance,
							eccentricities[index_e].end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							sectionParts[index_s].start_node,
							0,
							eccentricities[index_e].start_ecc,
							eccentricities[index_e].end_ecc
							);
						dist = eccentricities[index_e].end_distance;
						index_e++;
					}
					else if (eccentricities[index_e].end_distance > sectionParts[index_s].end_distance)
					{
						//KONEC eccentricity je pozdeji, moram ji interpolovat
						if (!(MemberPartEccentricity.TryCalcLinearInterpolationOfPartEccentricity(eccentricities[index_e], sectionParts[index_s].start_distance,
							sectionParts[index_s].end_distance, out MemberPartEccentricity? ecc)))
							return ret_val;
						cur = new(
							0,
							ecc.start_distance,
							ecc.end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							sectionParts[index_s].start_node,
							sectionParts[index_s].end_node,
							ecc.start_ecc,
							ecc.end_ecc
							);
						dist = sectionParts[index_s].end_distance;
						index_s++;
					}
					else
						return ret_val;
					parts.Add(cur);
				}
				else if (eccentricities[index_e].start_distance > sectionParts[index_s].start_distance)
				{
					// ECCENTRICITY ZACINA POZDEJI
					MemberPart? cur = null;

					if (eccentricities[index_e].end_distance == sectionParts[index_s].end_distance)
					{
						//KONEC je stejny
						if (sectionParts[index_s].start_section.id != sectionParts[index_s].end_section.id)
						{
							// section is tappered - puvodni podminky neplati
							return ret_val;
						}
						cur = new(0,
							eccentricities[index_e].start_distance,
							sectionParts[index_s].end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							0,
							sectionParts[index_s].end_node,
							eccentricities[index_e].start_ecc,
							eccentricities[index_e].end_ecc
							);
						dist = eccentricities[index_e].end_distance;
						index_e++;
						index_s++;
					}
					else if (eccentricities[index_e].end_distance < sectionParts[index_s].end_distance)
					{
						if (sectionParts[index_s].start_section.id != sectionParts[index_s].end_section.id)
						{
							// section is tappered - puvodni podminky neplati
							return ret_val;
						}
						cur = new(0,
							eccentricities[index_e].start_distance,
							eccentricities[index_e].end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							0,
							0,
							eccentricities[index_e].start_ecc,
							eccentricities[index_e].end_ecc
							);

						dist = eccentricities[index_e].end_distance;
						index_e++;
					}
					else if (eccentricities[index_e].end_distance > sectionParts[index_s].end_distance)
					{
						if (sectionParts[index_s].start_section.id != sectionParts[index_s].end_section.id)
						{
							// section is tappered - puvodni podminky neplati
							return ret_val;
						}
						if (!(MemberPartEccentricity.TryCalcLinearInterpolationOfPartEccentricity(eccentricities[index_e], eccentricities[index_e].start_distance,
							sectionParts[index_s].end_distance, out MemberPartEccentricity? ecc)))
							return ret_val;
						cur = new(0,
							ecc.start_distance,
							ecc.end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							0,
							sectionParts[index_s].end_node,
							ecc.start_ecc,
							ecc.end_ecc
							);
						dist = sectionParts[index_s].end_distance;
						index_s++;
					}
					else
						return ret_val;
					parts.Add(cur);

				}
				else if (eccentricities[index_e].start_distance < sectionParts[index_s].start_distance)
				{
					//ECCENTRICITY ZACINA DRIV
					if (runs == 0)
					{
						return ret_val;
					}
					MemberPart? cur = null;

					// Both zones end together, but the eccentricity started earlier, so its start
					// value is interpolated at the section start.
					if (eccentricities[index_e].end_distance == sectionParts[index_s].end_distance)
					{
						//KONCE JSOU STEJNE
						//NALEZ SE DO turcho miry!
						if (!(MemberPartEccentricity.TryCalcLinearInterpolationOfPartEccentricity(eccentricities[index_e],
													sectionParts[index_s].start_distance,
													sectionParts[index_s].end_distance,
													out MemberPartEccentricity? ecc)))
							return ret_val;
						cur = new(0,
							sectionParts[index_s].start_distance,
							sectionParts[index_s].end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							sectionParts[index_s].start_node,
							sectionParts[index_s].end_node,
							ecc.start_ecc,
							ecc.end_ecc
							);

						dist = eccentricities[index_e].end_distance;
						index_e++;
						index_s++;
					}
					else if (eccentricities[index_e].end_distance < sectionParts[index_s].end_distance)
					{
						if (sectionParts[index_s].start_section.id != sectionParts[index_s].end_section.id)
						{
							// section is tappered - puvodni podminky neplati
							return ret_val;
						}
						else
						{
							// The part runs from the section start to the eccentricity end, and
							// both end values come from interpolation.
							if (!(MemberPartEccentricity.TryCalcLinearInterpolationOfPartEccentricity(eccentricities[index_e],
							sectionParts[index_s].start_distance,
							eccentricities[index_e].end_distance,
							out MemberPartEccentricity? ecc)))
								return ret_val;
							cur = new(0,
								ecc.start_distance,
								ecc.end_distance,
								sectionParts[index_s].start_section,
								sectionParts[index_s].end_section,
								sectionParts[index_s].start_node,
								0,
								ecc.start_ecc,
								ecc.end_ecc
								);
						}

						dist = eccentricities[index_e].end_distance;
						index_e++;
					}
					else if (eccentricities[index_e].end_distance > sectionParts[index_s].end_distance)
					{
						if (!(MemberPartEccentricity.TryCalcLinearInterpolationOfPartEccentricity(eccentricities[index_e],
						sectionParts[index_s].start_distance,
						sectionParts[index_s].end_distance,
						out MemberPartEccentricity? ecc)))
							return ret_val;
						cur = new(0,
							ecc.start_distance,
							ecc.end_distance,
							sectionParts[index_s].start_section,
							sectionParts[index_s].end_section,
							sectionParts[index_s].start_node,
							sectionParts[index_s].end_node,
							ecc.start_ecc,
							ecc.end_ecc
							);

						dist = sectionParts[index_s].end_distance;
						index_s++;
					}
					else
						return ret_val;
					parts.Add(cur);
				}
				else
					return ret_val;
				runs++;
			}


			ret_val = true;

			return ret_val;
		}

		/// <summary>
		/// Create list of MemberParts based on segments or sections/eccentricities
		/// </summary>
		/// <param name="vd">Input Data</param>
		/// <param name="id">Member ID - for some tribe ;o)</param>
		/// <param name="memberSection">Master Section of member</param>
		/// <param name="line">Line describing members start and end nodes</param>
		/// <param name="start_ecc">Start eccentricity of Member</param>
		/// <param name="end_ecc">End eccentricity of Member</param>
		/// <param name="segments">Describes segments - (there could be different properties in parts of members in FIBER analysis) if last one is exist we created member parts based on this one</param>
		/// <param name="sections">XML data of sections (this could exist with segments together!)</param>
		/// <param name="eccs">XML data of member eccentricities. Could be Global or Local (this could exist with segments together!)</param>
		/// <param name="parts">Created MemberParts</param>
		/// <param name="sub_rotations">Rotations of spring elements in member (if they exist in segments)</param>
		/// <returns>True if there are created any memberParts</returns>
		public static bool TryCreateMemberParts(VelkaData vd, int id,
			MemberSection memberSection, Line line,
			MemberEccentricity? start_ecc, MemberEccentricity? end_ecc,
			segment_type[]? segments, part_section[] sections, member_eccentricities_base? eccs,
			out List<MemberPart> parts, out List<(int start, int end, Rotation1d rot)> sub_rotations)
		{
			bool ret_val = false;
			parts = new();
			sub_rotations = new();
			// Parts are built from segments when these are given. Otherwise they come from section
			// and eccentricity zones over a master part that spans the whole line.
			if (segments == null || (sections == null && eccs == null))
			{
				if (TryCreateMasterMemberPart(vd, memberSection, line, start_ecc, end_ecc, out var masterPart))
				{
					//----------
					//Create parts
					//----------
					//SEGMENTS
					if (segments != null)
					{
						if (!TryCreateSegmentsMemberParts(vd, masterPart, line, segments, out List<MemberPart> segParts))
						{
							return ret_val;
						}
						parts = segParts;
						// Each segment with axis vectors or a z direction yields a rotation for
						// its node range. Axis vectors take precedence.
						foreach (var segment in segments)
						{
							//ROTATIONS
							if (segment.axis_vectors != null)
							{
								sub_rotations.Add((ConvertUint(segment.start_node), ConvertUint(segment.end_node),
											ConvertRotation(segment.axis_vectors)));
							}
							else if (segment.axis_z_direction != null)
							{
								sub_rotations.Add((ConvertUint(segment.start_node), ConvertUint(segment.end_node),
											ConvertRotation(segment.axis_z_direction)));
							}
						}
					}
					else
					{
						//SECTIONS
						if (!TryCreateMemberParts(vd, masterPart, sections, eccs, out List<MemberPart> secParts))
						{
							return ret_val;
						}
						parts.AddRange(secParts);
					}

					//CHECK PARTS EXISTING
					if (parts.Count >= 1)
						ret_val = true;
				}
			}
			return ret_val;
		}
	}


	/// <summary>
	/// Class of Structural element in analytical model
	/// </summary>
	[Serializable]
	public partial class Member_beam : Member
	{
		public MemberSubsoil? subsoil { get; private set; }
		public bool truss;
		/// <summary>
		/// Start hinge of member
		/// </summary>
		public MemberHinge? start_hinge { get; private set; }
		/// <summary>
		/// End hinge of member
		/// </summary>
		public MemberHinge? end_hinge { get; private set; }
		/// <summary>
		/// list of nodes on member
		/// </summary>
		public List<NodeOnMember> nodes_on_member { get; set; } = new List<NodeOnMember>(0);
		/// <summary>
		/// Nonlinearity of member
		/// </summary>
		public MemberNonlinearity? nonlinearity { get; private set; }

		/// <summary>
		/// Secondary contructor for upgrade cable member to member beam
		/// </summary>
		/// <param name="c">Input cable member</param>
		public Member_beam(Member_Cable c) : base(c)
		{
		}

		/// <summary>
		/// Secondary contructor for upgrade Truss member to member beam
		/// </summary>
		/// <param name="c">Input truss member</param>
		public Member_beam(Member_TrussN c) : base(c)
		{
			// Nonlinearity is copied from the truss unless it is a beam-type nonlinearity.
			if (!c.isNonlinearityBeamType)
			{
				nonlinearity = c.nonlinearity;
			}

		}

		public Member_beam(Member_Spring c) : base(c)
		{
		}
		/// <summary>
		/// Primary contructor building Memeber from XML deserialized data
		/// </summary>
		/// <param name="MB">Member data from LIB1</param>
		/// <param name="VD">All VelkaData</param>
		/// <param name="index">Index in List of members</param>
		/// <param name="warpingEndsWithoutHinges">Check if end of member with warping is eliminate by other warping hinge - if true, end of member is free</param>
		/// <exception cref="Exception"></exception>
		public Member_beam(member_type_beam MB, VelkaData VD, int index, Dictionary<int, int>? warpingEndsWithoutHinges) : base(MB, VD, index)
		{
			truss = true;
			if (MB.element_theorySpecified && MB.element_theory == beam_theory.BERNOULLI)
				element_theory = e_element_theory_type.bernoulli;
			//----------
			//Load
			//----------
			//SUBSOIL
			if (MB.subsoilSpecified)
				subsoil = VD.supports.GetMemberSubsoilById(checked((int)MB.subsoil));
			//----------
			//SUBSOIL:
			//----------
			if (subsoil != null)
			{
				// The member id is registered with its subsoil so the subsoil knows the members it
				// supports.
				VD.supports.member_subsoil[subsoil.id].members.Add(checked((int)MB.id));
			}

			//----------
			//SECTION:
			//----------
			MemberSection? memberSction = VD.sections.GetMemberSectionById(checked((int)MB.section));
			//----------
			//ECCENTRICITY:
			//----------
			MemberEccentricity? start_ecc = null, end_ecc = null;
			if (MB.start_eccentricitySpecified == true)
				start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
			if (MB.end_eccentricitySpecified == true)
				end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));


			//----------
			//HINGES:
			//----------
			bool hasWarping = memberSction.IsWarpingActive();

			var nodes = line.GetStartAndEndNodesInts();
			uint? start_hinge_id = MB.start_hingeSpecified ? MB.start_hinge : null;
			// A warping hinge is requested only when the section has active warping and the node
			// is not marked 1 in warpingEndsWithoutHinges. A non-null dictionary must contain both
			// end nodes, otherwise the indexer throws.
			start_hinge = GetMemberHinge(start_hinge_id, VD, hasWarping && !(warpingEndsWithoutHinges?[nodes.Item1] == 1), (id, nodes.Item1));
			uint? end_hinge_id = MB.end_hingeSpecified ? MB.end_hinge : null;
			end_hinge = GetMemberHinge(end_hinge_id, VD, hasWarping && !(warpingEndsWithoutHinges?[nodes.Item2] == 1), (id, nodes.Item2));

			//----------
			//NONLINEARITY:
			//----------
			if (MB.nonlinearitySpecified)
				nonlinearity = VD.GetMemberNonlinearityById(checked((int)MB.nonlinearity));

			if (VelkaData.MemberPart.TryCreateMemberParts(VD, id, memberSction, line, start_ecc, end_ecc, MB.segment, MB.sections, MB.member_eccentricities, out var parts, out var sub_rotations))
			{
				// The hinge sits on the eccentricity when the member asks for it or when the hinge
				// is the warping contact hinge.
				SetHingesLocation(parts,
					start_hinge, start_ecc,
					(MB.member_hinge_eccentricity_startSpecified && MB.member_hinge_eccentricity_start) ||
					(VD.contacts.member_warping_hinge != null && VD.contacts.member_warping_hinge == start_hinge?.id),
					end_hinge, end_ecc,
					(MB.member_hinge_eccentricity_endSpecified && MB.member_hinge_eccentricity_end) ||
					(VD.contacts.member_warping_hinge != null && VD.contacts.member_warping_hinge == end_hinge?.id),
					hasWarping);

				SetParts(parts);

				SetSubRotations(sub_rotations);
			}
			else
			{
				// A member whose parts cannot be built stops loading with an exception naming the
				// member id.
				throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
			}
		}

		public void ModifySubsoilDueToSectionRotation(VelkaData VD)
		{
			if (subsoil != null)
			{
				var section = parts.First().start_section as Section_stiffness;
				// Rotations below 1e-6 are treated as zero, and the subsoil is left unrotated.
				if (section != null && Math.Abs(section.alfa_12) > 0.000001)
				{
					subsoil = VD.supports.ModifySubsoilDueToSectionRotation(subsoil.id, this.GetId(), section.alfa_12);
				}
			}
		}
		public static void SetHingesLocation(List<MemberPart> parts, MemberHinge? start_hinge, MemberEccentricity? start_ecc, bool member_hinge_eccentricity_start,
			MemberHinge? end_hinge, MemberEccentricity? end_ecc, bool member_hinge_eccentricity_end, bool warping)
		{
			//SET hinge locations
			if (parts != null && parts.Count > 0)
			{
				// Applies only when the member has a hinge but no own end eccentricity, while the
				// first or last part received one from the eccentricity zones. That eccentricity
				// then gets the hinge location.
				if (start_hinge != null && start_ecc == null && parts.First().start_ecc != null)
				{
					//OK, member start has hinge, but does not has eccentricity, so we alloved hinge to be all along member
					if (member_hinge_eccentricity_start)
					{
						//hinge on eccentricity
						parts.First().start_ecc!.SetHingeLocation(MemberEccentricity.HingeLocation.OnEccentricity);
					}
					else
					{
						//hinge on real end of member
						parts.First().start_ecc!.SetHingeLocation(MemberEccentricity.HingeLocation.Original);
					}
				}
				if (end_hinge != null && end_ecc == null && parts.Last().end_ecc != null)
				{
					//OK, member end has hinge, but does not has eccentricity, so we alloved hinge to be all along member
					if (member_hinge_eccentricity_end)
					{
						//hinge on eccentricity
						parts.Last().end_ecc!.SetHingeLocation(MemberEccentricity.HingeLocation.OnEccentricity);
					}
					else
					{
						//hinge on real end of member
						parts.Last().end_ecc!.SetHingeLocation(MemberEccentricity.HingeLocation.Original);
					}
				}
			}
		}
		/// <summary>
		/// Secondary contructor building Memeber from XML deserialized MemberRigid
		/// </summary>
		/// <param name="MB">Member data from LIB1</param>
		/// <param name="VD">All VelkaData</param>
		/// <param name="index">Index in List of members</param>
		/// <param name="warpingEndsWithoutHinges">Check if end of member with warping is eliminate by other warping hinge - if true, end of member is free</param>
		public Member_beam(member_type_rigid MB, VelkaData VD, int index, Dictionary<int, int>? warpingEndsWithoutHinges) : base(MB, VD, index)
		{
			//----------
			//Load
			//----------
			//SUBSOIL
			if (MB.subsoilSpecified)
				subsoil = VD.supports.GetMemberSubsoilById(checked((int)MB.subsoil));
			//----------
			//SUBSOIL:
			//----------
			if (subsoil != null)
			{
				VD.supports.member_subsoil[subsoil.id].members.Add(checked((int)MB.id));
			}

			//----------
			//SECTION:
			//----------
			MemberSection? memberSction = VD.sections.GetMemberSectionById(VelkaData.IntStr.id_rigid_member_section);
			//----------
			//ECCENTRICITY:
			//----------
			MemberEccentricity? start_ecc = null, end_ecc = null;
			if (MB.start_eccentricitySpecified == true)
				start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
			if (MB.end_eccentricitySpecified == true)
				end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));

			//----------
			//HINGES:
			//----------
			bool hasWarping = memberSction.IsWarpingActive();

			var nodes = line.GetStartAndEndNodesInts();
			uint? start_hinge_id = MB.start_hingeSpecified ? MB.start_hinge : null;
			start_hinge = GetMemberHinge(start_hinge_id, VD, hasWarping && !(warpingEndsWithoutHinges?[nodes.Item1] == 1), (id, nodes.Item1));
			uint? end_hinge_id = MB.end_hingeSpecified ? MB.end_hinge : null;
			end_hinge = GetMemberHinge(end_hinge_id, VD, hasWarping && !(warpingEndsWithoutHinges?[nodes.Item2] == 1), (id, nodes.Item2));

			//----------
			//NONLINEARITY:
			//----------
			if (MB.nonlinearitySpecified)
				nonlinearity = VD.GetMemberNonlinearityById(checked((int)MB.nonlinearity));

			// Rigid members use the fixed rigid section and have no segments or section zones,
			// only eccentricity zones.
			if (VelkaData.MemberPart.TryCreateMemberParts(VD, id, memberSction, line, start_ecc, end_ecc, null, null, MB.member_eccentricities,
				out var parts, out var sub_rotations))
			{
				SetHingesLocation(parts,
					start_hinge, start_ecc,
					(MB.member_hinge_eccentricity_startSpecified && MB.member_hinge_eccentricity_start) ||
					(VD.contacts.member_warping_hinge != null && VD.contacts.member_warping_hinge == start_hinge?.id),
					end_hinge, end_ecc,
					(MB.member_hinge_eccentricity_endSpecified && MB.member_hinge_eccentricity_end) ||
					(VD.contacts.member_warping_hinge != null && VD.contacts.member_warping_hinge == end_hinge?.id),
					hasWarping);

				SetParts(parts);

				SetSubRotations(sub_rotations);
			}
			else
			{
				throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
			}
		}
	}
}
