/*
 * Turns one XML "obj" element at a time into a structural model object and stores it in the shared
 * model held in m_data: node point supports, beams, hinges, line and point supports on beams, and
 * slabs. Each reader first checks that the definition table declares the properties it relies on.
 * It then walks the child elements, mapping each one to a DefProperty through the numeric order in
 * its tag name, and gathers the constructor arguments. After building the object it walks the
 * children again for optional settings, and only then adds the object to m_data. Names are
 * resolved against nodes, beams, layers, materials and cross sections already present in m_data,
 * so those must be loaded first; some readers return early and add nothing.
 */
using WELBENEX.Structure;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection.Emit;
using WELBENEX.Tools;
using WELBENEX.Tools.Logger;
using WELBENEX.Tools.DBC;
using WELBENEX.Geometry;
using static WELBENEX.Geometry.Line;
using WELBENEX;
using WELBENEX.Structure.AddData;

namespace WELBENEX.Export
{
    sealed partial class DataParser : DefParser
    {
        #region Read Cls Methods
        /// <summary>
        /// Builds a SupportPointInNode from a node-support element. A first pass finds the name and
        /// the referenced node. The shared support settings then come from readSupportImpl, and a
        /// last pass reads the optional rotation angles before the support is appended to
        /// m_data.supportPointInNode.
        /// </summary>
        private void readNodeSupport(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            // These checks only prove that the definition table declares the properties. A given
            // object element may still omit them, which is why later invariants test the values
            // that were actually read.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property");

            String name = null;
            Node refer = null;
            // First pass: collects only the constructor arguments. Every other child element is
            // ignored here and handled after the object exists.
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                // Child tags carry one leading character followed by the property's order in the
                // table, so a tag such as "p3" becomes 3 after the first character is dropped. A
                // tag whose rest is not an integer makes Convert.ToInt32 throw, and that aborts
                // the whole read.
                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                //* get Name
                if (prop.id == TortetraSymbolsDef.NAME_PROP)
                {
                    name = elem.GetAttribute("v");
                }

                if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    // The reference table can list several targets. Only node references are
                    // accepted; any other GUID is logged and skipped. If several node references
                    // appear, the last one found wins.
                    List<CommonRef> references = parseReferenceTable(elem, prop.subTable);
                    for (int i = 0; i < references.Count; ++i)
                    {
                        if (references[i].guid == TortetraSymbolsDef.CONTAINER_NODE)
                        {
                            refer = m_data.findNodeByName(references[i].name);
                            // A node name that does not resolve in m_data fails this precondition.
                            // The referenced node must therefore have been added before supports
                            // are read.
                            DBCCond.Require(refer != null,
                                "Referenced beam is not found");
                            continue;
                        }
                        LogDefs.logger.Error("Invalid reference type " + references[i].guid.ToString("B"));
                    }
                }
                // The scan stops once both values are known, so later duplicates of either
                // property are never looked at.
                if (null != name && null != refer)
                    break;
            }
            // Only the node is enforced here. The name may still be null if the element carries no
            // name property.
            DBCCond.Invariant(refer != null, "Reference is not found");
            SupportPointInNode support = new SupportPointInNode(name, refer);

            // C# requires a ref argument to have exactly the parameter's declared type, so the
            // derived support is passed through a local typed as the base SupportImpl.
            SupportImpl _support = support;
            readSupportImpl(_src, _def, ref _support);

            // Second pass: only the first angle property is used, because both branches below
            // leave the loop.
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.P_ANGLESUPPORT_PROP)
                {
                    String supportAngle = elem.GetAttribute("v");
                    // An empty angle string ends the search and leaves the support's angles at
                    // whatever the constructor set.
                    if (!(0 < supportAngle.Length))
                        break;

                    double angleX;
                    double angleY;
                    double angleZ = 0;
                    // converAngleToDouble splits the one attribute string into three values, which
                    // are then copied one by one onto the support.
                    converAngleToDouble(supportAngle, out angleX, out angleY, out angleZ);
                    support.angleX = angleX;
                    support.angleY = angleY;
                    support.angleZ = angleZ;
                    break;
                }
            }
            // The support is added only after all three passes have completed without an
            // exception.
            m_data.supportPointInNode.Add(support);
        }

        /// <summary>
        /// Builds a Beam from an element that must carry a name, a cross-section reference and a
        /// geometry table. A beam whose cross section cannot be matched is reported as a warning
        /// and skipped. Once built, a second pass sets layer, FEM and local coordinate system data,
        /// eccentricities and offsets, and the beam is handed to m_data.addBeam.
        /// </summary>
        private void readBeam(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_CROSSSECTION_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) != -1,
                "Table didn't content nesesery property");

            String name = null;
            Geometry.Polyline geometry = null;
            CrossSection cs = null;
            Shape shape = Shape.Line;
            // The element's "id" attribute becomes the beam index. A missing or non-numeric id
            // makes Convert.ToInt32 throw before any child is read.
            int id = Convert.ToInt32(_src.GetAttribute("id"));
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.NAME_PROP)
                {
                    name = elem.GetAttribute("v");
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_CROSSSECTION_PROP)
                {
                    // The cross-section reference is read from the "n" attribute, not from "v".
                    String cs_name = elem.GetAttribute("n");
                    // Tries every prefix that ends just before a '-', shortest first, trimmed,
                    // until one names a known cross section. For "IPE 200 - S235 - 1" it tries
                    // "IPE 200", then "IPE 200 - S235". A name without any '-' never enters the
                    // loop, so cs stays null.
                    int index = cs_name.IndexOf('-');
                    while (0 <= index)
                    {
                        String keyName = cs_name.Substring(0, index);
                        cs = m_data.findCssByName(keyName.Trim());
                        if (null != cs)
                            break;
                        index = cs_name.IndexOf('-', ++index);
                    }
                    // When no prefix matches, the beam is not created and nothing is added to
                    // m_data. The warning uses the name read so far, which is null if the name
                    // element comes later in the document.
                    if (null == cs)
                    {
                        Report.Warn(
                            1,
                            "{0} non-supported beams with numerical profile are not exported.",
                            name);
                        return;
                    }
                    continue;
                }
                // Shape defaults to Line and is parsed with m_numFormat. A value above 255 or a
                // non-numeric string makes Convert.ToByte throw, and the enum cast does not check
                // range.
                if (prop.id == TortetraSymbolsDef.P_ESA_SHAPE_PROP)
                {
                    shape = (Shape)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP)
                {
                    // The geometry sub-table is parsed with the shape value current at this
                    // moment. A shape element placed after the geometry element in document order
                    // therefore has no effect on the polyline, which is parsed as Line.
                    geometry = readGeometrySubTabel(shape, elem, prop.subTable);
                }
            }
            // The cross-section check above already returned when cs was null, so only the
            // geometry still needs checking here.
            DBCCond.Invariant(geometry != null, "Invalid geometry");
            Beam body = new Beam(name, geometry);
            body.index = id;
            body.crossSection = cs;

            // Second pass: each optional property overwrites the default the Beam constructor set,
            // and properties this reader does not know are ignored.
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.P_LAYERREF_PROP)
                {
                    String layer = elem.GetAttribute("v");
                    // findLayerByName resolves the name against layers already in m_data, and its
                    // result is stored as is.
                    body.layer = this.m_data.findLayerByName(layer);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ALPHA_PROP)
                {
                    body.alpha = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FEM_PROP)
                {
                    // These byte conversions use the current culture rather than m_numFormat. As
                    // above, out-of-range values throw, and in-range values are cast to the enum
                    // without checking.
                    body.fem = (Fem)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ELEMENTCOORDSYS_PROP)
                {
                    body.memberSystemLineAt = (ElementCoordSys)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_PROP)
                {
                    body.memberLcs = (Lcs)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_LCSROTATION_PROP)
                {
                    body.lcsRotation = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_VECTOR_X_PROP)
                {
                    body.lcsVectorX = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_VECTOR_Y_PROP)
                {
                    body.lcsVectorY = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_VECTOR_Z_PROP)
                {
                    body.lcsVectorZ = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_POINT_X_PROP)
                {
                    body.lcsPointX = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_POINT_Y_PROP)
                {
                    body.lcsPointY = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_LCS_POINT_Z_PROP)
                {
                    body.lcsPointZ = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_EY_PROP)
                {
                    body.eccentricityY = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_EZ_PROP)
                {
                    body.eccentricityZ = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ELEMENT_TYPE_PROP)
                {
                    body.type = (Beam.BeamType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_RAFTERPURLIN_OFFSETY_PROP)
                {
                    body.cadRafterPurilingOffsetY = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_RAFTERPURLIN_OFFSETZ_PROP)
                {
                    body.cadRafterPurilingOffsetZ = this.parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
            }
            // addBeam is used here instead of a direct list Add.
            m_data.addBeam(body);
        }

        /// <summary>
        /// Builds a Hinge on exactly one referenced beam at a Begin or End position. A second pass
        /// reads, for each of the three translations and three rotations, a force type and a value.
        /// A missing beam is logged and the hinge is dropped; a malformed reference table leaves
        /// the beam unset and trips the invariant below.
        /// </summary>
        private void readHinge(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_POSITION_PROP) != -1,
                "Table didn't content nesesery property");

            String name = null;
            Beam beam = null;
            // Position defaults to Begin when the element has no position property.
            HingePosition pos = HingePosition.Begin;
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                //* get Name
                if (prop.id == TortetraSymbolsDef.NAME_PROP)
                {
                    name = elem.GetAttribute("v");
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> references = parseReferenceTable(elem, prop.subTable);
                    // Only a table with exactly one reference is accepted. With zero, two or more
                    // references, or a reference of a non-beam type, beam stays null and the
                    // invariant after the loop fails.
                    if (references.Count == 1)
                    {
                        if (references[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            beam = m_data.findBeamByName(references[0].name);
                            // An unknown beam name is logged and the method returns, so this hinge
                            // is silently absent from m_data.hinges.
                            if (beam == null)
                            {
                                LogDefs.logger.Error("Referenced beam is not found");
                                return;
                            }
                            continue;
                        }
                        LogDefs.logger.Error("Invalid reference type " + references[0].guid.ToString("B"));
                        continue;
                    }
                    LogDefs.logger.Error("Invalid count of references.");
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ESA_POSITION_PROP)
                {
                    // Position is parsed with m_numFormat, and its byte is cast to HingePosition
                    // without a range check.
                    pos = (HingePosition)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

            }
            // Both name and beam must be set here. The hinge constructor is only reached with a
            // resolved beam.
            DBCCond.Invariant(name != null, "invalid name");
            DBCCond.Invariant(beam != null, "invalid beam");
            Hinge body = new Hinge(name, beam, pos);

            // Second pass: the properties come in type and value pairs for uX, uY, uZ, fiX, fiY
            // and fiZ. Each half of a pair is set independently, so a value may be present without
            // its type and the other way round.
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.P_ESA_TYPEUX_PROP)
                {
                    body.uXType = (HingeForceType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FUX_PROP)
                {
                    body.uX = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TYPEUY_PROP)
                {
                    body.uYType = (HingeForceType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FUY_PROP)
                {
                    body.uY = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TYPEUZ_PROP)
                {
                    body.uZType = (HingeForceType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FUZ_PROP)
                {
                    body.uZ = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TYPEFIX_PROP)
                {
                    body.fiXType = (HingeForceType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FFIX_PROP)
                {
                    body.fiX = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TYPEFIY_PROP)
                {
                    body.fiYType = (HingeForceType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FFIY_PROP)
                {
                    body.fiY = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TYPEFIZ_PROP)
                {
                    body.fiZType = (HingeForceType)Convert.ToByte(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_FFIZ_PROP)
                {
                    body.fiZ = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
            }

            // The hinge is appended even when none of the optional pairs was present.
            m_data.hinges.Add(body);
        }

        /// <summary>
        /// Builds a SupportLineOnBeam for a beam reference, reading its shared support data through
        /// readSupportImpl. It then reads the coordinate system, the two positions along the beam,
        /// the coordinate definition and the origin. Supports whose type is Mte are dropped before
        /// anything is built.
        /// </summary>
        private void readLineSupportLine(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP) != -1,
                "Table didn't content nesesery property");

            String name = null;
            Beam beam = null;
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (null == elem)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                //* get Name
                if (prop.id == TortetraSymbolsDef.NAME_PROP)
                {
                    name = elem.GetAttribute("v");
                    continue;
                }


                if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> references = parseReferenceTable(elem, prop.subTable);
                    for (int i = 0; i < references.Count; ++i)
                    {
                        if (references[i].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            // Each beam reference overwrites the previous one, so with several
                            // beam references the last one is used. A name that does not resolve
                            // fails the precondition.
                            beam = m_data.findBeamByName(references[i].name);
                            DBCCond.Require(beam != null,
                                "Referenced beam is not found");
                            continue;
                        }
                        LogDefs.logger.Error("Invalid reference type " + references[i].guid.ToString("B"));
                        continue;
                    }
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP)
                {
                    SupportType type =
                        (SupportType)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    // An Mte support ends the read at once. The support is never constructed and
                    // never added.
                    if (SupportType.Mte == type)
                    {
                        return;
                    }
                    continue;
                }
            }
            // No check follows the first pass, so a table with no beam reference passes a null
            // beam on as is, and a missing name passes null as well.
            SupportLineOnBeam
                support = new SupportLineOnBeam(name, beam);
            SupportImpl _support = support;
            // Shared support data is read only after the type check has let the element through.
            readSupportImpl(_src, _def, ref _support);

            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (null == elem)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                {
                    support.coorSystem =
                        (CoordinateSystem)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

                // position1 and position2 are the two end positions of the line support along the
                // beam. They are parsed with parseDoubleString, whose meaning depends on the
                // coordinate definition and origin read nearby.
                if (prop.id == TortetraSymbolsDef.P_POSITIONX1_PROP)
                {
                    support.position1 = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_POSITIONX2_PROP)
                {
                    support.position2 = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                {
                    support.coorDefinition =
                        (CoordinateDefinition)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                {
                    support.origin =
                        (Origin)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
            }
            // The support is added to m_data.supportLineOnBeam only after all passes have run.
            m_data.supportLineOnBeam.Add(support);
        }

        /// <summary>
        /// Builds a SupportPointOnBeam on a referenced beam, reads its shared support data and then
        /// its coordinate settings, position, repeat count and spacing. Supports of type OffSet are
        /// skipped entirely.
        /// </summary>
        private void readPointSupportBeam(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP) != -1,
                "Table didn't content nesesery property");

            String name = null;
            Beam beam = null;
            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                //* get Name
                if (prop.id == TortetraSymbolsDef.NAME_PROP)
                {
                    name = elem.GetAttribute("v");
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                {
                    List<CommonRef> references = parseReferenceTable(elem, prop.subTable);
                    for (int i = 0; i < references.Count; ++i)
                    {
                        if (references[i].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                        {
                            // As in the line support, the last beam reference wins, and an unknown
                            // beam name fails the precondition.
                            beam = m_data.findBeamByName(references[i].name);
                            DBCCond.Require(beam != null,
                                "Referenced beam is not found");
                            continue;
                        }
                        LogDefs.logger.Error("Invalid reference type " + references[i].guid.ToString("B"));
                        continue;
                    }
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP)
                {
                    SupportType type =
                        (SupportType)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    // Returning here means no SupportPointOnBeam is built and
                    // m_data.supportPointOnBeam is unchanged.
                    if (SupportType.OffSet == type)
                    {
                        // we skip all offset support point
                        return;
                    }
                    continue;
                }
            }
            SupportPointOnBeam
                support = new SupportPointOnBeam(name, beam);
            SupportImpl _support = support;
            readSupportImpl(_src, _def, ref _support);

            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                {
                    support.coorSystem =
                        (CoordinateSystem)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ESA_POSSX_PROP)
                {
                    support.position = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                {
                    support.coorDefinition =
                        (CoordinateDefinition)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                {
                    support.origin =
                        (Origin)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

                if (prop.id == TortetraSymbolsDef.P_ESA_REPEAT_PROP)
                {
                    // The repeat count is unsigned. A negative or overflowing value makes
                    // Convert.ToUInt32 throw rather than wrap.
                    support.repeat =
                        Convert.ToUInt32(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }

                // deltaX is read independently of repeat. Nothing here relates the two values.
                if (prop.id == TortetraSymbolsDef.P_DELTAX_PROP)
                {
                    support.deltaX = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
            }
            // The support is stored after the position, repeat and spacing values have been
            // assigned.
            m_data.supportPointOnBeam.Add(support);
        }

        /// <summary>
        /// Builds a Slab from its name, slab type, material, thickness and a closed geometry loop.
        /// A second pass sets FEM model, layer, eccentricity, thickness variation, direction, the
        /// two nodes and the internal nodes. Internal nodes are pushed to m_data.internalNode
        /// during that pass, before the slab itself is added to m_data.slabs.
        /// </summary>
        private void readSurface(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_MATERIAL_REF_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_THICKNESS_PROP) != -1,
                "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP) != -1,
                "Table didn't content nesesery property");

            String name = null;
            // Defaults: plate type and zero thickness, used when the element omits those
            // properties.
            SlabType type = SlabType.plate;
            Material mat = null;
            double thickness = 0;
            Loop geometry = null;
            // As for beams, the "id" attribute becomes the index and must be an integer.
            int id = Convert.ToInt32(_src.GetAttribute("id"));

            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.NAME_PROP)
                {
                    name = elem.GetAttribute("v");
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_SLABTYPE_PROP)
                {
                    type = (SlabType)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_MATERIAL_REF_PROP)
                {
                    String matname = elem.GetAttribute("n");
                    // The material is matched by the "n" attribute. An unknown name leaves mat
                    // null, which the invariant after the loop rejects.
                    mat = m_data.findMaterialByName(matname);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_THICKNESS_PROP)
                {
                    thickness = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP)
                {
                    // A DataParserException from the loop geometry is logged and the slab is
                    // dropped without being added. Other exception types propagate to the caller.
                    try
                    {
                        geometry = readGeometryLoopSubTabel(elem, prop.subTable);
                    }
                    catch (DataParserException exp)
                    {
                        LogDefs.logger.Error(exp);
                        return;
                    }
                    continue;
                }
            }
            // Name, material and geometry must all be set; thickness is not checked and may still
            // be zero.
            DBCCond.Invariant(name != null, "Invalid name");
            DBCCond.Invariant(mat != null, "Invalid material");
            DBCCond.Invariant(geometry != null, "Invalid geometry");
            // The slab is created before its optional settings, because the internal node entries
            // below refer to this instance.
            Slab body = new Slab(name, type, mat, thickness, geometry);
            body.index = id;

            foreach (Object oXml in _src.ChildNodes)
            {
                XmlElement elem = oXml as XmlElement;
                if (elem == null)
                    continue;

                int order = Convert.ToInt32(elem.Name.Remove(0, 1));
                DefProperty prop = _def.getPropByIndex(order);
                if (prop.id == TortetraSymbolsDef.P_FEM_MODEL_PROP)
                {
                    body.femModel = (FemModel)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_MEMBER_SYSTEM_PLANE_AT_PROP)
                {
                    body.memberSystemLineAt =
                        (MemberSysPlat)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_LAYERREF_PROP)
                {
                    String layerName = elem.GetAttribute("v");
                    // Linear search by exact layer name. When no layer matches, body.layer keeps
                    // its constructor value.
                    foreach (Layer layer in this.m_data.layers)
                    {
                        if (layer.name == layerName)
                        {
                            body.layer = layer;
                            break;
                        }
                    }
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_ECCENTRICITY_Z_PROP)
                {
                    body.eccentricityZ = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_THICKNESS_TYPE_PROP)
                {
                    body.thicknessType = (ThicknessType)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_DIRECTION_PROP)
                {
                    body.direction = (Geometry.Direction)Convert.ToByte(elem.GetAttribute("v"), m_numFormat);
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_THICKNESS2_PROP)
                {
                    body.thickness2 = parseDoubleString(elem.GetAttribute("v"));
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_POINT1_PROP)
                {
                    String nodename = elem.GetAttribute("n");
                    Node node = null;
                    // Linear search through m_data.nodes by exact name. Unlike the layer case, a
                    // name with no match assigns null to node1.
                    foreach (Node _n in m_data.nodes)
                    {
                        if (_n.name == nodename)
                        {
                            node = _n;
                            break;
                        }
                    }
                    // Setting node1 to null on a miss is deliberate in code terms: the assignment
                    // is unconditional.
                    body.node1 = node;
                    continue;
                }
                if (prop.id == TortetraSymbolsDef.P_POINT2_PROP)
                {
                    String nodename = elem.GetAttribute("n");
                    Node node = null;
                    foreach (Node _n in m_data.nodes)
                    {
                        if (_n.name == nodename)
                        {
                            node = _n;
                            break;
                        }
                    }
                    body.node2 = node;
                    continue;
                }
                // The internal nodes table holds "row" children. Each row yields one InternalNode
                // that ties a node found by name to this slab.
                if (prop.id == TortetraSymbolsDef.P_INTERNALNODESTABLE_PROP)
                {
                    foreach (XmlNode value in elem.ChildNodes)
                    {
                        Node nodeInside = null;
                        // Children that are not "row" elements are ignored. nodeInside is reset
                        // for every child, so one row's node never leaks into the next.
                        if (value.Name == "row")
                        {
                            DefSubTable subD = prop.subTable;
                            foreach (Object oXml2 in value.ChildNodes)
                            {

                                XmlElement val = oXml2 as XmlElement;
                                if (val == null)
                                    continue;

                                int order2 = Convert.ToInt32(val.Name.Remove(0, 1));
                                DefProperty prop2 = subD.getPropByIndex(order2);
                                // The row index column carries no data used here and is skipped.
                                if (prop2.id == TortetraSymbolsDef.P_INDEX_PROP)
                                    continue;
                                if (prop2.id == TortetraSymbolsDef.P_NODEREF_PROP)
                                {
                                    String noderef = val.GetAttribute("n");
                                    // If a row lists several node references, the last one wins.
                                    // An unknown name gives null, which the invariant below
                                    // rejects.
                                    nodeInside = m_data.findNodeByName(noderef);
                                    continue;
                                }
                            }
                            // Every row must resolve to a node; one bad row aborts the whole slab
                            // read, leaving the internal nodes added for earlier rows in m_data.
                            DBCCond.Invariant(nodeInside != null, "Ivalid node reference");
                            // The InternalNode takes the node's own name, the slab and the node.
                            m_data.internalNode.Add(new InternalNode(nodeInside.name, body, nodeInside));
                            continue;
                        }

                    }
                    continue;
                }
            }

            // The slab is added last, after its internal node entries are already in
            // m_data.internalNode.
            m_data.slabs.Add(body);
        }
        #endregion
    }
}
