/*
 * Integrates, for 2D models, the free surface loads of every load case against previously computed
 * FEM deformations, returning a positive and a negative extreme and filling two load files for the
 * max and min states. Each force component of a SurfaceLoad_Force is first spread over the mesh by
 * a FileLX.FreeLoad routine into a scratch FileLX, whose moving-load collections (mvl_*) are then
 * walked. For each entry, W is the force times a deformation plus deformation-weighted nodal
 * terms. The sign of W decides whether the load's max or min multiplier feeds each extreme and
 * each output file. The out files lx_min and lx_max start empty and accumulate over all load
 * cases, loads and components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;

namespace SolverM;

public partial class VelkaData
{
/////////////////////////////////
	// Linie vlivu 2D
	/////////////////////////////////
	public static (double maxPositive, double maxNegative) InfluenceLineIntegration2D(
		Loads loads, FilPXDS filPXDS, FileTR fileTR, Mesh mesh,
		Manager.e_system system, model_type model_type, CFunctions cfunction,
		string folder, string name,
		int an_number, List<(int analysis, double multiplier)> analysisId, List<int> femBaseType, List<int?> step,
		double vector_orientation,
		out FileLX lx_min, out FileLX lx_max,
		CLI.CFemBaseResW fbR = null)
	{
		var orientation = new double[] { 0, 0, vector_orientation };
		// Running sums returned at the end; both start at zero, so a model with no matching
		// surface-force loads returns (0, 0).
		var maxMinIntegration = (maxPositive: 0.0, maxNegative: 0.0);
		// Both output files are new on each call and are only appended to below, so they gather
		// the scaled loads of every processed component of every load case.
		lx_min = new FileLX(); // surface_load, nodal_load
		lx_max = new FileLX(); // surface_load, nodal_load
		// Load cases are walked by index so that loads.lc_factor[i] can scale that case's values;
		// lc and lc_factor must therefore line up index by index.
		for (int i = 0; i < loads.lc.Count; i++)
		{
			if (loads.lc[i].free_load.Count != 0)
			{
				for (int j = 0; j < loads.lc[i].free_load.Count; j++)
				{
					// Both multipliers default to 1, which makes the max and min contributions
					// equal unless the load sets infl_multiplier.
					var multiplierMaxValue = 1d;
					var multiplierMinValue = 1d;
					// Only surface-force free loads take part; any other free-load kind is passed
					// over with no effect on the sums or the output files.
					if (loads.lc[i].free_load[j].load is not SurfaceLoad_Force s)
						continue;
					if (s.infl_multiplier != null)
					{
						// Item2 is used as the max multiplier and Item1 as the min multiplier;
						// when Item1 <= Item2 the sign logic below keeps each step's maxPositive
						// contribution at least as large as its maxNegative one.
						multiplierMaxValue = s.infl_multiplier.Value.Item2;
						multiplierMinValue = s.infl_multiplier.Value.Item1;
					}

					// @formatter:wrap_chained_method_calls chop_always
					foreach (var load in s.components)
					{
						// A fresh FileLX per component keeps each component's distributed loads
						// apart, so the integration further down sees only the current component.
						var lx = new FileLX();
						// Each case hands the component to a FileLX.FreeLoad routine; local
						// variants pass null for `on` and target the local surface collections,
						// global variants pass st.on and target the global ones.
						switch (load)
						{
							case SurfaceLoad_influence st:
							{
								// Influence loads are written through ref into lx together with
								// its nodal forces; unlike the other cases no mvl_ dictionary is
								// passed in explicitly.
								FileLX.FreeLoad.InfluenceLoad(ref lx,
									st.quantity, st.value * loads.lc_factor[i],
									st.load_type, st.node_id,
									st.direction, null, st.plane,
									null, lx.nodal_load_force, mesh, loads.lc[i].free_load[j].surfaces,
									fileTR);
								break;
							}
							case SurfaceLoad_free_concentrated_local_force st:
							{
								// Concentrated forces are passed lx.mvl_nodal_load_force, the
								// dictionary that the nodal integration at the end of this
								// component loop evaluates.
								FileLX.FreeLoad.FreeConcentrateLoad(
									st.value * loads.lc_factor[i],
									st.direction, null, st.plane, null, lx.nodal_load_force,
									mesh, loads.lc[i].free_load[j].surfaces, fileTR, null, null,
									lx.mvl_nodal_load_force);
								break;
							}
							case SurfaceLoad_free_concentrated_force st:
							{
								FileLX.FreeLoad.FreeConcentrateLoad(
									st.value * loads.lc_factor[i],
									st.direction, st.on, st.plane, st.rotation, lx.nodal_load_force,
									mesh, loads.lc[i].free_load[j].surfaces, fileTR, null, null,
									lx.mvl_nodal_load_force);
								break;
							}
							case SurfaceLoad_free_line_force_local_uniform st:
							{
								// Uniform line loads pass the value already multiplied by the case
								// factor and no value array.
								FileLX.FreeLoad.FreeLineLoad(FileLX.LoadDistribution.Continues,
									FileLX.FreeLoad.polygon_type.vertex_pole_uniform, // it isn't important for 2d
									st.value * loads.lc_factor[i], null, // it isn't important for 2d
									st.direction, null, st.plane, null, lx.nodal_load_force,
									mesh, loads.lc[i].free_load[j].surfaces, cfunction, fileTR, filPXDS, null, null,
									lx.mvl_nodal_load_force);
								break;
							}
							case SurfaceLoad_free_line_force_local_linear st:
							{
								// Linear line loads instead pass the bare case factor and the
								// st.values array, so the scaling is not premultiplied into the
								// values here.
								FileLX.FreeLoad.FreeLineLoad(FileLX.LoadDistribution.Continues,
									FileLX.FreeLoad.polygon_type.vertex_pole_uniform, // it isn't important for 2d
									loads.lc_factor[i], st.values, // it isn't important for 2d
									st.direction, null, st.plane, null, lx.nodal_load_force,
									mesh, loads.lc[i].free_load[j].surfaces, cfunction, fileTR, filPXDS, null, null,
									lx.mvl_nodal_load_force);
								break;
							}
							case SurfaceLoad_free_line_force_uniform st:
							{
								FileLX.FreeLoad.FreeLineLoad(FileLX.LoadDistribution.Continues,
									FileLX.FreeLoad.polygon_type.vertex_pole_uniform, // it isn't important for 2d
									st.value * loads.lc_factor[i], null, // it isn't important for 2d
									st.direction, st.on, st.plane, null, lx.nodal_load_force,
									mesh, loads.lc[i].free_load[j].surfaces, cfunction, fileTR, filPXDS, null, null,
									lx.mvl_nodal_load_force);
								break;
							}
							case SurfaceLoad_free_line_force_linear st:
							{
								FileLX.FreeLoad.FreeLineLoad(FileLX.LoadDistribution.Continues,
									FileLX.FreeLoad.polygon_type.vertex_pole_uniform, // it isn't important for 2d
									loads.lc_factor[i], st.values, // it isn't important for 2d
									st.direction, st.on, st.plane, null, lx.nodal_load_force,
									mesh, loads.lc[i].free_load[j].surfaces, cfunction, fileTR, filPXDS, null, null,
									lx.mvl_nodal_load_force);
								break;
							}
							case SurfaceLoad_free_rectangular_force_local_uniform st:
							{
								// Rectangle, circle and polygon loads go through FreePolygonLoad;
								// the six nullable slots carry values, nodes, a radius array,
								// varying_load or linear_in depending on the variant, and the
								// results land in surface_load_local or surface_load_global plus
								// the matching mvl_ dictionary.
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, null, null, null,
									FileLX.FreeLoad.polygon_type.rectangular_rotational_3_nodes, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_rectangular_force_local_linear st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									st.values, st.nodes, null, null, null, st.linear_in,
									FileLX.FreeLoad.polygon_type.rectangular_rotational_3_nodes, // it isn't important for 2d
									loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_rectangular_force_uniform st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, null, null, null,
									FileLX.FreeLoad.polygon_type.rectangular_rotational_3_nodes, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_rectangular_force_linear st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									st.values, st.nodes, null, null, null, st.linear_in,
									FileLX.FreeLoad.polygon_type.rectangular_rotational_3_nodes, // it isn't important for 2d
									loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_rectangular_force_local_variable st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, null, st.varying_load, null,
									FileLX.FreeLoad.polygon_type.rectangular_rotational_3_nodes, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_rectangular_force_variable st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, null, st.varying_load, null,
									FileLX.FreeLoad.polygon_type.rectangular_rotational_3_nodes, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, st.on, st.plane, null,
									lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_circular_force_local_uniform st:
							{
								// Circular loads pass the radius as a one-element array in the
								// fourth nullable slot.
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, new double[] { st.radius }, null, null,
									FileLX.FreeLoad.polygon_type.circular_center_1_node, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_circular_force_uniform st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, new double[] { st.radius }, null, null,
									FileLX.FreeLoad.polygon_type.circular_center_1_node, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_circular_force_local_linear st:
							{
								// Linear circular loads pass centre and rim values as a
								// two-element array, with the case factor given separately as for
								// other linear variants.
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									new double[] { st.value_center, st.value_rim }, null, null, new double[] { st.radius },
									null, null,
									FileLX.FreeLoad.polygon_type.circular_center_1_node, // it isn't important for 2d
									loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_circular_force_linear st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									new double[] { st.value_center, st.value_rim }, null, null, new double[] { st.radius },
									null, null,
									FileLX.FreeLoad.polygon_type.circular_center_1_node, // it isn't important for 2d
									loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_polygon_force_local_linear_3nodes st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									st.values, st.nodes, null, null, null, null,
									FileLX.FreeLoad.polygon_type.triangular_right_3_nodes, // it isn't important for 2d
									loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_polygon_force_linear_3nodes st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									st.values, st.nodes, null, null, null, null,
									FileLX.FreeLoad.polygon_type.triangular_right_3_nodes, // it isn't important for 2d
									loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_polygon_force_local_uniform st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, null, null, null,
									FileLX.FreeLoad.polygon_type.triangular_right_3_nodes, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_polygon_force_uniform st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									null, null, null, null, null, null,
									FileLX.FreeLoad.polygon_type.triangular_right_3_nodes, // it isn't important for 2d
									st.value * loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
							case SurfaceLoad_free_polygon_force_local_linear st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									st.values, st.nodes, null, null, null, st.linear_in,
									FileLX.FreeLoad.polygon_type.triangular_right_3_nodes, // it isn't important for 2d
									loads.lc_factor[i], st.direction, null, st.plane, null, lx.nodal_load_force,
									lx.surface_load_local, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_local);
								break;
							}
							case SurfaceLoad_free_polygon_force_linear st:
							{
								FileLX.FreeLoad.FreePolygonLoad(FileLX.LoadDistribution.Continues,
									FileLX.LoadType.Force, // it isn't important for 2d
									st.values, st.nodes, null, null, null, st.linear_in,
									FileLX.FreeLoad.polygon_type.triangular_right_3_nodes, // it isn't important for 2d
									loads.lc_factor[i], st.direction, st.on, st.plane, null, lx.nodal_load_force,
									lx.surface_load_global, lx.surface_mass, mesh,
									loads.lc[i].free_load[j].surfaces, cfunction, model_type, fileTR, filPXDS, system,
									null, null, lx.mvl_surface_load_global);
								break;
							}
						}

						// Global deformations are read again for every component; the array is
						// indexed as deformace[node - 1, dof - 1], matching the 1-based node ids
						// and DOF numbers used as keys in the load dictionaries.
						var deformace = FemBase.ReadDeformation(folder, name, analysisId, femBaseType, step, false, 0, 6,
							false, fbR);
						// The local 2D deformation array is read only when this component produced
						// local moving surface entries.
						if (lx.mvl_surface_load_local?.Count > 0)
						{
							// pruhybyWx is indexed per element and component: [element id - 1,
							// component index].
							var pruhybyWx = FemBase.ReadDeformationLocal2D(folder, name, analysisId, femBaseType, step,
								false, 0, 3, false, fbR);
							foreach (var kvp in lx.mvl_surface_load_local)
							{
								// Each moving surface entry must sit on a single element;
								// otherwise an exception is thrown and the whole integration
								// stops.
								if (kvp.Value.Item1.elem_start_id != kvp.Value.Item1.elem_end_id)
								{
									throw new Exception("Nepočítám stím, že by bylo zatížení na více konečných prvků.");
								}

								// Component arrays for the max and min output loads of this entry;
								// with a fixed length of 3, values_force must have at most three
								// entries for the writes below to stay in range.
								var clx_max = new double[3];
								var clx_min = new double[3];
								FileLX.LXFunction.GetCoordinateSurfaceNodesArray(kvp.Value.Item1.elem_start_id, mesh,
									out var px_coor, out var py_coor, out var pz_coor, out var pn);

								// Těžiště
								var txtyt = new double[3]; // [m]
								// Only aaa from this call enters W below, as the factor
								// multiplying force times deformation.
								Functions.teziste_pxtyt(pn, px_coor, py_coor, pz_coor, out var aaa, out txtyt[0],
									out txtyt[1],
									out txtyt[2]);

								// The local path requests the size array with a null projection
								// and, unlike the global path, does not compare it with clx_max.
								var sizeDimension = FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model_type, null);

								for (var iii = 0; iii < kvp.Value.Item1.values_force.Count(); iii++)
								{
									// Zero force components are skipped and leave 0 in clx_max and
									// clx_min.
									if (kvp.Value.Item1.values_force[iii] != 0)
									{
										var def = pruhybyWx[kvp.Value.Item1.elem_start_id - 1, iii];
										// Example: force 2, deformation 0.001 and aaa 4 give W =
										// 0.008 before nodal terms are added.
										var W = kvp.Value.Item1.values_force[iii] * def * aaa;
										// The entry's nodal terms, keyed by (node, dof), add
										// deformation times value to W.
										if (kvp.Value.Item2 != null)
										foreach (var item in kvp.Value.Item2)
										{
											var defSet = deformace[item.Key.Item1 - 1, item.Key.Item2 - 1];
											W += defSet * item.Value;
										}

										// Positive W pairs the max multiplier with maxPositive and
										// the max file. Example: W = 0.008 with min 0.5 and max
										// 1.5 gives maxPositive += 0.012 and maxNegative += 0.004.
										if (W > 0)
										{
											maxMinIntegration.maxPositive += W * multiplierMaxValue;
											maxMinIntegration.maxNegative += W * multiplierMinValue;

											clx_max[iii] = kvp.Value.Item1.values_force[iii] * multiplierMaxValue;
											clx_min[iii] = kvp.Value.Item1.values_force[iii] * multiplierMinValue;
											// The entry's nodal parts are scaled the same way and
											// added to each file's nodal forces; this sits inside
											// the component loop, so it runs once for every
											// nonzero component.
											if (kvp.Value.Item2 != null)
											foreach (var item in kvp.Value.Item2)
											{
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMaxValue, lx_max.nodal_load_force);
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMinValue, lx_min.nodal_load_force);
											}
										}
										else if (W < 0)
										{
											// Negative W swaps the multipliers. Example: W =
											// -0.008 with 0.5 and 1.5 gives maxPositive += -0.004
											// and maxNegative += -0.012, so maxPositive still gets
											// the larger value when min <= max.
											maxMinIntegration.maxPositive += W * multiplierMinValue;
											maxMinIntegration.maxNegative += W * multiplierMaxValue;

											clx_max[iii] = kvp.Value.Item1.values_force[iii] * multiplierMinValue;
											clx_min[iii] = kvp.Value.Item1.values_force[iii] * multiplierMaxValue;
											if (kvp.Value.Item2 != null)
											foreach (var item in kvp.Value.Item2)
											{
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMinValue, lx_max.nodal_load_force);
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMaxValue, lx_min.nodal_load_force);
											}
										}
										else
										{
											// W of exactly zero adds nothing to the sums, but the
											// unscaled force and nodal values still go into both
											// files.
											clx_max[iii] = kvp.Value.Item1.values_force[iii];
											clx_min[iii] = kvp.Value.Item1.values_force[iii];
											if (kvp.Value.Item2 != null)
											foreach (var item in kvp.Value.Item2)
											{
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value, lx_max.nodal_load_force);
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value, lx_min.nodal_load_force);
											}
										}
									}
								}

								// Uložení výsledků plovoucího zatížení do souboru FEM
								if (clx_max.Any(x => x != 0))
								{
									// The entry is written under its own key only if some
									// component is nonzero; the min array is checked separately.
									FileLX.SurfaceLoad.SurfaceLoadBase.AddLoad(kvp.Key, sizeDimension, clx_max, null,
										lx_max.surface_load_local);
								}

								if (clx_min.Any(x => x != 0))
								{
									FileLX.SurfaceLoad.SurfaceLoadBase.AddLoad(kvp.Key, sizeDimension, clx_min, null,
										lx_min.surface_load_local);
								}
							}
						}

						// Global entries follow the same single-element, sign and multiplier rules
						// as local ones, differing only in how the deformation is found and in the
						// size check before writing.
						if (lx.mvl_surface_load_global?.Count > 0)
						{
							foreach (var kvp in lx.mvl_surface_load_global)
							{
								if (kvp.Value.Item1.elem_start_id != kvp.Value.Item1.elem_end_id)
								{
									throw new Exception("Nepočítám stím, že by bylo zatížení na více konečných prvků.");
								}

								var clx_max = new double[3];
								var clx_min = new double[3];
								FileLX.LXFunction.GetCoordinateSurfaceNodesArray(kvp.Value.Item1.elem_start_id, mesh,
									out var px_coor, out var py_coor, out var pz_coor, out var pn);

								// Těžiště
								var txtyt = new double[3]; // [m]
								Functions.teziste_pxtyt(pn, px_coor, py_coor, pz_coor, out var aaa, out txtyt[0],
									out txtyt[1],
									out txtyt[2]);

								for (var iii = 0; iii < kvp.Value.Item1.values_force.Count(); iii++)
								{
									if (kvp.Value.Item1.values_force[iii] != 0)
									{
										// The deformation is derived from the global array at the
										// element centre from the element's nodes and component
										// iii, rather than taken from a per-element local array.
										var def =
											FemBase.GetDeformationOn2dElementInCenter(deformace, mesh.GetElement2dNodes(kvp.Value.Item1.elem_start_id), iii);
										// W here uses the same formula as the local path: force
										// times centre deformation times aaa, plus the nodal
										// terms.
										var W = kvp.Value.Item1.values_force[iii] * def * aaa;
										if (kvp.Value.Item2 != null)
										foreach (var item in kvp.Value.Item2)
										{
											var defSet = deformace[item.Key.Item1 - 1, item.Key.Item2 - 1];
											W += defSet * item.Value;
										}

										// Same sign rule as the local path: positive W pairs the
										// max multiplier with maxPositive and the max file.
										if (W > 0)
										{
											maxMinIntegration.maxPositive += W * multiplierMaxValue;
											maxMinIntegration.maxNegative += W * multiplierMinValue;

											clx_max[iii] = kvp.Value.Item1.values_force[iii] * multiplierMaxValue;
											clx_min[iii] = kvp.Value.Item1.values_force[iii] * multiplierMinValue;
											if (kvp.Value.Item2 != null)
											foreach (var item in kvp.Value.Item2)
											{
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMaxValue, lx_max.nodal_load_force);
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMinValue, lx_min.nodal_load_force);
											}
										}
										else if (W < 0)
										{
											// Negative W swaps the multipliers exactly as in the
											// local path.
											maxMinIntegration.maxPositive += W * multiplierMinValue;
											maxMinIntegration.maxNegative += W * multiplierMaxValue;

											clx_max[iii] = kvp.Value.Item1.values_force[iii] * multiplierMinValue;
											clx_min[iii] = kvp.Value.Item1.values_force[iii] * multiplierMaxValue;
											if (kvp.Value.Item2 != null)
											foreach (var item in kvp.Value.Item2)
											{
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMinValue, lx_max.nodal_load_force);
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value * multiplierMaxValue, lx_min.nodal_load_force);
											}
										}
										else
										{
											// Zero W adds nothing to the sums; unscaled values go
											// into both files.
											clx_max[iii] = kvp.Value.Item1.values_force[iii];
											clx_min[iii] = kvp.Value.Item1.values_force[iii];
											if (kvp.Value.Item2 != null)
											foreach (var item in kvp.Value.Item2)
											{
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value, lx_max.nodal_load_force);
												FileLX.NodalLoad.NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2,
													item.Value, lx_min.nodal_load_force);
											}
										}
									}
								}

								// Uložení výsledků plovoucího zatížení do souboru FEM
								var sizeDimension = FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model_type, projection.Element);
								// The size array for the element projection must report as many
								// components as clx_max holds (3); otherwise an exception is
								// thrown before anything of this entry is written.
								if (sizeDimension[0] != clx_max.Length)
								{
									throw new Exception("Wrong size data load for moving load.");
								}

								// Global entries go to surface_load_global of each file, again
								// only when some component is nonzero.
								if (clx_max.Any(x => x != 0))
								{
									FileLX.SurfaceLoad.SurfaceLoadBase.AddLoad(kvp.Key, sizeDimension, clx_max, null,
										lx_max.surface_load_global);
								}

								if (clx_min.Any(x => x != 0))
								{
									FileLX.SurfaceLoad.SurfaceLoadBase.AddLoad(kvp.Key, sizeDimension, clx_min, null,
										lx_min.surface_load_global);
								}
							}
						}

						// Projected global surface loads are not handled; any such entry stops the
						// integration with an exception.
						if (lx.surface_load_global_projection?.Count > 0)
						{
							throw new Exception("surface_load_global_projection has not yet been implemented");
						}

						// Each value of this dictionary is a set of (node, dof) to force entries
						// that is integrated and scaled as one unit.
						if (lx.mvl_nodal_load_force?.Count > 0)
						{
							foreach (var item in lx.mvl_nodal_load_force.Values)
							{
								var def = 0.0;
								// def is the work of the whole set. Example: entries 10 at
								// deformation 0.002 and -5 at 0.001 give def = 0.02 - 0.005 =
								// 0.015.
								foreach (var vse in item)
								{
									var defSet = deformace[vse.Key.Item1 - 1, vse.Key.Item2 - 1];
									def += defSet * vse.Value;
								}

								// The sign of the whole set picks the multiplier, so every entry
								// of the set is scaled by the same factor within each file.
								if (def > 0)
								{
									maxMinIntegration.maxPositive += def * multiplierMaxValue;
									maxMinIntegration.maxNegative += def * multiplierMinValue;

									foreach (var vse in item)
									{
										FileLX.NodalLoad.NodalLoadBase.AddValue(vse.Key.Item1, vse.Key.Item2,
											vse.Value * multiplierMaxValue, lx_max.nodal_load_force);
										FileLX.NodalLoad.NodalLoadBase.AddValue(vse.Key.Item1, vse.Key.Item2,
											vse.Value * multiplierMinValue, lx_min.nodal_load_force);
									}
								}
								else if (def < 0)
								{
									// Negative def swaps the multipliers, as for surface entries.
									maxMinIntegration.maxPositive += def * multiplierMinValue;
									maxMinIntegration.maxNegative += def * multiplierMaxValue;

									foreach (var vse in item)
									{
										FileLX.NodalLoad.NodalLoadBase.AddValue(vse.Key.Item1, vse.Key.Item2,
											vse.Value * multiplierMinValue, lx_max.nodal_load_force);
										FileLX.NodalLoad.NodalLoadBase.AddValue(vse.Key.Item1, vse.Key.Item2,
											vse.Value * multiplierMaxValue, lx_min.nodal_load_force);
									}
								}
								else
								{
									// def of zero adds nothing to the sums; the unscaled forces
									// still go into both files.
									foreach (var vse in item)
									{
										FileLX.NodalLoad.NodalLoadBase.AddValue(vse.Key.Item1, vse.Key.Item2,
											vse.Value, lx_max.nodal_load_force);
										FileLX.NodalLoad.NodalLoadBase.AddValue(vse.Key.Item1, vse.Key.Item2,
											vse.Value, lx_min.nodal_load_force);
									}
								}
							}
						}
					}
					// @formatter:wrap_chained_method_calls default
				} // for all free loads
			}
		}

		// The tuple holds sums over all load cases, free loads and components; lx_min and lx_max
		// hold the matching scaled loads.
		return maxMinIntegration;
	}
}
