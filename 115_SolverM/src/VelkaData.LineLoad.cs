/*
 * Converts the XML line-load records (line_mass and line_force_moment with their typed arrays)
 * into serializable objects that each keep one list of components. Each LineLoad_Mass or
 * LineLoad_Force constructor walks the record's optional arrays in a fixed order and wraps every
 * entry in a matching component class. Each component constructor copies direction, values,
 * distances and distance type through the shared Convert helpers. Force and moment components that
 * can carry a rotation also receive the VelkaData instance, which Rotation.AssignRotation uses to
 * build it. GetDirection on the two component base classes lets callers read a direction without
 * knowing the concrete component type.
 */
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;

namespace SolverM
{
		partial class VelkaData
		{
				/// <summary>
				/// Common root for the mass and force line-load containers, so either can be held
				/// through one reference; it carries no state of its own.
				/// </summary>
				[Serializable]
				public class LineLoad_base
				{
						public LineLoad_base() { }
				} // základní bázová třída

				#region Hmotove

				/// <summary>
				/// Gathers every mass component of one line_mass record into components: uniform
				/// entries first, then concentrated, then variable, each in source array order.
				/// </summary>
				[Serializable]
				public class LineLoad_Mass : LineLoad_base
				{
						/// <summary>
						/// Starts as an empty list, so a record whose three arrays are all null
						/// yields an empty list rather than null; the private setter means only
						/// this class can replace the list.
						/// </summary>
						public List<LineLoad_Mass_base> components { get; private set; } = new List<LineLoad_Mass_base>();

						public LineLoad_Mass(line_mass mf)
						{
								// Each array is optional in the record and is skipped when null;
								// an empty array adds nothing.
								if (mf.uniform_mass != null)
								{
										for (int i = 0; i < mf.uniform_mass.Length; i++)
										{
												this.components.Add(new LineLoad_uniform_mass(mf.uniform_mass[i]));
										}
								}

								if (mf.concentrated_mass != null)
								{
										for (int i = 0; i < mf.concentrated_mass.Length; i++)
										{
												this.components.Add(new LineLoad_concentrated_mass(mf.concentrated_mass[i]));
										}
								}

								if (mf.variable_mass != null)
								{
										for (int i = 0; i < mf.variable_mass.Length; i++)
										{
												this.components.Add(new LineLoad_variable_mass(mf.variable_mass[i]));
										}
								}
						}
				}

				/// <summary>
				/// Not derived from LineLoad_base; it is the element type of
				/// LineLoad_Mass.components, and every mass component class below derives from it.
				/// </summary>
				[Serializable]
				public class LineLoad_Mass_base
				{
						public LineLoad_Mass_base() { }

						/// <summary>
						/// Looks up a property named exactly direction on the runtime type by
						/// reflection and returns its value. It returns null when the type has no
						/// such property or the value is null, so renaming the direction property
						/// in a subclass makes this return null without any error.
						/// </summary>
						public direction? GetDirection()
						{
								direction? result = null;

								var p = this.GetType().GetProperty("direction");
								if (p != null)
								{
										// GetValue yields either a boxed direction or null, and
										// both cast to direction? without throwing.
										result = (direction?)p.GetValue(this);
								}

								return result;
						}
				}

				/// <summary>
				/// Holds one direction and one value read from a member_load_uniform_local_mass
				/// entry.
				/// </summary>
				[Serializable]
				public class LineLoad_uniform_mass : LineLoad_Mass_base
				{
						public direction? direction { get; private set; }
						/// <summary>
						/// NaN is only the initial value; the constructor always overwrites it with
						/// m.value.
						/// </summary>
						public double value { get; private set; } = double.NaN;

						public LineLoad_uniform_mass(member_load_uniform_local_mass m)
						{
								this.direction = ConvertDirection(m.direction);
								this.value = m.value;
						}
				}

				/// <summary>
				/// Point mass component: values and distances go through ConvertDoubleArray, unlike
				/// the variable mass class below, which keeps the source arrays as they are.
				/// </summary>
				[Serializable]
				public class LineLoad_concentrated_mass : LineLoad_Mass_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }

						public LineLoad_concentrated_mass(member_load_concentrated_local_mass m)
						{
								this.direction = ConvertDirection(m.direction);
								this.values = ConvertDoubleArray(m.values);
								this.distances = ConvertDoubleArray(m.distances);
								this.distance_type = ConvertDistanceType(m.type);
						}
				}

				/// <summary>
				/// Variable mass component with per-point values and distances plus the
				/// distance_type converted from m.type.
				/// </summary>
				[Serializable]
				public class LineLoad_variable_mass : LineLoad_Mass_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }

						public LineLoad_variable_mass(member_load_variable_local_mass m)
						{
								this.direction = ConvertDirection(m.direction);
								// Assigns the source arrays by reference, so this component and m
								// share the same arrays and a change to one shows in the other.
								this.values = m.values;
								this.distances = m.distances;
								this.distance_type = ConvertDistanceType(m.type);
						}
				}

				#endregion

				#region Silové

				/// <summary>
				/// Holds the eccentricity of one line_force_moment record together with all of its
				/// force and moment components in a single list.
				/// </summary>
				[Serializable]
				public class LineLoad_Force : LineLoad_base
				{
						/// <summary>
						/// Set only when the nested eccentricity element specifies a LOCAL or
						/// GLOBAL system; otherwise it keeps the enum's default value.
						/// </summary>
						public coordinete_system coordinete_system_ecc { get; private set; }
						/// <summary>
						/// Two-element arrays with [0] = y and [1] = z at the start and at the end;
						/// both stay null when the record has no eccentricity of any kind.
						/// </summary>
						public double[] ecc_s { get; private set; }
						public double[] ecc_e { get; private set; }
						public List<LineLoad_Force_base> components { get; private set; } = new List<LineLoad_Force_base>();

						public LineLoad_Force(line_force_moment mf, VelkaData vd)
						{
								if (mf.eccentricity_start != null)
								{
										this.ecc_s = new double[2];
										this.ecc_s[0] = mf.eccentricity_start.y;
										this.ecc_s[1] = mf.eccentricity_start.z;
								}

								if (mf.eccentricity_end != null)
								{
										this.ecc_e = new double[2];
										this.ecc_e[0] = mf.eccentricity_end.y;
										this.ecc_e[1] = mf.eccentricity_end.z;
								}

								// A nested eccentricity element replaces any arrays already filled
								// from eccentricity_start or eccentricity_end with new zero
								// arrays, so its own start and end take precedence. A missing
								// start or end leaves that end at 0, 0. Example:
								// eccentricity_start with y = 0.1 plus an eccentricity element
								// that has only an end gives ecc_s = [0, 0].
								if (mf.eccentricity != null)
								{
										this.ecc_s = new double[2];
										this.ecc_e = new double[2];
										// Without systemSpecified the system value is ignored, and
										// an enum value other than LOCAL or GLOBAL also leaves the
										// field unchanged.
										if (mf.eccentricity.systemSpecified)
										{
												switch (mf.eccentricity.system)
												{
														case system_type.LOCAL: this.coordinete_system_ecc = coordinete_system.Local; break;
														case system_type.GLOBAL: this.coordinete_system_ecc = coordinete_system.Global; break;
														default: break;
												}
										}

										if (mf.eccentricity.start != null)
										{
												this.ecc_s[0] = mf.eccentricity.start.y;
												this.ecc_s[1] = mf.eccentricity.start.z;
										}

										if (mf.eccentricity.end != null)
										{
												this.ecc_e[0] = mf.eccentricity.end.y;
												this.ecc_e[1] = mf.eccentricity.end.z;
										}
								}

								// Components are appended in a fixed order: uniform, concentrated
								// and variable forces, each plain kind before its local kind, then
								// the same six kinds for moments. Only the kinds without local in
								// their name receive vd, which they pass to
								// Rotation.AssignRotation.
								if (mf.uniform_force != null)
								{
										for (int i = 0; i < mf.uniform_force.Length; i++)
										{
												this.components.Add(new LineLoad_uniform_force(mf.uniform_force[i], vd));
										}
								}

								if (mf.uniform_local_force != null)
								{
										for (int i = 0; i < mf.uniform_local_force.Length; i++)
										{
												this.components.Add(new LineLoad_uniform_local_force(mf.uniform_local_force[i]));
										}
								}

								if (mf.concentrated_force != null)
								{
										for (int i = 0; i < mf.concentrated_force.Length; i++)
										{
												this.components.Add(new LineLoad_concentrated_force(mf.concentrated_force[i], vd));
										}
								}

								if (mf.concentrated_local_force != null)
								{
										for (int i = 0; i < mf.concentrated_local_force.Length; i++)
										{
												this.components.Add(new LineLoad_concentrated_local_force(mf.concentrated_local_force[i]));
										}
								}

								if (mf.variable_force != null)
								{
										for (int i = 0; i < mf.variable_force.Length; i++)
										{
												this.components.Add(new LineLoad_variable_force(mf.variable_force[i], vd));
										}
								}

								if (mf.variable_local_force != null)
								{
										for (int i = 0; i < mf.variable_local_force.Length; i++)
										{
												this.components.Add(new LineLoad_variable_local_force(mf.variable_local_force[i]));
										}
								}

								if (mf.uniform_moment != null)
								{
										for (int i = 0; i < mf.uniform_moment.Length; i++)
										{
												this.components.Add(new LineLoad_uniform_moment(mf.uniform_moment[i], vd));
										}
								}

								if (mf.uniform_local_moment != null)
								{
										for (int i = 0; i < mf.uniform_local_moment.Length; i++)
										{
												this.components.Add(new LineLoad_uniform_local_moment(mf.uniform_local_moment[i]));
										}
								}

								if (mf.concentrated_moment != null)
								{
										for (int i = 0; i < mf.concentrated_moment.Length; i++)
										{
												this.components.Add(new LineLoad_concentrated_moment(mf.concentrated_moment[i], vd));
										}
								}

								if (mf.concentrated_local_moment != null)
								{
										for (int i = 0; i < mf.concentrated_local_moment.Length; i++)
										{
												this.components.Add(new LineLoad_concentrated_local_moment(mf.concentrated_local_moment[i]));
										}
								}

								if (mf.variable_moment != null)
								{
										for (int i = 0; i < mf.variable_moment.Length; i++)
										{
												this.components.Add(new LineLoad_variable_moment(mf.variable_moment[i], vd));
										}
								}

								if (mf.variable_local_moment != null)
								{
										for (int i = 0; i < mf.variable_local_moment.Length; i++)
										{
												this.components.Add(new LineLoad_variable_local_moment(mf.variable_local_moment[i]));
										}
								}
						}



				}

				/// <summary>
				/// Element type of LineLoad_Force.components for both forces and moments;
				/// GetDirection reads the direction property by reflection exactly as in the mass
				/// base class.
				/// </summary>
				[Serializable]
				public class LineLoad_Force_base
				{
						public LineLoad_Force_base() { }

						public direction? GetDirection()
						{
								direction? result = null;

								var p = this.GetType().GetProperty("direction");
								if (p != null)
								{
										result = (direction?)p.GetValue(this);
								}

								return result;
						}
				}

				/// <summary>
				/// Uniform force component: besides direction and value it keeps the projection
				/// converted from m.on and an optional rotation.
				/// </summary>
				[Serializable]
				public class LineLoad_uniform_force : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double value { get; private set; } = double.NaN;
						public projection on { get; private set; }
						public Rotation rotation { get; private set; }

						public LineLoad_uniform_force(member_load_uniform_force m, VelkaData vd)
						{
								this.direction = ConvertDirection(m.direction);
								this.value = m.value;
								this.on = ConvertProjection(m.on);

								// Without a rotation element the rotation property stays null.
								if (m.rotation != null)
								{
										this.rotation = Rotation.AssignRotation(m.rotation, vd);
								}
						}
				}

				/// <summary>
				/// Local counterpart of the uniform force, holding only direction and value, with
				/// no projection or rotation.
				/// </summary>
				[Serializable]
				public class LineLoad_uniform_local_force : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double value { get; private set; } = double.NaN;

						public LineLoad_uniform_local_force(member_load_uniform_local_force m)
						{
								this.direction = ConvertDirection(m.direction);
								this.value = m.value;
						}
				}

				/// <summary>
				/// Point force component; values and distances are the source arrays themselves,
				/// not copies.
				/// </summary>
				[Serializable]
				public class LineLoad_concentrated_force : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }
						public Rotation rotation { get; private set; }

						public LineLoad_concentrated_force(member_load_concentrated_force m, VelkaData vd)
						{
								this.direction = ConvertDirection(m.direction);
								this.values = m.values;
								this.distances = m.distances;
								this.distance_type = ConvertDistanceType(m.type);

								if (m.rotation != null)
								{
										this.rotation = Rotation.AssignRotation(m.rotation, vd);
								}
						}
				}

				/// <summary>
				/// Same data as the concentrated force, but without a rotation.
				/// </summary>
				[Serializable]
				public class LineLoad_concentrated_local_force : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }

						public LineLoad_concentrated_local_force(member_load_concentrated_local_force m)
						{
								this.direction = ConvertDirection(m.direction);
								this.values = m.values;
								this.distances = m.distances;
								this.distance_type = ConvertDistanceType(m.type);
						}
				}

				/// <summary>
				/// Keeps the projection and optional rotation like the uniform force, plus the
				/// values and distances arrays and their distance_type.
				/// </summary>
				[Serializable]
				public class LineLoad_variable_force : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public projection on { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }
						public Rotation rotation { get; private set; }

						public LineLoad_variable_force(member_load_variable_force m, VelkaData vd)
						{
								this.direction = ConvertDirection(m.direction);
								this.values = m.values;
								this.on = ConvertProjection(m.on);
								this.distances = m.distances;
								this.distance_type = ConvertDistanceType(m.type);

								if (m.rotation != null)
								{
										this.rotation = Rotation.AssignRotation(m.rotation, vd);
								}
						}
				}

				/// <summary>
				/// Local variable force: direction, source arrays and distance_type only.
				/// </summary>
				[Serializable]
				public class LineLoad_variable_local_force : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }

						public LineLoad_variable_local_force(member_load_variable_local_force m)
						{
								this.direction = ConvertDirection(m.direction);
								this.values = m.values;
								this.distances = m.distances;
								this.distance_type = ConvertDistanceType(m.type);
						}
				}

				/// <summary>
				/// Mirrors the uniform force field for field, including projection and optional
				/// rotation, and is stored in the same components list.
				/// </summary>
				[Serializable]
				public class LineLoad_uniform_moment : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double value { get; private set; } = double.NaN;
						public projection on { get; private set; }
						public Rotation rotation { get; private set; }

						public LineLoad_uniform_moment(member_load_uniform_moment m, VelkaData vd)
						{
								this.direction = ConvertDirection(m.direction);
								this.value = m.value;
								this.on = ConvertProjection(m.on);

								if (m.rotation != null)
								{
										this.rotation = Rotation.AssignRotation(m.rotation, vd);
								}
						}
				}

				/// <summary>
				/// Local uniform moment: direction and value only.
				/// </summary>
				[Serializable]
				public class LineLoad_uniform_local_moment : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double value { get; private set; } = double.NaN;

						public LineLoad_uniform_local_moment(member_load_uniform_local_moment m)
						{
								this.direction = ConvertDirection(m.direction);
								this.value = m.value;
						}
				}

				/// <summary>
				/// Mirrors the concentrated force, including the optional rotation built with vd.
				/// </summary>
				[Serializable]
				public class LineLoad_concentrated_moment : LineLoad_Force_base
				{
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }
						public Rotation rotation { get; private set; }

						public LineLoad_concentrated_moment(member_load_concentrated_moment m, VelkaData vd)
						{
								this.direction = ConvertDirection(m.direction);
								this.values = m.values;
								this.distances = m.distances;
								this.distance_type = ConvertDistanceType(m.type);

								if (m.rotation != null)
								{
										this.rotation = Rotation.AssignRotation(m.rotation, vd);
								}
						}
				}

				[Serializable]
				public partial class LineLoad_concentrated_local_moment : LineLoad_Force_base
				{
						/// <summary>
						/// Fields match the concentrated local force: direction, values, distances
						/// and distance_type, all with private setters.
						/// </summary>
						public direction? direction { get; private set; }
						public double[] values { get; private set; }
						public double[] distances { get; private set; }
						public distance_type distance_type { get; private set; }
				}

				#endregion

		}
}
