/*
 * Reads load objects from XML "obj" elements into the model held by m_data, with one method per
 * load kind: edge line moments, beam line moments, rotations, thermal loads and translations, and
 * free point forces. Each method first checks that the definition table _def declares the
 * properties it needs. It then walks the element's children twice; each child's name, minus its
 * first character, is an index into _def, and the property found there decides how the child's
 * attribute is read. The first pass gathers the name, load case, value and referenced structure
 * that the constructor needs, and the second sets optional fields on the new object before it is
 * appended to a list in m_data. Referenced slabs, beams, load cases and other parts are looked up
 * by name in m_data, so they must already be loaded when these methods run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
using WELBENEX.Structure.Loads;
using WELBENEX.Structure.AddData;
using WELBENEX.Geometry;

namespace WELBENEX.Export
{
    sealed partial class DataParser : DefParser
    {
        /// <summary>
        /// Builds a LineMomentEdge from one obj element and appends it to m_data.loadLME; the load
        /// may hang on a slab, subregion, opening or internal edge, named in the reference table.
        /// </summary>
        private void readLoadLineMomentEdge(XmlElement _src, DefTable _def)
        {
            // Only "obj" elements are accepted, because the indexed-property layout read below
            // applies to their children.
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            // These five properties feed the constructor, so the table must define each of them; a
            // result of -1 from getPropOrderByClsId is treated as the property being absent.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_EDGEIDX_PROP) != -1, "Table didn't content nesesery property");

            // Defaults used if no child sets them: name and loadCase stay null and are checked
            // after the pass, while value and edgeIdx stay 0.
            string name = null;
            LoadCase loadCase = null;
            double value = 0;
            // At most one of these four is used; if several are set, the first non-null in the
            // order slab, subregion, opening, internal edge wins when the load is built.
            Slab slab = null;
            SubRegion subRegion = null;
            Opening opening = null;
            InternalEdge inEdge = null;
            // The edge index is parsed as an unsigned integer with m_numFormat, so text such as
            // "-1" makes Convert.ToUInt32 throw instead of wrapping around.
            uint edgeIdx = 0;
            // First pass: only the values the constructor needs are read here; the rest are read
            // once the object exists.
            foreach (var item in _src.ChildNodes)
            {
                // Text, comment and other non-element child nodes are skipped.
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                // The child's name is one leading character followed by the property index, so a
                // name made of one letter and then "7" gives 7; a tail that is not an integer
                // makes Convert.ToInt32 throw a FormatException.
                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                // Maps the index back to its property definition, whose id selects the branch
                // below.
                DefProperty curProp = _def.getPropByIndex(curNum);

                // XmlElement.GetAttribute returns an empty string, not null, when v is missing, so
                // the null check after the pass only catches a missing name child.
                if (curProp.id == TortetraSymbolsDef.NAME_PROP)
                    name = i.GetAttribute("v");
                else if (curProp.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    // The reference table is parsed with the property's own sub-table definition;
                    // each entry pairs a container GUID with an object name.
                    List<CommonRef> refs = parseReferenceTable(i, curProp.subTable);
                    // Every entry is resolved, and a later entry of the same kind replaces an
                    // earlier one.
                    for (int j = 0; j < refs.Count; j++)
                    {
                        // The GUID gives the kind of container, and the name is then looked up in
                        // the matching collection of m_data.
                        if (refs[j].guid == TortetraSymbolsDef.CONTAINER_SURFACE)
                        {
                            slab = m_data.findSlabByName(refs[j].name);
                            // A name that resolves to nothing is reported through a
                            // DataParserException rather than leaving the reference null.
                            DBCCond.RequireEx(slab != null, new DataParserException("Referenced slab is not found"));
                        }
                        else if (refs[j].guid == TortetraSymbolsDef.CONTAINER_SUBREGION)
                        {
                            subRegion = m_data.findSubRegionByName(refs[j].name);
                            DBCCond.RequireEx(subRegion != null, new DataParserException("Referenced subregion is not found"));
                        }
                        else if (refs[j].guid == TortetraSymbolsDef.CONTAINER_OPENING)
                        {
                            opening = m_data.findOpeningByName(refs[j].name);
                            DBCCond.RequireEx(opening != null, new DataParserException("Referenced opening is not found"));
                        }
                        else if (refs[j].guid == TortetraSymbolsDef.CONTAINER_INTERNALEDGE)
                        {
                            inEdge = m_data.findIternalEdgeByName(refs[j].name);
                            DBCCond.RequireEx(inEdge != null, new DataParserException("Referenced internal edge is not found"));
                        }
                        else
                            LogDefs.logger.Error("Invalid reference type " + refs[j].guid.ToString("B"));
                    }
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                {
                    // The load case is named by the n attribute, not v; the lookup result is not
                    // checked here but by the invariant after the pass.
                    string lcName = i.GetAttribute("n");
                    loadCase = m_data.findLoadCaseByName(lcName);
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    value = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_EDGEIDX_PROP)
                    edgeIdx = Convert.ToUInt32(i.GetAttribute("v"), m_numFormat);
            }

            // After the pass, a name child and a resolvable load case are both needed, and at
            // least one container must have been referenced.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
            DBCCond.Invariant(slab != null || subRegion != null ||
                opening != null || inEdge != null, "Invalid reference");

            // Picks the constructor overload by container kind, testing in the fixed order slab,
            // subregion, opening, internal edge; edgeIdx is passed unchanged whichever container
            // is chosen.
            LineMomentEdge lineMomEdge = null;
            if (slab != null)
                lineMomEdge = new LineMomentEdge(name, slab, edgeIdx, loadCase, value);
            else if (subRegion!= null)
                lineMomEdge = new LineMomentEdge(name, subRegion, edgeIdx, loadCase, value);
            else if (opening!= null)
                lineMomEdge = new LineMomentEdge(name, opening, edgeIdx, loadCase, value);
            else if (inEdge != null)
                lineMomEdge = new LineMomentEdge(name, inEdge, edgeIdx, loadCase, value);
            else
                throw new DbcException("Invalid reference");

            // Second pass: optional settings are applied to the built object, so their children
            // may sit anywhere among the element's children, before or after the required ones.
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                // Enumerated settings are stored as byte strings and cast straight to the enum;
                // Convert.ToByte throws OverflowException outside 0 to 255, and values inside that
                // range are not checked against the enum's defined members.
                if (curProp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    lineMomEdge.direction = (WELBENEX.Geometry.Direction)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                    lineMomEdge.distribution = (Distribution)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                    lineMomEdge.m2 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_POSITIONX1_PROP)
                    lineMomEdge.position1 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_POSITIONX2_PROP)
                    lineMomEdge.position2 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    lineMomEdge.coorDefinition = (CoordinateDefinition)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                    lineMomEdge.origin = (Origin)Convert.ToByte(i.GetAttribute("v"));
            }
            // Reached only when both passes complete; an exception thrown in either pass leaves
            // m_data.loadLME unchanged.
            m_data.loadLME.Add(lineMomEdge);
        }

        /// <summary>
        /// Builds a LineMomentLine on a single beam and appends it to m_data.loadLML, using the
        /// same two-pass scheme as readLoadLineMomentEdge.
        /// </summary>
        private void readLoadLineMomentLine(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            // The four constructor inputs must all be defined in the table.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");

            string name = null;
            // Stays null unless the reference table holds exactly one beam entry.
            Beam beam = null;
            LoadCase loadCase = null;
            double value = 0;
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                if (curProp.id == TortetraSymbolsDef.NAME_PROP)
                    name = i.GetAttribute("v");
                else if (curProp.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> refs = parseReferenceTable(i, curProp.subTable);
                    // Only a table with exactly one entry is considered; an empty or longer table
                    // leaves beam null, and the beam invariant after the pass then applies.
                    if (refs.Count == 1)
                    {
                        // A single entry of any other container kind is logged and ignored, which
                        // again leaves beam null.
                        if (refs[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            beam = m_data.findBeamByName(refs[0].name);
                            // A missing beam goes through Require with a message here, not through
                            // RequireEx with a DataParserException as the slab lookups do.
                            DBCCond.Require(beam != null, "Referenced beam is not found");
                        }
                        else
                            LogDefs.logger.Error("Invalid reference type " + refs[0].guid.ToString("B"));
                    }
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                {
                    string lcName = i.GetAttribute("n");
                    // Looked up by the n attribute; a null result is caught by the invariant
                    // below.
                    loadCase = m_data.findLoadCaseByName(lcName);
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    value = parseDoubleString(i.GetAttribute("v"));
            }

            // Name, load case and beam are all required before the constructor runs.
            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");
            // The constructor takes only the first value; the second value, positions and other
            // settings come from the next pass.
            LineMomentLine lineMomLine = new LineMomentLine(name, beam, loadCase, value);

            // Unlike the edge variant, this load reads a coordinate system, and its direction is
            // cast to MomentDirection rather than Geometry.Direction.
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                if (curProp.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                    lineMomLine.coorSystem = (CoordinateSystem)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                    lineMomLine.distribution = (Distribution)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                    lineMomLine.m2 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_POSITIONX1_PROP)
                    lineMomLine.position1 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_POSITIONX2_PROP)
                    lineMomLine.position2 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    lineMomLine.coorDefinition = (CoordinateDefinition)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                    lineMomLine.origin = (Origin)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    lineMomLine.direction = (MomentDirection)Convert.ToByte(i.GetAttribute("v"));
            }
            // Appended only after both passes succeed.
            m_data.loadLML.Add(lineMomLine);
        }

        /// <summary>
        /// Builds a LineRotationLine on a single beam and appends it to m_data.loadLRL; its first
        /// pass matches readLoadLineMomentLine.
        /// </summary>
        private void readLoadLineRotationLine(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");

            string name = null;
            Beam beam = null;
            LoadCase loadCase = null;
            double value = 0;
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                if (curProp.id == TortetraSymbolsDef.NAME_PROP)
                    name = i.GetAttribute("v");
                else if (curProp.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> refs = parseReferenceTable(i, curProp.subTable);
                    // Zero or several entries leave beam null, so the beam invariant below
                    // decides.
                    if (refs.Count == 1)
                    {
                        if (refs[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            beam = m_data.findBeamByName(refs[0].name);
                            DBCCond.Require(beam != null, "Referenced beam is not found");
                        }
                        else
                            LogDefs.logger.Error("Invalid reference type " + refs[0].guid.ToString("B"));
                    }
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                {
                    string lcName = i.GetAttribute("n");
                    loadCase = m_data.findLoadCaseByName(lcName);
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    value = parseDoubleString(i.GetAttribute("v"));
            }

            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");
            // The first rotation value goes to the constructor; the second is read later into r2.
            LineRotationLine lineRotLine = new LineRotationLine(name, beam, loadCase, value);

            // Only direction, distribution and the second value are optional here; positions and
            // coordinate settings are not read for this load.
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                // The direction byte is cast to RotationDirection.
                if (curProp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    lineRotLine.direction = (RotationDirection)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                    lineRotLine.distribution = (Distribution)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                    lineRotLine.r2 = parseDoubleString(i.GetAttribute("v"));
            }
            // Added to the rotation list in m_data.
            m_data.loadLRL.Add(lineRotLine);
        }

        /// <summary>
        /// Builds a LineThermalLine on a single beam and appends it to m_data.loadLTL; unlike the
        /// other line loads, the constructor gets 0 and the main value is set afterwards.
        /// </summary>
        private void readLoadLineThermal(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            // Only name, reference table and load case are required of the table; the value
            // property is not, because it is read only in the second pass.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");

            string name = null;
            Beam beam = null;
            LoadCase loadCase = null;
            // Declared up front but created only once name, beam and load case are known.
            LineThermalLine lineTempLine = null;
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                if (curProp.id == TortetraSymbolsDef.NAME_PROP)
                    name = i.GetAttribute("v");
                else if (curProp.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> refs = parseReferenceTable(i, curProp.subTable);
                    if (refs.Count == 1)
                    {
                        if (refs[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            beam = m_data.findBeamByName(refs[0].name);
                            DBCCond.Require(beam != null, "Referenced beam is not found");
                        }
                        else
                            LogDefs.logger.Error("Invalid reference type " + refs[0].guid.ToString("B"));
                    }
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                {
                    string lcName = i.GetAttribute("n");
                    loadCase = m_data.findLoadCaseByName(lcName);
                }
            }

            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");
            // The constructor receives 0; delta is set from the value child in the next pass, so
            // without that child it keeps what the constructor made of 0.
            lineTempLine = new LineThermalLine(name, beam, loadCase, 0);

            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                // The value child fills delta, and the side properties map as written: left to
                // plusY, right to minusY, top to plusZ and bottom to minusZ.
                if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    lineTempLine.delta = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_YLEFT_PROP)
                    lineTempLine.plusY = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_YRIGHT_PROP)
                    lineTempLine.minusY = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ZTOP_PROP)
                    lineTempLine.plusZ = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ZBOTTOM_PROP)
                    lineTempLine.minusZ = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                    lineTempLine.distribution = (ThermalDistribution)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_POSITIONX1_PROP)
                    lineTempLine.position1 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_POSITIONX2_PROP)
                    lineTempLine.position2 = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                    lineTempLine.coorDefinition = (CoordinateDefinition)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                    lineTempLine.origin = (Origin)Convert.ToByte(i.GetAttribute("v"));
            }
            // Added to the thermal list in m_data.
            m_data.loadLTL.Add(lineTempLine);
        }

        /// <summary>
        /// Builds a LineTranslationLine on a single beam and appends it to m_data.loadLTrL.
        /// </summary>
        private void readLoadTranslation(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            // The value property is not among the required ones, so a missing value child leaves
            // the constructor's value at 0.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");


            string name = null;
            Beam beam = null;
            LoadCase loadCase = null;
            double value = 0;
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                if (curProp.id == TortetraSymbolsDef.NAME_PROP)
                    name = i.GetAttribute("v");
                else if (curProp.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> refs = parseReferenceTable(i, curProp.subTable);
                    if (refs.Count == 1)
                    {
                        if (refs[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            beam = m_data.findBeamByName(refs[0].name);
                            DBCCond.Require(beam != null, "Referenced beam is not found");
                        }
                        else
                            LogDefs.logger.Error("Invalid reference type " + refs[0].guid.ToString("B"));
                    }
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                {
                    string lcName = i.GetAttribute("n");
                    loadCase = m_data.findLoadCaseByName(lcName);
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    value = parseDoubleString(i.GetAttribute("v"));
            }

            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
            DBCCond.Invariant(beam != null, "Beam must be valid");
            // Constructed with the first value; u2 and distribution follow in the second pass.
            LineTranslationLine lineTransLine = new LineTranslationLine(name, beam, loadCase, value);

            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                // Only distribution and the second value u2 are optional for this load.
                if (curProp.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                    lineTransLine.distribution = (Distribution)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                    lineTransLine.u2 = parseDoubleString(i.GetAttribute("v"));
            }
            // Added to the translation list in m_data.
            m_data.loadLTrL.Add(lineTransLine);
        }

        /// <summary>
        /// Builds a PointForceFree at an explicit point, with no beam or slab given to its
        /// constructor, and appends it to m_data.loadPFF; slabs can be attached afterwards through
        /// a selection table.
        /// </summary>
        private void readLoadPointForceFree(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");

            // No reference table is required; instead all three coordinates must be defined, the z
            // one through P_ESA_COORDZ2_PROP.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDX_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDY_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDZ2_PROP) != -1, "Table didn't content nesesery property");

            string name = null;
            LoadCase loadCase = null;
            // Value and coordinates default to 0, so a missing coordinate child places the point
            // at 0 on that axis.
            double value = 0;
            double xCoord = 0;
            double yCoord = 0;
            double zCoord = 0;
            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                if (curProp.id == TortetraSymbolsDef.NAME_PROP)
                    name = i.GetAttribute("v");
                else if (curProp.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                {
                    string lcName = i.GetAttribute("n");
                    loadCase = m_data.findLoadCaseByName(lcName);
                }
                else if (curProp.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                    value = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_COORDX_PROP)
                    xCoord = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_COORDY_PROP)
                    yCoord = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_ESA_COORDZ2_PROP)
                    zCoord = parseDoubleString(i.GetAttribute("v"));
            }

            DBCCond.Invariant(name != null, "Name must be valid");
            DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
            // The three coordinates form one Point; for example, children giving 1.5, 2 and 0
            // yield Point(1.5, 2, 0).
            PointForceFree pff = new PointForceFree(name, new Point(xCoord, yCoord, zCoord), loadCase, value);

            foreach (var item in _src.ChildNodes)
            {
                XmlElement i = item as XmlElement;
                if (i == null)
                    continue;

                int curNum = Convert.ToInt32(i.Name.Remove(0, 1));
                DefProperty curProp = _def.getPropByIndex(curNum);

                // Direction here uses the same Geometry.Direction enum as the edge moment.
                if (curProp.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                    pff.direction = (WELBENEX.Geometry.Direction)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_VALIDITY_PROP)
                    pff.validity = (Validity)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_VALIDITY_FROM_PROP)
                    pff.validityFrom = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_VALIDITY_TO_PROP)
                    pff.validityTo = parseDoubleString(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_LOAD_SELECT_PROP)
                    pff.selectType = (SelectType)Convert.ToByte(i.GetAttribute("v"));
                else if (curProp.id == TortetraSymbolsDef.P_SELECTED_OBJ_PROP && pff.selectType == SelectType.Select)
                {
                    // The selection table is handled only if selectType already equals Select at
                    // this point in the pass, so it is read only when the select-type child comes
                    // earlier among the children; otherwise it is skipped.
                    Slab slab = null;

                    // Selected objects come from parseTableOfSelect, not parseReferenceTable, and
                    // each slab entry found is attached to the load.
                    List<CommonRef> refs = parseTableOfSelect(i, curProp.subTable);
                    for (int j = 0; j < refs.Count; j++)
                    {
                        // Only slab entries are accepted; other kinds are logged and skipped, and
                        // the loop goes on.
                        if (refs[j].guid == TortetraSymbolsDef.CONTAINER_SURFACE)
                        {
                            slab = m_data.findSlabByName(refs[j].name);
                            DBCCond.RequireEx(slab != null, new DataParserException("Referenced slab is not found"));
                            // Every resolved slab is added, so a table with three slab entries
                            // attaches three slabs.
                            pff.addSlab(slab);

                        }
                        else
                            LogDefs.logger.Error("Invalid reference type " + refs[j].guid.ToString("B"));
                    }
                }
            }
            // Added to the free point force list in m_data.
            m_data.loadPFF.Add(pff);
        }
    }
}
