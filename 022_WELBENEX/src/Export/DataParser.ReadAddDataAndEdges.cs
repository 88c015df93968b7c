/*
 * Builds the model objects that hang off slabs and beams: subregions, haunches, openings, hinges
 * on 2D member edges, internal edges and line supports on edges. It reads them from XML object
 * elements whose child properties are resolved through a DefTable, and adds each result to the
 * matching collection in m_data. Most readers walk the children twice. The first pass gathers the
 * name and the references the constructor needs, and the second pass fills optional properties on
 * the built object. References are found by name or id among objects already stored in m_data. So
 * slabs, beams, cross sections, nodes, subregions, openings and internal edges must be read before
 * the objects that point to them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
using Exception = System.Exception;

namespace WELBENEX.Export
{
	internal sealed partial class DataParser : DefParser
	{		
		/// <summary>
		/// Builds one SubRegion from an object element and appends it to m_data.subregion. It needs
		/// a slab reference and a material reference. If the geometry sub-table raises a
		/// DataParserException, the error is logged and the method returns without adding anything.
		/// </summary>
		void readSubregion (XmlElement _src, DefTable _def)
		{
			// Preconditions: the element must be an object tag, and the definition table must
			// declare every property the first pass depends on. A getPropOrderByClsId result of -1
			// means the property is missing from the table.
			DBCCond.Require (_src.Name == XmlTag.Name.obj, "Invalid tag");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.NAME_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_MATERIAL_REF_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_THICKNESS_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) != -1, "Table didn\'t content nesesery property");

			//Read name & find reference
			String name = null;
			Slab refslab = null;
			Material refmaterial = null;
			// Stays 0 when the element has no thickness child, and is passed to the constructor as
			// is.
			Double thickness = 0;
			Loop geomLoop = null;
			// The first pass only collects constructor inputs, so the order of the child elements
			// does not matter.
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					// The child element name is one prefix character followed by the property's
					// index in _def. For example, a child named x7 gives key 7, which is looked up
					// with getPropByIndex. A name whose remainder is not an integer makes
					// Convert.ToInt32 throw FormatException.
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.NAME_PROP) {
						name = element.GetAttribute (XmlTag.Attribute.value);
					} else if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
						var list = parseReferenceTable (element, prop.subTable);
						// Exactly one entry of the surface container type is accepted. Zero or
						// several entries, or a different type, are only logged, which leaves
						// refslab null so the invariant below fails.
						if (list.Count == 1) {
							if (list [0].guid == TortetraSymbolsDef.CONTAINER_SURFACE) {
								refslab = m_data.findSlabByName (list [0].name);
								DBCCond.RequireEx (refslab != null, new DataParserException ("Referenced slab is not found"));
							} else {
								LogDefs.logger.Error ("Invalid reference type " + list [0].guid.ToString ("B"));
							}
						} else {
							LogDefs.logger.Error ("Invalid count of references.");
						}
					} else if (prop.id == TortetraSymbolsDef.P_MATERIAL_REF_PROP) {
						var refName = element.GetAttribute (XmlTag.Attribute.name);
						// The material is matched by the child's name attribute, not its value
						// attribute. A miss leaves refmaterial null for the invariant check.
						refmaterial = m_data.findMaterialByName (refName);
					} else if (prop.id == TortetraSymbolsDef.P_THICKNESS_PROP) {
						thickness = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) {
						// A broken geometry table abandons the whole subregion. The return skips
						// both the invariants and the Add, so later objects that reference this
						// subregion by name will not find it.
						try {
							geomLoop = readGeometryLoopSubTabel (element, prop.subTable);
						} catch (DataParserException ex) {
							LogDefs.logger.Error (ex);
							return;
						}
					}
				}
			}
			// Slab and material must both be resolved at this point. Name and geometry may still
			// be null when their children were absent.
			DBCCond.Invariant (refslab != null, "Invalid slab reference");
			DBCCond.Invariant (refmaterial != null, "Invalid material reference");
			
			var subregion = new SubRegion (name, refslab, refmaterial, thickness, geomLoop);

			// The second pass sets optional properties on the constructed subregion. Properties
			// the first pass already consumed fall through every branch here.
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.P_MEMBER_SYSTEM_PLANE_AT_PROP) {
						// Enum values are stored as byte numbers and cast directly. The number is
						// parsed with m_numFormat, so any byte value converts, even one with no
						// named enum member.
						subregion.memberSystemLineAt = (MemberSysPlat)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);

					} else if (prop.id == TortetraSymbolsDef.P_ECCENTRICITY_Z_PROP) {
						subregion.eccentricityZ = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_THICKNESS_TYPE_PROP) {
						subregion.thicknessType = (ThicknessType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);

					} else if (prop.id == TortetraSymbolsDef.P_DIRECTION_PROP) {
						subregion.direction = (Geometry.Direction)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);

					} else if (prop.id == TortetraSymbolsDef.P_THICKNESS2_PROP) {
						subregion.thickness2 = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_POINT1_PROP) {
						// Linear search of m_data.nodes for the first node with an equal name. If
						// no node matches, node1 is set to null rather than treated as an error.
						String refName = element.GetAttribute (XmlTag.Attribute.name);
						Node refNode = null;
						foreach (var node in m_data.nodes) {
							if (node.name == refName) {
								refNode = node;
								break;
							}
						}
						subregion.node1 = refNode;

					} else if (prop.id == TortetraSymbolsDef.P_POINT2_PROP) {
						// Same lookup as for node1. A missing or empty name attribute also leaves
						// node2 null unless a node has that exact name.
						String refName = element.GetAttribute (XmlTag.Attribute.name);
						Node refNode = null;
						foreach (var node in m_data.nodes) {
							if (node.name == refName) {
								refNode = node;
								break;
							}
						}
						subregion.node2 = refNode;
					}
				}
			}

			// Only reached when both references were resolved and the geometry read did not fail.
			m_data.subregion.Add (subregion);
		}

		/// <summary>
		/// Builds one Haunch on a beam and appends it to m_data.haunch. It needs a beam reference,
		/// a resolved cross section and a parameter table. When the cross section name cannot be
		/// matched, the method returns quietly and no haunch is added.
		/// </summary>
		void readHaunch (XmlElement _src, DefTable _def)
		{
			DBCCond.Require (_src.Name == XmlTag.Name.obj, "Invalid tag");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.NAME_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_CSSREF_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_HAUNCHPARAM_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_HAUNCHPOSITION_PROP) != -1, "Table didn\'t content nesesery property");

			//Read name & find reference
			String name = null;
			Beam refbeam = null;
			CrossSection refcs = null;
			// Stays null unless a haunch-parameter child is present, which the invariant below
			// requires.
			List<Haunch.Param> readedParams = null;
			// Begin is the default when the element has no position child. The second pass checks
			// the position to decide whether coordinate and length apply.
			HaunchPosition position = HaunchPosition.Begin;

			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.NAME_PROP) {
						name = element.GetAttribute (XmlTag.Attribute.value);

					} else if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
						var list = parseReferenceTable (element, prop.subTable);
						if (list.Count == 1) {
							// Unlike subregions, the beam is found by the reference entry's
							// memberId, not by its name.
							if (list [0].guid == TortetraSymbolsDef.CONTAINER_BEAM) {
								refbeam = m_data.findBeamById (list [0].memberId);
								DBCCond.Require (refbeam != null, "Referenced beam is not found");
							} else {
								LogDefs.logger.Error ("Invalid reference type " + list [0].guid.ToString ("B"));
							}

						} else {
							LogDefs.logger.Error ("Invalid count of references.");
						}
					} else if (prop.id == TortetraSymbolsDef.P_CSSREF_PROP) {
						var refName = element.GetAttribute (XmlTag.Attribute.name);
						// Everything from the character before the first '-' onward is cut off.
						// For example, "IPE200 - xyz" becomes "IPE200". A name with no '-', or
						// one that starts with '-', is used whole.
						int dashIndex = refName.IndexOf ('-');
						if (dashIndex > 0) {
							refName = refName.Remove (dashIndex - 1);
						}
						refcs = m_data.findCssByName (refName);
						// An unknown cross section ends the method before the invariants, so this
						// haunch is skipped without an error being logged.
						if (refcs == null) {
							return;
						}
					} else if (prop.id == TortetraSymbolsDef.P_HAUNCHPARAM_PROP) {
						readedParams = parseHaunchParamTable (element, prop.subTable);

					} else if (prop.id == TortetraSymbolsDef.P_HAUNCHPOSITION_PROP) {
						position = (HaunchPosition)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
					}
				}
			}

			//Check references readed.
			DBCCond.Invariant (refbeam != null, "Invalid beam reference");
			DBCCond.Invariant (refcs != null, "Invalid crosssection reference");
			// After these checks the haunch is built with Alignment.Default, CoordDef.Abso and
			// length 1 as defaults. The second pass overwrites them when the matching children
			// exist.
			DBCCond.Invariant (readedParams != null, "Invalid readed params");

			//Read all subelements
			var haunch = new Haunch (name, refbeam, refcs, position, Alignment.Default, CoordDef.Abso, 1d);

			// Parameters are applied in the order parseHaunchParamTable returned them, by name and
			// value.
			foreach (var param in readedParams) {
				haunch.setParam (param.name, param.value);
			}

			// The second pass can test haunch.position because the constructor already received
			// the position read in the first pass.
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.P_ALIGNMENT_PROP) {
						haunch.aligment = (Alignment)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);

					} else if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP) {
						// Coordinate definition and length are only taken for the Begin, Both and
						// End positions. For any other position value, the constructor defaults
						// stay.
						if (haunch.position == HaunchPosition.Begin || haunch.position == HaunchPosition.Both || haunch.position == HaunchPosition.End) {
							haunch.coordinate = (CoordDef)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
						}
					} else if (prop.id == TortetraSymbolsDef.P_ESA_POSSX_PROP) {
						if (haunch.position == HaunchPosition.Begin || haunch.position == HaunchPosition.Both || haunch.position == HaunchPosition.End) {
							haunch.length = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));
						}
					}
				}
			}

			// Only reached when beam, cross section and parameters all resolved.
			m_data.haunch.Add (haunch);
		}

		/// <summary>
		/// Builds one Opening in a slab and appends it to m_data.opening. Only the slab reference
		/// is mandatory. A geometry-table DataParserException is logged and ends the method without
		/// adding the opening.
		/// </summary>
		void readOpening (XmlElement _src, DefTable _def)
		{
			DBCCond.Require (_src.Name == XmlTag.Name.obj, "Invalid tag");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.NAME_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_2DELMREF_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) != -1, "Table didn\'t content nesesery property");

			//Read name & find reference
			String name = null;
			Slab refslab = null;
			Loop geomLoop = null;
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.NAME_PROP) {
						name = element.GetAttribute (XmlTag.Attribute.value);
					} else if (prop.id == TortetraSymbolsDef.P_2DELMREF_PROP) {
						// The slab is found by a linear scan of m_data.slabs comparing names,
						// stopping at the first match.
						var refName = element.GetAttribute (XmlTag.Attribute.name);
						foreach (var slab in m_data.slabs) {
							if (slab.name == refName) {
								refslab = slab;
								break;
							}
						}
						// The continue only skips to the next child, because no further branch of
						// this iteration could match anyway.
						continue;
					} else if (prop.id == TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) {
						try {
							geomLoop = readGeometryLoopSubTabel (element, prop.subTable);
						} catch (DataParserException ex) {
							LogDefs.logger.Error (ex);
							return;
						}
					}
				}
			}

			// The name and geomLoop are not checked and may reach the constructor as null.
			DBCCond.Invariant (refslab != null, "Invalid slab reference");

			//Read all subelements
			var haunch = new Opening (name, refslab, geomLoop);

			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.P_PANEL_PROP) {
						// Each flag is true only when the value attribute is exactly "1". Any
						// other text, or a missing attribute, which GetAttribute returns as an
						// empty string, gives false.
						haunch.panel = element.GetAttribute (XmlTag.Attribute.value) == "1";

					} else if (prop.id == TortetraSymbolsDef.P_CUT1DMEMBER_PROP) {
						haunch.cut1DMember = element.GetAttribute (XmlTag.Attribute.value) == "1";

					} else if (prop.id == TortetraSymbolsDef.P_CONVERINTO1DMEMBER_PROP) {
						haunch.convertInTo1DMember = element.GetAttribute (XmlTag.Attribute.value) == "1";

					} else if (prop.id == TortetraSymbolsDef.P_EDGE_WEIGHT_PROP) {
						// Each edge-weight child carries its edge index in attribute "x" and the
						// weight in the value attribute. Several such children set weights for
						// several edges, one call each.
						int index = Convert.ToInt32 (element.GetAttribute ("x"), m_numFormat);
						double weight = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));
						haunch.setWeightForEdge (index, weight);
					}
				}
			}

			m_data.opening.Add (haunch);
		}

		/// <summary>
		/// Builds a hinge on one edge of a slab, subregion or opening and appends it to
		/// m_data.hingesOn2dMember. The referenced member must already be in m_data, and the edge
		/// index defaults to 0 when absent.
		/// </summary>
		void readHinge2dMember (XmlElement _src, DefTable _def)
		{
			DBCCond.Require (_src.Name == XmlTag.Name.obj, "Invalid tag");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.NAME_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_EDGEIDX_PROP) != -1, "Table didn\'t content nesesery property");

			//Read name & find reference
			String name = null;
			Slab refSlab = null;
			SubRegion refSubRegion = null;
			Opening refOpening = null;
			UInt32 edgeIndex = 0;

			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.NAME_PROP) {
						name = element.GetAttribute (XmlTag.Attribute.value);

					} else if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
						var list = parseReferenceTable (element, prop.subTable);
						// Unlike subregions, the reference table may hold several entries. Each
						// recognised container type fills its own variable, and a repeated type
						// keeps the last match. Unknown types are only logged.
						for (int i = 0; i < list.Count; ++i) {
							if (list [i].guid == TortetraSymbolsDef.CONTAINER_SURFACE) {
								refSlab = m_data.findSlabByName (list [i].name);
								DBCCond.RequireEx (refSlab != null, new DataParserException ("Referenced beam is not found"));
							} else if (list [i].guid == TortetraSymbolsDef.CONTAINER_SUBREGION) {
								refSubRegion = m_data.findSubRegionByName (list [i].name);
								DBCCond.RequireEx (refSubRegion != null, new DataParserException ("Referenced beam is not found"));
							} else if (list [i].guid == TortetraSymbolsDef.CONTAINER_OPENING) {
								refOpening = m_data.findOpeningByName (list [i].name);
								DBCCond.RequireEx (refOpening != null, new DataParserException ("Referenced beam is not found"));

							} else {
								LogDefs.logger.Error ("Invalid reference type " + list [i].guid.ToString ("B"));
							}
						}

					} else if (prop.id == TortetraSymbolsDef.P_EDGEIDX_PROP) {
						edgeIndex = Convert.ToUInt32 (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
					}
				}
			}

			//Check references readed.
			DBCCond.Invariant (refSlab != null || refSubRegion != null || refOpening != null, "Invalid reference");

			//Read all subelements
			HingeOn2dMember hinge = null;
			// When several references were found, slab takes precedence over subregion, and
			// subregion over opening. The final branch relies on the invariant above, because with
			// no slab and no subregion only an opening can remain.
			if (refSlab != null) {
				hinge = new HingeOn2dMember (name, refSlab, edgeIndex);

			} else if (refSubRegion != null) {
				hinge = new HingeOn2dMember (name, refSubRegion, edgeIndex);

			} else {
				hinge = new HingeOn2dMember (name, refOpening, edgeIndex);

			}
			// The second pass reads the three translational and three rotational components, each
			// as a type and a value. It also reads the two positions, the coordinate definition
			// and the origin.
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.P_ESA_TYPEUX_PROP) {
						// These type bytes are converted without m_numFormat, unlike the other
						// enum fields in this file.
						hinge.uXType = (HingeForceType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_FUX_PROP) {
						hinge.uX = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_TYPEUY_PROP) {
						hinge.uYType = (HingeForceType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_FUY_PROP) {
						hinge.uY = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_TYPEUZ_PROP) {
						hinge.uZType = (HingeForceType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_FUZ_PROP) {
						hinge.uZ = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_TYPEFIX_PROP) {
						hinge.fiXType = (HingeForceType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_FFIX_PROP) {
						hinge.fiX = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_TYPEFIY_PROP) {
						hinge.fiYType = (HingeForceType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_FFIY_PROP) {
						hinge.fiY = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_TYPEFIZ_PROP) {
						hinge.fiZType = (HingeForceType)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_ESA_FFIZ_PROP) {
						hinge.fiZ = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_POSSX_PROP) {
						hinge.position1 = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_POSITIONX2_PROP) {
						hinge.position2 = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP) {
						hinge.coorDefinition = (Geometry.CoordinateDefinition)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);

					} else if (prop.id == TortetraSymbolsDef.P_ORIGIN_PROP) {
						hinge.origin = (Origin)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
					}
				}
			}

			// Added only after construction, so a hinge whose references failed never reaches the
			// collection.
			m_data.hingesOn2dMember.Add (hinge);
		}

		/// <summary>
		/// Builds an InternalEdge on one slab, or between two slabs, and appends it to
		/// m_data.internalEdge. The geometry is read as a line-shaped polyline from the geometry
		/// sub-table.
		/// </summary>
		void readInternalEdge (XmlElement _src, DefTable _def)
		{
			DBCCond.Require (_src.Name == XmlTag.Name.obj, "Invalid tag");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.NAME_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_MEMBER1_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_2DELMREF_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) != -1, "Table didn\'t content nesesery property");

			//Read name & find reference
			String name = null;
			Slab refSlab1 = null;
			Slab refSlab2 = null;
			Polyline geom = null;

			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.NAME_PROP) {
						name = element.GetAttribute (XmlTag.Attribute.value);

					} else if (prop.id == TortetraSymbolsDef.P_MEMBER1_PROP) {
						// The member references here come from the value attribute, not from the
						// name attribute used for other references in this file.
						String refName = element.GetAttribute (XmlTag.Attribute.value);
						refSlab1 = m_data.findSlabByName (refName);
						DBCCond.InvariantEx (refSlab1 != null, new DataParserException ("Invalid reference first member"));

					} else if (prop.id == TortetraSymbolsDef.P_MEMBER2_PROP) {
						String refName = element.GetAttribute (XmlTag.Attribute.value);
						refSlab2 = m_data.findSlabByName (refName);
						DBCCond.InvariantEx (refSlab2 != null, new DataParserException ("Invalid reference"));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) {
						// A failure inside readGeometrySubTabel is not caught here, so it
						// propagates to the caller of readInternalEdge.
						geom = readGeometrySubTabel (Shape.Line, element, prop.subTable);
					}
				}
			}

			//Check references readed.
			DBCCond.Invariant (refSlab1 != null, "Invalid reference");

			//Read all subelements
			InternalEdge internalEdge = null;
			// The second slab is optional. Its presence picks the two-slab constructor, otherwise
			// the edge belongs to refSlab1 alone.
			if (refSlab2 != null) {
				internalEdge = new InternalEdge (name, refSlab1, refSlab2, geom);
			} else {
				internalEdge = new InternalEdge (name, refSlab1, geom);
			}

			m_data.internalEdge.Add (internalEdge);
		}

		/// <summary>
		/// Builds a line support on one edge of a slab, subregion, opening or internal edge and
		/// appends it to m_data.supportLineOnEdge. Support properties shared with other support
		/// kinds are filled by readSupportImpl, then edge-specific properties are read in a final
		/// pass.
		/// </summary>
		void readLineSupportEdge (XmlElement _src, DefTable _def)
		{
			DBCCond.Require (_src.Name == XmlTag.Name.obj, "Invalid tag");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.NAME_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn\'t content nesesery property");
			DBCCond.Require (_def.getPropOrderByClsId (TortetraSymbolsDef.P_EDGEIDX_PROP) != -1, "Table didn\'t content nesesery property");

			//Read name & find reference
			String name = null;
			Slab refSlab = null;
			SubRegion refSubRegion = null;
			Opening refOpening = null;
			InternalEdge refInternalEdge = null;
			UInt32 edgeIndex = 0;
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.NAME_PROP) {
						name = element.GetAttribute (XmlTag.Attribute.value);

					} else if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
						var list = parseReferenceTable (element, prop.subTable);
						// Every entry of the reference table is resolved. A repeated type keeps
						// the last match, and an unknown type is logged without stopping the loop.
						for (int i = 0; i < list.Count; ++i) {
							if (list [i].guid == TortetraSymbolsDef.CONTAINER_SURFACE) {
								refSlab = m_data.findSlabByName (list [i].name);
								DBCCond.RequireEx (refSlab != null, new DataParserException ("Referenced slab is not found"));
							} else if (list [i].guid == TortetraSymbolsDef.CONTAINER_SUBREGION) {
								refSubRegion = m_data.findSubRegionByName (list [i].name);
								DBCCond.RequireEx (refSubRegion != null, new DataParserException ("Referenced subregion is not found"));
							} else if (list [i].guid == TortetraSymbolsDef.CONTAINER_OPENING) {
								refOpening = m_data.findOpeningByName (list [i].name);
								DBCCond.RequireEx (refOpening != null, new DataParserException ("Referenced opening is not found"));
							} else if (list [i].guid == TortetraSymbolsDef.CONTAINER_INTERNALEDGE) {
								refInternalEdge = m_data.findIternalEdgeByName (list [i].name);
								DBCCond.RequireEx (refInternalEdge != null, new DataParserException ("Referenced internal edge is not found"));

							} else {
								LogDefs.logger.Error ("Invalid reference type " + list [i].guid.ToString ("B"));
							}
						}

					} else if (prop.id == TortetraSymbolsDef.P_EDGEIDX_PROP) {
						edgeIndex = Convert.ToUInt32 (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
					}
				}
			}

			//Check references readed.
			DBCCond.Invariant (refSlab != null || refSubRegion != null || refOpening != null || refInternalEdge != null, "Invalid reference");

			//Read all subelements
			SupportLineOnEdge support = null;
			// The precedence is slab, then subregion, then opening, then internal edge. For
			// example, a table naming both a subregion and an opening produces a support on the
			// subregion.
			if (refSlab != null) {
				support = new SupportLineOnEdge (name, refSlab, edgeIndex);

			} else if (refSubRegion != null) {
				support = new SupportLineOnEdge (name, refSubRegion, edgeIndex);

			} else if (refOpening != null) {
				support = new SupportLineOnEdge (name, refOpening, edgeIndex);

			} else if (refInternalEdge != null) {
				support = new SupportLineOnEdge (name, refInternalEdge, edgeIndex);
			} else {
				// This is reached only when all four references are null, the case the invariant
				// above already rejects.
				throw new DbcException ("Invalid reference");
			}
			// readSupportImpl takes its argument by ref as the base type, so the SupportLineOnEdge
			// is passed through a SupportImpl local.
			SupportImpl supportImpl = support;
			readSupportImpl (_src, _def, ref supportImpl);

			// This runs after readSupportImpl. If both set the same member, the values read here
			// are the ones that stay.
			foreach (var innode in _src.ChildNodes) {
				var element = innode as XmlElement;
				if (element != null) {
					int key = Convert.ToInt32 (element.Name.Remove (0, 1));
					var prop = _def.getPropByIndex (key);
					if (prop.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP) {
						support.coorSystem = (Geometry.CoordinateSystem)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
					} else if (prop.id == TortetraSymbolsDef.P_ESA_POSSX_PROP) {
						support.position1 = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));
					} else if (prop.id == TortetraSymbolsDef.P_POSITIONX2_PROP) {
						support.position2 = parseDoubleString (element.GetAttribute (XmlTag.Attribute.value));

					} else if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP) {
						support.coorDefinition = (Geometry.CoordinateDefinition)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);

					} else if (prop.id == TortetraSymbolsDef.P_ORIGIN_PROP) {
						support.origin = (Origin)Convert.ToByte (element.GetAttribute (XmlTag.Attribute.value), m_numFormat);
					}
				}
			}
			// The support is stored only after all three stages ran without throwing.
			m_data.supportLineOnEdge.Add (support);
		}

		void readUcs (XmlElement _src, DefTable _def)
		{
			throw new Exception ("NotImpl");
		}
	}
}
