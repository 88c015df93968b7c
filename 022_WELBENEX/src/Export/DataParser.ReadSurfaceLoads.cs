/*
 * Reads line and surface load objects from XML "obj" elements and adds them to the model held in
 * m_data. Each load reader first requires that the definition table declares the columns it needs.
 * It then makes two passes over the object's child elements: the first collects the values the
 * load's constructor needs (name, load case, referenced beam, slab or subregion, a value or a
 * geometry loop), and the second sets further properties on the built load. Each child element
 * name is a letter followed by a column index, which the DefTable maps to a property id.
 * Referenced beams, slabs, subregions and load cases are looked up by name in m_data, so they must
 * have been read before these loads.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

using WELBENEX.Structure.Loads;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace WELBENEX.Export {
	sealed partial class DataParser : DefParser {
		
		/// <summary>
		/// Builds a PointTranslationLine on a single referenced beam and appends it to
		/// m_data.loadPTL. Name, load case and beam are mandatory, while the value stays 0 if its
		/// element is absent.
		/// </summary>
		void readLoadPointTranslationLine(XmlElement _src, DefTable _def) {
			DBCCond.Require(_src.Name == "obj", "Invalid tag");
			// These checks only prove that the table declares the columns, not that this object
			// carries them; a missing element surfaces later through the Invariant checks or
			// leaves a default value.
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");
			
			String name = null;
			Beam beam = null;
			LoadCase lc = null;
			double workVal = 0;
			
			// First pass: if a property element appears twice, the later one overwrites the
			// earlier value.
			foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				// Child names such as "p4" lose their first character and give column 4; a
				// non-numeric remainder makes Convert.ToInt32 throw a FormatException.
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				if (dp.id == TortetraSymbolsDef.NAME_PROP) {
					name = refNodes.GetAttribute("v");
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
					var refTable = parseReferenceTable(refNodes, dp.subTable);
					// A reference table with zero or several entries is skipped, leaving beam
					// null, so the beam invariant below then fails.
					if (refTable.Count != 1) continue;
						
					if (refTable[0].guid == TortetraSymbolsDef.CONTAINER_BEAM) {
						beam = m_data.findBeamByName(refTable[0].name);
						DBCCond.Require(beam != null, "Referenced beam is not found");
					} else {
						// A non-beam reference is only logged; beam stays null and the invariant
						// after the loop rejects the object.
						LogDefs.logger.Error("Invalid reference type " + refTable[0].guid.ToString("B"));
					}
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) {
					var lcName = refNodes.GetAttribute("n");
					// The load case is identified by the "n" attribute, unlike the value columns,
					// which use "v"; an unknown name yields null and is caught by the load case
					// invariant.
					lc = m_data.findLoadCaseByName(lcName);
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP) {
					workVal = this.parseDoubleString(refNodes.GetAttribute("v"));
					continue;
				}
			}
			DBCCond.Invariant(name != null, "Name must be valid");
			DBCCond.Invariant(lc != null, "LoadCase must be valid");
			DBCCond.Invariant(beam != null, "Beam must be valid");
			
			// The second pass needs the constructed object, which is why the optional properties
			// are read after construction.
			var load = new PointTranslationLine(name, beam, lc, workVal);
			
			foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				if (dp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP) {
					// The "v" text is converted to a byte and cast to the enum, so text outside
					// 0–255 or non-integer text throws; an in-range number that names no enum
					// member is still accepted by the cast.
					load.direction = (Direction) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP) {
					load.coorSystem = (CoordinateSystem) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_ESA_POSSX_PROP) {
					load.position = this.parseDoubleString(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP) {
					load.coorDefinition = (CoordinateDefinition) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_ORIGIN_PROP) {
					load.origin = (Origin) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_ESA_REPEAT_PROP) {
					// Repeat is parsed as a double with m_numFormat and truncated by the cast, for
					// example "2.7" gives 2.
					load.repeat = (uint) Convert.ToDouble(refNodes.GetAttribute("v"), m_numFormat);
				} else if (dp.id == TortetraSymbolsDef.P_DELTAX_PROP) {
					load.delta = this.parseDoubleString(refNodes.GetAttribute("v"));
				}
				
			}
			
			// The load is added only after both passes finish, so any exception above leaves
			// m_data.loadPTL unchanged.
			m_data.loadPTL.Add(load);
		}
		
		/// <summary>
		/// Builds a free SurfaceForceFree whose area is its own geometry loop read from a sub-table
		/// rather than a referenced object, and appends it to m_data.loadSFF.
		/// </summary>
		void readLoadSurfaceForceFree(XmlElement _src, DefTable _def) {
			DBCCond.Require(_src.Name == "obj", "Invalid tag");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_LOAD_TBLGEO_PROP) != -1, "Table didn't content nesesery property");
			
			String name = null;
			LoadCase lc = null;
			double q = 0;
			Loop geo = null;
			
			foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				if (dp.id == TortetraSymbolsDef.NAME_PROP) {
					name = refNodes.GetAttribute("v");
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) {
					var lcName = refNodes.GetAttribute("n");
					lc = m_data.findLoadCaseByName(lcName);
					continue;
				}
				// The Q column is not among the required columns, so q stays 0 when it is absent.
				if (dp.id == TortetraSymbolsDef.P_LOAD_Q_PROP) {
					q = this.parseDoubleString(refNodes.GetAttribute("v"));
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_LOAD_TBLGEO_PROP) {
					// Reading the loop adds its nodes to m_data at once, so they remain there even
					// if a later invariant rejects this object.
					geo = readLoopGeometryLoadSubTabel(refNodes, (DefSubTable) dp.subTable);
					continue;
				}
			}
			
			DBCCond.Invariant(name != null, "Name must be valid");
			DBCCond.Invariant(lc != null, "LoadCase must be valid");
			DBCCond.Invariant(geo != null, "Geometry must be valid");
			
			var load = new SurfaceForceFree(name, lc, q, geo);
			
			foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				if (dp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP) {
					load.direction = (Direction) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_SURDISTRIBUTION_PROP) {
					load.distribution = (SurfaceDistribution) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_Q1_PROP) {
					load.q1 = this.parseDoubleString(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_Q2_PROP) {
					load.q2 = this.parseDoubleString(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_Q3_PROP) {
					load.q3 = this.parseDoubleString(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_VALIDITY_PROP) {
					load.validity = (Validity) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_VALIDITY_FROM_PROP) {
					load.validityFrom = this.parseDoubleString(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_VALIDITY_TO_PROP) {
					load.validityTo = this.parseDoubleString(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_LOAD_SELECT_PROP) {
					load.selectType = (SelectType) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_SYSTEM_LOAD_PROP) {
					load.coordinateSystem = (LoadCoordinateSystem) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if (dp.id == TortetraSymbolsDef.P_LOCATION_PROP) {
					load.location = (WELBENEX.Structure.Loads.Location) Convert.ToByte(refNodes.GetAttribute("v"));
				} else if ((dp.id == TortetraSymbolsDef.P_SELECTED_OBJ_PROP) && (load.selectType == SelectType.Select)) {
					Slab slab = null;
					var table = this.parseTableOfSelect(refNodes, dp.subTable);
					for (int i = 0; i < table.Count; i++) {
						if (table[i].guid == TortetraSymbolsDef.CONTAINER_SURFACE) {
							slab = m_data.findSlabByName(table[i].name);
							// A missing slab throws a DataParserException, which aborts the whole
							// object before it is added.
							DBCCond.RequireEx(slab != null, new DataParserException("Referenced slab is not found"));
							load.addSlab(slab);
						} else {
							// Entries of other types are logged and skipped, and the remaining
							// surface entries in the table are still added.
							LogDefs.logger.Error("Invalid reference type " + table[i].guid.ToString("B"));
						}
					}
					continue;
				}
			}
			
			m_data.loadSFF.Add(load);
		}
		
		/// <summary>
		/// Builds a SurfaceForceSurface on a single referenced slab or subregion and appends it to
		/// m_data.loadSFS.
		/// </summary>
		void readLoadSurfaceForceSurface(XmlElement _src, DefTable _def) {
			DBCCond.Require(_src.Name == "obj", "Invalid tag");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");
			
			string name = null;
			Slab slab = null;
			SubRegion subRegion = null;
			LoadCase loadCase = null;
			double value = 0;
			
		 	foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				if (dp.id == TortetraSymbolsDef.NAME_PROP) {
					name = refNodes.GetAttribute("v");
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
					var refTable = this.parseReferenceTable(refNodes, dp.subTable);
					// A reference table without exactly one entry is skipped, so neither target is
					// set and the invariant after the loop fails.
					if (refTable.Count != 1) continue;
					
					if (refTable[0].guid == TortetraSymbolsDef.CONTAINER_SURFACE) {
						slab = m_data.findSlabByName(refTable[0].name);
						DBCCond.RequireEx(slab != null, new DataParserException("Referenced Slab is not found"));
					} else if (refTable[0].guid == TortetraSymbolsDef.CONTAINER_SUBREGION) {
						subRegion = m_data.findSubRegionByName(refTable[0].name);
						DBCCond.RequireEx(subRegion != null, new DataParserException("Referenced subregion is not found"));
					} else {
						LogDefs.logger.Info("Unsupported reference type "+  refTable[0].guid.ToString("B"));
						// An unsupported reference type drops the whole object: the method returns
						// after an Info log and adds no load.
						return;
					}
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) {
					var lcName = refNodes.GetAttribute("n");
					loadCase = m_data.findLoadCaseByName(lcName);
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP) {
					value = this.parseDoubleString(refNodes.GetAttribute("v"));
					continue;
				}
		}
		DBCCond.Invariant(name != null, "Name must be valid");
		DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
		DBCCond.Invariant(slab != null || subRegion != null, "Slab or SubRegion must be valid");
		
		SurfaceForceSurface load = null;
		// A slab takes precedence if both a slab and a subregion were resolved.
		if (slab != null) {
			load = new SurfaceForceSurface(name, slab, loadCase, value);
		} else if (subRegion != null) {
			load = new SurfaceForceSurface(name, subRegion, loadCase, value);
		} else {
			DBCCond.Invariant(slab != null || subRegion != null, "Beam must be valid");
		}

		// Second pass: only direction and coordinate system are read here, and every other column
		// is ignored.
		foreach (XmlNode refNodesNode in _src.ChildNodes) {
			var refNodes = refNodesNode as XmlElement;
			if (refNodes == null) continue;
			int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
			DefProperty dp = _def.getPropByIndex(order);

			if (dp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP) {
				load.direction = (Direction) Convert.ToByte(refNodes.GetAttribute("v"));
				continue;
			}
			if (dp.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP) {
				load.coorSystem = (CoordinateSystem) Convert.ToByte(refNodes.GetAttribute("v"));
				continue;
			}
		}

		m_data.loadSFS.Add(load);
		}
		
		/// <summary>
		/// Builds a SurfaceThermalSurface on a referenced slab or subregion and appends it to
		/// m_data.loadSTS; the reference handling matches readLoadSurfaceForceSurface. The value
		/// column is not required, so value stays 0 when absent.
		/// </summary>
		void readLoadSurfaceThermalSurface(XmlElement _src, DefTable _def) {
			DBCCond.Require(_src.Name == "obj", "Invalid tag");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
			DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
			
			String name = null;
			Slab slab = null;
			SubRegion subRegion = null;
			LoadCase loadCase = null;
			double value = 0;
		 	foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				if (dp.id == TortetraSymbolsDef.NAME_PROP) {
					name = refNodes.GetAttribute("v");
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_REFTABLE_PROP) {
					var refTable = this.parseReferenceTable(refNodes, dp.subTable);
					if (refTable.Count != 1) continue;
					
					if (refTable[0].guid == TortetraSymbolsDef.CONTAINER_SURFACE) {
						slab = m_data.findSlabByName(refTable[0].name);
						DBCCond.RequireEx(slab != null, new DataParserException("Referenced beam is not found"));
					} else if (refTable[0].guid == TortetraSymbolsDef.CONTAINER_SUBREGION) {
						subRegion = m_data.findSubRegionByName(refTable[0].name);
						DBCCond.RequireEx(subRegion != null, new DataParserException("Referenced beam is not found"));
					} else {
						LogDefs.logger.Info("Unsupported reference type "+  refTable[0].guid.ToString("B"));
						return;
					}
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) {
					var lcName = refNodes.GetAttribute("n");
					loadCase = m_data.findLoadCaseByName(lcName);
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP) {
					value = this.parseDoubleString(refNodes.GetAttribute("v"));
					continue;
				}
			}
			DBCCond.Invariant(name != null, "Name must be valid");
			DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
			DBCCond.Invariant(slab != null || subRegion != null, "Slab or SubRegion must be valid");
			
			SurfaceThermalSurface load = null;
			if (slab != null) {
				load = new SurfaceThermalSurface(name, slab, loadCase, value);
			} else if (subRegion != null) {
				load = new SurfaceThermalSurface(name, subRegion, loadCase, value);
			} else {
				DBCCond.Invariant(slab != null || subRegion != null, "Slab or SubRegion must be valid");
			}
			
		 	foreach (XmlNode refNodesNode in _src.ChildNodes) {
				var refNodes = refNodesNode as XmlElement;
				if (refNodes == null) continue;
				int order = Convert.ToInt32(refNodes.Name.Remove(0, 1));
				DefProperty dp = _def.getPropByIndex(order);
				
				// The distribution and the top and bottom values are optional; any that are
				// missing keep whatever the constructor set.
				if (dp.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP) {
					load.distribution = (ThermalDistributionSurface) Convert.ToByte(refNodes.GetAttribute("v"));
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ZTOP_PROP) {
					load.plusZ = this.parseDoubleString(refNodes.GetAttribute("v"));
					continue;
				}
				if (dp.id == TortetraSymbolsDef.P_ZBOTTOM_PROP) {
					load.minusZ = this.parseDoubleString(refNodes.GetAttribute("v"));
					continue;
				}
			}
			
			m_data.loadSTS.Add(load);
		}
		
		/// <summary>
		/// Turns each "row" child into one node, created through m_data.addNode, and an optional
		/// edge, then returns them as a Polyline. Children with other names, and non-element nodes,
		/// are ignored.
		/// </summary>
		Polyline readGeometryLoadSubTabel(XmlElement _src, DefSubTable _def) {
			var nodes = new List<Structure.Node>();
			var edges = new List<Geometry.Edge>();
			
			foreach (XmlNode row in _src.ChildNodes) {
				var node = row as XmlElement;
				if (node == null) continue;
				
				if (node.Name == "row") {
					string l;
					
					// The XPath is built from the column index, for example "tortetra:p4" when the
					// X coordinate is column 4; an index of -1 gives "tortetra:p-1", which matches
					// nothing.
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDX_PROP));
					var attX = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDY_PROP));
					var attY = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDZ2_PROP));
					var attZ = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					
					// If a row lacks a coordinate column, SelectSingleNode returns null and
					// GetAttribute throws a NullReferenceException.
					var x = parseDoubleString(attX.GetAttribute("v"));
					var y = parseDoubleString(attY.GetAttribute("v"));
					var z = parseDoubleString(attZ.GetAttribute("v"));
					
					// The polyline keeps the node returned by m_data.addNode, so it refers to the
					// model's node.
					WELBENEX.Structure.Node n = m_data.addNode(new Geometry.Point(x, y, z));
					nodes.Add(n);
					 
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_EDGE_PROP));
					var attEdge = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					// The edge list is sparse: only rows with a non-empty edge value produce an
					// Edge, and each Edge is tied to the node of its own row.
					if (attEdge != null) {
						if (attEdge.GetAttribute("v") != "") {
							var edge = new Geometry.Edge();
							edge.point = n;
							// Enum.Parse accepts a member name or a numeric string, and any other
							// text throws an ArgumentException.
							edge.type = (Geometry.Edge.EdgeType) Enum.Parse(typeof(Geometry.Edge.EdgeType), attEdge.GetAttribute("v"));
							edges.Add(edge);
						}
					}
					
				}
			}
			
			return new Polyline(nodes, edges);
		}
		
		/// <summary>
		/// Same row handling as readGeometryLoadSubTabel, but the result is a Loop;
		/// readLoadSurfaceForceFree uses it for the load area.
		/// </summary>
		Loop readLoopGeometryLoadSubTabel(XmlElement _src, DefSubTable _def) {
			var nodes = new List<Structure.Node>();
			var edges = new List<Edge>();

			foreach (XmlNode row in _src.ChildNodes) {
				var node = row as XmlElement;
				if (node == null) continue;
				
				if (node.Name == "row") {
					string l;
					
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDX_PROP));
					var attX = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDY_PROP));
					var attY = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDZ2_PROP));
					var attZ = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					
					var x = parseDoubleString(attX.GetAttribute("v"));
					var y = parseDoubleString(attY.GetAttribute("v"));
					var z = parseDoubleString(attZ.GetAttribute("v"));
					
					// Every row adds a node to m_data, including rows of an object that is later
					// rejected.
					WELBENEX.Structure.Node n = m_data.addNode(new Point(x, y , z));
					nodes.Add(n);
					 
					l = String.Concat("tortetra:p", _def.getPropOrderByClsId(TortetraSymbolsDef.P_EDGE_PROP));
					var attEdge = node.SelectSingleNode(l, m_namespaceMgr) as XmlElement;
					// As in the polyline reader, an empty edge value adds no edge.
					if (attEdge != null && attEdge.GetAttribute("v") != "") {
						var edge = new Geometry.Edge();
						edge.point = n;
						edge.type = (Geometry.Edge.EdgeType) Enum.Parse(typeof(Geometry.Edge.EdgeType), attEdge.GetAttribute("v"));
						edges.Add(edge);
					}
					
				}
			}
			
			return new Loop(nodes, edges);
		}
		
		/// <summary>
		/// Converts each "row" child of a selection table into a CommonRef, in document order. The
		/// type guid and the object name are mandatory, the id defaults to 0 and the human-readable
		/// name may stay null.
		/// </summary>
		List<CommonRef> parseTableOfSelect(XmlElement _root, DefSubTable _subTable) {
			var results = new List<CommonRef>();
			
			foreach (XmlNode row in _root.ChildNodes) {
				// Whitespace and text nodes have names such as "#text", so this test skips them as
				// well as other elements.
				if (row.Name == "row") {
					string guidAttr = null, humanName = null, objName = null;
					int id = 0;
					
					foreach (XmlNode data in row.ChildNodes) {
						var node = data as XmlElement;
						if (node == null) continue;
						
						// As in the load readers, the column index comes from the element name
						// after its first character.
						int order = Convert.ToInt32(node.Name.Remove(0, 1));
						DefProperty dp = _subTable.getPropByIndex(order);
	
						if (dp.id == TortetraSymbolsDef.P_SUBTYPE_PROP) {
							guidAttr = node.GetAttribute("v");
						} else if (dp.id == TortetraSymbolsDef.P_SUBTYPEHUMNAME_PROP) {
							humanName = node.GetAttribute("v");
						} else if (dp.id == TortetraSymbolsDef.P_SUBID_PROP) {
							// The id must be integer text, or Convert.ToInt32 throws a
							// FormatException.
							id = Convert.ToInt32(node.GetAttribute("v"));
						} else if (dp.id == TortetraSymbolsDef.P_SUBNAME_PROP) {
							objName = node.GetAttribute("v");
						} else {
							// Unknown columns are only logged, so extra columns in the sub-table
							// do not stop parsing.
							LogDefs.logger.Info("Unsupported propertie" + dp.id.ToString("B"));
						}
					}
					DBCCond.Require(guidAttr != null, "Guid must be valid");
					DBCCond.Require(objName != null, "Name must be valid");
					// The callers compare the guid of each CommonRef with the container constants
					// to decide which kind of model object to look up.
					results.Add(new CommonRef(guidAttr, humanName, id, objName));
				}
			}
			
			return results;
		}
	}
}
