/*
 * Builds MemberLoad objects from the XML member-load records and reshapes them afterwards.
 * CreateMemberLoad dispatches each record to one of the constructors by its runtime type. Each
 * constructor resolves member IDs against VelkaData and picks the concrete load class. The
 * finished list is then compacted in place by MergeMemberLoad. SplitMemberLoad cuts one load into
 * per-line clones along a chain of lines measured from a start point, and DeleteMembers and
 * ReloadMembers edit or refresh the member references a load holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SolverMc;
using static SolverMi.XML;
using Newtonsoft.Json;


namespace SolverM
{
		partial class VelkaData
		{
				// načítač pro všechna zatížení prutu
				public partial class MemberLoad
				{
						#region Constructors
						/// <summary>
						/// Načte member_load_base a vytvoří objekt MemberLoad
						/// </summary>
						/// <param name="RML">member_load_base, ze kterého se má vytvořit instance</param>
						/// <param name="VD">Data k danému spočtenému výpočtu</param>
						public MemberLoad(ref member_load_base RML, ref VelkaData VD, bool control_references = true)
						{
								// This is the load's own ID; the loop below declares a local id
								// that shadows it only inside the loop, so the default case of the
								// switch reports the load ID.
								id = (int)RML.id;

								// IDs from ConvertUint that are missing from VD.members.memberIds
								// throw when control_references is true and are skipped otherwise,
								// so member can end up shorter than RML.members or empty.
								for (int i = 0; i < RML.members.Length; i++)
								{
										int id = ConvertUint(RML.members[i]);
										int index;
										if (VD.members.memberIds.TryGetValue(id, out index))
										{
												member.Add(VD.members.GetMemberById(id));
										}
										else if (control_references)
										{
												throw new Exception($"Unknown member ID={RML.members[i]}!");
										}
								}

								// elements is assigned only when the record lists at least one
								// element; otherwise it is not touched, and MergeMemberLoad only
								// merges loads whose elements is null.
								if (RML.elements?.Length > 0)
								{
										elements = new List<int>();
										for (int i = 0; i < RML.elements.Length; i++)
										{
												elements.Add((int)RML.elements[i]);
										}
								}

								// Pattern matching on the runtime type of RML selects the load
								// class, and a record of any other derived type throws with the
								// load ID.
								switch (RML)
								{
										case member_force_moment MF:
												load = new MemberLoad_Force(MF, VD);
												break;
										case member_temperature MT:
												load = new MemberLoad_Temperature(MT);
												break;
										case member_strain ME:
												load = new MemberLoad_Strain(ME, VD);
												break;
										case member_rotation MRO:
												load = new MemberLoad_Rotation(MRO, VD);
												break;
										case member_rotary_motion MRM:
												load = new MemberLoad_rotary_motion(MRM);
												break;
										case member_mass MM:
												load = new MemberLoad_Mass(MM);
												break;
										default:
												throw new Exception("Unknown member load ID:\"" + id.ToString() + "\".");
								}
						}

						/// <summary>
						/// Načte member_imperfektion_type_base a vytvoří objekt MemberLoad
						/// </summary>
						/// <param name="m">member_imperfektion_type_base, ze kterého se má vytvořit instance</param>
						/// <param name="VD">Data k danému spočtenému výpočtu</param>
						public MemberLoad(ref member_imperfection_type_base m, ref VelkaData VD, double? limit_force = null, int? limit_force_analysis = null)
						{
								// Imperfection loads set no id and look members up without the
								// memberIds check that the first constructor uses.
								for (int i = 0; i < m.member.Length; i++)
								{
										member.Add(VD.members.GetMemberById((int)m.member[i]));
								}

								// limit_force and limit_force_analysis are passed on unchanged to
								// MemberLoad_Imperfection.
								load = new MemberLoad_Imperfection(m, limit_force, limit_force_analysis);
						}

						/// <summary>
						/// Načte member_load_ff_base a vytvoří objekt MemberLoad
						/// </summary>
						/// <param name="ml">member_load_ff_base, ze kterého se má vytvořit instance</param>
						/// <param name="VD">Data k danému spočtenému výpočtu</param>
						public MemberLoad(ref member_load_ff_base ml, ref VelkaData VD)
						{
								id = (int)ml.id;

								// Each member_set becomes its own List<Member> in member_list
								// instead of being flattened into member; MergeMemberLoad leaves
								// any load with a non-empty member_list unmerged.
								for (int i = 0; i < ml.member_set.Length; i++)
								{
										member_list.Add(CreateMemberSet(ml.member_set[i].members, ref VD));
								}

								switch (ml)
								{
										case member_form_finding FF:
												load = new MemberLoad_Formfinding(FF, ref VD);
												break;
										default:
												throw new Exception("Unknown member load ID:\"" + id.ToString() + "\".");
								}

						}
						#endregion

						/// <summary>
						/// A null array yields an empty list. Otherwise every record becomes one
						/// MemberLoad in input order before merging, and a record that is neither
						/// member_load_base nor member_load_ff_base throws.
						/// </summary>
						public static List<MemberLoad> CreateMemberLoad(member_load_base_all[] mls, ref VelkaData vd, bool control_references = true)
						{
								List<MemberLoad> result = new List<MemberLoad>();

								if (mls != null)
								{
										for (int i = 0; i < mls.Length; i++)
										{
												switch (mls[i])
												{
														case member_load_base ob:
																result.Add(new MemberLoad(ref ob, ref vd, control_references));
																break;
														case member_load_ff_base ob:
																result.Add(new MemberLoad(ref ob, ref vd));
																break;
														default:
																throw new Exception("Unknown member load ID:\"" + mls[i].id.ToString() + "\".");
												}
										}

										// Merging runs once on the whole list and compares only
										// neighbours, so the input order decides which loads can
										// combine.
										MergeMemberLoad(result);
								}

								return result;
						}

						/// <summary>
						/// Ilines is the ordered chain of signed line IDs, lLenghts maps an
						/// absolute line ID to its length, and I_start is the start position along
						/// the chain. The method rebuilds lines as boundaries relative to the start
						/// point, with Ilines_rotated giving the line for each segment (0 for space
						/// outside the chain). It then splits the load at those boundaries and
						/// returns one clone per segment that lies on a real line.
						/// </summary>
						public static List<MemberLoad> SplitMemberLoad(MemberLoad ml, List<int> Ilines, Dictionary<int, double> lLenghts, Dictionary<int, int> line_member, double I_start, Members members)
						{
								List<MemberLoad> result = new List<MemberLoad>();
								double I_start_mod = I_start;
								(double, double) Ilenght4 = ml.load.GetLenght();

								List<double> lines = new List<double>(Ilines.Count);
								for (int i = 0; i < Ilines.Count; i++)
								{
										// lines[i] is the cumulative length up to the end of
										// Ilines[i]; with lengths 4 and 6 it becomes [4, 10].
										lines.Add(Ilines.Take(i + 1).Sum(x => lLenghts[Math.Abs(x)]));
								}

								// i0 is the first line whose end is at or beyond I_start, or -1
								// when I_start lies past the whole chain; a start exactly on a
								// boundary picks the line that ends there.
								int i0 = -1;
								for (int i = 0; i < lines.Count; i++)
								{
										if (lines[i] >= I_start)
										{
												i0 = i;
												break;
										}
								}

								int negative_most = 0;

								if (i0 != 0)
								{
										// Turns I_start_mod into the offset within line i0, or
										// into the overshoot past the chain end when i0 is -1.
										// Example: I_start 5 with ends [4, 10] gives i0 = 1 and
										// I_start_mod = 1.
										I_start_mod -= i0 > 0 ? lines[i0 - 1] : lines.Last();
								}

								List<int> Ilines_rotated = new List<int>(Ilines.Count);

								// When the start lies past the chain, segment 0 is the unmatched
								// gap and the lines follow in reverse order, with boundaries
								// growing from I_start_mod.
								if (i0 < 0)
								{
										lines.Clear();
										lines.Add(i0 < 1 ? I_start_mod : lLenghts[Math.Abs(Ilines[i0])] - I_start_mod);
										Ilines_rotated.Add(0);
										for (int i = Ilines.Count - 1; i > -1; i--)
										{
												int l = Ilines[i];
												lines.Add(lines.Last() + lLenghts[Math.Abs(l)]);
												Ilines_rotated.Add(l);
										}
								}
								else
								{
										// Boundaries for line i0 and the lines after it are
										// collected as distances from the start point, then
										// negated and reversed onto the negative side, with a 0
										// sentinel for the space beyond the last line.
										// negative_most is the segment of line i0 itself, and the
										// lines before i0 follow on the positive side. Traced with
										// Ilines [1, 2], lengths 4 and 6 and I_start_mod 1, this
										// gives lines = [-5, 1, 5], Ilines_rotated = [0, 2, 1] and
										// negative_most = 1.
										lines.Clear();
										lines.Add(lLenghts[Math.Abs(Ilines[i0])] - I_start_mod);
										Ilines_rotated.Add(Ilines[i0]);
										for (int i = i0 + 1; i < Ilines.Count; i++)
										{
												int l = Ilines[i];
												lines.Add(lines.Last() + lLenghts[Math.Abs(l)]);
												Ilines_rotated.Add(l);
										}
										Ilines_rotated.Add(0);
										lines = lines.Select(x => -x).Reverse().ToList();
										Ilines_rotated.Reverse();
										negative_most = Ilines_rotated.Count - 1;
										lines.Add(I_start_mod);
										for (int i = i0 - 1; i > -1; i--)
										{
												int l = Ilines[i];
												lines.Add(lines.Last() + lLenghts[Math.Abs(l)]);
												Ilines_rotated.Add(l);
										}
								}

								// Nothing is produced when the first value from GetLenght exceeds
								// the last boundary, so the result list is then empty.
								if (!(Ilenght4.Item1 > lines.Last()))
								{
										List<(int, MemberLoad_base)> mlsp = MemberLoad_base.SplitMemberLoad(ml.load, lines);

										for (int i = 0; i < mlsp.Count; i++)
										{
												// Item1 is the segment index into Ilines_rotated;
												// segments mapped to 0 lie outside the chain and are
												// dropped.
												int l = Ilines_rotated[mlsp[i].Item1];

												if (l != 0)
												{
														// Each kept piece gets its own clone of ml, and the
														// clone's load is replaced by the split piece below.
														MemberLoad mlc = DeepClone(ml, false);

														double Hs = mlsp[i].Item1 == negative_most ? lLenghts[Math.Abs(l)] - I_start_mod : mlsp[i].Item1 > negative_most ? -lines[mlsp[i].Item1 - 1] : -lines[mlsp[i].Item1 - 1];
														if (Hs != 0)
														{
																mlsp[i].Item2.RotateAndMoveMemberLoads(null, Hs);
														}

														// A positive line ID triggers a second call with the
														// line length as the first argument; negative IDs
														// skip it.
														if (l > 0)
														{
																mlsp[i].Item2.RotateAndMoveMemberLoads(lLenghts[Math.Abs(l)], null);
														}

														// With a line_member map, the clone is pinned to the
														// single member mapped from the absolute line ID;
														// without it, the clone keeps the members cloned
														// from ml.
														if (line_member != null)
														{
																mlc.member.Clear();
																mlc.member.Add(members.GetMemberById(line_member[Math.Abs(l)]));
														}
														mlc.load = mlsp[i].Item2;
														result.Add(mlc);
												}
										}
								}

								return result;
						}

						/// <summary>
						/// Builds a new list in which each load is compared only with the last load
						/// kept so far, then replaces the contents of ml in place so callers
						/// holding the list see the result. Example: force loads on members 1, 2
						/// and 3, where the first two have equal eccentricities and components,
						/// give two entries, the first carrying members 1 and 2.
						/// </summary>
						private static void MergeMemberLoad(List<MemberLoad> ml)
						{
								if (ml.Count > 1)
								{
										List<MemberLoad> ml_new = new List<MemberLoad>();
										ml_new.Add(ml[0]);

										int l = ml.Count;
										for (int i = 1; i < l; i++)
										{
												bool merged = false;
												bool same = false;
												MemberLoad temp = ml_new.Last();
												// Loads with member sets or element lists never
												// merge or combine.
												if (ml[i].member_list.Count == 0 && temp.member_list.Count == 0 && ml[i].elements == null && temp.elements == null) // kontrola vodící proměnné prutu spoluprací
												{
														// Force merging needs disjoint member ID sets, equal
														// start and end eccentricities by
														// Functions.CompareTwoArrays, and component lists
														// that serialize to the same JSON text, so any field
														// difference in a component blocks the merge.
														if (ml[i].member.Select(x => x.id).Intersect(temp.member.Select(x => x.id)).Count() == 0) // kontrola, že se nejedná o zatížení stejného prutu
														{
																// slučování síly a stáčení
																if (ml[i].load is MemberLoad_Force x && temp.load is MemberLoad_Force y) // kontrola zda je to síla nebo momet
																{
																		if (Functions.CompareTwoArrays(x.ecc_s, y.ecc_s) && Functions.CompareTwoArrays(x.ecc_e, y.ecc_e)) // kontrola stejné eccentricity
																		{
																				if (JsonConvert.SerializeObject(y.components, Formatting.None).Equals(JsonConvert.SerializeObject(x.components, Formatting.None)))
																				{
																						merged = true;
																				}
																		}
																}
														}

														// slučování deformace
														if (ml[i].member.Count == 1 && temp.member.Count == 1 && ml[i].member[0] == temp.member[0])
														{
																if (ml[i].load is MemberLoad_Strain z && temp.load is MemberLoad_Strain w)
																{
																		if (z.components.Count == 1 && z.components[0] is MemberLoad_variable_local_strain v && w.components.Last() is MemberLoad_variable_local_strain u)
																		{
																				if (!u.Merge(v)) w.AddComponents(z.components);
																		}
																		else
																		{
																				w.AddComponents(z.components);
																		}

																		// same marks the incoming load as absorbed, so it is
																		// not added to ml_new.
																		same = true;
																}
														}

												}

												if (merged)
												{
														// The kept force load takes over the incoming load's
														// members, and the incoming MemberLoad object is
														// dropped.
														temp.AddMembers(ml[i].member);
												}
												else if (!same)
												{
														ml_new.Add(ml[i]);
												}
										}

										ml.Clear();
										ml.AddRange(ml_new);
								}
						}

						private void AddMembers(List<Member> mem)
						{
								member.AddRange(mem);
						}

						/// <summary>
						/// Resolves every ID through VD.GetMemberById with no existence check,
						/// keeping order and duplicates.
						/// </summary>
						public static List<Member> CreateMemberSet(uint[] members, ref VelkaData VD)
						{
								List<Member> memberSet = new List<Member>();
								for (int i = 0; i < members.Length; i++)
								{
										memberSet.Add(VD.GetMemberById((int)members[i]));
								}

								return memberSet;
						}

						// smaže všechny prvky uvnitř členu, které obsahují prvek s klidně víc id souající s membersIds
						public void DeleteMembers(List<int> membersIds)
						{
								// member is replaced by a new filtered list, while member_list is
								// edited in place; a member set is dropped whole if any one of its
								// members matches.
								this.member = member.Where(x => !membersIds.Contains(x.id)).ToList(); // z klasických prvků udělám ty, které má nechat

								// Iterates backwards so RemoveAt does not shift sets that are
								// still to be checked.
								for (int i = this.member_list.Count - 1; i > -1; i--)
								{
										if (this.member_list[i].Any(x => membersIds.Contains(x.id))) // pokud vodící proměnná obsahuje membersIds
										{
												this.member_list.RemoveAt(i);
										}
								}
						}

						// reference na prvky nemusí lomeno nastejno
						public void ReloadMembers(Members members)
						{
								// Swaps each stored reference, in place, for the object that
								// members returns for the same ID; IDs unknown to members keep
								// their old reference.
								for (int i = 0; i < this.member.Count; i++)
								{
										int idt = member[i].id;
										if (members.memberIds.ContainsKey(idt))
										{
												member[i] = members.GetMemberById(idt);
										}
								}

								for (int i = 0; i < this.member_list.Count; i++)
								{
										for (int i2 = 0; i2 < this.member_list[i].Count; i2++)
										{
												int idt = member_list[i][i2].id;
												if (members.memberIds.ContainsKey(idt))
												{
														member_list[i][i2] = members.GetMemberById(idt);
												}
										}
								}
						}
				}

		}
}
