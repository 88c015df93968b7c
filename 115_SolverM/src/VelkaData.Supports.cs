/*
 * Builds the solver's support model from the parsed input and, after meshing, adds mesh-dependent
 * supports to it. The constructor reads member subsoils, line supports, surface subsoils, nodal
 * supports and surface supports in that order, so column foundations can be stored as extra
 * surface subsoils with ids above the ones already read. Fixed rotations are then merged into the
 * nodal supports. IndexSupports later gives every supported node, line and surface entry one
 * running index. Warping supports are collected per member first and become nodal supports only
 * when CreateWarpingSupports receives a mesh.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Serilog;
using static SolverMi.XML;
using static SolverM.VelkaData.StructureModification;
using static SolverMc.Functions;

namespace SolverM
{
	public partial class VelkaData
	{
		[Serializable]
		public partial class Supports
		{
			/// <summary>
			/// Node ids from fix_rotations_at_nodes; the constructor edits it while merging, then
			/// resets it so that afterwards it holds the full input list again.
			/// </summary>
			public List<int> nodalSupportFixedRotations { get; private set; } = new List<int>();

			/// <summary>
			/// Id of the shared truss member subsoil; it stays null until AddMemberTrussSubsoil
			/// first runs.
			/// </summary>
			int? memberTrussSubsoil;


			/// <summary>
			/// Each support dictionary is keyed by the object's id, so a duplicate id in the input
			/// makes Dictionary.Add throw.
			/// </summary>
			public Dictionary<int, NodalSupport> nodal_support { get; private set; } = new Dictionary<int, NodalSupport>();
			public Dictionary<int, MemberSubsoil> member_subsoil { get; private set; } = new Dictionary<int, MemberSubsoil>();
			public Dictionary<int, List<MemberWarpingSupport>> member_warping_sup { get; private set; } = new Dictionary<int, List<MemberWarpingSupport>>();
			public Dictionary<int, LineSupport> line_support { get; private set; } = new Dictionary<int, LineSupport>();
			public Dictionary<int, SurfaceSubsoil> surface_subsoil { get; private set; } = new Dictionary<int, SurfaceSubsoil>();
			public Dictionary<int, SurfaceSupport> surface_support { get; private set; } = new Dictionary<int, SurfaceSupport>();

			/// <summary>
			/// Keyed by member id together with a relative position along that member.
			/// </summary>
			public Dictionary<(int memberId, double relPosition), int> member_subsoil_section_rot { get; private set; } = new Dictionary<(int memberId, double relPosition), int>();

			Dictionary<Tuple<int, int>, int> mod_created_nod_sub { get; set; } = new Dictionary<Tuple<int, int>, int>();

			public List<SupportReactivationBase> supports_reactivation = new List<SupportReactivationBase>();



			/// <summary>
			/// Surface subsoils must be read before nodal supports because foundation columns take
			/// new surface subsoil ids from the existing maximum; nodal supports must exist before
			/// fixed rotations are merged into them.
			/// </summary>
			public Supports(ref solver_input RSI, ref VelkaData VD)
			{
				if(RSI.structure?.member_subsoils != null)
				{
					for(int i = 0; i < RSI.structure.member_subsoils.Length; i++)
					{
						// The loop index passed here is the item's position in the input array,
						// not its id.
						MemberSubsoil ms = new MemberSubsoil(ref RSI.structure.member_subsoils[i], ref VD, i);

						member_subsoil.Add(ms.id, ms);
					}
				}

				if(RSI.structure?.line_supports != null)
				{
					// The XML Specified flag means the input value overwrites the current setting
					// only when it was actually given.
					if(RSI.structure.line_supports.convert_member_load_to_nodalSpecified)
						this.convert_member_load_to_nodal = RSI.structure.line_supports.convert_member_load_to_nodal;

					if(RSI.structure.line_supports.line_support != null)
					{
						for(int i = 0; i < RSI.structure.line_supports.line_support.Length; i++)
						{
							LineSupport ls = new LineSupport(ref RSI.structure.line_supports.line_support[i], ref VD, i);

							line_support.Add(ls.id, ls);
						}
					}
				}

				if(RSI.structure?.surface_subsoils != null)
				{
					for(int i = 0; i < RSI.structure.surface_subsoils.Length; i++)
					{
						SurfaceSubsoil ss = new SurfaceSubsoil(ref RSI.structure.surface_subsoils[i], ref VD, i);

						surface_subsoil.Add(ss.id, ss);
					}
				}

				if(RSI.structure?.nodal_supports != null)
				{
					// New foundation-column subsoils get ids one above the largest surface subsoil
					// key, or start at 0 if there are none; for example, keys {1, 4} give 5, then
					// 6.
					int maxId = 0;
					if(surface_subsoil != null && surface_subsoil.Count > 0)
					{
						maxId = surface_subsoil.Keys.Max() + 1;
					}

					if(RSI.structure.nodal_supports.nodal_support != null)
					{
						for(int i = 0; i < RSI.structure.nodal_supports.nodal_support.Length; i++)
						{
							if(RSI.structure.nodal_supports.nodal_support[i] is nodal_support_general ns)
							{
								// The second index is the count of nodal supports stored so far,
								// so foundation columns, which are stored elsewhere, leave no
								// gaps.
								NodalSupport nodSup = new NodalSupport(ref ns, ref VD, nodal_support.Count);

								nodal_support.Add(nodSup.id, nodSup);
							}
							else if(RSI.structure.nodal_supports.nodal_support[i] is nodal_support_column_base nsc)
							{
								#region Column
								if(nsc.Item == null)
								{
									throw new Exception("Missing column type specification in: " + nsc.ToString());
								}

								List<int> colSurfId = null;
								colSurfId = ConvertUintArrayToList(nsc.surface_ids, false);

								// surface_ids must be either empty or hold exactly one entry per
								// node; an empty list is replaced by null below.
								if(colSurfId.Count > 0 && colSurfId.Count != nsc.nodes.Length)
								{
									throw new Exception("Column nodal support has different number of nodes and surface_ids: " + nsc.ToString());
								}

								if(colSurfId.Count == 0)
									colSurfId = null;

								List<Spring_base> springs = new List<Spring_base>();

								// A column on a foundation is not stored as a nodal support; it
								// becomes a SurfaceSubsoil that carries the column shape and
								// translation and shear springs, and the loop then continues.
								if(nsc is nodal_support_column_foundations nscf)
								{
									#region Foundation

									int uId = ConvertUint(nscf.id);

									SurfaceSubsoil.Column colShape = null;
									if(nscf.Item is nodal_support_column_circular nscc)
									{
										colShape = new SurfaceSubsoil.Column_circular(
											uId,
											ConvertUintArrayToList(nsc.nodes, false),
											nscc.diameter,
											colSurfId);
									}
									else if(nscf.Item is nodal_support_column_rectangle nscr)
									{
										colShape = new SurfaceSubsoil.Column_rectangular(
											uId,
											ConvertUintArrayToList(nsc.nodes, false),
											nscr.breadth,
											nscr.height,
											nsc.rotationSpecified ? nsc.rotation : 0.0,
											colSurfId);
									}
									else
									{
										throw new Exception("Unknown column nodal support type: " + nsc.ToString());
									}

									// springs
									if(nscf.translation_x != null)
									{
										springs.Add(CreateSpringComponent(nscf.translation_x, direction.x, VD, true));
									}

									if(nscf.translation_y != null)
									{
										springs.Add(CreateSpringComponent(nscf.translation_y, direction.y, VD, true));
									}

									if(nscf.translation_z != null)
									{
										springs.Add(CreateSpringComponent(nscf.translation_z, direction.z, VD, true));
									}

									if(nscf.shear_xz != null)
									{
										springs.Add(CreateSpringComponent(nscf.shear_xz, direction.shear_x, VD, true));
									}

									if(nscf.shear_yz != null)
									{
										springs.Add(CreateSpringComponent(nscf.shear_yz, direction.shear_y, VD, true));
									}

									// maxId supplies the id, and the current surface subsoil count
									// supplies the second index.
									SurfaceSubsoil cNs = new SurfaceSubsoil(
										maxId,
										surface_subsoil.Count,
										null,
										springs,
										colShape);

									if(cNs != null)
									{
										surface_subsoil.Add(maxId, cNs);
										// Incrementing gives the next foundation column a distinct
										// id.
										maxId++;
									}
									#endregion

									continue;
								}

								// A nodal column becomes an ordinary NodalSupport with a column
								// shape, springs for up to seven DOFs and an optional rotation.
								if(nsc is nodal_support_column_nodal nscnc)
								{
									#region Nodal support
									VelkaData.NodalSupport.Column colShape = null;
									if(nsc.Item is nodal_support_column_circular nscc)
									{
										colShape = new VelkaData.NodalSupport.Column_circular(
											nscc.diameter, colSurfId);
									}
									else if(nsc.Item is nodal_support_column_rectangle nscr)
									{
										colShape = new VelkaData.NodalSupport.Column_rectangular(
											nscr.breadth,
											nscr.height,
											nsc.rotationSpecified ? nsc.rotation : 0.0,
											colSurfId);
									}
									else
									{
										throw new Exception("Unknown column nodal support type: " + nsc.ToString());
									}

									// springs
									if(nscnc.x != null)
									{
										springs.Add(CreateSpringComponent(nscnc.x, direction.x, VD, true));
									}

									if(nscnc.y != null)
									{
										springs.Add(CreateSpringComponent(nscnc.y, direction.y, VD, true));
									}

									if(nscnc.z != null)
									{
										springs.Add(CreateSpringComponent(nscnc.z, direction.z, VD, true));
									}

									if(nscnc.phi_x != null)
									{
										springs.Add(CreateSpringComponent(nscnc.phi_x, direction.phi_x, VD, true));
									}

									if(nscnc.phi_y != null)
									{
										springs.Add(CreateSpringComponent(nscnc.phi_y, direction.phi_y, VD, true));
									}

									if(nscnc.phi_z != null)
									{
										springs.Add(CreateSpringComponent(nscnc.phi_z, direction.phi_z, VD, true));
									}

									if(nscnc.dof_7 != null)
									{
										springs.Add(CreateSpringComponent(nscnc.dof_7, direction.dof_7, VD, true));
									}


									Rotation rot = null;
									if(nscnc.rotation1 != null)
									{
										rot = Rotation.AssignRotation(nscnc.rotation1, VD);
									}

									// Each node is paired with 0 as a placeholder; IndexSupports
									// replaces it with the running index.
									NodalSupport nodSup = new NodalSupport(
										ConvertUint(nscnc.id),
										nodal_support.Count,
										ConvertUintArrayToList(nsc.nodes, false).Select(x => (x, 0)).ToList(),
										rot,
										springs,
										colShape);

									if(nodSup != null)
									{
										nodal_support.Add(nodSup.id, nodSup);
									}
									#endregion

									continue;
								}
								#endregion

								// Column types other than foundation and nodal are rejected.
								throw new Exception("Type: " + nsc.ToString() + " is not supported yet.");
							}
							else
							{
								throw new Exception("Unknown nodal support type: " + RSI.structure.nodal_supports.nodal_support[i].ToString());
							}
						}
					}

					// fixed rotations
					List<int> fixRot = ConvertUintArrayToList(RSI.structure.nodal_supports.fix_rotations_at_nodes);
					// For each support on a fixed-rotation node, the rotational directions that
					// its springs do not already define are handed on. For example, with fixRot
					// {3,7} and a phi_z spring on node 3, node 3 gets {phi_x, phi_y}. Node 7,
					// which has no rotational component, keeps all three in the final block.
					if(fixRot.Count > 0)
					{
						this.nodalSupportFixedRotations = CopyList(fixRot);

						// This value is passed by ref, so ids created by one call carry over into
						// the next.
						int maxIdOfSupports = nodal_support.Count > 0 ? nodal_support.Keys.Max() : 0;
						
						// find nodal springs assigned to nodes where rotation will be fixed
						List<int> nodalSupIds = nodal_support.Keys.ToList();
						for(int i = 0; i < nodalSupIds.Count; i++)
						{
							NodalSupport nodSup = nodal_support[nodalSupIds[i]];

							List<(int, int)> intersSup = nodSup.node.Where(x => nodalSupportFixedRotations.Contains(x.Item1)).ToList();
							if(intersSup.Count > 0)
							{
								List<direction> dirList = new List<direction> { direction.phi_x, direction.phi_y, direction.phi_z };

								nodSup.components.ForEach(x =>
								{
									dirList.Remove(x.direction);
								});

								// The support is handled here only if it defines at least one
								// rotational component; otherwise its nodes stay in the list and
								// receive all three rotations below.
								if(dirList.Count < 3)
								{
									// The clone keeps the new supports from sharing a rotation
									// object with the original.
									Rotation rot = nodSup.rotation == null ? null : DeepClone(nodSup.rotation);

									// create and assign nodal supports with fixed rotations
									CreateAndAssignFixedRotSupports(intersSup, rot, dirList, ref maxIdOfSupports);

									// remove created items from nodalSupportFixedRotations list
									nodalSupportFixedRotations = nodalSupportFixedRotations.Except(intersSup.Select(x => x.Item1)).ToList();
								}
							}
						}


						// create and assign nodal supports with all fixed rotations
						if(nodalSupportFixedRotations.Count > 0)
						{
							List<direction> dirList = new List<direction> { direction.phi_x, direction.phi_y, direction.phi_z };

							CreateAndAssignFixedRotSupports(nodalSupportFixedRotations.Select(x => (x, 0)).ToList(), null, dirList, ref maxIdOfSupports);
						}


						// The list was reduced above, so it is restored to the full input here.
						nodalSupportFixedRotations = CopyList(fixRot);
					}
				}

				if(RSI.structure?.surface_supports != null)
				{
					for(int i = 0; i < RSI.structure.surface_supports.Length; i++)
					{
						SurfaceSupport surSup = new SurfaceSupport(ref RSI.structure.surface_supports[i], ref VD, i);

						surface_support.Add(surSup.id, surSup);
					}
				}
			}


			public void IndexSupports()
			{
				int id = 1;
				foreach(KeyValuePair<int, NodalSupport> kvp in this.nodal_support)
				{
					kvp.Value.SetNodes(kvp.Value.node.OrderBy(x => x.Item1).ToList());
					for(int i = 0; i < kvp.Value.node.Count; i++)
					{
						// List elements are value tuples, so the whole element is reassigned
						// rather than one field changed in place.
						kvp.Value.node[i] = (kvp.Value.node[i].Item1, id++);
					}
				}

				foreach(KeyValuePair<int, LineSupport> kvp in this.line_support)
				{
					kvp.Value.SetLines(kvp.Value.line.OrderBy(x => x.Item1).ToList());
					for(int i = 0; i < kvp.Value.line.Count; i++)
					{
						kvp.Value.line[i] = (kvp.Value.line[i].Item1, id++);
					}
				}

				foreach(KeyValuePair<int, SurfaceSupport> kvp in this.surface_support)
				{
					kvp.Value.SetSurfaces(kvp.Value.surfaces.OrderBy(x => x.Item1).ToList());
					for(int i = 0; i < kvp.Value.surfaces.Count; i++)
					{
						kvp.Value.surfaces[i] = (kvp.Value.surfaces[i].Item1, id++);
					}
				}
			}


			/// <summary>
			/// A null or empty array does nothing, and further calls for the same member append to
			/// its existing list.
			/// </summary>
			public void AddMemberWarpingSupport(int memberId, warping_support_type[] ws)
			{
				if(ws != null && ws.Length > 0)
				{
					List<MemberWarpingSupport> wsn = new List<MemberWarpingSupport>(ws.Length);
					foreach(warping_support_type w in ws)
					{
						wsn.Add(new MemberWarpingSupport(
							ConvertUint(w.id),
							w.distance,
							w.rigid,
							w.valueSpecified ? w.value : null));
					}

					if(member_warping_sup.TryGetValue(memberId, out List<MemberWarpingSupport> members_ws))
					{
						members_ws.AddRange(wsn);
					}
					else
					{
						member_warping_sup.Add(memberId, wsn);
					}
				}
			}


			/// <summary>
			/// Generated supports from an earlier call are removed first, so repeated calls do not
			/// add duplicates. Segment lengths are prefix-summed and divided by the total to give
			/// relative node positions; for example, lengths 2, 3, 5 become 0, 0.2, 0.5, 1.0.
			/// </summary>
			public void CreateWarpingSupports(VelkaData.Mesh mesh, FileTR fileTR)
			{
				if(mesh != null)
				{
					// remove old warping supports
					nodal_support.Where(x => x.Value.generated_after_mesh).Select(x => x.Key).ToList().ForEach(x => nodal_support.Remove(x));


					// LOOP THROUGH WARPING SUPPORTS
					foreach(KeyValuePair<int, List<MemberWarpingSupport>> kvp in member_warping_sup)
					{
						List<double> mLen = new List<double>() { 0 };
						mLen.AddRange(mesh.GetMacro1dLenghts(kvp.Key, true, true, true, false, fileTR));

						int[] mNode = mesh.GetMacro1dNodes(kvp.Key);
						// With n segments there must be n+1 nodes, which matches the leading 0
						// placed in mLen.
						if(mLen.Count != mNode.Length)
						{
							throw new Exception("Error in warping supports asignment.");
						}

						int crLenCount = mLen.Count;
						for(int i = 1; i < crLenCount; i++)
						{
							mLen[i] += mLen[i - 1];
						}

						double lenLast = mLen[crLenCount - 1];
						for(int i = 1; i < crLenCount; i++)
						{
							mLen[i] /= lenLast;
						}

						// The last position is clamped to 1 in case rounding pushes it slightly
						// above.
						if(mLen[crLenCount - 1] > 1)
						{
							mLen[crLenCount - 1] = 1;
						}


						// NEW NODAL SUPPORT
						foreach(MemberWarpingSupport ws in kvp.Value)
						{
							// Each warping support is placed on the mesh node closest to its
							// relative distance; a negative index means no node is chosen.
							int wsIndex = FindClosestIndex(mLen, ws.distance);

							if(wsIndex > -1)
							{
								int maxId = this.nodal_support.Count;
								// The new id is one above the largest key, or 1 when there are
								// none; the second index is the current support count.
								int newId = maxId == 0 ? 1 : this.nodal_support.Keys.Max() + 1;
								int newIdN = maxId;
								List<(int, int)> node = new List<(int, int)>(1) { (mNode[wsIndex], 0) };

								// A rigid support gets NaN stiffness together with the rigid flag;
								// otherwise it uses the given value on dof_7.
								List<Spring_base> springs = new List<Spring_base>(1)
								{
									new Spring_linear(direction.dof_7,
										ws.rigid ? double.NaN : ws.value,
										ws.rigid)
								};

								NodalSupport newNs = new NodalSupport(
									newId,
									newIdN,
									node,
									null,
									springs);

								// This flag lets the next call to this method find and remove the
								// support.
								newNs.generated_after_mesh = true;

								this.nodal_support.Add(newNs.id, newNs);
							}
						}
					}
				}
			}


			/// <summary>
			/// The first call creates one subsoil, with id one above the largest key or 1, and a
			/// 0.001 linear spring on phi_x; every later call only adds the member to it.
			/// </summary>
			public void AddMemberTrussSubsoil(int memberId)
			{
				// if truss subsoil doesn't exist yet
				if(!memberTrussSubsoil.HasValue)
				{
					int maxS = member_subsoil.Count > 0 ? member_subsoil.Keys.Max() + 1 : 1;
					int idMS = member_subsoil.Count;
					MemberSubsoil ms = new MemberSubsoil(maxS, idMS);
					ms.AddComponent(new Spring_linear(direction.phi_x, 0.001, false));
					member_subsoil.Add(ms.id, ms);
					memberTrussSubsoil = ms.id;
				}

				member_subsoil[(int)memberTrussSubsoil].AddMember(memberId);
			}


			public MemberSubsoil GetMemberTrussSubsoil()
			{
				// Returns null until AddMemberTrussSubsoil has been called.
				return memberTrussSubsoil == null ? null : member_subsoil[(int)memberTrussSubsoil];
			}


			/// <summary>
			/// The count is approximate: line nodes are counted per line, so shared end nodes can
			/// be counted twice. Surface nodes are deduplicated only within one support, and each
			/// warping support counts as one node. The mesh must be non-null whenever line or
			/// surface supports exist.
			/// </summary>
			public long GetNumberOfSupportedNodesApproximate(VelkaData.Mesh mesh)
			{
				long nodesCount = 0;

				// NODAL
				foreach(NodalSupport ns in nodal_support.Values)
				{
					nodesCount += ns.node.Count;
				}

				// LINE
				foreach(LineSupport ls in line_support.Values)
				{
					foreach((int id, int id_n) li in ls.line)
					{
						nodesCount += mesh.lin.GetNodesOnLine(li.id).Count;
					}
				}

				// SURFACE
				foreach(SurfaceSupport ss in surface_support.Values)
				{
					HashSet<int> surfNodes = new HashSet<int>();

					foreach(int ssurf in ss.surfaces.Select(x => x.Item1))
					{
						surfNodes.UnionWith(mesh.GetMacro2dNodes(ssurf));
					}

					nodesCount += surfNodes.Count;
				}

				// WARPING
				foreach(List<MemberWarpingSupport> ls in member_warping_sup.Values)
				{
					nodesCount += ls.Count;
				}

				return nodesCount;
			}
		}
	}
}
