/*
 * translate is the only public method. It loads the name maps, then goes one of two ways. On
 * import it tokenizes the SDNF text and walks its packets into a ProjectInfo, which ExportMgr
 * writes as XML. On export ExportMgr reads the exchange XML into a ProjectInfo, which writeSdnf
 * prints. The reader uses one flat token list with fixed offsets, so the record layouts of reader
 * and writer must keep the same token counts. The two map lists are shared state: loadMaps fills
 * them, and findMaterial appends each unmapped grade.
 */
namespace ObvoVo
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using WELBENEX.Export;
    using WELBENEX.Geometry;
    using WELBENEX.Mapping;
    using WELBENEX.Structure;
    using WELBENEX.Tools.DBC;
    using WELBENEX.Tools.Logger;

    /// <summary>
    /// Translates between an SDNF file (Steel Detailing Neutral File) and the exchange XML of the
    /// engineering application, in the temporary folder that the host names.
    /// Import (and the unattended "poirot" import): the SDNF source becomes ObvoVo.import.xml.
    /// Export: ObvoVo.export.xml becomes the SDNF source file.
    /// SDNF sections and grades are translated to the application's library through the SDNF
    /// cross-section and material maps of the configuration.
    /// Packets read and written: 00 (title: company, project, structure, code, date, time, revision,
    /// units), 10 (linear members) and 20 (plates). A linear member is
    ///   id cardinal-point "status" "class" "type" "piece-mark" "grade" "section" rotation x-mirror y-mirror
    ///   x1 y1 z1 x2 y2 z2 y-offset1 z-offset1 y-offset2 z-offset2
    /// and a plate is
    ///   id "status" "type" "piece-mark" "grade" thickness vertex-count x y z ...
    /// Values are separated by blanks or commas; text is quoted; other packets are skipped.
    /// </summary>
    class Translator
    {
        /// <summary>
        /// Both exchange files live in the host's temporary folder, never beside the SDNF file.
        /// </summary>
        public const String IMPORT_FILE_NAME = "ObvoVo.import.xml";
        public const String EXPORT_FILE_NAME = "ObvoVo.export.xml";
        /// <summary>
        /// Compared case-sensitively with each token; only this exact word starts a packet.
        /// </summary>
        private const String PACKET = "Packet";
        private const String UNITS_METERS = "Meters";
        /// <summary>
        /// Tokens per linear member: id, cardinal, status, class, type, piece-mark, grade and
        /// section (8), then rotation and two mirrors (3), two end points (6), and four offsets
        /// (4), which makes 21.
        /// </summary>
        private const Int32 MEMBER_VALUES = 21;
        /// <summary>
        /// Plate head tokens: id, status, type, piece-mark, grade, thickness and vertex count.
        /// Three coordinate tokens per vertex follow.
        /// </summary>
        private const Int32 PLATE_HEAD_VALUES = 7;
        /// <summary>
        /// In metres, since coordinates are scaled to metres, so 0.1 is the 100 mm side of the
        /// placeholder rectangle.
        /// </summary>
        private const Double DEFAULT_CSS_SIZE = 0.1;

        private readonly Configuration m_cfg;
        /// <summary>
        /// Starts empty and is replaced only when the configuration names a map file.
        /// </summary>
        private List<CrossSectionMapImpl> m_cssMap = new List<CrossSectionMapImpl>();
        private List<MaterialMapImpl> m_mtrlMap = new List<MaterialMapImpl>();

        public Translator(Configuration _cfg)
        {
            DBCCond.Require(_cfg != null, "Invalid configuration");
            m_cfg = _cfg;
        }

        public void translate()
        {
            // Both directions translate names through the maps, so these are loaded before either
            // branch.
            loadMaps();
            if (m_cfg.isImport)
            {
                DBCCond.RequireEx(File.Exists(m_cfg.srcFileName), new FileNotFoundException("SDNF file not found: " + m_cfg.srcFileName));
                ProjectInfo project = readSdnf(m_cfg.srcFileName);
                ExportMgr.exportToXml(project, inTempFolder(IMPORT_FILE_NAME), ExportMgr.ActionType.ACTION_IMPORT);
            }
            else
            {
                String exchangeFile = inTempFolder(EXPORT_FILE_NAME);
                DBCCond.RequireEx(File.Exists(exchangeFile), new FileNotFoundException("Exchange file not found: " + exchangeFile));
                // Passed by ref so importFromXml can assign the project it reads; writeSdnf then
                // uses that value.
                ProjectInfo project = null;
                ExportMgr.importFromXml(ref project, exchangeFile);
                // srcFileName names the SDNF file in both directions: it is read on import and
                // written here on export.
                writeSdnf(project, m_cfg.srcFileName);
            }
        }

        /// <summary>
        /// The command line ends the folder with a backslash; the file is joined with the
        /// platform's separator.
        /// </summary>
        private String inTempFolder(String _fileName)
        {
            // For example, "C:\Temp\" and ObvoVo.import.xml give C:\Temp\ObvoVo.import.xml; every
            // trailing backslash is trimmed first.
            return Path.Combine(m_cfg.tempFolder.TrimEnd('\\'), _fileName);
        }

        #region maps

        /// <summary>
        /// A map that the configuration does not name leaves its list empty, so every section or
        /// grade is then reported as unmapped.
        /// </summary>
        private void loadMaps()
        {
            String cssMapFile = m_cfg.configData.cssMapFile;
            if (!String.IsNullOrEmpty(cssMapFile))
            {
                m_cssMap = new SdnfMapParser(cssMapFile).readCssContainer();
            }
            String mtrlMapFile = m_cfg.configData.mtrlMapFile;
            if (!String.IsNullOrEmpty(mtrlMapFile))
            {
                m_mtrlMap = new SdnfMapParser(mtrlMapFile).readMtrlContainer();
            }
        }

        private MaterialMapImpl findMaterial(String _grade)
        {
            // A map matches when its Equals returns true for the grade string.
            MaterialMapImpl material = m_mtrlMap.Find(delegate (MaterialMapImpl _m) { return _m.Equals(_grade); });
            if (material == null)
            {
                Report.Warn(1, "Material {0} is missing in mapping database. It was imported under its SDNF name.", _grade);
                // The new map carries the SDNF grade as its application name and joins the list,
                // so later lookups and sdnfGrade search it too.
                material = new SdnfMaterialMap(_grade);
                material.esaMaterial = _grade;
                m_mtrlMap.Add(material);
            }
            return material;
        }

        /// <summary>
        /// Reverse lookup by application material name. The first map with that name decides, and
        /// only an SDNF map supplies an SDNF name. A null material gives "", which quote writes as
        /// "".
        /// </summary>
        private String sdnfGrade(MaterialMapImpl _material)
        {
            if (_material == null)
            {
                return "";
            }
            MaterialMapImpl map = m_mtrlMap.Find(delegate (MaterialMapImpl _m) { return _m.esaMaterial == _material.esaMaterial; });
            SdnfMaterialMap sdnfMap = map as SdnfMaterialMap;
            return (sdnfMap != null) ? sdnfMap.sdnfName : _material.esaMaterial;
        }

        private String sdnfSection(CrossSection _css)
        {
            if (_css == null)
            {
                return "";
            }
            // A mapped section is looked up by its library name, but the fallback below is still
            // the section's own name.
            String esaName = (_css.crossSectionMap != null) ? _css.crossSectionMap.esaSectionName : _css.name;
            CrossSectionMapImpl map = m_cssMap.Find(delegate (CrossSectionMapImpl _c) { return _c.esaSectionName == esaName; });
            SdnfCrossSection sdnfMap = map as SdnfCrossSection;
            return (sdnfMap != null) ? sdnfMap.sdnfName : _css.name;
        }

        #endregion

        #region SDNF to exchange model

        private ProjectInfo readSdnf(String _fileName)
        {
            ProjectInfo project = new ProjectInfo();
            project.mapMaterials = new List<MaterialMapImpl>();
            Dictionary<String, CrossSection> sections = new Dictionary<String, CrossSection>();
            List<String> tokens = tokenize(File.ReadAllText(_fileName));
            // Stays 1.0 (metres) until a title packet sets it, so values before or without a 00
            // packet are taken as metres.
            Double scale = 1.0;

            Int32 pos = 0;
            while (pos < tokens.Count)
            {
                if (tokens[pos] != PACKET)
                {
                    ++pos;
                    continue;
                }
                // "Packet 10: Linear Members" tokenizes as Packet, 10:, Linear, Members, so this
                // gives "10".
                String packet = tokens[pos + 1].TrimEnd(':');
                pos += 2;
                // The packet title runs up to the first quoted or numeric value.
                while (pos < tokens.Count && !isValue(tokens[pos]))
                {
                    ++pos;
                }
                // Title values: company, project, structure, code, date, time, revision, units.
                // Time and revision are read over.
                if (packet == "00")
                {
                    // "company" "project" "structure" "code" "date" "time" revision "units"
                    project.author = unquote(tokens[pos]);
                    project.project = unquote(tokens[pos + 1]);
                    project.part = unquote(tokens[pos + 2]);
                    project.nationalCode = unquote(tokens[pos + 3]);
                    project.date = unquote(tokens[pos + 4]);
                    // Applies only to packets that come after the title packet.
                    scale = unitScale(unquote(tokens[pos + 7]));
                    pos += 8;
                }
                else if (packet == "10")
                {
                    Int32 count = Int32.Parse(tokens[pos], CultureInfo.InvariantCulture);
                    // Skips the count and the three values after it, which matches the "n 0 0 0"
                    // line that writeSdnf writes.
                    pos += 4;
                    // Member records have a fixed length, so the position advances by
                    // MEMBER_VALUES whatever readMember reads.
                    for (Int32 i = 0; i < count; ++i, pos += MEMBER_VALUES)
                    {
                        readMember(project, sections, tokens, pos, scale);
                    }
                }
                else if (packet == "20")
                {
                    Int32 count = Int32.Parse(tokens[pos], CultureInfo.InvariantCulture);
                    pos += 4;
                    for (Int32 i = 0; i < count; ++i)
                    {
                        // Plates vary in length with their vertex count, so readPlate returns
                        // where the next plate starts.
                        pos = readPlate(project, tokens, pos, scale);
                    }
                }
                else
                {
                    // Only logged: its values are passed over by the outer loop, which steps over
                    // every token that is not Packet.
                    LogDefs.logger.Info("SDNF packet " + packet + " is skipped.");
                }
            }
            Report.Info(1, "SDNF file {0}: {1} members, {2} plates.", _fileName, project.beams.Count, project.slabs.Count);
            return project;
        }

        private void readMember(ProjectInfo _project, Dictionary<String, CrossSection> _sections, List<String> _tokens, Int32 _pos, Double _scale)
        {
            String id = unquote(_tokens[_pos]);
            // The cardinal point must be a plain integer token; Int32.Parse throws FormatException
            // otherwise.
            Int32 cardinal = Int32.Parse(_tokens[_pos + 1], CultureInfo.InvariantCulture);
            String memberClass = unquote(_tokens[_pos + 3]);
            String grade = unquote(_tokens[_pos + 6]);
            String section = unquote(_tokens[_pos + 7]);
            Double rotation = number(_tokens[_pos + 8]);

            Point begin = new Point(number(_tokens[_pos + 11]) * _scale, number(_tokens[_pos + 12]) * _scale, number(_tokens[_pos + 13]) * _scale);
            Point end = new Point(number(_tokens[_pos + 14]) * _scale, number(_tokens[_pos + 15]) * _scale, number(_tokens[_pos + 16]) * _scale);

            // Member names get a B prefix, so SDNF id 7 becomes "B7". Its end nodes go through
            // addNode.
            Beam beam = new Beam("B" + id, _project.addNode(begin), _project.addNode(end), beamType(memberClass));
            beam.crossSection = crossSection(_project, _sections, section, grade);
            // SDNF rotation is in degrees: 90 becomes π / 2 ≈ 1.5708.
            beam.alpha = rotation * Math.PI / 180.0;
            beam.memberSystemLineAt = cardinalToSystemLine(cardinal);
            // Eccentricities come from the first end's offsets (tokens 17 and 18) only.
            beam.eccentricityY = number(_tokens[_pos + 17]) * _scale;
            beam.eccentricityZ = number(_tokens[_pos + 18]) * _scale;
            _project.addBeam(beam);
        }

        private Int32 readPlate(ProjectInfo _project, List<String> _tokens, Int32 _pos, Double _scale)
        {
            String id = unquote(_tokens[_pos]);
            String grade = unquote(_tokens[_pos + 4]);
            Double thickness = number(_tokens[_pos + 5]) * _scale;
            Int32 vertexCount = Int32.Parse(_tokens[_pos + 6], CultureInfo.InvariantCulture);
            // Vertices start right after the seven head tokens.
            Int32 pos = _pos + PLATE_HEAD_VALUES;

            List<Point> vertices = new List<Point>();
            // With 4 vertices at _pos, this reads tokens _pos + 7 to _pos + 18 and returns _pos +
            // 19.
            for (Int32 i = 0; i < vertexCount; ++i, pos += 3)
            {
                Point vertex = new Point(number(_tokens[pos]) * _scale, number(_tokens[pos + 1]) * _scale, number(_tokens[pos + 2]) * _scale);
                vertices.Add(_project.addNode(vertex));
            }
            List<Curve> edges = new List<Curve>();
            for (Int32 i = 0; i < vertices.Count; ++i)
            {
                // The modulo closes the loop: 4 vertices give edges 0-1, 1-2, 2-3 and 3-0.
                edges.Add(new Line(vertices[i], vertices[(i + 1) % vertices.Count]));
            }
            MaterialMapImpl material = findMaterial(grade);
            useMaterial(_project, material);
            _project.addSlab(new Slab("P" + id, SlabType.plate, material, thickness, new Loop(edges)));
            return pos;
        }

        /// <summary>
        /// One cross-section per SDNF section and grade. A mapped section comes from the library;
        /// an unmapped one is reported and replaced by a 100 x 100 mm rectangle.
        /// </summary>
        private CrossSection crossSection(ProjectInfo _project, Dictionary<String, CrossSection> _sections, String _section, String _grade)
        {
            // One cache entry per section and grade pair, e.g. HEA200|S235, so members that share
            // both also share the CrossSection.
            String key = _section + "|" + _grade;
            CrossSection css;
            if (_sections.TryGetValue(key, out css))
            {
                return css;
            }
            String name = _section;
            // The same section with a second grade gets the grade in its name: HEA200 with S235
            // stays "HEA200", then HEA200 with S355 becomes "HEA200 S355".
            if (_project.findCssByName(name) != null)
            {
                name = _section + " " + _grade;
            }
            // Only SDNF cross-section maps are matched, by their SDNF name.
            CrossSectionMapImpl map = m_cssMap.Find(delegate (CrossSectionMapImpl _c) { return (_c as SdnfCrossSection) != null && (_c as SdnfCrossSection).sdnfName == _section; });
            if (map != null)
            {
                css = new CrossSection(name, CrossSection.CssGeometryType.Library);
                css.crossSectionMap = map;
                Report.Info(1, "{0} ---> {1}", _section, map.esaSectionName);
            }
            else
            {
                Report.Warn(1, "Cross-section {0} is missing in mapping database. It was replaced by 100*100.", _section);
                css = new CrossSection(name, CrossSection.CssGeometryType.Rectangle);
                css.H = DEFAULT_CSS_SIZE;
                css.B = DEFAULT_CSS_SIZE;
            }
            css.material = findMaterial(_grade);
            useMaterial(_project, css.material);
            _project.crossSections.Add(css);
            // Cached after the project gets it, so a repeated section and grade pair returns early
            // above without being added twice.
            _sections.Add(key, css);
            return css;
        }

        private static void useMaterial(ProjectInfo _project, MaterialMapImpl _material)
        {
            // Keeps each material once in the project's list, however many sections and plates use
            // it.
            if (!_project.mapMaterials.Contains(_material))
            {
                _project.mapMaterials.Add(_material);
            }
        }

        #endregion

        #region exchange model to SDNF

        private void writeSdnf(ProjectInfo _project, String _fileName)
        {
            StringBuilder sdnf = new StringBuilder();
            // The layout mirrors readSdnf: a packet line, then values whose counts match the fixed
            // offsets of the reader.
            sdnf.AppendLine("Packet 00: Title Packet");
            sdnf.AppendLine(String.Format("{0} {1} {2} {3}", quote(_project.author), quote(_project.project), quote(_project.part), quote(_project.nationalCode)));
            // Title has 8 values: author, project, part and code here, then date, the current
            // time, revision 1 and Meters. On reading back, "meters" matches no unit in unitScale,
            // so the scale is 1.0.
            sdnf.AppendLine(String.Format("{0} {1} 1 {2}", quote(_project.date), quote(DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture)), quote(UNITS_METERS)));

            sdnf.AppendLine("Packet 10: Linear Members");
            // The three zeros fill the slots that readSdnf skips after the count.
            sdnf.AppendLine(String.Format("{0} 0 0 0", _project.beams.Count));
            Int32 id = 1;
            foreach (Beam beam in _project.beams)
            {
                // 7 tokens here, 4, 6 and 4 on the next lines, which gives the 21 of
                // MEMBER_VALUES. The beam name goes in the piece-mark slot, and the reader numbers
                // members by id instead.
                sdnf.AppendLine(String.Format("{0} {1} \"Existing\" {2} \"Steel\" {3} {4}",
                    id++, systemLineToCardinal(beam.memberSystemLineAt), quote(memberClass(beam.type)), quote(beam.name),
                    quote(sdnfGrade(beam.crossSection != null ? beam.crossSection.material : null))));
                // Radians back to degrees. Both mirror flags are written as 0.
                sdnf.AppendLine(String.Format("{0} {1} 0 0", quote(sdnfSection(beam.crossSection)), format(beam.alpha * 180.0 / Math.PI)));
                sdnf.AppendLine(String.Join(" ", new String[] {
                    format(beam.geometry.beginPoint.x), format(beam.geometry.beginPoint.y), format(beam.geometry.beginPoint.z),
                    format(beam.geometry.endPoint.x), format(beam.geometry.endPoint.y), format(beam.geometry.endPoint.z) }));
                // Both ends get the same offsets.
                sdnf.AppendLine(String.Join(" ", new String[] {
                    format(beam.eccentricityY), format(beam.eccentricityZ), format(beam.eccentricityY), format(beam.eccentricityZ) }));
            }

            sdnf.AppendLine("Packet 20: Plates");
            sdnf.AppendLine(String.Format("{0} 0 0 0", _project.slabs.Count));
            id = 1;
            foreach (Slab slab in _project.slabs)
            {
                Loop loop = slab.geometry;
                // Seven head tokens, matching PLATE_HEAD_VALUES, with the edge count as the vertex
                // count.
                sdnf.AppendLine(String.Format("{0} \"Existing\" \"Plate\" {1} {2} {3} {4}",
                    id++, quote(slab.name), quote(sdnfGrade(slab.dbMaterial)), format(slab.thickness), loop.getCount()));
                for (Int32 i = 0; i < loop.getCount(); ++i)
                {
                    // The first point of each edge is its vertex. Because readPlate builds each
                    // edge from consecutive vertices, reading this back gives the same vertex
                    // order.
                    Point vertex = loop.getCurve(i).points[0];
                    sdnf.AppendLine(format(vertex.x) + " " + format(vertex.y) + " " + format(vertex.z));
                }
            }
            File.WriteAllText(_fileName, sdnf.ToString());
            Report.Info(1, "SDNF file {0}: {1} members, {2} plates.", _fileName, _project.beams.Count, _project.slabs.Count);
        }

        #endregion

        #region values

        /// <summary>
        /// Commas and whitespace separate tokens. Quoted text stays one token with its quotes, so
        /// isValue can recognise it. For example, 1,"Beam" 2.5 gives 1, "Beam" and 2.5.
        /// </summary>
        private static List<String> tokenize(String _text)
        {
            List<String> tokens = new List<String>();
            Int32 i = 0;
            while (i < _text.Length)
            {
                Char c = _text[i];
                if (Char.IsWhiteSpace(c) || c == ',')
                {
                    ++i;
                }
                else if (c == '"')
                {
                    Int32 close = _text.IndexOf('"', i + 1);
                    // IndexOf returns -1 when no closing quote follows, which fails this check.
                    DBCCond.InvariantEx(close > i, new FormatException("Unterminated text in SDNF file"));
                    tokens.Add(_text.Substring(i, close - i + 1));
                    i = close + 1;
                }
                else
                {
                    Int32 start = i;
                    // A bare token also ends at a quote, so abc"x" gives abc and "x".
                    while (i < _text.Length && !Char.IsWhiteSpace(_text[i]) && _text[i] != ',' && _text[i] != '"')
                    {
                        ++i;
                    }
                    tokens.Add(_text.Substring(start, i - start));
                }
            }
            return tokens;
        }

        private static Boolean isValue(String _token)
        {
            Double value;
            // Title words such as Title or Linear are neither quoted nor numeric, so readSdnf
            // steps over them.
            return _token.StartsWith("\"") || Double.TryParse(_token, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static String unquote(String _token)
        {
            // Trims every leading and trailing quote character, not just one pair.
            return _token.Trim('"');
        }

        private static String quote(String _text)
        {
            // Inner quotes are dropped because a quoted SDNF value has no escape. Null becomes "".
            return "\"" + (_text ?? "").Replace("\"", "") + "\"";
        }

        private static Double number(String _token)
        {
            return Double.Parse(_token, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static String format(Double _value)
        {
            return _value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>Length unit of the title packet to meters; an unknown unit is taken as meters.</summary>
        private static Double unitScale(String _units)
        {
            String units = _units.ToLowerInvariant();
            // Case is ignored: "Millimeters" gives 0.001, "Feet" gives 0.3048, and "Meters" or any
            // unknown unit gives 1.0.
            if (units.StartsWith("milli") || units == "mm")
            {
                return 0.001;
            }
            if (units.StartsWith("centi") || units == "cm")
            {
                return 0.01;
            }
            if (units.StartsWith("feet") || units.StartsWith("foot") || units == "ft")
            {
                return 0.3048;
            }
            if (units.StartsWith("inch") || units == "in")
            {
                return 0.0254;
            }
            return 1.0;
        }

        private static Beam.BeamType beamType(String _class)
        {
            // Case is ignored. Both "Brace" and "bracing" become wall_bracing, and any other class
            // becomes general.
            switch (_class.ToLowerInvariant())
            {
                case "beam":
                    return Beam.BeamType.beam;
                case "column":
                    return Beam.BeamType.column;
                case "brace":
                case "bracing":
                    return Beam.BeamType.wall_bracing;
                default:
                    return Beam.BeamType.general;
            }
        }

        /// <summary>
        /// Many types share one class, so a round trip narrows them. For example, rafter is written
        /// as Beam and read back as beam, and roof_bracing is written as Brace and read back as
        /// wall_bracing.
        /// </summary>
        private static String memberClass(Beam.BeamType _type)
        {
            switch (_type)
            {
                case Beam.BeamType.beam:
                case Beam.BeamType.rafter:
                case Beam.BeamType.purlin:
                case Beam.BeamType.girt:
                    return "Beam";
                case Beam.BeamType.column:
                case Beam.BeamType.gable_column:
                case Beam.BeamType.secondary_column:
                    return "Column";
                case Beam.BeamType.roof_bracing:
                case Beam.BeamType.wall_bracing:
                    return "Brace";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// Cardinal points 1-9 number the section's corners, edge middles and centre row by row from
        /// the bottom left; 10 is the centroid.
        /// </summary>
        private static readonly ElementCoordSys[] CARDINAL_POINTS = new ElementCoordSys[] {
            ElementCoordSys.bottom_left, ElementCoordSys.bottom, ElementCoordSys.bottom_right,
            ElementCoordSys.left, ElementCoordSys.center, ElementCoordSys.right,
            ElementCoordSys.upper_left, ElementCoordSys.upper, ElementCoordSys.upper_right };

        private static ElementCoordSys cardinalToSystemLine(Int32 _cardinal)
        {
            // Cardinal 1 gives bottom_left and 5 gives center. The centroid 10, and any other
            // number outside 1-9, also gives center.
            return (_cardinal >= 1 && _cardinal <= CARDINAL_POINTS.Length) ? CARDINAL_POINTS[_cardinal - 1] : ElementCoordSys.center;
        }

        private static Int32 systemLineToCardinal(ElementCoordSys _systemLine)
        {
            Int32 index = Array.IndexOf(CARDINAL_POINTS, _systemLine);
            // A system line missing from the table is written as 5, which reads back as center.
            return (index >= 0) ? index + 1 : 5;
        }

        #endregion
    }
}
