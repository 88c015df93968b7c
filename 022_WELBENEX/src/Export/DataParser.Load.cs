/*
 * Turns the XML 'obj' elements of a DEF container into structural load objects and appends each
 * one to its own list in m_data. The loads are point forces and moments on beams or nodes, free
 * point moments placed by coordinates, and rotations on beams. Every reader runs the same way: DBC
 * checks that the definition table declares the properties it needs, then a first pass over the
 * child elements collects what the load's constructor needs. The load is then built, and a second
 * pass over the same children fills in optional settings. Each child element name is a
 * one-character prefix followed by an index into the definition table, which maps it to a property
 * id. Beams, nodes, slabs and load cases are looked up by name in m_data, so they must already be
 * there when these readers run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.Loads;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace WELBENEX.Export
{
    internal sealed partial class DataParser : DefParser
    {
        #region Methods
        #region Loads
        /// <summary>
        /// Reads line point force from DEF container.
        /// </summary>
        /// <param name="_src">Source container.</param>
        /// <param name="_def">Definition table.</param>
        /// <remarks>
        /// Odfasrovani dat bodove silove zatizeni primkou probiha takto:
        /// Nejdrive se overi pomoci DBC kontraktu pritomnost potrebnych proprty v definicni tabulce.
        /// Nasleduje prochazeni prvku v tabulce, prazdne prvky XmlNode, nepatrici do XML strukturovane
        /// tabulky jsou uchazeny za XmlElement. Pokud je nalezen tag bodove silove zatizeni primkou
        /// s platnym nazvem, pak je odfiltrovan typ reference na nosnik a jeho existence je overena.
        /// Jestli reference existuje nasleduje podrobne odparsovani vsech potrebnych informaci o
        /// zatizeni. Jestlize jsou vsechny dostupne informace uspesne prelozeny je vytvoreno nove
        /// zatizeni vlozeno do listu.
        /// </remarks>
        private void readLoadPointForceLine(XmlElement _src, DefTable _def)
        {
            // Only an element named 'obj' is accepted; any other tag fails this DBC precondition
            // before any child is read.
            DBCCond.Require(
                _src.Name == "obj",
                "Invalid tag"
                );

            // getPropOrderByClsId gives -1 for a property id the table does not declare, so these
            // four checks require the table to declare name, reference table, load case reference
            // and force value. They inspect only the table; a particular obj may still omit any of
            // those children.
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            // Constructor inputs start unset so the invariants after the first pass can tell which
            // ones no child supplied; value simply stays 0 if no force value child is present.
            string name = null;
            Beam beam = null;
            LoadCase lc = null;
            Double value = 0;
            PointForceLine lp;
            // First pass: only name, beam reference, load case and force value are read here,
            // because the other properties are set on the constructed object in the second pass.
            // The whole child list is scanned, so the XML order of these four does not matter, and
            // a property that appears twice keeps its last occurrence.
            foreach (XmlNode node in _src.ChildNodes)
            {
                // Whitespace, comments and other non-element nodes in ChildNodes give null here
                // and are skipped.
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    // The element name is one prefix character followed by a decimal index into
                    // the definition table: a child named 'p7' gives index 7, and
                    // getPropByIndex(7) supplies its property id. A remainder that is not numeric
                    // makes Convert.ToInt32 throw FormatException.
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Description name.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        // GetAttribute returns an empty string when 'v' is absent, so name becomes
                        // "" rather than null; name stays null only if the obj has no name child
                        // at all.
                        name = element.GetAttribute("v");
                    }
                    //Reference to beam.
                    else if (def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    {
                        // The reference child holds a nested table described by def.subTable;
                        // exactly one entry is expected, and its guid tells which kind of
                        // container its name belongs to.
                        List<CommonRef> cRef = parseReferenceTable(element, def.subTable);
                        if (cRef.Count == 1)
                        {
                            // Only a beam container is accepted, and its name is resolved against
                            // the beams already stored in m_data.
                            if (cRef[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                            {
                                // If two reference children appear, the later one replaces the
                                // beam found by the earlier.
                                beam = m_data.findBeamByName(cRef[0].name);
                                // A beam name that findBeamByName cannot resolve fails this
                                // precondition at once, while the reference is still being read,
                                // rather than at the invariant after the loop.
                                DBCCond.Require(
                                    beam != null,
                                    "Referenced beam is not found"
                                    );
                            }
                            else
                            {
                                // A wrong container type is only logged and leaves beam null, so
                                // the beam invariant after the loop is what stops the read; the
                                // "B" format prints the guid wrapped in braces.
                                LogDefs.logger.Error(
                                    "Invalid reference type " + cRef[0].guid.ToString("B")
                                    );
                            }
                        }
                        else
                        {
                            // Zero or several references are likewise only logged and leave beam
                            // null for the invariant below.
                            LogDefs.logger.Error("Invalid count of references.");
                        }
                    }
                    //Loadcase referece.
                    else if (def.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                    {
                        // The load case is identified by the 'n' attribute, not 'v' like the other
                        // properties; a null result from findLoadCaseByName is caught by the load
                        // case invariant after the loop.
                        String lcName = element.GetAttribute("n");
                        lc = m_data.findLoadCaseByName(lcName);
                    }
                    //Force value.
                    else if (def.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    {
                        // The force value text is converted by parseDoubleString, the helper used
                        // for most numeric properties in this file.
                        value = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // These invariants guard the constructor inputs: a name child must have existed, the
            // load case name must have resolved, and the reference must have been a single known
            // beam.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(lc != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");

            // The load is built only once all required values are known; the second pass below
            // changes this instance in place.
            lp = new PointForceLine(name, beam, lc, value);

            // Second pass: the optional properties. Any property the obj does not contain keeps
            // the value the constructor left.
            foreach (XmlNode node in _src.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    // Every child is mapped to its property again, including the name, reference,
                    // load case and value children already used, which now simply match no branch.
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Direction.
                    if (def.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    {
                        // Enum properties are stored as a number in 'v': "2" becomes (Direction)2.
                        // Convert.ToByte throws FormatException on an empty or non-numeric string
                        // and OverflowException above 255; the cast does not check that the number
                        // is a defined member.
                        lp.direction = (Direction)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Force rotation.
                    else if (def.id == TortetraSymbolsDef.P_ANGLE_PROP)
                    {
                        String angleStr = element.GetAttribute("v");
                        // An empty angle string, including a missing 'v' attribute, leaves all
                        // three angles as the constructor set them.
                        if (angleStr.Length > 0)
                        {
                            // All three are out arguments of converAngleToDouble, which must
                            // assign them, so the single string supplies X, Y and Z together.
                            Double AngleX, AngleY, AngleZ = 0;

                            converAngleToDouble(angleStr, out AngleX, out AngleY, out AngleZ);
                            lp.angleX = AngleX;
                            lp.angleY = AngleY;
                            lp.angleZ = AngleZ;
                        }
                    }
                    //Coordianted definition.
                    else if (def.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    {
                        // Byte-to-enum conversion as for direction; a value outside
                        // CoordinateDefinition's members is stored unchecked.
                        lp.coorDefinition = (CoordinateDefinition)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Node position.
                    else if (def.id == TortetraSymbolsDef.P_ESA_POSSX_PROP)
                    {
                        // Stored as parsed; no check against the beam's length is made here.
                        lp.position1 = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Coordinate system.
                    else if (def.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                    {
                        // Coordinate system uses the same byte-to-enum conversion as the other
                        // enum properties.
                        lp.coorSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Origin.
                    else if (def.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                    {
                        // Origin uses the same byte-to-enum conversion; the cast does not check
                        // for a defined member.
                        lp.origin = (Origin)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Repeatition.
                    else if (def.id == TortetraSymbolsDef.P_ESA_REPEAT_PROP)
                    {
                        // Repeat count: the text is parsed as a double first, so "3.0" is
                        // accepted. Convert.ToUInt32 then rounds to the nearest integer with ties
                        // to even (2.5 gives 2, 3.5 gives 4) and throws OverflowException for
                        // values below -0.5.
                        lp.repeat = Convert.ToUInt32(parseDoubleString(element.GetAttribute("v")));
                    }
                    //Delta.
                    else if (def.id == TortetraSymbolsDef.P_DELTAX_PROP)
                    {
                        // Delta is stored as parsed, with no relation to repeat or position1
                        // checked here.
                        lp.delta = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Eccentricity Y.
                    else if (def.id == TortetraSymbolsDef.P_LOAD_EY_PROP)
                    {
                        // Eccentricities Y and Z are independent numbers; either one may be absent
                        // and keep its constructor value.
                        lp.eccentricityY = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Eccentricity Z.
                    else if (def.id == TortetraSymbolsDef.P_LOAD_EZ_PROP)
                    {
                        lp.eccentricityZ = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // The load is appended only after both passes finish, so an exception in either pass
            // leaves loadPFL unchanged.
            m_data.loadPFL.Add(lp);
        }

        /// <summary>
        /// Reads point force point from DEF container.
        /// </summary>
        /// <param name="_src">Source container.</param>
        /// <param name="_def">Definition table.</param>
        /// <remarks>
        /// Odfasrovani dat bodove silove zatizeni bodem probiha takto:
        /// Nejdrive se overi pomoci DBC kontraktu pritomnost potrebnych proprty v definicni tabulce.
        /// Nasleduje prochazeni prvku v tabulce, prazdne prvky XmlNode, nepatrici do XML strukturovane
        /// tabulky jsou uchazeny za XmlElement. Pokud je nalezen tag bodove silove zatizeni bodem
        /// s platnym nazvem, pak je odfiltrovan typ reference na uzel a jeho existence je overena.
        /// Jestli reference existuje nasleduje podrobne odparsovani vsech potrebnych informaci o
        /// zatizeni. Jestlize jsou vsechny dostupne informace uspesne prelozeny je vytvoreno nove
        /// zatizeni vlozeno do listu.
        /// </remarks>
        private void readLoadPointForcePoint(XmlElement _src, DefTable _def)
        {
            // Same contract as the beam line force reader: the same four table properties are
            // required, and only the referenced container type and the optional settings differ.
            DBCCond.Require(
                _src.Name == "obj",
                "Invalid tag"
                );

            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            string name = null;
            // The child loop variables below are named data because node holds the referenced
            // structural Node.
            Node node = null;
            LoadCase lc = null;
            Double value = 0;
            PointForcePoint lp;
            // As in the beam reader, the first pass reads only the four constructor inputs, in any
            // order, and the last duplicate wins.
            foreach (XmlNode data in _src.ChildNodes)
            {
                XmlElement element = data as XmlElement;
                if (element != null)
                {
                    // Child names map to table indices the same way as in the other readers:
                    // prefix character dropped, remaining digits parsed.
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Description name.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        name = element.GetAttribute("v");
                    }
                    //Reference to node.
                    else if (def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    {
                        // The reference table must contain exactly one entry, here naming a node.
                        List<CommonRef> cRef = parseReferenceTable(element, def.subTable);
                        if (cRef.Count == 1)
                        {
                            // Only a node container is accepted; any other container type is
                            // logged and leaves node null.
                            if (cRef[0].guid == TortetraSymbolsDef.CONTAINER_NODE)
                            {
                                // The node is looked up by name in m_data, and an unresolved name
                                // fails the precondition immediately.
                                node = m_data.findNodeByName(cRef[0].name);
                                DBCCond.Require(
                                    node != null,
                                    "Referenced beam is not found"
                                    );
                            }
                            else
                            {
                                LogDefs.logger.Error(
                                    "Invalid reference type " + cRef[0].guid.ToString("B")
                                    );
                            }
                        }
                        else
                        {
                            // Zero or several references are only logged; the node invariant after
                            // the loop then stops the read.
                            LogDefs.logger.Error("Invalid count of references.");
                        }
                    }
                    //Loadcase referece.
                    else if (def.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                    {
                        // The load case name comes from the 'n' attribute, as in every reader in
                        // this file.
                        String lcName = element.GetAttribute("n");
                        lc = m_data.findLoadCaseByName(lcName);
                    }
                    //Force value.
                    else if (def.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    {
                        value = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // name, load case and node must all be set before construction.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(lc != null, "LoadCase must be valid");
            DBCCond.Invariant(node != null, "Beam must be valid");

            // A point force at a node takes only direction, angles and coordinate system as
            // optional settings; position, repetition, delta and eccentricities are not read for
            // it.
            lp = new PointForcePoint(name, node, lc, value);

            foreach (XmlNode data in _src.ChildNodes)
            {
                XmlElement element = data as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Direction.
                    if (def.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    {
                        // Byte value to Direction, with the same FormatException and
                        // OverflowException cases as the other enum properties.
                        lp.direction = (Direction)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Force rotation.
                    else if (def.id == TortetraSymbolsDef.P_ANGLE_PROP)
                    {
                        String angleStr = element.GetAttribute("v");
                        // An empty or missing angle string leaves the angles untouched.
                        if (angleStr.Length > 0)
                        {
                            // Only AngleZ has an initializer, but out arguments need none, so X
                            // and Y are still assigned by converAngleToDouble.
                            Double AngleX, AngleY, AngleZ = 0;

                            converAngleToDouble(angleStr, out AngleX, out AngleY, out AngleZ);
                            lp.angleX = AngleX;
                            lp.angleY = AngleY;
                            lp.angleZ = AngleZ;
                        }
                    }
                    //Coordinate system.
                    else if (def.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                    {
                        lp.coorSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                    }
                }
            }

            // Appended to loadPFP only after both passes succeed.
            m_data.loadPFP.Add(lp);
        }

        /// <summary>
        /// Reads point moment free from DEF container.
        /// </summary>
        /// <param name="_src">Source container.</param>
        /// <param name="_def">Definition table.</param>
        private void readLoadPointMomentFree(XmlElement _src, DefTable _def)
        {
            // No reference table is required here: this moment is placed at explicit coordinates
            // and can be tied to slabs listed in a selection table.
            DBCCond.Require(
                _src.Name == "obj",
                "Invalid tag"
                );

            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1,
                "Table didn't content nesesery property");
            // The table must declare coordinates X, Y and Z, with Z identified by
            // P_ESA_COORDZ2_PROP; an obj lacking one of those children still gets 0 for that axis.
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDX_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDY_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDZ2_PROP) != -1,
                "Table didn't content nesesery property"
                );
            // With no beam or node to attach to, the constructor needs only name, position, load
            // case and value.
            string name = null;
            LoadCase lc = null;
            Double value = 0;
            // Coordinates default to 0, so a missing coordinate child places the moment at 0 on
            // that axis.
            Double coordX = 0;
            Double coordY = 0;
            Double coordZ = 0;
            PointMomentFree pm;
            // The first pass collects name, load case, value and the three coordinates in any
            // order.
            foreach (XmlNode data in _src.ChildNodes)
            {
                XmlElement element = data as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Description name.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        name = element.GetAttribute("v");
                    }
                    //Loadcase referece.
                    else if (def.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                    {
                        String lcName = element.GetAttribute("n");
                        lc = m_data.findLoadCaseByName(lcName);
                    }
                    //Force value.
                    else if (def.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    {
                        value = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Coordinate X.
                    else if (def.id == TortetraSymbolsDef.P_ESA_COORDX_PROP)
                    {
                        coordX = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Coordinate Y.
                    else if (def.id == TortetraSymbolsDef.P_ESA_COORDY_PROP)
                    {
                        coordY = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Coordinate Z.
                    else if (def.id == TortetraSymbolsDef.P_ESA_COORDZ2_PROP)
                    {
                        coordZ = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // Only name and load case are checked; there is no reference invariant, because
            // position comes from the coordinates.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(lc != null, "LoadCase must be valid");

            // The three coordinates become one Geometry.Point, e.g. children with 1.5, 0 and 3
            // give Point(1.5, 0, 3).
            pm = new PointMomentFree(name, new Geometry.Point(coordX, coordY, coordZ), lc, value);

            foreach (XmlNode data in _src.ChildNodes)
            {
                XmlElement element = data as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Direction.
                    if (def.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    {
                        // The direction of a free moment is a MomentDirection, not the force
                        // Direction used by the force readers.
                        pm.direction = (MomentDirection)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Validity.
                    else if (def.id == TortetraSymbolsDef.P_VALIDITY_PROP)
                    {
                        pm.validity = (Validity)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Validity from.
                    else if (def.id == TortetraSymbolsDef.P_VALIDITY_FROM_PROP)
                    {
                        // validityFrom and validityTo are stored as parsed; their order and their
                        // relation to validity are not checked here.
                        pm.validityFrom = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Validity to.
                    else if (def.id == TortetraSymbolsDef.P_VALIDITY_TO_PROP)
                    {
                        pm.validityTo = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Selection type.
                    else if (def.id == TortetraSymbolsDef.P_LOAD_SELECT_PROP)
                    {
                        // selectType must be read before the selected-object child in this same
                        // pass, because the next branch tests it.
                        pm.selectType = (SelectType)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Reference table select.
                    else if (def.id == TortetraSymbolsDef.P_SELECTED_OBJ_PROP && pm.selectType == SelectType.Select)
                    {
                        // Reached only when the selected-object child follows a select-type child
                        // that set SelectType.Select. If the table comes first, or the type is
                        // something else, that child matches no branch and no slab is added.
                        Slab slab = null;
                        // parseTableOfSelect may return any number of entries; an empty list adds
                        // nothing, and several entries attach several slabs.
                        List<CommonRef> cRef = parseTableOfSelect(element, def.subTable);
                        for (Int32 i = 0; i < cRef.Count; ++i)
                        {
                            // Only surface containers are resolved, as slabs; entries of other
                            // types are logged and skipped while the remaining entries are still
                            // processed.
                            if (cRef[i].guid == TortetraSymbolsDef.CONTAINER_SURFACE)
                            {
                                slab = m_data.findSlabByName(cRef[i].name);
                                // For a missing slab, RequireEx is given a DataParserException,
                                // not the plain message used for beams and nodes.
                                DBCCond.RequireEx(
                                    slab != null,
                                    new DataParserException("Referenced slab is not found")
                                    );
                                // Slabs are added in the order they appear in the selection table.
                                pm.addSlab(slab);
                            }
                            else
                            {
                                LogDefs.logger.Error("Invalid reference type " + cRef[i].guid.ToString("B"));
                            }
                        }
                    }
                }
            }

            // Appended to loadPMF after both passes complete.
            m_data.loadPMF.Add(pm);
        }

        /// <summary>
        /// Reads point moment line from DEF container.
        /// </summary>
        /// <param name="_src">Source container.</param>
        /// <param name="_def">Definition table.</param>
        /// <remarks>
        /// Odfasrovani dat bodoveho momentoveho zatizeni na primce probiha takto:
        /// Nejdrive se overi pomoci DBC kontraktu pritomnost potrebnych proprty v definicni tabulce.
        /// Nasleduje prochazeni prvku v tabulce, prazdne prvky XmlNode, nepatrici do XML strukturovane
        /// tabulky jsou uchazeny za XmlElement. Pokud je nalezen tag bodoveho momentoveho zatizeni
        /// s platnym nazvem, pak je odfiltrovan typ reference na nosnik a jeho existence je overena.
        /// Jestli reference existuje nasleduje podrobne odparsovani vsech potrebnych informaci o
        /// zatizeni. Jestlize jsou vsechny dostupne informace uspesne prelozeny je vytvoreno nove
        /// zatizeni vlozeno do listu.
        /// </remarks>
        private void readLoadPointMomentLine(XmlElement _src, DefTable _def)
        {
            // Same four table requirements as the point force on a beam.
            DBCCond.Require(
                _src.Name == "obj",
                "Invalid tag"
                );

            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            string name = null;
            Beam beam = null;
            LoadCase lc = null;
            Double value = 0;
            PointMomentLine pm;
            // The first pass gathers the constructor inputs exactly as in the force line reader.
            foreach (XmlNode node in _src.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Description name.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        name = element.GetAttribute("v");
                    }
                    //Reference to beam.
                    else if (def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    {
                        List<CommonRef> cRef = parseReferenceTable(element, def.subTable);
                        // Unlike the force line reader, a reference count other than one is not
                        // logged here; beam stays null, and the beam invariant after the pass
                        // stops the read.
                        if (cRef.Count == 1)
                        {
                            if (cRef[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                            {
                                beam = m_data.findBeamByName(cRef[0].name);
                                DBCCond.Require(
                                    beam != null,
                                    "Referenced beam is not found"
                                    );
                            }
                            else
                            {
                                // A non-beam container is logged and leaves beam null.
                                LogDefs.logger.Error(
                                    "Invalid reference type " + cRef[0].guid.ToString("B")
                                    );
                            }
                        }
                    }
                    //Loadcase referece.
                    else if (def.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                    {
                        String lcName = element.GetAttribute("n");
                        lc = m_data.findLoadCaseByName(lcName);
                    }
                    //Force value.
                    else if (def.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    {
                        value = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // A single resolved beam, a name and a resolved load case are required before
            // construction.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(lc != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");

            // The moment line takes the same beam, load case and value inputs as the force line,
            // but carries a single position instead of position1.
            pm = new PointMomentLine(name, beam, lc, value);

            foreach (XmlNode node in _src.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Direction.
                    if (def.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    {
                        // Byte value cast to MomentDirection; out-of-range bytes throw, while
                        // undefined members pass unchecked.
                        pm.direction = (MomentDirection)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Coordinate system.
                    else if (def.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                    {
                        pm.coorSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Node position.
                    else if (def.id == TortetraSymbolsDef.P_ESA_POSSX_PROP)
                    {
                        // Stored as parsed; its interpretation against coorDefinition and origin
                        // is left to the PointMomentLine class.
                        pm.position = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Coordinated definition.
                    else if (def.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    {
                        pm.coorDefinition = (CoordinateDefinition)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Origin.
                    else if (def.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                    {
                        pm.origin = (Origin)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Repeatition.
                    else if (def.id == TortetraSymbolsDef.P_ESA_REPEAT_PROP)
                    {
                        pm.repeat = (UInt32)Convert.ToDouble(element.GetAttribute("v"), m_numFormat);
                    }
                    //Delta.
                    else if (def.id == TortetraSymbolsDef.P_DELTAX_PROP)
                    {
                        // Delta is stored as parsed; nothing here checks it against repeat.
                        pm.delta = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // Appended to loadPML only once both passes have finished.
            m_data.loadPML.Add(pm);
        }

        /// <summary>
        /// Reads point moment point from DEF container.
        /// </summary>
        /// <param name="_src">Source container.</param>
        /// <param name="_def">Definition table.</param>
        /// <remarks>
        /// Odfasrovani dat bodoveho momentoveho zatizeni na bodem probiha takto:
        /// Nejdrive se overi pomoci DBC kontraktu pritomnost potrebnych proprty v definicni tabulce.
        /// Nasleduje prochazeni prvku v tabulce, prazdne prvky XmlNode, nepatrici do XML strukturovane
        /// tabulky jsou uchazeny za XmlElement. Pokud je nalezen tag bodoveho momentoveho zatizeni
        /// s platnym nazvem, pak je odfiltrovan typ reference na uzel a jeho existence je overena.
        /// Jestli reference existuje nasleduje podrobne odparsovani vsech potrebnych informaci o
        /// zatizeni. Jestlize jsou vsechny dostupne informace uspesne prelozeny je vytvoreno nove
        /// zatizeni vlozeno do listu.
        /// </remarks>
        private void readLoadPointMomentPoint(XmlElement _src, DefTable _def)
        {
            // Same four required table properties; here the reference names a node.
            DBCCond.Require(
                _src.Name == "obj",
                "Invalid tag"
                );

            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            string name = null;
            // The child loop variable is again named data because node holds the referenced Node.
            Node node = null;
            LoadCase lc = null;
            Double value = 0;
            PointMomentPoint pm;
            foreach (XmlNode data in _src.ChildNodes)
            {
                XmlElement element = data as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Description name.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        name = element.GetAttribute("v");
                    }
                    //Reference to node.
                    else if (def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    {
                        // Exactly one reference entry is expected; its guid must mark a node
                        // container.
                        List<CommonRef> cRef = parseReferenceTable(element, def.subTable);
                        if (cRef.Count == 1)
                        {
                            if (cRef[0].guid == TortetraSymbolsDef.CONTAINER_NODE)
                            {
                                // An unresolved node name fails this precondition during the first
                                // pass.
                                node = m_data.findNodeByName(cRef[0].name);
                                DBCCond.Require(
                                    node != null,
                                    "Referenced beam is not found"
                                    );
                            }
                            else
                            {
                                LogDefs.logger.Error(
                                    "Invalid reference type " + cRef[0].guid.ToString("B")
                                    );
                            }
                        }
                        else
                        {
                            // Zero or several references are logged, and the node invariant below
                            // then ends the read.
                            LogDefs.logger.Error("Invalid count of references.");
                        }
                    }
                    //Loadcase referece.
                    else if (def.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                    {
                        String lcName = element.GetAttribute("n");
                        lc = m_data.findLoadCaseByName(lcName);
                    }
                    //Force value.
                    else if (def.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    {
                        value = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // Construction needs a name, a resolved load case and a resolved node.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(lc != null, "LoadCase must be valid");
            DBCCond.Invariant(node != null, "Beam must be valid");

            // A moment at a node takes only direction and coordinate system as optional settings.
            pm = new PointMomentPoint(name, node, lc, value);

            foreach (XmlNode data in _src.ChildNodes)
            {
                XmlElement element = data as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Direction.
                    if (def.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    {
                        // Byte value cast to MomentDirection, with the same conversion errors as
                        // other enum properties.
                        pm.direction = (MomentDirection)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Coordinate system.
                    else if (def.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                    {
                        pm.coorSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                    }
                }
            }

            // Appended to loadPMP after both passes.
            m_data.loadPMP.Add(pm);
        }

        /// <summary>
        /// Reads point rotation line from DEF container.
        /// </summary>
        /// <param name="_src">Source container.</param>
        /// <param name="_def">Definition table.</param>
        /// <remarks>
        /// Odfasrovani dat zatizeni pootocenim primkou probiha takto:
        /// Nejdrive se overi pomoci DBC kontraktu pritomnost potrebnych proprty v definicni tabulce.
        /// Nasleduje prochazeni prvku v tabulce, prazdne prvky XmlNode, nepatrici do XML strukturovane
        /// tabulky jsou uchazeny za XmlElement. Pokud je nalezen tag zatizeni pootocenim primkou
        /// s platnym nazvem, pak je odfiltrovan typ reference na nosnik a jeho existence je overena.
        /// Jestli reference existuje nasleduje podrobne odparsovani vsech potrebnych informaci o
        /// zatizeni. Jestlize jsou vsechny dostupne informace uspesne prelozeny je vytvoreno nove
        /// zatizeni vlozeno do listu.
        /// </remarks>
        private void readLoadPointRotationLine(XmlElement _src, DefTable _def)
        {
            // Rotation on a beam needs the same four table properties as the force and moment line
            // readers.
            DBCCond.Require(
                _src.Name == "obj",
                "Invalid tag"
                );

            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            DBCCond.Require(
                _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1,
                "Table didn't content nesesery property"
                );
            string name = null;
            Beam beam = null;
            LoadCase lc = null;
            Double value = 0;
            PointRotationLine pm;
            // The first pass collects name, beam, load case and value in any order, with the last
            // duplicate winning.
            foreach (XmlNode node in _src.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Description name.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        name = element.GetAttribute("v");
                    }
                    //Reference to beam.
                    else if (def.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                    {
                        List<CommonRef> cRef = parseReferenceTable(element, def.subTable);
                        // A reference count other than one is not logged here; beam stays null
                        // until the invariant below stops the read.
                        if (cRef.Count == 1)
                        {
                            if (cRef[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                            {
                                beam = m_data.findBeamByName(cRef[0].name);
                                DBCCond.Require(
                                    beam != null,
                                    "Referenced beam is not found"
                                    );
                            }
                            else
                            {
                                // Non-beam references are logged and leave beam null.
                                LogDefs.logger.Error(
                                    "Invalid reference type " + cRef[0].guid.ToString("B")
                                    );
                            }
                        }
                    }
                    //Loadcase referece.
                    else if (def.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                    {
                        String lcName = element.GetAttribute("n");
                        lc = m_data.findLoadCaseByName(lcName);
                    }
                    //Force value.
                    else if (def.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    {
                        value = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // All three invariants must hold before the rotation is constructed.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(lc != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");

            // The rotation line mirrors the moment line: beam, load case and value in the
            // constructor, and position, origin and repetition set afterwards.
            pm = new PointRotationLine(name, beam, lc, value);

            foreach (XmlNode node in _src.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    Int32 index = Convert.ToInt32(element.Name.Remove(0, 1));
                    DefProperty def = _def.getPropByIndex(index);
                    //Direction.
                    if (def.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    {
                        // Direction here is a RotationDirection, converted from its byte value
                        // like the other enums.
                        pm.direction = (RotationDirection)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Coordinate system.
                    else if (def.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                    {
                        pm.coorSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Node position.
                    else if (def.id == TortetraSymbolsDef.P_ESA_POSSX_PROP)
                    {
                        // Position is stored as parsed, with no check against the beam length.
                        pm.position = parseDoubleString(element.GetAttribute("v"));
                    }
                    //Coordinated definition.
                    else if (def.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    {
                        pm.coorDefinition = (CoordinateDefinition)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Origin.
                    else if (def.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                    {
                        pm.origin = (Origin)Convert.ToByte(element.GetAttribute("v"));
                    }
                    //Repeatition.
                    else if (def.id == TortetraSymbolsDef.P_ESA_REPEAT_PROP)
                    {
                        // Same truncating conversion as the moment line: "2.9" gives 2, and an
                        // empty or non-numeric string throws FormatException.
                        pm.repeat = (UInt32)Convert.ToDouble(element.GetAttribute("v"), m_numFormat);
                    }
                    //Delta.
                    else if (def.id == TortetraSymbolsDef.P_DELTAX_PROP)
                    {
                        // Delta is stored as parsed.
                        pm.delta = parseDoubleString(element.GetAttribute("v"));
                    }
                }
            }

            // The finished rotation load is appended to loadPRL only after both passes succeed.
            m_data.loadPRL.Add(pm);
        }
        #endregion Loads
        #endregion Methods
    }
}
