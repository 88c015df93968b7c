/*
 * Turns one XML deactivation record into id lists and typed modification objects held by a
 * deactivation modification, which can then be tested for emptiness.
 * TryAddDeactivationModification reads each optional section of the record. It appends plain ids
 * to the instance's lists and builds objects through static Try... factories, which return false
 * and a null result when the input yields nothing usable. Deactivated surfaces, and surfaces of
 * semirigid diaphragm modifications, also get a contact entry that turns off their surface hinges.
 * Loads_deactivation and DeactivationNonlinearities have their own emptiness checks and Merge
 * methods that combine data by appending or OR-ing.
 */
using SolverM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SolverM
{
	public partial class VelkaData
	{
		public partial class StructureModification
		{
			public partial class DeactivationModification
			{
				/// <summary>
				/// Appends the contents of record m to this instance's lists and never clears them,
				/// so a second call with the same record duplicates ids. The set value is used only
				/// for contact creation. vd is read for its existing line releases, and entries of
				/// surfaces_mod are changed in place. An exception from a factory, such as the
				/// nonlinearity conflict check, leaves the sections already processed in the lists.
				/// </summary>
				public bool TryAddDeactivationModification(SolverMi.XML.deactivation_type m, int set, List<StructureModification.SurfaceModification> surfaces_mod, ref VelkaData vd)
				{
					// Wraps the surface ids in one DeactivationContacts entry whose line releases
					// hold one SurfaceHinge of the given type per surface, with the other
					// arguments null. An empty list adds nothing, so no empty contact entry
					// reaches Contacts and makes IsEmpty report false.
					void DeactLineHinges(List<int> surfaces, StructureModification.DeactivationContacts.e_type type)
					{
						if (surfaces.Count > 0)
						{
							List<StructureModification.DeactivationContacts.LineReleases.SurfaceHinge> surface_hinges = new List<StructureModification.DeactivationContacts.LineReleases.SurfaceHinge>(surfaces.Count);
							surfaces.ForEach(x => surface_hinges.Add(new StructureModification.DeactivationContacts.LineReleases.SurfaceHinge(x, null, type, null)));
							Contacts.Add(new StructureModification.DeactivationContacts(null, null, new StructureModification.DeactivationContacts.LineReleases(null, null, surface_hinges), null, null));
						}
					}
					bool loaded = false;
					if (this != null)
					{
						if (m.nodes != null)
						{
							Nodes.AddRange(ConvertUintArrayToList(m.nodes.refs));
						}
						if (m.members != null)
						{
							Members.AddRange(ConvertUintArrayToList(m.members.refs));
						}
						if (m.surfaces != null)
						{
							List<int> _surfaces = ConvertUintArrayToList(m.surfaces.refs);
							Surfaces.AddRange(_surfaces);
							//pokud deaktivujeme plochy, pak deaktivujme i čáry desek, které nejsou povoleny aby se nenačítaly vnitřní síly
							DeactLineHinges(_surfaces, StructureModification.DeactivationContacts.e_type.TURN_OFF);
						}
						// Only surface modifications with a semirigid diaphragm type take part.
						// Their surface lists are flattened into one list, for example {1,2} and
						// {3} give [1,2,3], and duplicates across modifications are kept.
						if (surfaces_mod.Count > 0)
						{
							var smods = surfaces_mod.Where(x => x.semirigid_diaph_type.HasValue).ToList();
							var surfs = smods.Select(x => x.surfaces).SelectMany(x => x).ToList();
							if (surfs.Count > 0)
							{
								// The hinge contact is added once for the flattened list, before
								// the per-modification matching below.
								DeactLineHinges(surfs, StructureModification.DeactivationContacts.e_type.TURN_OFF);
								for (int i = 0; i < smods.Count; i++)
								{
									var sm = smods[i];
									// Each modification collects every line release in vd that is
									// a surface hinge and releases at least one of its surfaces. A
									// release touching surfaces of two modifications is added to
									// both. A null relesed_surface yields null, which the == true
									// comparison treats as no match.
									foreach (var rel in vd.contacts.line_releases)
									{
										if (rel.surf_hinge && rel.relesed_surface?.Any(x => sm.surfaces.Contains(x.id)) == true)
										{
											sm.semirigid_diaph_type.Value.Item2.Add(rel);
										}
									}
								}
							}
						}
						if (m.solids != null)
						{
							Solids.AddRange(ConvertUintArrayToList(m.solids.refs));
						}
						// The contact block is added only when the factory reports success; set is
						// passed through to it unchanged.
						if (m.contacts != null && StructureModification.DeactivationContacts.TryCreateDeactivationContacts(m.contacts, set, out StructureModification.DeactivationContacts contact))
						{
							Contacts.Add(contact);
						}
						if (m.subsoil_on_members != null)
						{
							Subsoil_on_members.AddRange(ConvertUintArrayToList(m.subsoil_on_members.refs));
						}
						if (m.subsoil_on_surfaces != null)
						{
							Subsoil_on_surfaces.AddRange(ConvertUintArrayToList(m.subsoil_on_surfaces.refs));
						}
						// count is reused by each of the array loops below.
						int count;
						if (m.nodal_supports != null)
						{
							count = m.nodal_supports.Length;
							for (int i = 0; i < count; i++)
							{
								// Each support entry is converted separately. Entries the factory
								// rejects are dropped, and the rest keep their input order.
								if (StructureModification.DeactivationNodalSupportModification.TryCreateNodalSupportDeactivationModification(m.nodal_supports[i], out StructureModification.DeactivationNodalSupportModification ns))
								{
									Nodal_supports.Add(ns);
								}
							}
						}
						if (m.line_supports != null)
						{
							count = m.line_supports.Length;
							for (int i = 0; i < count; i++)
							{
								if (StructureModification.DeactivationLineSupportModification.TryCreateLineSupportDeactivationModification(m.line_supports[i], out StructureModification.DeactivationLineSupportModification ls))
								{
									Line_supports.Add(ls);
								}
							}
						}
						if (m.surface_supports != null)
						{
							count = m.surface_supports.Length;
							for (int i = 0; i < count; i++)
							{
								if (StructureModification.DeactivationSurfaceSupportModification.TryCreateSurfaceSupportDeactivationModification(m.surface_supports[i], out StructureModification.DeactivationSurfaceSupportModification ss))
								{
									Surface_supports.Add(ss);
								}
							}
						}
						// Layer deactivation can name one section or a list of surfaces. Both
						// forms go into Surface_section_layers, where the typ field set by the
						// constructor tells them apart.
						if (m.surface_section_layers != null)
						{
							if (m.surface_section_layers.section != null)
							{
								count = m.surface_section_layers.section.Length;
								for (int i = 0; i < count; i++)
								{
									// The section form takes a single id through ConvertUint,
									// while the surface form below takes a list of ids.
									var ssl = new StructureModification.DeactivationSurfaceSectionLayer(ConvertUint(m.surface_section_layers.section[i].@ref), ConvertUintArrayToList(m.surface_section_layers.section[i].layers));
									Surface_section_layers.Add(ssl);
								}
							}
							if (m.surface_section_layers.surface != null)
							{
								count = m.surface_section_layers.surface.Length;
								for (int i = 0; i < count; i++)
								{
									var ssl = new StructureModification.DeactivationSurfaceSectionLayer(ConvertUintArrayToList(m.surface_section_layers.surface[i].@ref), ConvertUintArrayToList(m.surface_section_layers.surface[i].layers));
									Surface_section_layers.Add(ssl);
								}
							}
						}
						if (m.surface_section_partial != null)
						{
							// Partial entries share Surface_section_layers with the layer entries
							// but use the constructor that sets partial instead of layers.
							count = m.surface_section_partial.surface.Length;
							for (int i = 0; i < count; i++)
							{
								// An entry is skipped unless top or bottom is given. A missing
								// bound becomes 0. For example, top 0.05 with no bottom stores
								// (0.05, 0): top goes into the first item, named lower, and bottom
								// into the second, named upper.
								if (m.surface_section_partial.surface[i].topSpecified || m.surface_section_partial.surface[i].bottomSpecified)
								{
									// without_reference_plane_shift is read once per block and
									// applies to every surface entry in it; if absent it is false.
									// It is stored as without_eccentricities.
									var ssl = new StructureModification.DeactivationSurfaceSectionLayer(ConvertUintArrayToList(m.surface_section_partial.surface[i].@ref), (m.surface_section_partial.surface[i].topSpecified ? m.surface_section_partial.surface[i].top : 0d, m.surface_section_partial.surface[i].bottomSpecified ? m.surface_section_partial.surface[i].bottom : 0d), m.surface_section_partial.without_reference_plane_shiftSpecified ? m.surface_section_partial.without_reference_plane_shift : false);
									Surface_section_layers.Add(ssl);
								}
							}
						}
						// Physical section parts come by section (one id) or by member (a list of
						// ids), each with node, line and surface id lists, and all are collected
						// in Member_section_parts.
						if (m.member_section_physical_properties != null)
						{
							if (m.member_section_physical_properties.section != null)
							{
								count = m.member_section_physical_properties.section.Length;
								for (int i = 0; i < count; i++)
								{
									var msp = new StructureModification.DeactivationMemberSectionPhysicalPart(ConvertUint(m.member_section_physical_properties.section[i].@ref), ConvertUintArrayToList(m.member_section_physical_properties.section[i].nodes), ConvertUintArrayToList(m.member_section_physical_properties.section[i].lines), ConvertUintArrayToList(m.member_section_physical_properties.section[i].surfaces));
									Member_section_parts.Add(msp);
								}
							}
							if (m.member_section_physical_properties.member != null)
							{
								count = m.member_section_physical_properties.member.Length;
								for (int i = 0; i < count; i++)
								{
									var ssl = new StructureModification.DeactivationMemberSectionPhysicalPart(ConvertUintArrayToList(m.member_section_physical_properties.member[i].@ref), ConvertUintArrayToList(m.member_section_physical_properties.member[i].nodes), ConvertUintArrayToList(m.member_section_physical_properties.member[i].lines), ConvertUintArrayToList(m.member_section_physical_properties.member[i].surfaces));
									Member_section_parts.Add(ssl);
								}
							}
						}
						// Nonlinearity flags are OR-ed into the existing Nonlinearities object, so
						// a flag set by an earlier record stays set after later ones.
						if (m.nonlinearities != null && StructureModification.DeactivationNonlinearities.TryCreateDeactivationNonlinearitiesModification(m.nonlinearities, out StructureModification.DeactivationNonlinearities nonlinearities))
						{
							Nonlinearities.Merge(nonlinearities);
						}
						if (m.loads != null)
						{
							foreach (var l in m.loads)
							{
								// Each load group becomes one Loads_deactivation. specific_lc
								// becomes a set when present and null otherwise.
								StructureModification.DeactivationModification.Loads_deactivation loads = new StructureModification.DeactivationModification.Loads_deactivation(ConvertUintArrayToList(l.nodal_load, true), ConvertUintArrayToList(l.member_load, true), ConvertUintArrayToList(l.line_load, true), ConvertUintArrayToList(l.surface_load, true), ConvertUintArrayToList(l.free_load, true), ConvertUintArrayToList(l.solid_load, true), l.specific_lc != null ? ConvertUintArrayToList(l.specific_lc).ToHashSet() : null);
								// A group whose load lists are all empty is skipped even if it
								// names load cases, because Loads_deactivation.IsEmpty ignores
								// specific_lc.
								if (!loads.IsEmpty())
								{
									Loads.Add(loads);
								}
							}
						}
						// Reached after every section has been processed; nothing above returns
						// early.
						loaded = true;
					}
					return loaded;
				}
				/// <summary>
				/// Returns false as soon as any category holds data. The else-if chain only stops
				/// the checks early, so its order does not change the result. With consider_loads
				/// false, a record that contains only load deactivations counts as empty. A null
				/// Loads list counts as no loads.
				/// </summary>
				public bool IsEmpty(bool consider_loads = true)
				{
					bool empty = true;
					if (Nonlinearities.IsAny())
					{
						empty = false;
					}
					else if (Nodes.Count > 0)
					{
						empty = false;
					}
					else if (Members.Count > 0)
					{
						empty = false;
					}
					else if (Surfaces.Count > 0)
					{
						empty = false;
					}
					else if (Solids.Count > 0)
					{
						empty = false;
					}
					else if (Contacts.Count > 0)
					{
						empty = false;
					}
					else if (Subsoil_on_members.Count > 0)
					{
						empty = false;
					}
					else if (Subsoil_on_surfaces.Count > 0)
					{
						empty = false;
					}
					else if (Nodal_supports.Count > 0)
					{
						empty = false;
					}
					else if (Line_supports.Count > 0)
					{
						empty = false;
					}
					else if (Surface_supports.Count > 0)
					{
						empty = false;
					}
					else if (Surface_section_layers.Count > 0)
					{
						empty = false;
					}
					else if (Member_section_parts.Count > 0)
					{
						empty = false;
					}
					else if (Deactivate_section_warping)
					{
						empty = false;
					}					
					else if (consider_loads && Loads?.Any(x => !x.IsEmpty()) == true)
					{
						empty = false;
					}
					return empty;
				}
				/// <summary>
				/// One group of load ids grouped by load kind, with an optional set of load case
				/// ids.
				/// </summary>
				[Serializable]
				public class Loads_deactivation
				{
					public HashSet<int> specific_lc { get; private set; }
					public List<int> nodal_load { get; private set; }
					public List<int> member_load { get; private set; }
					public List<int> line_load { get; private set; }
					public List<int> surface_load { get; private set; }
					public List<int> free_load { get; private set; }
					public List<int> solid_load { get; private set; }

					/// <summary>
					/// Lists are stored as given, not copied. specific_lc is kept only when it has
					/// elements, so an empty set and a missing set both leave the property null.
					/// </summary>
					public Loads_deactivation(List<int> nodal_load, List<int> member_load, List<int> line_load, List<int> surface_load, List<int> free_load, List<int> solid_load, HashSet<int> specific_lc)
					{
						this.nodal_load = nodal_load;
						this.member_load = member_load;
						this.line_load = line_load;
						this.surface_load = surface_load;
						this.free_load = free_load;
						this.solid_load = solid_load;
						if (specific_lc?.Count > 0)
						{
							this.specific_lc = specific_lc;
						}
					}
					/// <summary>
					/// True when every load list is null or empty. specific_lc plays no part.
					/// </summary>
					public bool IsEmpty()
					{
						return !(nodal_load?.Count > 0 || member_load?.Count > 0 || line_load?.Count > 0 || surface_load?.Count > 0 || free_load?.Count > 0 || solid_load?.Count > 0);
					}
					/// <summary>
					/// Combines lists kind by kind. When this side is null, it takes over the other
					/// instance's list object, so both then hold the same list. Otherwise the ids
					/// are appended and duplicates are kept. A null or empty source list changes
					/// nothing, and specific_lc is never merged.
					/// </summary>
					public void Merge(StructureModification.DeactivationModification.Loads_deactivation loads)
					{
						if (loads != null)
						{
							if (loads.nodal_load?.Count > 0)
							{
								if (nodal_load == null)
								{
									nodal_load = loads.nodal_load;
								}
								else
								{
									nodal_load.AddRange(loads.nodal_load);
								}
							}
							if (loads.member_load?.Count > 0)
							{
								if (member_load == null)
								{
									member_load = loads.member_load;
								}
								else
								{
									member_load.AddRange(loads.member_load);
								}
							}
							if (loads.line_load?.Count > 0)
							{
								if (line_load == null)
								{
									line_load = loads.line_load;
								}
								else
								{
									line_load.AddRange(loads.line_load);
								}
							}
							if (loads.surface_load?.Count > 0)
							{
								if (surface_load == null)
								{
									surface_load = loads.surface_load;
								}
								else
								{
									surface_load.AddRange(loads.surface_load);
								}
							}
							if (loads.free_load?.Count > 0)
							{
								if (free_load == null)
								{
									free_load = loads.free_load;
								}
								else
								{
									free_load.AddRange(loads.free_load);
								}
							}
							if (loads.solid_load?.Count > 0)
							{
								if (solid_load == null)
								{
									solid_load = loads.solid_load;
								}
								else
								{
									solid_load.AddRange(loads.solid_load);
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Flags naming the kinds of nonlinear behaviour to deactivate. Material models are a
			/// pair of an on flag and an optional set of material ids.
			/// </summary>
			[Serializable]
			public class DeactivationNonlinearities
			{
				/// <summary>
				/// The factory builds (flag, null) from the plain flag, (true, set) from a material
				/// list, and (false, null) when neither is given.
				/// </summary>
				public (bool, HashSet<int>) material_nonlinearity_models;
				public bool temperature_dependencies;
				public bool line_hinges;
				public bool line_releases;
				public bool member_types;
				public bool member_nonlinearity_types;
				public bool member_hinges;
				public bool member_nonlinearities;
				public bool contacts;
				public bool nodal_releases;
				public bool nodal_supports;
				public bool line_supports;
				public bool surface_supports;
				public bool member_subsoils;
				public bool surface_subsoils;
				public bool surface_nonlinearity_types;

				public DeactivationNonlinearities() { }
				public DeactivationNonlinearities((bool, HashSet<int>) material_nonlinearity_models, bool temperature_dependencies, bool line_hinges, bool line_releases, bool member_types, bool member_nonlinearity_types, bool member_hinges, bool member_nonlinearities, bool contacts, bool nodal_releases, bool nodal_supports, bool line_supports, bool surface_supports, bool member_subsoils, bool surface_subsoils, bool surface_nonlinearity_types)
				{
					this.material_nonlinearity_models = material_nonlinearity_models;
					this.temperature_dependencies = temperature_dependencies;
					this.line_hinges = line_hinges;
					this.line_releases = line_releases;
					this.member_types = member_types;
					this.member_nonlinearity_types = member_nonlinearity_types;
					this.member_hinges = member_hinges;
					this.member_nonlinearities = member_nonlinearities;
					this.contacts = contacts;
					this.nodal_releases = nodal_releases;
					this.nodal_supports = nodal_supports;
					this.line_supports = line_supports;
					this.surface_supports = surface_supports;
					this.member_subsoils = member_subsoils;
					this.surface_subsoils = surface_subsoils;
					this.surface_nonlinearity_types = surface_nonlinearity_types;
				}
				public void Merge(DeactivationNonlinearities non)
				{
					// Item1 is OR-ed. Item2 becomes the union when both sets have elements, and
					// null when both sides are on. Otherwise it keeps the set of whichever side is
					// on, or the other's set when this side is off. Examples: (true,{1}) with
					// (true,null) gives (true,null); (false,null) with (true,{3}) gives
					// (true,{3}); (true,{1,2}) with (true,{2,4}) gives (true,{1,2,4}).
					material_nonlinearity_models = (material_nonlinearity_models.Item1 || non.material_nonlinearity_models.Item1, material_nonlinearity_models.Item2?.Count > 0 && non.material_nonlinearity_models.Item2?.Count > 0 ? material_nonlinearity_models.Item2.Union(non.material_nonlinearity_models.Item2).ToHashSet() : (material_nonlinearity_models.Item1 && non.material_nonlinearity_models.Item1) ? null : material_nonlinearity_models.Item1 ? material_nonlinearity_models.Item2 : non.material_nonlinearity_models.Item2);
					// Every other flag is OR-ed, so merging can only turn flags on, never off.
					temperature_dependencies |= non.temperature_dependencies;
					line_hinges |= non.line_hinges;
					line_releases |= non.line_releases;
					member_types |= non.member_types;
					member_nonlinearity_types |= non.member_nonlinearity_types;
					member_hinges |= non.member_hinges;
					member_nonlinearities |= non.member_nonlinearities;
					contacts |= non.contacts;
					nodal_supports |= non.nodal_supports;
					nodal_releases |= non.nodal_releases;
					line_supports |= non.line_supports;
					surface_supports |= non.surface_supports;
					member_subsoils |= non.member_subsoils;
					surface_subsoils |= non.surface_subsoils;
					surface_nonlinearity_types |= non.surface_nonlinearity_types;
				}
				/// <summary>
				/// For material models only Item1 is checked. A set without the flag would not
				/// count, but the factory never builds that pair.
				/// </summary>
				public bool IsAny()
				{
					return material_nonlinearity_models.Item1 ||
							temperature_dependencies ||
							line_hinges ||
							line_releases ||
							member_types ||
							member_nonlinearity_types ||
							member_hinges ||
							member_nonlinearities ||
							contacts ||
							nodal_releases ||
							nodal_supports ||
							line_supports ||
							surface_supports ||
							member_subsoils ||
							surface_subsoils ||
							surface_nonlinearity_types;
				}
				/// <summary>
				/// Throws when the plain material flag and the per-material list are both given.
				/// Any flag not specified in XML becomes false, and member_nonlinearity_types is
				/// always passed as false. If no flag ends up true, modification is set to null and
				/// false is returned. For example, a record with only material_nonlinearity_models
				/// specified as false yields nothing.
				/// </summary>
				public static bool TryCreateDeactivationNonlinearitiesModification(SolverMi.XML.deactivate_nonlinearities m, out DeactivationNonlinearities modification)
				{
					if (m.material_nonlinearity_modelsSpecified && m.material_nonlinearity_models_for_materials != null)
					{
						throw new Exception("Deactivation of material_nonlinearity_models and material_nonlinearity_models_for_materials cannot be used together!");
					}
					modification = new StructureModification.DeactivationNonlinearities((m.material_nonlinearity_modelsSpecified ? (m.material_nonlinearity_models, null) : m.material_nonlinearity_models_for_materials != null ? (true, ConvertUintArrayToList(m.material_nonlinearity_models_for_materials).ToHashSet()) : (false, null)), m.temperature_dependenciesSpecified ? m.temperature_dependencies : false, m.line_hingesSpecified ? m.line_hinges : false, m.line_releasesSpecified ? m.line_releases : false, m.member_typesSpecified ? m.member_types : false, false, m.member_hingesSpecified ? m.member_hinges : false, m.member_nonlinearitiesSpecified ? m.member_nonlinearities : false, m.contactsSpecified ? m.contacts : false, m.nodal_releasesSpecified ? m.nodal_releases : false, m.nodal_supportsSpecified ? m.nodal_supports : false, m.line_supportsSpecified ? m.line_supports : false, m.surface_supportsSpecified ? m.surface_supports : false, m.member_subsoilsSpecified ? m.member_subsoils : false, m.surface_subsoilsSpecified ? m.surface_subsoils : false, m.surface_nonlinearity_typesSpecified ? m.surface_nonlinearity_types : false);
					bool loaded = modification.IsAny();
					if (!loaded)
					{
						modification = null;
					}
					return loaded;
				}
			}
			/// <summary>
			/// Deactivation of nodal supports by id, with optional node ids and directions.
			/// deactivateList is null when the XML gives no directions.
			/// </summary>
			[Serializable]
			public class DeactivationNodalSupportModification
			{
				public List<int> nodal_supports = new List<int>();
				public List<int> specific_nodes = new List<int>();
				public List<direction> deactivateList;
				public DeactivationNodalSupportModification() { }
				/// <summary>
				/// Null lists keep the empty lists set by the field initialisers, so nodal_supports
				/// and specific_nodes stay non-null after this constructor. deactivateList may stay
				/// null.
				/// </summary>
				public DeactivationNodalSupportModification(List<int> nodal_supports, List<int> specific_nodes, List<direction> deactivateList)
				{
					if (nodal_supports != null)
					{
						this.nodal_supports = nodal_supports;
					}
					if (specific_nodes != null)
					{
						this.specific_nodes = specific_nodes;
					}
					this.deactivateList = deactivateList;
				}
				/// <summary>
				/// Builds a modification only when refs yields at least one id. Otherwise it
				/// returns false and leaves modification null, and no other fields are read.
				/// </summary>
				public static bool TryCreateNodalSupportDeactivationModification(SolverMi.XML.nodal_support_deactivate m, out DeactivationNodalSupportModification modification)
				{
					bool loaded = false;
					modification = null;
					List<int> nodal_supports = ConvertUintArrayToList(m.refs);
					if (nodal_supports.Count > 0)
					{
						modification = new StructureModification.DeactivationNodalSupportModification(nodal_supports, ConvertUintArrayToList(m.specific_nodes), m.specific_directions != null ? ConvertDirection(m.specific_directions) : null);
						loaded = true;
					}
					return loaded;
				}
			}
			/// <summary>
			/// Line support counterpart of the nodal support modification, with the same null and
			/// empty rules.
			/// </summary>
			[Serializable]
			public class DeactivationLineSupportModification
			{
				public List<int> line_supports = new List<int>();
				public List<int> specific_lines = new List<int>();
				public List<direction> deactivateList;
				public DeactivationLineSupportModification() { }
				public DeactivationLineSupportModification(List<int> line_supports, List<int> specific_lines, List<direction> deactivateList)
				{
					if (line_supports != null)
					{
						this.line_supports = line_supports;
					}
					if (specific_lines != null)
					{
						this.specific_lines = specific_lines;
					}
					this.deactivateList = deactivateList;
				}
				/// <summary>
				/// Same rule as the nodal factory: no support ids means false and a null result.
				/// </summary>
				public static bool TryCreateLineSupportDeactivationModification(SolverMi.XML.line_support_deactivate m, out DeactivationLineSupportModification modification)
				{
					bool loaded = false;
					modification = null;
					List<int> line_supports = ConvertUintArrayToList(m.refs);
					if (line_supports.Count > 0)
					{
						modification = new StructureModification.DeactivationLineSupportModification(line_supports, ConvertUintArrayToList(m.specific_lines), m.specific_directions != null ? ConvertDirection(m.specific_directions) : null);
						loaded = true;
					}
					return loaded;
				}
			}
			/// <summary>
			/// Surface support counterpart, with surfaces in place of nodes or lines.
			/// </summary>
			[Serializable]
			public class DeactivationSurfaceSupportModification
			{
				public List<int> surface_supports = new List<int>();
				public List<int> specific_surfaces = new List<int>();
				public List<direction> deactivateList;
				public DeactivationSurfaceSupportModification() { }
				public DeactivationSurfaceSupportModification(List<int> surface_supports, List<int> specific_surfaces, List<direction> deactivateList)
				{
					if (surface_supports != null)
					{
						this.surface_supports = surface_supports;
					}
					if (specific_surfaces != null)
					{
						this.specific_surfaces = specific_surfaces;
					}
					this.deactivateList = deactivateList;
				}
				/// <summary>
				/// Same rule as the other support factories: no support ids means false and a null
				/// result.
				/// </summary>
				public static bool TryCreateSurfaceSupportDeactivationModification(SolverMi.XML.surface_support_deactivate m, out DeactivationSurfaceSupportModification modification)
				{
					bool loaded = false;
					modification = null;
					List<int> surface_supports = ConvertUintArrayToList(m.refs);
					if (surface_supports.Count > 0)
					{
						modification = new StructureModification.DeactivationSurfaceSupportModification(surface_supports, ConvertUintArrayToList(m.specific_surfaces), m.specific_directions != null ? ConvertDirection(m.specific_directions) : null);
						loaded = true;
					}
					return loaded;
				}
			}
			/// <summary>
			/// One layer or partial deactivation. typ tells whether section or surfaces names the
			/// target, and partial is set only by the partial-depth constructor.
			/// </summary>
			[Serializable]
			public class DeactivationSurfaceSectionLayer
			{
				public enum e_type { by_section, by_surfaces }
				public e_type typ;
				public int section;
				public List<int> surfaces = new List<int>();
				public List<int> layers = new List<int>();
				public (double lower, double upper)? partial;
				public bool without_eccentricities;
				/// <summary>
				/// Section form: surfaces stays empty, and null layers leave the empty list in
				/// place.
				/// </summary>
				public DeactivationSurfaceSectionLayer(int section, List<int> layers)
				{
					typ = e_type.by_section;
					this.section = section;
					if (layers != null)
					{
						this.layers = layers;
					}
				}
				/// <summary>
				/// Surface form: surfaces is stored without a null check, while null layers keep
				/// the empty default.
				/// </summary>
				public DeactivationSurfaceSectionLayer(List<int> surfaces, List<int> layers)
				{
					typ = e_type.by_surfaces;
					this.surfaces = surfaces;
					if (layers != null)
					{
						this.layers = layers;
					}
				}
				/// <summary>
				/// Partial form: layers stays empty, and partial holds the two bounds in the order
				/// the caller passes them.
				/// </summary>
				public DeactivationSurfaceSectionLayer(List<int> surfaces, (double lower, double upper)? partial, bool without_eccentricities)
				{
					typ = e_type.by_surfaces;
					this.surfaces = surfaces;
					this.partial = partial;
					this.without_eccentricities = without_eccentricities;
				}
				/// <summary>
				/// Wraps this instance in a new one-element list.
				/// </summary>
				public List<DeactivationSurfaceSectionLayer> ToList()
				{
					return new List<DeactivationSurfaceSectionLayer>(1) { this };
				}
			}
			[Serializable]
			public partial class DeactivationMemberSectionPhysicalPart
			{
				public e_type typ;
				public int section;
				public List<int> members = new List<int>();
				public List<int> nodes = new List<int>();
				public List<int> lines = new List<int>();
				public List<int> surfaces = new List<int>();
				/// <summary>
				/// By-section form: members stays empty, and null node, line or surface lists are
				/// replaced by the empty defaults.
				/// </summary>
				public DeactivationMemberSectionPhysicalPart(int section, List<int> nodes, List<int> lines, List<int> surfaces)
				{
					typ = e_type.by_section;
					this.section = section;
					if (nodes != null)
					{
						this.nodes = nodes;
					}
					if (lines != null)
					{
						this.lines = lines;
					}
					if (surfaces != null)
					{
						this.surfaces = surfaces;
					}
				}
			}
		}
	}
}
