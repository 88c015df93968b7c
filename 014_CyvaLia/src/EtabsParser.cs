/*
 * Converts between an ETABS e2k text model and a ProjectInfo, in both directions. Reading first
 * indexes the stream: createIndexes reads every line through readEntityLine, and parseContainer
 * records the position just after each known "$ " section header in a Containers object. Each read
 * step then starts at its section's position, reads lines until a blank one, and splits them with
 * EntiteParser into tokens, where a quoted run counts as one token. Points, storey elevations and
 * the link from an ETABS line or area plus storey to the created member sit in the shared list
 * m_cachedData, which later steps search by name, so readData has to run its steps in a fixed
 * order. Writing goes through writeData, which first caches storey-relative points and then emits
 * the sections one after another through a single TextWriter.
 */
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.IO;
using WELBENEX.Structure;
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Tools;
using WELBENEX.Tools.Logger;
using WELBENEX.Tools.Units;
using System.Resources;
using WELBENEX.Structure.AddData;
using System.Globalization;

using WELBENEX.Structure.Loads;
using WELBENEX.Tools.DBC;

using WELBENEX.Mapping;
using WELBENEX.Helpers;
using System;

namespace CyvaLia
{
    /// <summary>
    /// An instance works on the FileStream handed to the constructor. readEntityLine seeks to an
    /// absolute offset before it reads each line, so no reading method depends on where an earlier
    /// call left the stream position.
    /// </summary>
    class EtabsParser
    {
        #region Class::PositionIdx
        /// <summary>
        /// A line counter paired with the byte offset where that line starts in the stream. Both
        /// values start at -1. isValid treats that state as "no position". A missing section header
        /// leaves it in Containers, and readEntityLine returns it once the stream is exhausted.
        /// </summary>
        private class PositionIdx
        {

            
            #region Properties:

            public int line
            {
                get { return m_line; }
                set { m_line =value; }
            }
            public long filePos
            {
                get { return m_filePos; }
                set { m_filePos = value; }
            }
            #endregion

            #region Data Members:
            /// <summary>
            /// The -1 defaults are what a parameterless PositionIdx carries, which makes a fresh
            /// instance the marker for an absent section or the end of the stream.
            /// </summary>
            private int m_line =-1;
            private long m_filePos =-1;
            #endregion

            #region Constructors:
            public PositionIdx()
            { 
            }
            /// <summary>
            /// Used by readEntityLine to describe the line after the one just read: the next line
            /// number and the stream offset directly after the LF byte.
            /// </summary>
            public PositionIdx(int _line,long _filePos)
            {
                m_line = _line;
                m_filePos = _filePos;
            }
            /// <summary>
            /// parseContainer copies the position it is given, so each stored section start is its
            /// own object, separate from the position that createIndexes keeps advancing.
            /// </summary>
            public PositionIdx(PositionIdx _copy)
	        {
                m_line = _copy.m_line;
                m_filePos = _copy.m_filePos;
	        }

            #endregion

            #region Member functions:
            /// <summary>
            /// Both values must be set. A position that has a line number but an offset of -1, or
            /// the other way round, still counts as invalid.
            /// </summary>
            public bool isValid()
            {
                if (m_line != -1 && m_filePos !=-1)
                {
                    return true;
                }
                return false;
            }
            #endregion

           
        }

        #endregion

        #region Class::Containers
        /// <summary>
        /// Holds the start positions of the e2k sections. Each field is the position of the first
        /// line after its "$ " header, because parseContainer receives the position that follows
        /// the header line. A reader's first readEntityLine from a field therefore returns the
        /// section's first data line, not the header. A field stays at the invalid default when the
        /// file has no such header or when parseContainer has no branch for it, and most readers
        /// test isValid so they can treat the section as optional.
        /// </summary>
        private class Containers
        {
            #region Constants:

            public const int INV_POS = -1 ;
            #endregion
            
            #region Data Members:


            /// <summary>
            /// One field per known section. The readers look up their section here and never search
            /// the stream for headers themselves.
            /// </summary>
            public PositionIdx m_file = new PositionIdx();
            public PositionIdx m_program = new PositionIdx();
            public PositionIdx m_controls= new PositionIdx();
            public PositionIdx m_stories= new PositionIdx();
            public PositionIdx m_diaphragm= new PositionIdx();
            public PositionIdx m_grids= new PositionIdx();
            public PositionIdx m_material= new PositionIdx();
            public PositionIdx m_frameSections= new PositionIdx();
            public PositionIdx m_autoSection = new PositionIdx();
            public PositionIdx m_nonPrismaticSection = new PositionIdx();
            public PositionIdx m_rebardefinition= new PositionIdx();
            public PositionIdx m_concreteSection= new PositionIdx();
            public PositionIdx m_shellprop= new PositionIdx();
            public PositionIdx m_linkprop= new PositionIdx();
            public PositionIdx m_pierSpandrel= new PositionIdx();
            public PositionIdx m_pointCoordinates= new PositionIdx();
            public PositionIdx m_lineConnectivities= new PositionIdx();
            public PositionIdx m_areaConnectivities = new PositionIdx();
            public PositionIdx m_groups = new PositionIdx();
            public PositionIdx m_pointAssigns = new PositionIdx();
            public PositionIdx m_lineAssigns = new PositionIdx();
            public PositionIdx m_areaAssigns = new PositionIdx();
            public PositionIdx m_staticLoads = new PositionIdx();
            public PositionIdx m_pointsObjectLoads = new PositionIdx();
            public PositionIdx m_lineObjectLoads = new PositionIdx();
            public PositionIdx m_areaObjectLoads = new PositionIdx();
            public PositionIdx m_analysisOptions = new PositionIdx();
            public PositionIdx m_functions = new PositionIdx();
            public PositionIdx m_responseSpectrumCases = new PositionIdx();
            public PositionIdx m_staticNonlinearCases = new PositionIdx();
            public PositionIdx m_loadCombinations = new PositionIdx();
            public PositionIdx m_steelDesignPreferences = new PositionIdx();
            public PositionIdx m_steelDesignOverwrites = new PositionIdx();
            public PositionIdx m_concreteDesignPreferences = new PositionIdx();
            public PositionIdx m_compositeDesignPreferences = new PositionIdx();
            public PositionIdx m_wallDesignPreferences = new PositionIdx();
            public PositionIdx m_pierDesignOverwrites = new PositionIdx();
            public PositionIdx m_spandrelDesignOverwrites = new PositionIdx();
            public PositionIdx m_dimensionLines = new PositionIdx();
            public PositionIdx m_developedElevations = new PositionIdx();
            public PositionIdx m_log = new PositionIdx();
            public PositionIdx m_endOfModelFile = new PositionIdx();
            #endregion

            #region member functions:
            /// <summary>
            /// Resets every section by giving it a fresh PositionIdx, so no field goes on sharing
            /// an object that was handed out earlier.
            /// </summary>
            void invalidate()
            { 
                m_file = new PositionIdx();
                m_program = new PositionIdx();
                m_controls= new PositionIdx();
                m_stories= new PositionIdx();
                m_diaphragm= new PositionIdx();
                m_grids= new PositionIdx();
                m_material= new PositionIdx();
                m_frameSections= new PositionIdx();
                m_autoSection = new PositionIdx();
                m_nonPrismaticSection = new PositionIdx();
                m_rebardefinition= new PositionIdx();
                m_concreteSection= new PositionIdx();
                m_shellprop= new PositionIdx();
                m_linkprop= new PositionIdx();
                m_pierSpandrel= new PositionIdx();
                m_pointCoordinates= new PositionIdx();
                m_lineConnectivities= new PositionIdx();
                m_areaConnectivities = new PositionIdx();
                m_groups = new PositionIdx();
                m_pointAssigns = new PositionIdx();
                m_lineAssigns = new PositionIdx();
                m_areaAssigns = new PositionIdx();
                m_staticLoads = new PositionIdx();
                m_pointsObjectLoads = new PositionIdx();
                m_lineObjectLoads = new PositionIdx();
                m_areaObjectLoads = new PositionIdx();
                m_analysisOptions = new PositionIdx();
                m_functions = new PositionIdx();
                m_responseSpectrumCases = new PositionIdx();
                m_staticNonlinearCases = new PositionIdx();
                m_loadCombinations = new PositionIdx();
                m_steelDesignPreferences = new PositionIdx();
                m_steelDesignOverwrites = new PositionIdx();
                m_concreteDesignPreferences = new PositionIdx();
                m_compositeDesignPreferences = new PositionIdx();
                m_wallDesignPreferences = new PositionIdx();
                m_pierDesignOverwrites = new PositionIdx();
                m_spandrelDesignOverwrites = new PositionIdx();
                m_dimensionLines = new PositionIdx();
                m_developedElevations = new PositionIdx();
                m_log = new PositionIdx();
                m_endOfModelFile = new PositionIdx();
            }
            #endregion

        }
        #endregion

        #region Datamembers:
        /// <summary>
        /// Names of the two layers that readData adds before anything else. readBeam and readSlab
        /// refer to them by index: layers[0] for beams whose section is NONE and layers[1] for
        /// areas whose shell property is NONE. Because of that, the order of the two Add calls
        /// matters.
        /// </summary>
        private const string NULLBEAM_LAYER = "NullBeam";
        private const string NULLSLAB_LAYER = "NullSlab";
        private const int ETABS_SUPPORTED_WALL_NODE_COUNT = 4;
        /// <summary>
        /// Reading and writing share this stream. readEntityLine seeks in it for every line, and
        /// writeData wraps it in a StreamWriter whose Close also closes the stream.
        /// </summary>
        private FileStream m_stream = null;
        private bool m_isValid = false;
        /// <summary>
        /// The constructor replaces this instance, and createIndexes fills it. Every reader takes
        /// its starting position from it.
        /// </summary>
        private Containers m_containers = new Containers();
        /// <summary>
        /// Set once per read through the data property in readData, or from the caller's model in
        /// writeData.
        /// </summary>
        private ProjectInfo m_data = null;

        /// <summary>
        /// Units of the source file, as set by initUnitsSystem. Newton and meter are the defaults,
        /// and initUnitsSystem also falls back to them for unknown unit names. Every read
        /// conversion goes through these two fields.
        /// </summary>
        private UnitCoversion.UnitForceType m_unitForceSystem = UnitCoversion.UnitForceType.Newton;
        private UnitCoversion.UnitLenTypes m_unitLenSystem = UnitCoversion.UnitLenTypes.meter;

        /// <summary>
        /// A cache of mixed entries: CachedPointData, CacheDoubleData, CacheStringData and
        /// CachedBeamSlabData. Lookups use ArrayList.IndexOf, which calls each stored entry's
        /// Equals with the probe, so passing a plain name finds the first entry whose type treats
        /// itself as equal to that name. Point entries are added before storey entries. Storey
        /// entries are added one after another in file order, and readBeam and readSlab rely on
        /// that when they take the entry that follows a storey.
        /// </summary>
        private ArrayList m_cachedData = new ArrayList();
        /// <summary>
        /// The cross-section map read from the configured map file. It stays null when no file is
        /// configured or when loading fails, and readCssData and writeFrameSection then skip the
        /// map lookups.
        /// </summary>
        private List<CrossSectionMapImpl> m_loadedMapCss = null;

        /// <summary>
        /// Report texts are looked up by key. GetString returns null for a key that is not in the
        /// resources.
        /// </summary>
        private readonly System.Resources.ResourceManager m_resManager = null;
        /// <summary>
        /// The number format for parseDoubleString. The constructor sets '.' as the decimal
        /// separator and removes the group separator, so parsing does not depend on the current
        /// culture.
        /// </summary>
        private NumberFormatInfo m_numFormat = new NumberFormatInfo();
        
        /// <summary>
        /// Tested by createIndexes before it scans the stream.
        /// </summary>
        private bool m_createdIdx = false;

        //geometry of model
        private double m_maxX, m_minX;
        /// <summary>
        /// Model extents that writeStoreys fills from the model's nodes. They start at the default
        /// 0.0 and can only widen, so the range always includes 0. For example, nodes with x from 5
        /// to 10 give m_minX 0 and m_maxX 10. writeGrids, writePoints and the two storey writers
        /// read these values afterwards.
        /// </summary>
        private double m_maxY, m_minY;
        private double m_maxZ, m_minZ;
        #endregion

        #region Constructors:

        /// <summary>
        /// Only stores the stream and prepares helpers. Nothing is read until readData,
        /// readQuickInfo or readMaterials run, and each of these builds the section index through
        /// createIndexes first.
        /// </summary>
        public EtabsParser(FileStream _stream)
        {
            // A null stream fails the DBCCond precondition before any field is set.
            DBCCond.Require(_stream != null, "Stream must valid");

            // Report messages come from the CyvaLia.Parser.ReportMessages resources of this
            // assembly.
            m_resManager = new System.Resources.ResourceManager("CyvaLia.Parser.ReportMessages", GetType().Assembly);
            m_containers = new Containers();
            
            m_stream = _stream;
            m_cachedData = new ArrayList();

            // A fixed '.' separator and an empty group separator. Together with the comma-to-dot
            // replacement in parseDoubleString, both 2.5 and 2,5 parse as 2.5.
            m_numFormat.NumberDecimalSeparator = ".";
            m_numFormat.NumberGroupSeparator = "";
            
            // Cleared only by validate. readData and createIndexes require it to be set.
            m_isValid = true;
        }
        #endregion

        #region Properties:
        
        /// <summary>
        /// Both accessors check through DBCCond.Ensure that a model is present. Reading data before
        /// readData or writeData has assigned one fails that check.
        /// </summary>
        public ProjectInfo data
        {
            get 
            {
                DBCCond.Ensure(m_data != null, "Must exist");
                return m_data;
            }
            set
            {
                DBCCond.Ensure(value != null, "Must exist");
                m_data = value;
            }
        }
        #endregion

        #region Member function:
        #region reading from etabs file
        /// <summary>
        /// Builds a new ProjectInfo from the indexed file. The step order follows data
        /// dependencies. Units are set before any value is converted. Points and storeys are cached
        /// before anything places a node. Cross sections, including the trailing NONE section,
        /// exist before beams look them up by name. Slabs exist before openings look for a parent
        /// slab. Beams and slabs come before loads, which find their member through the
        /// CachedBeamSlabData entries added by readBeam and readSlab. _materials becomes
        /// data.mapMaterials, and several readers index its first element, so it must contain at
        /// least one entry.
        /// </summary>
        public void readData(List<MaterialMapImpl> _materials)
        {
            DBCCond.Require(m_isValid, "Must be valid stream.");
            // Builds the section positions that every later step starts from.
            createIndexes();
            // Must run before the caches are filled, because point coordinates and storey heights
            // are converted with the units it sets.
            initUnitsSystem();

            // Caches every POINT line and loads the cross-section map. Nodes for beams, slabs,
            // supports and loads are later built from these cached points.
            cacheReadedData();
            // Throws ParserException when the file has no stories section. This call sits outside
            // the try below, so that exception reaches the caller instead of being logged.
            cacheStories();

            try
            {
                // A parser fills a model only once. A second readData on the same instance fails
                // this invariant, because the first call already set m_data.
                DBCCond.Invariant(m_data == null, "can't update/overrite alwase must new");
                data = new ProjectInfo();
                // The material list is attached before any cross section or slab is read, since
                // those pick their material from it.
                data.mapMaterials = _materials;
                // NullBeam is added first and NullSlab second, so they land at layers[0] and
                // layers[1], the indexes that readBeam and readSlab use.
                data.layers.Add(new Layer(NULLBEAM_LAYER, true, true));
                data.layers.Add(new Layer(NULLSLAB_LAYER, true, true));

                // Only reads the program line when that section exists. The result is a text
                // description, not a check of the file version.
                readVersion();
                readProject();
                readStoreys();
                readCrossSection();
                readNodeSupport();
                
                // readBeam resolves sections by name, so this step has to follow readCrossSection,
                // which also adds the NONE section.
                readBeams();
                readSlabs();
                readOpening();
                
                // Load cases, combinations and member loads come last. Member loads find their
                // beam or slab through cache entries made in the steps above.
                readLoads();
            }
            catch (ParserException ex)
            {
                // A ParserException from any step stops the remaining steps. Whatever was read
                // before it stays in data.
                LogDefs.logger.Fatal(ex);
            }
        }
        private void readStoreys()
        {
            PositionIdx curPos = m_containers.m_pointAssigns;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//stories are optimal data
                return;
            }
            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                if (lineData.StartsWith("STORY") == false && lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
        }

        /// <summary>
        /// Reads a title and a version without building a model. The title is token 1 of the second
        /// line after the CONTROLS header, which in files written by writeProject is the TITLE1
        /// line. The version is token 3 of the first line after PROGRAM INFORMATION. Neither
        /// position is checked with isValid first.
        /// </summary>
        public QuickProjectInfo readQuickInfo()
        {
            string version = null;
            string lineData = null;
            createIndexes();

            //second line of controls is the first title
            PositionIdx curPos = m_containers.m_controls;
            // The first line after CONTROLS holds the units. It is read and thrown away so that
            // the next read returns the title line.
            curPos = readEntityLine(curPos, out lineData);
            curPos = readEntityLine(curPos, out lineData);
            // For TITLE1 "My project" the tokens are TITLE1 and My project, so Data[1] is the
            // title without its quotes.
            EntiteParser titleParser = new EntiteParser(lineData);
            string title = titleParser.Data[1];

            //program information holds the version
            curPos = m_containers.m_program;
            // For PROGRAM  ETABS  VERSION  "9.2.0" the tokens are PROGRAM, ETABS, VERSION and
            // 9.2.0, which puts the version at Data[3].
            curPos = readEntityLine(curPos, out lineData);
            EntiteParser programParser = new EntiteParser(lineData);
            version = programParser.Data[3];

            return new QuickProjectInfo(title, version);
        }

        /// <summary>
        /// Joins tokens 1 to 3 of the program line into data.description. The line PROGRAM ETABS
        /// VERSION "9.2.0" gives "ETABS VERSION 9.2.0", which is then reported.
        /// </summary>
        private void readVersion()
        {
            PositionIdx curPos = m_containers.m_program;
            string lineData = null;

            // A file without a program section keeps the description ProjectInfo starts with.
            if (!curPos.isValid())
            {//program information is optimal data
                return;
            }

            curPos = readEntityLine(curPos, out lineData);
            lineData = lineData.TrimStart();
            EntiteParser versionParser = new EntiteParser(lineData);
            data.description = string.Format("{0} {1} {2}", versionParser.Data[1], versionParser.Data[2], versionParser.Data[3]);
            Report.Info(1, m_resManager.GetString("ETABS_VERSION"), data.description);
        }

        /// <summary>
        /// Walks the controls block up to its blank line. TITLE1 becomes the author and TITLE2 the
        /// project, the same mapping that writeProject uses, so both values survive a write
        /// followed by a read. The UNITS line and any other lines are passed over here, since
        /// initUnitsSystem handles units.
        /// </summary>
        private void readProject()
        {
            PositionIdx curPos = m_containers.m_controls;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//controls are optimal data
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                // StartsWith runs on the trimmed line, so the leading spaces that writeProject
                // puts in front of TITLE1 do not matter.
                if (lineData.StartsWith("TITLE1"))
                {
                    EntiteParser authorParser = new EntiteParser(lineData);
                    data.author = authorParser.Data[1];
                    Report.Info(1, m_resManager.GetString("AUTHOR"), data.author);
                }
                else if (lineData.StartsWith("TITLE2"))
                {
                    EntiteParser projectParser = new EntiteParser(lineData);
                    data.project = projectParser.Data[1];
                    Report.Info(1, m_resManager.GetString("PROJECT"), data.project);
                }
                else if (lineData.Equals("") == true)
                {
                    // TrimStart removes the CR left by readEntityLine as well, so the blank line
                    // of a CRLF file compares equal to the empty string here.
                    exitLoop = true;
                }

            } while (!exitLoop);
        }
        #endregion
        #region writes of composition model

        /// <summary>
        /// Writes the whole model through one ASCII StreamWriter on m_stream and closes it at the
        /// end, which closes the stream too. The order of the write calls matters.
        /// prepareGeometryForStorey fills the cache before anything looks up storey points or
        /// member storeys, and writeStoreys computes the extents that writeGrids and writePoints
        /// use.
        /// </summary>
        public void writeData(ProjectInfo _data)
        {
            data = _data;
            // Encoding.ASCII replaces non-ASCII characters with '?', which is why names pass
            // through Lang.RemoveDiacritics before being written.
            // Lines end in CRLF as in an ETABS file, whatever the platform.
            TextWriter tw = new StreamWriter(m_stream, Encoding.ASCII) { NewLine = "\r\n" };
            
            // An empty cssMapFile setting switches the map off. A failed load is logged, and
            // writing continues with m_loadedMapCss still null.
            if (Program.m_mgr.config.configData.cssMapFile.Length > 0)
            {
                try
                {
                    EtabsMapParser mapParser = new EtabsMapParser(Program.m_mgr.config.configData.cssMapFile);
                    m_loadedMapCss = mapParser.readCssContainer();
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown. Without the map, writeFrameSection
                    // writes only its header and the blank line.
                    LogDefs.logger.Error("Map database can't loaded.", ex);
                }
            }


            // Storey-relative points and member-to-storey names are cached only for models that
            // have storeys. Without them, every writer falls back to plain node names and the
            // storey BASE.
            if (m_data.hasStoreys())
            {
                prepareGeometryForStorey();
            }
            // The header, controls and storey blocks come first. The storeys are written before
            // the points, and the points refer to storey heights that the reader adds back.
            createHeader(tw);
            writeProject(tw);
            writeStoreys(tw);
            writeGrids(tw);

            // Materials are written before frame sections and shell properties, which refer to
            // them by name.
            writeMaterials(tw);
            writeFrameSection(tw);
            writePlateProp(tw);

            // Geometry comes before assigns, and assigns come before loads, in the same section
            // order that parseContainer recognises when the file is read back.
            writePoints(tw);
            writeLineConectivities(tw);
            writeAreaConectivities(tw);
            writePointAssign(tw);
            writeLineAssign(tw);
            writeAreaAssign(tw);
            
            // Load cases are written before combinations and member loads, which name those cases.
            writeStaticLoad(tw);
            writeLoadCombination(tw);
            writePointLoad(tw);
            writeLineLoad(tw);
            writeAreaObjectLoads(tw);

            // Closing flushes the writer's buffer. Without it the tail of the file could stay
            // unwritten.
            tw.Close();
        }

        /// <summary>
        /// Records, for each member that a storey references and that is in the model's member
        /// lists, which storey the member is on. It also records a copy of each of the member's
        /// points with z measured from the storey top. Point IDs are the member name, "_" and the
        /// node name, so a node shared by two members gets one cached point per member. The
        /// connectivity writers look the points up by the same IDs.
        /// </summary>
        private void prepareGeometryForStorey()
        {
            // The copied lists are only searched with Contains, so a storey reference to a member
            // that is not in the model is skipped.
            List<Beam> bInStorey = new List<Beam>(data.beams);
            List<Slab> sInStorey = new List<Slab>(data.slabs);
            List<Opening> oInStorey = new List<Opening>(data.opening);
            List<SubRegion> ssInStorey = new List<SubRegion>(data.subregion);

            Storey baseStorey = null;
            //in this version we expecting that the first storey with Elevation >= 0 is 'base storey'
            foreach (var item in data.storey)
            {
                // A storey qualifies when its bottom or its top is at or above 0. Example: a
                // storey with bottom -3 and height 3 qualifies, because its top is 0.
                if (item.zBottom >= 0 || (item.zBottom + item.hFl) >= 0)
                {
                    baseStorey = item;
                    break;
                }
            }
            // When no storey reaches 0, the last listed storey becomes the base.
            if (baseStorey == null)
            {//set the latest storey as base
                baseStorey = data.storey[data.storey.Count - 1];
            }
            // Stored under the key BASE_STOREY. writeLineLoad falls back to this name for point
            // moments on beams that have no storey entry.
            m_cachedData.Add(new CacheStringData("BASE_STOREY", Lang.RemoveDiacritics(baseStorey.name)));
            //ETABS cannot model different heigth of floors.Each storey must have the same height except the last one
            data.storey[data.storey.Count - 1].hFl = data.storey[data.storey.Count - 2].hFl;
            
            // Runs after the last storey's hFl was overwritten with the hFl of the storey before
            // it, so points on the last storey use that copied height. The statement before this
            // loop reads storey[Count - 2], so the method needs at least two storeys.
            foreach (var rStorey in data.storey)
            {
                // A storey's references may mix beams, slabs, openings and subregions. Each type
                // is handled by its own branch below.
                foreach (var r in rStorey.references)
                {
                    // The type tests run in order, so an object that passes more than one test is
                    // handled by the first branch it passes.
                    if (r is Beam)
                    {
                        Beam rBeam = (r as Beam);
                        // The member-to-storey entry lets writeLineAssign, writeAreaAssign and the
                        // load writers put the member's storey name on its line.
                        if (bInStorey.Contains(rBeam))
                        {
                            //this beam belong to appropriate storey than add this information to cache
                            m_cachedData.Add(new CacheStringData(Lang.RemoveDiacritics(rBeam.name), Lang.RemoveDiacritics(rStorey.name)));

                            //enlarge the point elevation about Z coordinate of storey
                            Node node = rBeam.geometry.beginPoint as Node;
                            // The stored z is hFl - (z - zBottom), which is the storey top minus
                            // the node z. Example: with zBottom 6 and hFl 3, a node at 9 gives 0
                            // and a node at 6 gives 3.
                            m_cachedData.Add(new CachedPointData(
                                        Lang.RemoveDiacritics(rBeam.name) + "_" + Lang.RemoveDiacritics(node.name),//ID
                                        node.x, node.y, rStorey.hFl - (node.z - rStorey.zBottom)));
                            // The end point gets its own entry under the same member-name prefix,
                            // which writeLineConectivities needs when it looks up both ends.
                            node = rBeam.geometry.endPoint as Node;
                            m_cachedData.Add(new CachedPointData(
                                        Lang.RemoveDiacritics(rBeam.name) + "_" + Lang.RemoveDiacritics(node.name),//ID
                                        node.x, node.y, rStorey.hFl - (node.z - rStorey.zBottom)));
                        }

                    }
                    else if (r is Slab)
                    {
                        Slab rSlab = (r as Slab);
                        // Slabs are cached the same way as beams. Their points come from the
                        // boundary loop, not from two ends.
                        if (sInStorey.Contains(rSlab))
                        {
                            //this slab belong to appropriate storey than add this information to cache
                            m_cachedData.Add(new CacheStringData(Lang.RemoveDiacritics(rSlab.name), Lang.RemoveDiacritics(rStorey.name)));

                            //enlarge the point elevation about Z coordinate of storey
                            for (int index = 0; index < rSlab.geometry.getCount(); ++index)
                            {
                                Node node = null;
                                // Only the first point of each curve is cached. In a closed loop
                                // that covers every vertex exactly once.
                                node = rSlab.geometry.getCurve(index).points[0] as Node;
                                
                                m_cachedData.Add(new CachedPointData(
                                                    Lang.RemoveDiacritics(rSlab.name) + "_" + Lang.RemoveDiacritics(node.name),//ID
                                                    node.x, node.y,
                                                    rStorey.hFl - (node.z - rStorey.zBottom)));
                            }
                        }

                    }
                    else if (r is Opening)
                    {
                        Opening rOpening = (r as Opening);
                        // Openings follow the slab pattern. writeAreaConectivities then finds
                        // their vertices under the opening name prefix.
                        if (oInStorey.Contains(rOpening))
                        {
                            //this opening belong to appropriate storey than add this information to cache
                            m_cachedData.Add(new CacheStringData(Lang.RemoveDiacritics(rOpening.name), Lang.RemoveDiacritics(rStorey.name)));

                            //enlarge the point elevation about Z coordinate of storey
                            for (int index = 0; index < rOpening.geometry.getCount(); ++index)
                            {
                                Node node = null;
                                // The first point of each edge curve stands for one vertex, just
                                // as it does for slabs.
                                node = rOpening.geometry.getCurve(index).points[0] as Node;

                                m_cachedData.Add(new CachedPointData(
                                                    Lang.RemoveDiacritics(rOpening.name) + "_" + Lang.RemoveDiacritics(node.name),//ID
                                                    node.x, node.y,
                                                    rStorey.hFl - (node.z - rStorey.zBottom)));
                            }
                        }

                    }
                    else if (r is SubRegion)
                    {
                        SubRegion rSubRegion = (r as SubRegion);
                        // Subregions are handled like slabs. writeAreaAssign looks up their storey
                        // by name.
                        if (ssInStorey.Contains(rSubRegion))
                        {
                            //this subregion belong to appropriate storey than add this information to cache
                            m_cachedData.Add(new CacheStringData(Lang.RemoveDiacritics(rSubRegion.name), Lang.RemoveDiacritics(rStorey.name)));

                            //enlarge the point elevation about Z coordinate of storey
                            for (int index = 0; index < rSubRegion.geometry.getCount(); ++index)
                            {
                                Node node = null;
                                // The z here uses the same storey-top formula as for beams and
                                // slabs.
                                node = rSubRegion.geometry.getCurve(index).points[0] as Node;

                                m_cachedData.Add(new CachedPointData(
                                                    Lang.RemoveDiacritics(rSubRegion.name) + "_" + Lang.RemoveDiacritics(node.name),//ID
                                                    node.x, node.y,
                                                    rStorey.hFl - (node.z - rStorey.zBottom)));
                            }
                        }

                    }
                }//for all references
            }//for all storeys
        }
        #endregion
        

        #region read material
        /// <summary>
        /// Lists ETABS material names together with a design type. It reads the material section
        /// two lines at a time: the first line of each pair supplies the name at token 1 and the
        /// second supplies token 3, as in MATERIAL "CONC" DESIGNTYPE "CONCRETE". That assumes two
        /// lines per material, which is how writeMaterials writes them. The loop stops when the
        /// first line of a pair is blank.
        /// </summary>
        public List<EtabsMaterialMap> readMaterials()
        {
            List<EtabsMaterialMap> maps = new List<EtabsMaterialMap>();
            // Builds the index itself, so this method can run before readData.
            createIndexes();
            PositionIdx curPos = m_containers.m_material;
            bool exitLoop = false;
            string tmpRow = null, mfRow = null;
            do
            {
                // Both reads advance curPos, so each pass of the loop consumes one pair of lines.
                curPos = readEntityLine(curPos, out tmpRow);
                // The second line of the pair is parsed only when the first one starts with
                // MATERIAL.
                curPos = readEntityLine(curPos, out mfRow);

                tmpRow = tmpRow.TrimStart();
                if(tmpRow.StartsWith("MATERIAL"))
                {
                    EntiteParser mtrlParser = new EntiteParser(tmpRow);
                    EntiteParser mfParser = new EntiteParser(mfRow);
                    // For the pair MATERIAL "C30" M 2.4 ... and MATERIAL "C30" DESIGNTYPE
                    // "CONCRETE" FY ..., the map holds C30 and CONCRETE.
                    maps.Add(new EtabsMaterialMap(mtrlParser.Data[1], mfParser.Data[3]));
                }else if(tmpRow.Equals("") ==true)
                {
                    // The end test runs on the first line of a pair. A blank that lands on the
                    // second line of a pair is not checked here.
                    exitLoop = true;
                }

            } while (!exitLoop);
            return maps;
        }
        #endregion

        #region read cross sections

        /// <summary>
        /// Delete uselss part of line.
        /// FILE "EXCDB"
        /// </summary>
        /// <param name="_line"></param>
        void delUnusedPartOfLine(ref string _line)
        {
            // Cuts the keyword FILE and its quoted value out of the line, so the token positions
            // after it match lines that have no FILE part. Example: in X FILE "AB" Y, FILE is at 2
            // and the quotes at 7 and 10, and Remove(2, 9) leaves X  Y. A FILE at index 0 is left
            // alone.
            int index = _line.IndexOf("FILE");
            if (index > 0)
            {
                // The search for the opening quote starts at FILE itself, so quotes earlier in the
                // line are not considered.
                int subIndex = _line.IndexOf('"', index);
                if (subIndex > 0)
                {
                    subIndex = _line.IndexOf('"', subIndex + 1);
                    // Turns the index of the closing quote into a length measured from FILE: 10 +
                    // 1 - 2 = 9 in the example above.
                    subIndex = subIndex + 1 - index;//find all
                    // The line is replaced through the ref parameter, and readCrossSection then
                    // parses the shortened text.
                    _line = _line.Remove(index, subIndex);
                }
            }
        }
        /// <summary>
        /// Turns FRAMESECTION lines into CrossSection objects. Lines with more than five tokens and
        /// MATERIAL as the third token carry dimensions and go to readCssData. Shorter SHAPE lines
        /// name an auto-select list and become a renamed copy of that list's first section, which
        /// is only found if it was read earlier in the same section. Other short lines become a 0.5
        /// by 0.3 rectangle of the first material, with a warning.
        /// </summary>
        private void readCrossSection()
        {
            PositionIdx curPos = m_containers.m_frameSections;
            bool exitLoop = false;
            string lineData = null;
            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                // Trimmed first, so indented lines still match the keyword.
                if (lineData.StartsWith("FRAMESECTION"))
                {
                    // Removing FILE "..." here keeps the token count and the positions after it
                    // the same as for lines that have no FILE part.
                    delUnusedPartOfLine(ref lineData);
                    EntiteParser entiteParser = new EntiteParser(lineData);
                    // Example: FRAMESECTION "C1" MATERIAL "CONC" SHAPE "Rectangular" D 0.5 B 0.3
                    // has ten tokens. Lines longer than five tokens whose third token is not
                    // MATERIAL add nothing.
                    if (entiteParser.Data.GetLength(0) > 5)
                    {
                        // Dimensioned sections go to readCssData, which needs the material token
                        // at Data[3] and the shape at Data[5].
                        if (entiteParser.Data[2] == "MATERIAL")
                        {
                            CrossSection tmpCss = null;
                            tmpCss = readCssData(entiteParser);
                            data.crossSections.Add(tmpCss);
                        }
                    }
                    else
                    {
                        // An auto-select line such as FRAMESECTION "A1" SHAPE "Auto Select List"
                        // has four tokens and reaches this branch.
                        if (entiteParser.Data[2] == "SHAPE")
                        {
                            CssMapPredicate mapPredicate = new CssMapPredicate();
                            // getAutoSectionFirstCssName returns token 2 of the matching
                            // AUTOSECTION line, or an empty string when it finds none.
                            mapPredicate.cssName = getAutoSectionFirstCssName(entiteParser.Data[1]);
                            CrossSection tmpCssOriginal = data.crossSections.Find(mapPredicate.byName);
                            if (tmpCssOriginal != null)
                            {
                                // The copy takes the auto-select name with unsupported characters
                                // removed, so beams assigned that name find it after the same
                                // stripping in readBeam.
                                CrossSection tmpCssCopy = new CrossSection(removeUnsupportChars(entiteParser.Data[1]), tmpCssOriginal.cssType);
                                tmpCssCopy.copyIntenalData(tmpCssOriginal);
                                data.crossSections.Add(tmpCssCopy);
                            }
                            else
                            {//prozatimni reseni invalidace
                                // If the first member of the list has not been read, a placeholder
                                // rectangle takes its place and an error is reported.
                                CrossSection defCss = new CrossSection(removeUnsupportChars(entiteParser.Data[1]), CrossSection.CssGeometryType.Rectangle);
                                defCss.material = this.data.mapMaterials[0];
                                defCss.H = 0.5;
                                defCss.B = 0.3;
                                data.crossSections.Add(defCss);

                                Report.Error(1, m_resManager.GetString("ERROR_CSS_CANT_CONVERT"), defCss.name);
                                LogDefs.logger.Error("Can't find Autosection first type of cros section.");
                            }
                        }
                        else
                        {
                            // A short line that is neither MATERIAL nor SHAPE also becomes a
                            // placeholder rectangle, reported as a warning.
                            CrossSection defCss = new CrossSection(removeUnsupportChars(entiteParser.Data[1]), CrossSection.CssGeometryType.Rectangle);
                            defCss.material = this.data.mapMaterials[0];
                            defCss.H = 0.5;
                            defCss.B = 0.3;
                            data.crossSections.Add(defCss);

                            Report.Warn(1, m_resManager.GetString("ERROR_CSS_CANT_CONVERT"), defCss.name);
                        }
                        
                    }

                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);

            // A near-zero circle named NONE is added after all file sections. readBeam can then
            // find beams assigned section NONE and place them on the NullBeam layer.
            CrossSection noneCss = new CrossSection("NONE", CrossSection.CssGeometryType.Circle);
            noneCss.D = 0.001;
            noneCss.material = this.data.mapMaterials[0];
            data.crossSections.Add(noneCss);

        }

        /// <summary>
        /// Token positions follow the pattern FRAMESECTION name MATERIAL mat SHAPE shape key value
        /// ...: Data[1] is the name, Data[3] the material, Data[5] the shape, and the dimension
        /// values sit at 7, 9, 11 and 13. Dimensions are converted through toTortetraUnitLen with
        /// the file's length unit. Shapes not listed here are looked up in the loaded map by their
        /// ETABS name and become Library sections; without a match they become a 0.5 by 0.3
        /// rectangle with a warning.
        /// </summary>
        private CrossSection readCssData(EntiteParser conParser)
        {
            CrossSection tmpCss = null;
            // The quoted shape name arrives as one token, spaces included, so it compares directly
            // against strings such as "I/Wide Flange".
            string cssType = conParser.Data[5];
            if (cssType == "I/Wide Flange")
            {
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.I_ng);
                tmpCss.H = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.Bh = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
                tmpCss.Bs = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
                tmpCss.ts = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[11]), m_unitLenSystem);
                tmpCss.th = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[11]), m_unitLenSystem);
                tmpCss.s = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[13]), m_unitLenSystem);
            }
            else if (cssType == "Channel")
            {
                // Channel, Tee and Angle share one layout: D to H, B to B, TF to th and TW to sh,
                // the order writeCssData uses for these three.
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.U_g);
                tmpCss.H = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.B = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
                tmpCss.th = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[11]), m_unitLenSystem);
                tmpCss.sh = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[13]), m_unitLenSystem);
            }
            else if (cssType == "Tee")
            {
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.T_g);
                tmpCss.H = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.B = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
                tmpCss.th = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[11]), m_unitLenSystem);
                tmpCss.sh = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[13]), m_unitLenSystem);
            }
            else if (cssType == "Angle")
            {
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.L_g);
                tmpCss.H = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.B = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
                tmpCss.th = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[11]), m_unitLenSystem);
                tmpCss.sh = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[13]), m_unitLenSystem);
            }
            else if (cssType == "Box/Tube")
            {
                // The box stores D in A and the two thicknesses in tha and thb. writeCssData puts
                // A back under D.
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.O);
                tmpCss.A = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.B = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
                tmpCss.tha = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[11]), m_unitLenSystem);
                tmpCss.thb = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[13]), m_unitLenSystem);
            }
            else if (cssType == "Pipe")
            {
                // A pipe has only two values: the diameter at token 7 and the wall thickness at
                // token 9, which is the value after T.
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.Tube);
                tmpCss.D = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.t = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
            }
            else if (cssType == "Rectangular")
            {
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.Rectangle);
                tmpCss.H = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.B = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
            }
            else if (cssType == "Circle")
            {
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.Circle);
                tmpCss.D = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
            }
            else if (cssType == "General")
            {
                // General sections keep only H and B, in a TrapezGeometry section.
                tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.TrapezGeometry);
                tmpCss.H = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[7]), m_unitLenSystem);
                tmpCss.B = UnitCoversion.toTortetraUnitLen(parseDoubleString(conParser.Data[9]), m_unitLenSystem);
            }
            else
            {
                // The map is searched by ETABS shape name, and only when a map was loaded.
                CssMapPredicate mapPredicate = new CssMapPredicate(cssType);
                CrossSectionMapImpl tmpMapCss = null;
                if (m_loadedMapCss != null)
                {
                    tmpMapCss = m_loadedMapCss.Find(mapPredicate.etabsCss);
                }
                if (tmpMapCss != null)
                {
                    // A Library section carries the map entry and no dimensions. writeFrameSection
                    // later finds the map entry for it again.
                    tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.Library);
                    tmpCss.crossSectionMap = tmpMapCss;
                }
                else
                {
                    // The fallback is a 0.5 by 0.3 rectangle in model units, the same placeholder
                    // readCrossSection uses.
                    tmpCss = new CrossSection(conParser.Data[1], CrossSection.CssGeometryType.Rectangle);
                    tmpCss.H = 0.5;
                    tmpCss.B = 0.3;

                    Report.Warn(1, m_resManager.GetString("ERROR_CSS_CANT_CONVERT"), tmpCss.name);
                }
            }

            // Defaults to the first mapped material. It is replaced by the first EtabsMaterialMap
            // whose etabsName equals the material token; other map types never match.
            tmpCss.material = this.data.mapMaterials[0];
            //set material
            foreach (MaterialMapImpl item in data.mapMaterials)
            {
                EtabsMaterialMap ms = item as EtabsMaterialMap;
                if (ms != null && ms.etabsName == conParser.Data[3])
                {
                    tmpCss.material = item;
                    break;
                }
            }

            return tmpCss;
        }
        #endregion

        #region read hinges nad supports

        /// <summary>
        /// Builds supports from POINTASSIGN lines such as POINTASSIGN "1" "BASE" RESTRAINT "UX UY
        /// UZ". Token 1 names a cached point, and token 2 a cached storey whose elevation is added
        /// to the point's z. A RESTRAINT value makes each listed code Rigid and the others Free.
        /// Without RESTRAINT, each keyword from SPUX to SPRZ gives a StaticMove with the value that
        /// follows it, and missing ones stay Free. Only supports that pass isValid are kept.
        /// </summary>
        private void readNodeSupport()
        {
            PositionIdx curPos = m_containers.m_pointAssigns;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//point supports are optimal data 
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                if (lineData.StartsWith("POINTASSIGN"))
                {
                    EntiteParser entiteParser = new EntiteParser(lineData);
                    
                    Node node = null;
                    //find the point
                    int index = m_cachedData.IndexOf(entiteParser.Data[1]);
                    // When the point name is not cached, node stays null and the support is built
                    // without a node. Whether it is kept then depends on isValid.
                    if (index != -1)
                    {
                        CachedPointData tmpPoint = m_cachedData[index] as CachedPointData;
                        // The storey is found by its name in the same cache. cacheStories stored
                        // it with its top elevation in model units.
                        CacheDoubleData tmpStorey = m_cachedData[m_cachedData.IndexOf(entiteParser.Data[2])] as CacheDoubleData;
                        node = data.addNode(new Point(tmpPoint.X, tmpPoint.Y, tmpPoint.Z + tmpStorey.Value));

                    }

                    //create support
                    SupportPointInNode support = new SupportPointInNode("Sn" + data.supportPointInNode.Count.ToString(), node);

                    //parse restraints and static moves
                    int supportPropertyIndex = entiteParser.findPropertyIndex("RESTRAINT");
                    // Example: RESTRAINT "UX UY UZ" gives Rigid x, y and z and Free rotations.
                    // These are substring tests on the quoted value, so the order and spacing of
                    // the codes do not matter.
                    if (supportPropertyIndex != -1)
                    {
                        string supportData = entiteParser.Data[supportPropertyIndex + 1];
                        if (supportData.Contains("UX"))
                            support.xType = SupportForceType.Rigid;
                        else
                            support.xType = SupportForceType.Free;

                        if (supportData.Contains("UY"))
                            support.yType = SupportForceType.Rigid;
                        else
                            support.yType = SupportForceType.Free;

                        if (supportData.Contains("UZ"))
                            support.zType = SupportForceType.Rigid;
                        else
                            support.zType = SupportForceType.Free;

                        if (supportData.Contains("RX"))
                            support.rxType = SupportForceType.Rigid;
                        else
                            support.rxType = SupportForceType.Free;

                        if (supportData.Contains("RY"))
                            support.ryType = SupportForceType.Rigid;
                        else
                            support.ryType = SupportForceType.Free;

                        if (supportData.Contains("RZ"))
                            support.rzType = SupportForceType.Rigid;
                        else
                            support.rzType = SupportForceType.Free;

                    }
                    else
                    {//try statick movee
                        // Static moves are read only when the line has no RESTRAINT. A line that
                        // has both keywords gets only the restraints.
                        int smPropertyIndex = entiteParser.findPropertyIndex("SPUX");
                        if (smPropertyIndex != -1)
                        {
                            support.xType = SupportForceType.StaticMove;
                            support.x = parseDoubleString(entiteParser.Data[smPropertyIndex + 1]);
                        }
                        else
                        {
                            support.xType = SupportForceType.Free;
                        }

                        smPropertyIndex = entiteParser.findPropertyIndex("SPUY");
                        if (smPropertyIndex != -1)
                        {
                            support.yType = SupportForceType.StaticMove;
                            support.y = parseDoubleString(entiteParser.Data[smPropertyIndex + 1]);
                        }
                        else
                        {
                            support.yType = SupportForceType.Free;
                        }

                        smPropertyIndex = entiteParser.findPropertyIndex("SPUZ");
                        if (smPropertyIndex != -1)
                        {
                            support.zType = SupportForceType.StaticMove;
                            support.z = parseDoubleString(entiteParser.Data[smPropertyIndex + 1]);
                        }
                        else
                        {
                            support.zType = SupportForceType.Free;
                        }

                        smPropertyIndex = entiteParser.findPropertyIndex("SPRX");
                        if (smPropertyIndex != -1)
                        {
                            support.rxType = SupportForceType.StaticMove;
                            support.rx = parseDoubleString(entiteParser.Data[smPropertyIndex + 1]);
                        }
                        else
                        {
                            support.rxType = SupportForceType.Free;
                        }

                        smPropertyIndex = entiteParser.findPropertyIndex("SPRY");
                        if (smPropertyIndex != -1)
                        {
                            support.ryType = SupportForceType.StaticMove;
                            support.ry = parseDoubleString(entiteParser.Data[smPropertyIndex + 1]);
                        }
                        else
                        {
                            support.ryType = SupportForceType.Free;
                        }

                        smPropertyIndex = entiteParser.findPropertyIndex("SPRZ");
                        if (smPropertyIndex != -1)
                        {
                            support.rzType = SupportForceType.StaticMove;
                            support.rz = parseDoubleString(entiteParser.Data[smPropertyIndex + 1]);
                        }
                        else
                        {
                            support.rzType = SupportForceType.Free;
                        }
                    }

                    // Supports that fail isValid are dropped without a report. The counter used in
                    // the next support name does not advance for them.
                    if ( support.isValid() )
                    {
                        data.supportPointInNode.Add(support);
                    }
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
        }
        #endregion

        #region read beams
        /// <summary>
        /// Calls readBeam for each LINEASSIGN line in the line-assign section. A ParserException is
        /// logged and skips only that one line.
        /// </summary>
        private void readBeams()
        {
            PositionIdx curPos = m_containers.m_lineAssigns;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//beams is optimal data.
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                // Lines of the section that are not LINEASSIGN are passed over, and a blank line
                // ends the loop.
                if (lineData.StartsWith("LINEASSIGN"))
                {
                    try
                    {
                        readBeam(lineData);
                    }
                    catch (ParserException ex)
                    {
                        // Logged at error level, and the loop goes on with the next assignment.
                        LogDefs.logger.Error(ex);
                    }
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
            // The count reported is the model's total number of beams.
            if (data.beams.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("BEAMS_IMPORTED"), data.beams.Count);
            }
        }

        /// <summary>
        /// Creates the beam for one LINEASSIGN line. Token 1 is the ETABS line name, token 2 its
        /// storey and token 4 the section. The geometry comes from the LINE entry with that name in
        /// the line-connectivity section, for example LINE "C1" COLUMN "1" "1" 1, with point names
        /// at tokens 3 and 4 and a storey flag at token 5.
        /// </summary>
        void readBeam(string _data)
        {
            // The callers pass only lines that start with LINEASSIGN. The two DBCCond checks
            // restate that after parsing.
            DBCCond.Require(_data.StartsWith("LINEASSIGN"), "Incorrect entite");
            EntiteParser entiteParser = new EntiteParser(_data);
            DBCCond.Invariant(entiteParser.Data[0] == "LINEASSIGN", "Somthing wrong");

            // The assign line names the line and the storey. Coordinates come from the
            // connectivity and point caches.
            string lineName = entiteParser.Data[1];
            string assignName = entiteParser.Data[2];
            string lineData = null;
            // The search for the connectivity entry starts at that section's first data line every
            // time, once for each assigned line.
            PositionIdx curPos = m_containers.m_lineConnectivities;
            bool exitLoop = false;
            // Without a connectivity section no beam can be built, so the assignment is ignored.
            if (!curPos.isValid())
            {//beams is optimal data.
                return;
            }
            do
            {
                curPos = readEntityLine(curPos, out lineData);
                // A line that is exactly "\r", the blank line of a CRLF file, ends the
                // connectivity section.
                if (lineData == "\r")
                {//this isethe end of lines connectivities section 
                    break;
                }
                Point p1 = null, p2 = null;
                // Every connectivity line is parsed, even though most do not match.
                EntiteParser lineParser = new EntiteParser(lineData);
                // An exact comparison of token 1 with the ETABS line name from the assign line.
                if (lineParser.Data[1] == lineName)
                {//this line is which we need
                    // find storey
                    int index = m_cachedData.IndexOf(lineParser.Data[3]);
                    if (index != -1)
                    {//point 1
                        CachedPointData tmpPoint = m_cachedData[index] as CachedPointData;
                        CacheDoubleData tmpStorey = null;
                        // Flag "1" puts the first point on the storey cached right after the
                        // assigned one. That is the storey below, because cacheStories stores
                        // storeys from the top down. Example: with S2 at 7 and S1 at 4, a column
                        // assigned to S2 with flag 1 runs from point z + 4 to point z + 7.
                        if (lineParser.Data[5] == "1")
                            tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName) + 1] as CacheDoubleData;
                        else
                            tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName)] as CacheDoubleData;
                        
                        p1 = new Point(tmpPoint.X, tmpPoint.Y, tmpPoint.Z + tmpStorey.Value);
                    }

                    // The second point always uses the assigned storey's elevation. If a point
                    // name is not cached, its Point stays null.
                    index = m_cachedData.IndexOf(lineParser.Data[4]);
                    if (index != -1)
                    {//point 2
                        CachedPointData tmpPoint = m_cachedData[index] as CachedPointData;
                        CacheDoubleData tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName)] as CacheDoubleData;

                        p2 = new Point(tmpPoint.X, tmpPoint.Y, tmpPoint.Z + tmpStorey.Value);
                    }

                    //final creation of Beam
                    Beam tmpBeam = new Beam("B" + data.beams.Count, p1, p2);
                    // Token 2 of the connectivity line gives the kind. BEAM, COLUMN and BRACE are
                    // mapped, and everything else becomes general.
                    tmpBeam.type = convStrToBeamType(lineParser.Data[2]);
                    
                    //readLocalAxis
                    int angleIndex = entiteParser.findPropertyIndex ("ANG");
                    if (angleIndex != -1)
                    {
                        double localAngle = parseDoubleString(entiteParser.Data[angleIndex + 1]);
                        // ANG is given in degrees, so 90 becomes about 1.5708 radians.
                        // writeLineAssign converts back by multiplying by 180 and dividing by pi.
                        tmpBeam.lcsRotation = (localAngle * System.Math.PI) / 180.0;
                    }

                    //member coursou system
                    int cardinalIndex = entiteParser.findPropertyIndex("CARDINALPT");
                    if (cardinalIndex != -1)
                    {
                        // The token after CARDINALPT must be numeric, because
                        // convCardToMemberSystem parses it with Convert.ToInt32.
                        tmpBeam.memberSystemLineAt = convCardToMemberSystem(entiteParser.Data[cardinalIndex + 1]);
                    }

                    //readLinks
                    int ridigityIndex = entiteParser.findPropertyIndex("RELEASE");
                    if (ridigityIndex != -1)
                    {
                        // Both hinges are created whenever the line has a RELEASE keyword. They
                        // are named from the beam, as in HB0B and HB0E.
                        Hinge beginHinge = new Hinge("H"+tmpBeam.name+"B", tmpBeam, HingePosition.Begin);
                        Hinge endHinge = new Hinge("H"+tmpBeam.name+"E", tmpBeam, HingePosition.End);
                        string hingeLine = entiteParser.Data[ridigityIndex + 1];

                        // Release codes are substring tests. A code listed in RELEASE frees that
                        // degree of freedom (Rigid, the value 0 that stands for free); an unlisted
                        // one stays Fixed.
                        if (hingeLine.Contains("PI"))
                            beginHinge.uXType = HingeForceType.Rigid;
                        else
                            beginHinge.uXType = HingeForceType.Fixed;
                        if (hingeLine.Contains("V2I"))
                            beginHinge.uYType = HingeForceType.Rigid;
                        else
                            beginHinge.uYType = HingeForceType.Fixed;
                        if (hingeLine.Contains("V3I"))
                            beginHinge.uZType = HingeForceType.Rigid;
                        else
                            beginHinge.uZType = HingeForceType.Fixed;
                        if (hingeLine.Contains("TI"))
                            beginHinge.fiXType = HingeForceType.Rigid;
                        else
                            beginHinge.fiXType = HingeForceType.Fixed;
                        if (hingeLine.Contains("M2I"))
                            beginHinge.fiYType = HingeForceType.Rigid;
                        else
                            beginHinge.fiYType = HingeForceType.Fixed;
                        if (hingeLine.Contains("M3I"))
                            beginHinge.fiZType = HingeForceType.Rigid;
                        else
                            beginHinge.fiZType = HingeForceType.Fixed;

                        if (hingeLine.Contains("PJ"))
                            endHinge.uXType = HingeForceType.Rigid;
                        else
                            endHinge.uXType = HingeForceType.Fixed;
                        if (hingeLine.Contains("V2J"))
                            endHinge.uYType = HingeForceType.Rigid;
                        else
                            endHinge.uYType = HingeForceType.Fixed;
                        if (hingeLine.Contains("V3J"))
                            endHinge.uZType = HingeForceType.Rigid;
                        else
                            endHinge.uZType = HingeForceType.Fixed;
                        if (hingeLine.Contains("TJ"))
                            endHinge.fiXType = HingeForceType.Rigid;
                        else
                            endHinge.fiXType = HingeForceType.Fixed;
                        if (hingeLine.Contains("M2J"))
                            endHinge.fiYType = HingeForceType.Rigid;
                        else
                            endHinge.fiYType = HingeForceType.Fixed;
                        if (hingeLine.Contains("M3J"))
                            endHinge.fiZType = HingeForceType.Rigid;
                        else
                            endHinge.fiZType = HingeForceType.Fixed;

                        // PARFIX values come from another LINEASSIGN line of the same ETABS line
                        // whose token 3 is not SECTION, which is the shape writeLineAssign emits
                        // for partial fixity. Only the first such line is read. Each keyword found
                        // overrides the release state set above with Flexible and its value.
                        PositionIdx tmpPos = m_containers.m_lineAssigns;
                        string aRow = null;
                        do
                        {
                            tmpPos = readEntityLine(tmpPos, out aRow);
                            // Here the end test is any line that trims to empty, not just "\r".
                            if (aRow.Trim().Length == 0)
                            {//this is the end of lines Assigns section 
                                break;
                            }
                            EntiteParser assignPropertiesParser = new EntiteParser(aRow);
                            // This matches by line name alone, so an assignment of the same line
                            // on another storey would match too.
                            if (assignPropertiesParser.Data[1] == lineName)
                            {
                                // The SECTION line is the one being processed, so only other lines
                                // can carry the fixity values.
                                if (assignPropertiesParser.Data[3] != "SECTION")
                                {
                                    int hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXPI");
                                    if (hingeLineIdx != -1)
                                    {//begin fix parameters
                                        
                                        beginHinge.uXType = HingeForceType.Flexible;
                                        beginHinge.uX = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXV2I");
                                    if (hingeLineIdx != -1)
                                    {
                                        beginHinge.uYType = HingeForceType.Flexible;
                                        beginHinge.uY = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXV3I");
                                    if (hingeLineIdx != -1)
                                    {
                                        beginHinge.uZType = HingeForceType.Flexible;
                                        beginHinge.uZ = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXTI");
                                    if (hingeLineIdx != -1)
                                    {
                                        beginHinge.fiXType = HingeForceType.Flexible;
                                        beginHinge.fiX = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXM2I");
                                    if (hingeLineIdx != -1)
                                    {
                                        beginHinge.fiYType = HingeForceType.Flexible;
                                        beginHinge.fiY = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXM3I");
                                    if (hingeLineIdx != -1)
                                    {
                                        beginHinge.fiZType = HingeForceType.Flexible;
                                        beginHinge.fiZ = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXPJ");
                                    if (hingeLineIdx != -1)
                                    {
                                        endHinge.uXType = HingeForceType.Flexible;
                                        endHinge.uX = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXV2J");
                                    if (hingeLineIdx != -1)
                                    {
                                        endHinge.uYType = HingeForceType.Flexible;
                                        endHinge.uY = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXV3J");
                                    if (hingeLineIdx != -1)
                                    {
                                        endHinge.uZType = HingeForceType.Flexible;
                                        endHinge.uZ = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXTJ");
                                    if (hingeLineIdx != -1)
                                    {
                                        endHinge.fiXType = HingeForceType.Flexible;
                                        endHinge.fiX = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXM2J");
                                    if (hingeLineIdx != -1)
                                    {
                                        endHinge.fiYType = HingeForceType.Flexible;
                                        endHinge.fiY = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    hingeLineIdx = assignPropertiesParser.findPropertyIndex("PARFIXM3J");
                                    if (hingeLineIdx != -1)
                                    {
                                        endHinge.fiZType = HingeForceType.Flexible;
                                        endHinge.fiZ = parseDoubleString(assignPropertiesParser.Data[hingeLineIdx + 1]);
                                    }

                                    // The first line with extra properties ends the search,
                                    // whether or not any PARFIX keyword was found in it.
                                    break;
                                }
                                
                            }
                        } while (tmpPos.isValid());
                        // Both hinges are added whenever RELEASE is present, even if none of its
                        // codes matches and every component stays Fixed.
                        data.hinges.Add(beginHinge);
                        data.hinges.Add(endHinge);
                    }

                    //section
                    string tmpSection = removeUnsupportChars(entiteParser.Data[4]);
                    LogDefs.logger.Debug(tmpSection);
                    // Both names are stripped with removeUnsupportChars before the comparison, so
                    // W12X26 in the file finds a section stored as W12-X26. The first match wins.
                    // A beam on section NONE is also put on the NullBeam layer at layers[0].
                    foreach (CrossSection item in data.crossSections)
                    {
                         if (removeUnsupportChars(item.name) == tmpSection)
                         {
                             tmpBeam.crossSection = item;
                             if (item.name == "NONE")
                             {
                                 tmpBeam.layer = data.layers[0];
                             }
                             break;
                         }
                    }
                    // Without a matching name, the first cross section in the model is used.
                    if (tmpBeam.crossSection == null)
                    { 
                        tmpBeam.crossSection = data.crossSections[0];
                    }
                    
                    // The beam returned by addBeam replaces the local one. The cache entry then
                    // links that beam's name to the ETABS line name and storey, which is how
                    // readLineLoads finds it later.
                    tmpBeam = data.addBeam(tmpBeam);
                    // The entry records the final model name, so loads reach the object that
                    // addBeam returned.
                    m_cachedData.Add(new CachedBeamSlabData(tmpBeam.name, lineName, assignName));
                    exitLoop = true;
                }
                else if (curPos.isValid())
                {
                    exitLoop = true;
                }
            } while (exitLoop);
        }
        #endregion

        #region read slabs
        /// <summary>
        /// Passes each AREAASSIGN line whose token 3 is SECTION to readSlab. Other assignments,
        /// openings among them, are left to readOpening. A ParserException from a line is dropped.
        /// </summary>
        private void readSlabs()
        {
            PositionIdx curPos = m_containers.m_areaAssigns;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//slabs is optimal data.
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                if (lineData.StartsWith("AREAASSIGN"))
                {
                    try
                    {   
                        //check if opening or slab
                        EntiteParser areaAssign = new EntiteParser(lineData);
                        // Token 3 tells a section assignment from others. For AREAASSIGN "F1" "S1"
                        // SECTION "SLAB1" it is SECTION.
                        if (areaAssign.Data[3] == "SECTION")
                        {
                            //slab
                            readSlab(lineData);
                        }else
                        {
                            // Lines such as OPENING assignments are only logged here. readOpening
                            // reads them in its own pass.
                            LogDefs.logger.Info("AREAASSIGN propertie ignoring");
                        }
                        
                    }
                    catch (ParserException)
                    {

                    }
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
            if (data.slabs.Count >0)
            {
                Report.Info(1, m_resManager.GetString("SLABS_IMPORTED"), data.slabs.Count);
            }
        }

        /// <summary>
        /// A second pass over the same area assigns. It runs after readSlabs, so every slab exists
        /// by the time an opening looks for its parent. readOpening(string) acts only on lines
        /// whose token 3 is OPENING.
        /// </summary>
        private void readOpening()
        {
            PositionIdx curPos = m_containers.m_areaAssigns;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//slabs is optimal data.
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                if (lineData.StartsWith("AREAASSIGN"))
                {
                    try
                    {
                        //parse opening
                        readOpening(lineData);
                    }
                    catch (ParserException)
                    {

                    }
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
            if (data.opening.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("OPENINGS_IMPORTED"), data.opening.Count);
            }
        }

        /// <summary>
        /// Builds one slab from an AREAASSIGN line and the AREA entry with the same name. The AREA
        /// line gives the type at token 2, the point count n at token 3, the n point names from
        /// token 4 on, and then n storey flags, as in AREA "F1" FLOOR 4 "1" "2" "3" "4" 0 0 0 0.
        /// Flag "1" uses the storey cached after the assigned one, as in readBeam.
        /// </summary>
        void readSlab(string _data)
        {
            DBCCond.Require(_data.StartsWith("AREAASSIGN"), "Incorrect entite");
            EntiteParser entiteParser = new EntiteParser(_data);
            DBCCond.Invariant(entiteParser.Data[0] == "AREAASSIGN", "Somthing wrong");

            string lineName = entiteParser.Data[1];
            string assignName = entiteParser.Data[2];

            // Token 4 names the shell property. The SHELLPROP lines with that name give the
            // thickness and material below.
            string assignShellProp = entiteParser.Data[4];
            string lineData = null;
            PositionIdx curPos = m_containers.m_areaConnectivities;
            bool exitLoop = false;
            do
            {
                curPos = readEntityLine(curPos, out lineData);
                // The search ends at the "\r" blank line of the connectivity section, just as in
                // readBeam.
                if (lineData == "\r")
                {//this isethe end of lines connectivities section 
                    break;
                }
                Node tmpNode = null;
                EntiteParser areaParser = new EntiteParser(lineData);
                if (areaParser.Data[1] == lineName)
                {//this area is which we need
                    List<Curve> tmpCurveList = new List<Curve>();
                    List<Node> tmpNodeList = new List<Node>();
                    // Convert.ToUInt32 throws for a count that is not a non-negative whole number.
                    UInt32 pCount = Convert.ToUInt32(areaParser.Data[3]);
                    for (int index = 4; index < (pCount + 4); ++index)
                    {
                        // Point names not found in the cache are left out, so the loop can end up
                        // with fewer than pCount nodes.
                        int pointIndex = m_cachedData.IndexOf(areaParser.Data[index]);
                        if (pointIndex != -1)
                        {
                            CachedPointData tmpPoint = m_cachedData[pointIndex] as CachedPointData;
                            CacheDoubleData tmpStorey = null;

                            // The flag for the point at token i sits pCount tokens further on.
                            // With 4 points, the flag for token 4 is at token 8.
                            if (areaParser.Data[index + (int)pCount] == "1")
                                tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName) + 1] as CacheDoubleData;
                            else
                                tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName)] as CacheDoubleData;
                            Point tmpP = new Point(tmpPoint.X, tmpPoint.Y, tmpPoint.Z + tmpStorey.Value);
                            tmpNode = data.addNode(tmpP);
                            tmpNodeList.Add(tmpNode);
                        }
                    }
                    // Closes the boundary: n nodes give n lines, the last one running back to the
                    // first node. For 4 nodes that is 0-1, 1-2, 2-3 and 3-0.
                    for (int index = 0; index < tmpNodeList.Count; ++index)
                    {
                        if ((index + 1) < tmpNodeList.Count)
                        {
                            Curve tmpCurve = new Line(tmpNodeList[index], tmpNodeList[index + 1]);
                            tmpCurveList.Add(tmpCurve);
                        }
                        else
                        {
                            Curve tmpCurve = new Line(tmpNodeList[index], tmpNodeList[0]);
                            tmpCurveList.Add(tmpCurve);
                        }
                    }
                    // The loop is built before the slab type is decided. Both branches below use
                    // it unchanged.
                    Loop tmpLoop = new Loop(tmpCurveList);

                    if (entiteParser.Data[3] != "OPENING")
                    {
                        // A shell property named NONE gives a zero-thickness area with the first
                        // material on the NullSlab layer at layers[1]. No CachedBeamSlabData entry
                        // is added for it.
                        if (entiteParser.Data[4] == "NONE")
                        {//wall
                            SlabType type = convStrToSlabType(areaParser.Data[2]);

                            // Slabs are named S0, S1, ... from the current slab count.
                            Slab tmpSlab = new Slab("S" + data.slabs.Count, type, this.data.mapMaterials[0], 0, tmpLoop);
                            tmpSlab.layer = data.layers[1];
                            data.addSlab(tmpSlab);
                        }
                        else
                        {//find etabs shellprop
                            // Gathers every SHELLPROP line whose name token equals the assigned
                            // property and parses the result as one line. Keywords such as
                            // PROPTYPE, TM or SLABDEPTH are then found wherever they appear.
                            PositionIdx tmpPos = m_containers.m_shellprop;
                            string aRow = null;
                            string searchedLine = null;
                            do
                            {
                                tmpPos = readEntityLine(tmpPos, out aRow);
                                if (aRow =="\r")
                                {//this is the end of lines Assigns section 
                                    break;
                                }
                                EntiteParser assignPropertiesParser = new EntiteParser(aRow);
                                if (assignPropertiesParser.Data[1] == assignShellProp)
                                {
                                    // The first match is appended to a null string. C#
                                    // concatenation treats null as empty, so this yields just the
                                    // line.
                                    searchedLine += aRow;
                                }
                            } while (tmpPos.isValid());

                            // If the property gives no usable material, the slab keeps the first
                            // mapped material.
                            MaterialMapImpl materialRef = this.data.mapMaterials[0];
                            double plateThickness =0.0;
                            EntiteParser shellEntiteParser = new EntiteParser(searchedLine);
                            // PROPTYPE decides the branch. WALL and SLAB take the material at
                            // token 3, which is the value after MATERIAL in SHELLPROP "name"
                            // MATERIAL "mat" ..., and the thickness from TM. DECK takes
                            // CONCMATERIAL, and its thickness is SLABDEPTH plus RIBDEPTH, for
                            // example 0.1 + 0.075 = 0.175 before unit conversion. Other types are
                            // logged and get thickness 0 with the default material.
                            string slabType = shellEntiteParser.Data[shellEntiteParser.findPropertyIndex ("PROPTYPE") + 1];
                            SlabType type = convStrToSlabType(slabType);
                            //Create slab
                            Slab tmpSlab = null;
                            
                            // The comparison is case-sensitive and uses the upper-case forms, the
                            // same ones that writePlateProp writes.
                            if (slabType == "WALL" || slabType == "SLAB")
                            {
                                //find material
                                foreach (MaterialMapImpl item in data.mapMaterials)
                                {
                                    EtabsMaterialMap ms = item as EtabsMaterialMap;
                                    if (ms != null && ms.etabsName == shellEntiteParser.Data[3])
                                    {
                                        materialRef = item;
                                        break;
                                    }
                                }
                                //wall thickness
                                plateThickness = parseDoubleString (shellEntiteParser.Data[ shellEntiteParser.findPropertyIndex ("TM") + 1]);
                                // The thickness is converted into model length units, the same as
                                // frame-section dimensions.
                                plateThickness = UnitCoversion.toTortetraUnitLen(plateThickness, m_unitLenSystem);
                                
                            }
                            else if (slabType == "DECK")
                            {
                                //deck find material
                                int materialIndex = shellEntiteParser.findPropertyIndex("CONCMATERIAL") + 1;
                                // Deck material is looked up by the token after CONCMATERIAL, not
                                // by the MATERIAL position that walls and slabs use.
                                foreach (MaterialMapImpl item in data.mapMaterials)
                                {
                                    EtabsMaterialMap ms = item as EtabsMaterialMap;
                                    if (ms != null && ms.etabsName == shellEntiteParser.Data[materialIndex])
                                    {
                                        materialRef = item;
                                        break;
                                    }
                                }

                                //slab thickness
                                plateThickness = parseDoubleString (shellEntiteParser.Data[ shellEntiteParser.findPropertyIndex ("SLABDEPTH") + 1]);
                                // The two depths are added before conversion. Both are in the
                                // file's length unit, so adding them first gives the same result.
                                plateThickness += parseDoubleString (shellEntiteParser.Data[ shellEntiteParser.findPropertyIndex ("RIBDEPTH") + 1]);

                                plateThickness = UnitCoversion.toTortetraUnitLen(plateThickness, m_unitLenSystem);
                            }
                            else
                            {
                                // An unknown type is logged but still produces a slab, with
                                // thickness 0 and the default material.
                                LogDefs.logger.Error("Unsupported propType:" + slabType);
                            }

                            // convStrToSlabType maps only WALL to a wall. SLAB, DECK and any other
                            // value become plates.
                            tmpSlab = new Slab("S" + data.slabs.Count, type, materialRef, plateThickness, tmpLoop);
                            data.addSlab(tmpSlab);
                            // The cache entry links the slab to its ETABS area name and storey, so
                            // area loads can find it.
                            m_cachedData.Add(new CachedBeamSlabData(tmpSlab.name, lineName, assignName));
                        }
                        
                        // Ends the search after the first AREA entry with the wanted name.
                        exitLoop = true;
                    }
                }
                else if(curPos.isValid())
                    exitLoop = false;
            } while (!exitLoop);
        }
        /// <summary>
        /// Builds the same closed loop as readSlab, then keeps it only for OPENING assignments and
        /// only when some slab contains it. The nodes are added to the model before the parent
        /// test, whether or not the opening is kept in the end.
        /// </summary>
        void readOpening(string _data)
        {
            DBCCond.Require(_data.StartsWith("AREAASSIGN"), "Incorrect entite");
            EntiteParser entiteParser = new EntiteParser(_data);
            DBCCond.Invariant(entiteParser.Data[0] == "AREAASSIGN", "Somthing wrong");

            string lineName = entiteParser.Data[1];
            string assignName = entiteParser.Data[2];

            string assignShellProp = entiteParser.Data[4];
            string lineData = null;
            PositionIdx curPos = m_containers.m_areaConnectivities;
            bool exitLoop = false;
            do
            {
                curPos = readEntityLine(curPos, out lineData);
                if (lineData == "\r")
                {//this isethe end of lines connectivities section 
                    break;
                }
                Node tmpNode = null;
                EntiteParser areaParser = new EntiteParser(lineData);
                if (areaParser.Data[1] == lineName)
                {//this area is which we need
                    List<Curve> tmpCurveList = new List<Curve>();
                    List<Node> tmpNodeList = new List<Node>();
                    UInt32 pCount = Convert.ToUInt32(areaParser.Data[3]);
                    for (int index = 4; index < (pCount + 4); ++index)
                    {
                        int pointIndex = m_cachedData.IndexOf(areaParser.Data[index]);
                        if (pointIndex != -1)
                        {
                            CachedPointData tmpPoint = m_cachedData[pointIndex] as CachedPointData;
                            CacheDoubleData tmpStorey = null;

                            if (areaParser.Data[index + (int)pCount] == "1")
                                tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName) + 1] as CacheDoubleData;
                            else
                                tmpStorey = m_cachedData[m_cachedData.IndexOf(assignName)] as CacheDoubleData;
                            Point tmpP = new Point(tmpPoint.X, tmpPoint.Y, tmpPoint.Z + tmpStorey.Value);
                            tmpNode = data.addNode(tmpP);
                            tmpNodeList.Add(tmpNode);
                        }
                    }
                    for (int index = 0; index < tmpNodeList.Count; ++index)
                    {
                        if ((index + 1) < tmpNodeList.Count)
                        {
                            Curve tmpCurve = new Line(tmpNodeList[index], tmpNodeList[index + 1]);
                            tmpCurveList.Add(tmpCurve);
                        }
                        else
                        {
                            Curve tmpCurve = new Line(tmpNodeList[index], tmpNodeList[0]);
                            tmpCurveList.Add(tmpCurve);
                        }
                    }
                    Loop tmpLoop = new Loop(tmpCurveList);

                    // The loop was built for every assignment, but only OPENING assignments go on
                    // from here.
                    if (entiteParser.Data[3] == "OPENING")
                    {//find reference
                        //find the owner slab
                        if (data.slabs.Count > 0)
                        {
                            // Openings are named O0, O1, ... from the count before this one is
                            // added.
                            string opngName = "O" + data.opening.Count;
                            // The opening's box is compared with each slab's box first, as a quick
                            // filter before the surface test.
                            BoundingBoxXYZ opngbox =new BoundingBoxXYZ();
                            tmpLoop.inflateBox(ref opngbox);

                            Slab tmpParentSlab = null;
                            foreach (Slab item in data.slabs)
                            {
                                // Each slab's box is built fresh from its geometry for every
                                // opening.
                                BoundingBoxXYZ parentBox = new BoundingBoxXYZ();
                                item.geometry.inflateBox(ref parentBox);
                                
                                // Only slabs whose boxes overlap the opening's box get the plane
                                // test.
                                if (opngbox.intersects(parentBox))
                                {//now test all points in loop, if only one is not the owner
                                    // The x axis is derived from the opening's first edge and the
                                    // slab normal, and the y axis from their cross product. The
                                    // origin is the slab's first point.
                                    Vector normal = GeoTool.getNomVectorFromLoop(item.geometry);
                                    
                                    
                                    Curve opngFirst = tmpCurveList[0];
                                    
                                    Point lastPoint = item.geometry.getCurve(0).points[0];

                                    // calculate the  x axis of lcs
                                    Vector Axy = new Vector(opngFirst.points[opngFirst.points.Count - 1] - opngFirst.points[0]);
                                    Vector zaxis = new Vector(normal);
                                    zaxis.rescal(Axy.scalarProduct(normal));
                                    Axy.subtraction(zaxis);
                                    Axy.Normalize();
                                    // compute the y axis from the normal
                                    Vector Az = normal.crossProduct(Axy);
                                    Az.Normalize();
                                    //set coordinate system
                                    LCS slabLcs = new LCS();
                                    // The axes matrix takes the x axis, the y axis and the normal
                                    // as its three rows or columns, in that order.
                                    Matrix axesMatrix = new Matrix(Axy, Az, normal);
                                    slabLcs.origin = lastPoint;
                                    slabLcs.axes = axesMatrix;
                                    GeoSurface3DFlat surface = new GeoSurface3DFlat(slabLcs);
                                    // double.Epsilon is the smallest positive double, so the
                                    // tolerance passed in is effectively zero. The first slab
                                    // whose surface accepts the whole opening loop becomes the
                                    // parent.
                                    if (surface.isLoopInSurface(tmpLoop, double.Epsilon))
                                    {
                                        tmpParentSlab = item;
                                        break;
                                    }
                                }
                            }
                            // The first slab that passes wins. Later slabs are not tested.
                            if (tmpParentSlab != null)
                            {
                                Opening opng = new Opening(opngName, tmpParentSlab, tmpLoop);
                                
                                data.opening.Add(opng);
                            }
                            else
                            {
                                // A dropped opening is logged and reported with its ETABS area and
                                // storey names.
                                LogDefs.logger.Info("Opening" + lineName + " on " + assignName + " is not in any slab and has dropped.");
                                Report.Warn(1, m_resManager.GetString("ERROR_OPENING_INVALID_GEOMETRY"), lineName, assignName);
                            }
                        }

                        // Reached only for OPENING assignments, whether or not a parent was found.
                        // Other assignments go on to the next connectivity line.
                        exitLoop = true;
                    }
                }
                else if (curPos.isValid())
                    exitLoop = false;
            } while (!exitLoop);
        }

        #endregion

        #region read load
        /// <summary>
        /// Creates the two load groups, DEAD as permanent and LIVE as variable, on every call, even
        /// when the file has no static loads. It then maps each LOADCASE by its TYPE token. When
        /// the static-loads section is missing, the method returns before combinations and member
        /// loads are read, since those refer to load cases by name.
        /// </summary>
        private void readLoads()
        {
            //create the groupload. There are two static, others are considered to by variable
            LoadGroup loadDGroup = new LoadGroup("DEAD", LoadRelation.Standard, LoadGroupType.Permanent);
            // Every variable case, whatever its duration, goes into this one LIVE group.
            LoadGroup loadLGroup = new LoadGroup("LIVE", LoadRelation.Standard, LoadGroupType.Variable);
            this.data.loadgroups.Add(loadDGroup);
            this.data.loadgroups.Add(loadLGroup);

            //read static load
            PositionIdx curPos = this.m_containers.m_staticLoads;
            bool exitLoop = false;
            string lineData = null;

            // When the static-loads section is missing, the two groups stay in the model without
            // cases.
            if (!curPos.isValid())
            {//point supports are optimal data 
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);

                lineData = lineData.TrimStart();
                if (lineData.StartsWith("LOADCASE"))
                {
                    EntiteParser loadCaseParser = new EntiteParser(lineData);
                    // Token 3 is the TYPE value. For LOADCASE "DEAD" TYPE "DEAD" SELFWEIGHT 1 the
                    // tokens run LOADCASE, DEAD, TYPE, DEAD, SELFWEIGHT, 1.
                    if (loadCaseParser.Data[3] == "DEAD" || loadCaseParser.Data[3] == "SUPERDEAD")
                    {
                        // Token 5 is the SELFWEIGHT value. Only "1" makes a self-weight case, and
                        // member loads in self-weight cases are left out later.
                        LoadType type = (loadCaseParser.Data[5] == "1") ? LoadType.SelfWeight : LoadType.Standard;

                        LoadCase tmpLoadCase = new LoadCase(loadCaseParser.Data[1],
                            loadDGroup,
                            ActionType.Permanent,
                            type,
                            null);
                        this.data.loadCases.Add(tmpLoadCase);
                    }
                    else if (loadCaseParser.Data[3] == "LIVE" || loadCaseParser.Data[3] == "REDUCELIVE")
                    {
                        // LIVE and REDUCELIVE become variable standard cases and keep LoadCase's
                        // default duration.
                        LoadCase tmpLoadCase = new LoadCase(loadCaseParser.Data[1],
                            loadLGroup,
                            ActionType.Variable,
                            LoadType.Standard,
                            null);
                        this.data.loadCases.Add(tmpLoadCase);
                    }
                    else if (loadCaseParser.Data[3] == "QUAKE")
                    {
                        // Earthquake cases are variable with short duration. writeStaticLoad
                        // writes a variable case that is not medium as LIVE.
                        LoadCase tmpLoadCase = new LoadCase(loadCaseParser.Data[1],
                            loadLGroup,
                            ActionType.Variable,
                            LoadType.Standard,
                            null);
                        // Set after construction, so only QUAKE cases carry the short duration.
                        tmpLoadCase.duration = LoadDuration.Short;
                        this.data.loadCases.Add(tmpLoadCase);
                    }
                    else if (loadCaseParser.Data[3] == "WIND" || loadCaseParser.Data[3] == "SNOW" || loadCaseParser.Data[3] == "OTHER")
                    {
                        LoadCase tmpLoadCase = new LoadCase(loadCaseParser.Data[1],
                            loadLGroup,
                            ActionType.Variable,
                            LoadType.Standard,
                            null);
                        // Medium duration is what writeStaticLoad maps to WIND, so SNOW and OTHER
                        // read here are written back as WIND.
                        tmpLoadCase.duration = LoadDuration.Medium;
                        this.data.loadCases.Add(tmpLoadCase);
                    }
                    else
                    {
                        // Unsupported types are only logged. Loads that name such a case find no
                        // case later.
                        LogDefs.logger.Info("Load case " + loadCaseParser.Data[1] + " is unsupported type");
                    }
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);

            //create the combination
            readLoadCombination();
            // The member loads follow the combinations. Each of them reads its own section and
            // checks whether it exists.
            readPointLoads();
            readLineLoads();
            readSurfaceLoads();


            //tell the user
            if (this.data.loadCases.Count > 0)
            {
                // Each count is reported only when it is non-zero, and the counts are taken over
                // the whole model.
                Report.Info(1, m_resManager.GetString("LOADS_IMPORTED"), this.data.loadCases.Count);
            }
            if (this.data.loadCombinations.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADCOMB_IMPOERTED"), this.data.loadCombinations.Count);
            }
            if (this.data.loadPFP.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADPFP_IMPORTED"), this.data.loadPFP.Count);
            }
            if (this.data.loadPMP.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADPMP_IMPORTED"), this.data.loadPMP.Count);
            }
            if (this.data.loadPML.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADPML_IMPORTED"), this.data.loadPML.Count);
            }
            if (this.data.loadLFL.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADLFL_IMPORTED"), this.data.loadLFL.Count);
            }
            if (this.data.loadLML.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADLML_IMPORTED"), this.data.loadLML.Count);
            }
            if (this.data.loadSFS.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADSFS_IMPORTED"), this.data.loadSFS.Count);
            }
            if (this.data.loadSTS.Count > 0)
            {
                Report.Info(1, m_resManager.GetString("LOADSTS_IMPORTED"), this.data.loadSTS.Count);
            }
        }

        /// <summary>
        /// Each combination is a COMBO ... TYPE line followed by COMBO lines with LOAD and SF. The
        /// inner loop consumes those component lines and moves the outer position past each one, so
        /// the outer loop resumes at the next TYPE line or at the closing blank line. Example: TYPE
        /// "ADD", LOAD "DEAD" SF 1.35 and LOAD "LIVE" SF 1.5 give one combination with two factors.
        /// A component that names an unknown load case is skipped.
        /// </summary>
        private void readLoadCombination()
        {
            PositionIdx curPos = this.m_containers.m_loadCombinations;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//supply boundaries are optimal data 
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);
                lineData = lineData.TrimStart();
                
                // Every combination line starts with COMBO. A TYPE line is the only one the outer
                // loop acts on, because component lines have already been consumed by the inner
                // loop.
                if (lineData.StartsWith("COMBO"))
                {
                    //create combination
                    EntiteParser comboParser = new EntiteParser(lineData);
                    // A new LoadCombination is made for each TYPE line, and its name is token 1.
                    LoadCombination tmpComb = new LoadCombination();
                    tmpComb.name = comboParser.Data[1];
                    // The value after TYPE, such as ADD or ENVE, is mapped by
                    // convertLCombTypeFromString. Unknown values count as ADD.
                    tmpComb.type = convertLCombTypeFromString(comboParser.Data[comboParser.findPropertyIndex("TYPE") + 1]);
                    
                    //parse componetns
                    PositionIdx combPos = curPos;
                    // The inner loop starts from the outer position, that is, directly after the
                    // TYPE line.
                    bool combExitLoop = false;
                    do{
                        combPos = readEntityLine(combPos, out lineData);
                        lineData = lineData.TrimStart();
                        
                        if (lineData.StartsWith("COMBO"))
                        {
                            EntiteParser combLineParser = new EntiteParser(lineData);
                            // Token 2 tells a component line, which has LOAD there, from the TYPE
                            // line of the next combination.
                            if (combLineParser.Data[2] != "TYPE")
                            {
                                // LOAD and SF are found by keyword, so their order on the line
                                // does not matter.
                                string lName = combLineParser.Data[combLineParser.findPropertyIndex("LOAD") + 1];
                                double val = parseDoubleString( combLineParser.Data[combLineParser.findPropertyIndex("SF") + 1] );
                                LoadCase tmpLCase = this.data.findLoadCaseByName(lName);
                                // An unknown case name adds nothing, but the line still counts as
                                // consumed.
                                if (tmpLCase != null)
                                {
                                    tmpComb.addLoadCase(tmpLCase, val);
                                }
                                // Only consumed component lines advance curPos. The TYPE line that
                                // stops the inner loop is read again by the outer loop and starts
                                // the next combination.
                                curPos = combPos;
                            }
                            else
                            {combExitLoop = true;}
                        }else if (lineData.Equals("") == true)
                        {
                            // A blank line ends the inner loop without advancing curPos, so the
                            // outer loop reads that blank next and stops.
                            combExitLoop =true;
                        }
                    }while(!combExitLoop);
                    //addd to conatainer
                    this.data.loadCombinations.Add(tmpComb);
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
        }


        /// <summary>
        /// Reads lines of the form POINTLOAD "1" "S1" TYPE "FORCE" LC "DEAD" FX 10 .... Token 1 is
        /// the point, token 2 its storey and token 6 the load case. Each force or moment keyword
        /// present creates its own load, so a line with FX, FY, FZ, MX, MY and MZ gives three
        /// PointForcePoint and three PointMomentPoint entries, zeros included. Lines whose case is
        /// unknown or self-weight are skipped.
        /// </summary>
        private void readPointLoads()
        {
            PositionIdx curPos = this.m_containers.m_pointsObjectLoads;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//point supports are optimal data 
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);
                lineData = lineData.TrimStart();
                if (lineData.StartsWith("POINTLOAD"))
                {
                    EntiteParser ptLoadParser = new EntiteParser(lineData);
                    Node node = null;
                    //find the point
                    int index = m_cachedData.IndexOf(ptLoadParser.Data[1]);
                    // When the point is not cached, the loads are created with a null node.
                    if (index != -1)
                    {
                        CachedPointData tmpPoint = m_cachedData[index] as CachedPointData;
                        CacheDoubleData tmpStorey = m_cachedData[m_cachedData.IndexOf(ptLoadParser.Data[2])] as CacheDoubleData;
                        node = data.addNode(new Point(tmpPoint.X, tmpPoint.Y, tmpPoint.Z + tmpStorey.Value));
                    }

                    // The case name is read by position, not through the LC keyword. For lines in
                    // the layout above it is token 6.
                    string tmpLC = ptLoadParser.Data[6];
                    LoadCase lCase =null;
                    foreach (LoadCase item in this.data.loadCases)
                    {
                        if (item.name == tmpLC)
                        {
                            lCase = item;
                            break;
                        }
                    }

                    // Point loads in self-weight cases are not created.
                    if (lCase != null && lCase.loadType != LoadType.SelfWeight)
                    {
                        //force X
                        int fXIndex = ptLoadParser.findPropertyIndex("FX");
                        // Each present keyword creates its own load, so the components stay
                        // separate objects and are not combined into a vector.
                        if (fXIndex != -1)
                        {
                            // Forces are named F0, F1, ... from the count of PointForcePoint
                            // loads, so the names are unique within that list.
                            string lName = "F" + this.data.loadPFP.Count.ToString();
                            double lValue = parseDoubleString(ptLoadParser.Data[fXIndex + 1]);
                            // Forces are converted with the force unit only. Moments below use
                            // both the force and the length unit.
                            lValue = UnitCoversion.toTortetraUnitForce(lValue, m_unitForceSystem);
                            PointForcePoint lForce = new PointForcePoint(lName, node, lCase, Direction.X, lValue);
                            this.data.loadPFP.Add(lForce);
                        }
                        //force Y
                        fXIndex = ptLoadParser.findPropertyIndex("FY");
                        if (fXIndex != -1)
                        {
                            string lName = "F" + this.data.loadPFP.Count.ToString();
                            double lValue = parseDoubleString(ptLoadParser.Data[fXIndex + 1]);
                            lValue = UnitCoversion.toTortetraUnitForce(lValue, m_unitForceSystem);
                            PointForcePoint lForce = new PointForcePoint(lName, node, lCase, Direction.Y, lValue);
                            this.data.loadPFP.Add(lForce);
                        }
                        //force Z
                        fXIndex = ptLoadParser.findPropertyIndex("FZ");
                        if (fXIndex != -1)
                        {
                            string lName = "F" + this.data.loadPFP.Count.ToString();
                            double lValue = parseDoubleString(ptLoadParser.Data[fXIndex + 1]);
                            lValue = UnitCoversion.toTortetraUnitForce(lValue, m_unitForceSystem);
                            PointForcePoint lForce = new PointForcePoint(lName, node, lCase, Direction.Z, lValue);
                            this.data.loadPFP.Add(lForce);
                        }

                        //moment X
                        fXIndex = ptLoadParser.findPropertyIndex("MX");
                        if (fXIndex != -1)
                        {
                            // Moments are named M0, M1, ... from the count of PointMomentPoint
                            // loads, a separate counter from the forces.
                            string lName = "M" + this.data.loadPMP.Count.ToString();
                            double lValue = parseDoubleString(ptLoadParser.Data[fXIndex + 1]);
                            // A moment is force times length, so the conversion takes both units
                            // from initUnitsSystem.
                            lValue = UnitCoversion.toTortetraUnitForceMoment(lValue, m_unitForceSystem, m_unitLenSystem);
                            PointMomentPoint lForce = new PointMomentPoint(lName, node, lCase, MomentDirection.Mx, lValue);
                            this.data.loadPMP.Add(lForce);
                        }
                        //moment Y
                        fXIndex = ptLoadParser.findPropertyIndex("MY");
                        if (fXIndex != -1)
                        {
                            string lName = "M" + this.data.loadPMP.Count.ToString();
                            double lValue = parseDoubleString(ptLoadParser.Data[fXIndex + 1]);
                            lValue = UnitCoversion.toTortetraUnitForceMoment(lValue, m_unitForceSystem, m_unitLenSystem);
                            PointMomentPoint lForce = new PointMomentPoint(lName, node, lCase, MomentDirection.My, lValue);
                            this.data.loadPMP.Add(lForce);
                        }
                        //moment Z
                        fXIndex = ptLoadParser.findPropertyIndex("MZ");
                        if (fXIndex != -1)
                        {
                            string lName = "M" + this.data.loadPMP.Count.ToString();
                            double lValue = parseDoubleString(ptLoadParser.Data[fXIndex + 1]);
                            lValue = UnitCoversion.toTortetraUnitForceMoment(lValue, m_unitForceSystem, m_unitLenSystem);
                            PointMomentPoint lForce = new PointMomentPoint(lName, node, lCase, MomentDirection.Mz, lValue);
                            this.data.loadPMP.Add(lForce);
                        }
                    }
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
        }
        /// <summary>
        /// Dispatches each LINELOAD on the value after TYPE. Types other than the seven listed are
        /// ignored without a log entry.
        /// </summary>
        private void readLineLoads()
        {
            PositionIdx curPos = this.m_containers.m_lineObjectLoads;
            bool exitLoop = false;
            string lineData = null;

            if (!curPos.isValid())
            {//point supports are optimal data 
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);
                lineData = lineData.TrimStart();
                if (lineData.StartsWith("LINELOAD"))
                {
                    EntiteParser ptLoadParser = new EntiteParser(lineData);

                    // The TYPE value is found by keyword. It must be present, since the code
                    // indexes right after it.
                    string loadType = ptLoadParser.Data[ptLoadParser.findPropertyIndex("TYPE") +1];
                    if (loadType.CompareTo("UNIFF") == 0)
                    {
                        readLineForceLineUni(ptLoadParser);
                    }
                    else if (loadType.CompareTo("TRAPF") == 0)
                    {
                        readLineForceLineTrap(ptLoadParser);
                    }
                    else if (loadType.CompareTo("UNIFM") == 0)
                    {
                        readLineMomentLineUni(ptLoadParser);
                    }
                    else if (loadType.CompareTo("TRAPM") == 0)
                    {
                        readLineMomentLineTrap(ptLoadParser);
                    }
                    else if (loadType.CompareTo("TEMP") == 0)
                    {
                        readLineThermalLine(ptLoadParser);
                    }
                    else if (loadType.CompareTo("POINTF") == 0)
                    {
                        readPointForceLine(ptLoadParser);
                    }
                    else if (loadType.CompareTo("POINTM") == 0)
                    {
                        readPointMomentLine(ptLoadParser);
                    }

                   
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
        }

        /// <summary>
        /// The target beam is found in two steps. First, a probe CachedBeamSlabData with the ETABS
        /// line name and storey is matched in the cache through the stored entries' Equals. Then
        /// the name stored in that entry is looked up in the model. RDIST is relative to the beam
        /// length and measured from the beam start.
        /// </summary>
        private void readPointMomentLine(EntiteParser _parser)
        {
            // Point moments on lines are named from the loadPML count.
            string name = "M"+this.data.loadPML.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex ("LC") + 1]);
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("MVAL") + 1]);
            val = UnitCoversion.toTortetraUnitForceMoment(val, this.m_unitForceSystem, this.m_unitLenSystem);
            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search", _parser.Data[1], _parser.Data[2]));
            // The index from IndexOf is used directly, so the beam must have been cached by
            // readBeam under that line and storey.
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            // The model beam is found through the B-name that readBeam gave it.
            Beam connector = this.data.findBeamByName(connectorData.Name);


            PointMomentLine tmp = new PointMomentLine(name, connector, load, val);
            // The load is constructed with the converted value before the sign rules below are
            // applied to its force.
            tmp.origin = Origin.FromStart;//our member
            tmp.coorDefinition = CoordinateDefinition.Relative;//from 0 to 1
            // RDIST is read as a fraction from 0 to 1 measured from the start, which matches the
            // Relative and FromStart settings above.
            tmp.position = parseDoubleString(_parser.Data[_parser.findPropertyIndex("RDIST") + 1]);
            tmp.direction = converMomentDirection(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            tmp.coorSystem = converCoorSystem(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            // Mz in the global system and My in the local system are negated. The writers negate
            // the same cases, so a value that is read and then written keeps its file sign.
            // Example: MVAL 5 DIR "GRAV" is stored as -5 and written as 5.
            if (tmp.direction == MomentDirection.Mz && tmp.coorSystem == CoordinateSystem.GCS)
            {
                tmp.force = tmp.force * (-1);
            }
            else if (tmp.direction == MomentDirection.My && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.force = tmp.force * (-1);
            }

            data.loadPML.Add(tmp);
        }
        /// <summary>
        /// Reads FVAL in force units at the relative position RDIST. Example: FVAL -10 DIR "GRAV"
        /// is Direction.Z in GCS and is stored as 10.
        /// </summary>
        private void readPointForceLine(EntiteParser _parser)
        {
            // The name comes from the count of PointForceLine loads, with the prefix M.
            string name = "M" + this.data.loadPFL.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("FVAL") + 1]);
            // Only the force unit applies, since this is a concentrated force.
            val = UnitCoversion.toTortetraUnitForce(val,m_unitForceSystem);
            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1], _parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Beam connector = this.data.findBeamByName(connectorData.Name);


            PointForceLine tmp = new PointForceLine(name, connector, load, val);
            tmp.origin = Origin.FromStart; //our member
            tmp.coorDefinition = CoordinateDefinition.Relative;//from 0 to 1
            tmp.position1 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("RDIST") + 1]);
            tmp.direction = converForceDirection(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            tmp.coorSystem = converCoorSystem(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            // The same sign rule as for point moments, applied to Z in GCS and Y in LCS, so
            // writeLineLoad restores the file sign.
            if (tmp.direction == Direction.Z && tmp.coorSystem == CoordinateSystem.GCS)
            {
                tmp.force = tmp.force * (-1);
            }
            else if (tmp.direction == Direction.Y && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.force = tmp.force * (-1);
            }

            data.loadPFL.Add(tmp);

        }
        /// <summary>
        /// T is taken as given, without unit conversion. The load is added only for cases that are
        /// not self-weight.
        /// </summary>
        private void readLineThermalLine(EntiteParser _parser)
        {
            string name = "LF" + this.data.loadLTL.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            // The value after T is parsed like any other number, with a comma accepted as the
            // decimal separator.
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("T") + 1]);
            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1], _parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Beam connector = this.data.findBeamByName(connectorData.Name);


            LineThermalLine tmp = new LineThermalLine(name, connector, load, val);
            // Loads whose case is self-weight are built but not added. This also applies to
            // readLineMomentLine*, readLineForceLine* and the surface readers.
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadLTL.Add(tmp);
            }
        }
        /// <summary>
        /// MSTART and MEND are converted with the force unit only. Both ends are negated in the
        /// same cases as point moments.
        /// </summary>
        private void readLineMomentLineTrap(EntiteParser _parser)
        {
            string name = "LF" + this.data.loadLML.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val1 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("MSTART") + 1]);
            // The start and end values are converted one by one before the load is built.
            val1 = UnitCoversion.toTortetraUnitForce(val1, m_unitForceSystem);
            double val2 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("MEND") + 1]);
            val2 = UnitCoversion.toTortetraUnitForce(val2, m_unitForceSystem);

            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1], _parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Beam connector = this.data.findBeamByName(connectorData.Name);


            LineMomentLine tmp = new LineMomentLine(name, connector, load,val1,val2);
            tmp.origin = Origin.FromStart; //our member
            tmp.coorDefinition = CoordinateDefinition.Relative;//from 0 to 1
            tmp.position1 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("RDSTART") + 1]);
            tmp.position2 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("RDEND") + 1]);
            tmp.direction = converMomentDirection(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            tmp.coorSystem = converCoorSystem(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            // Both ends flip together, so the shape of the trapezoid is kept.
            if (tmp.direction == MomentDirection.Mz && tmp.coorSystem == CoordinateSystem.GCS)
            {
                tmp.m1 = tmp.m1 * (-1);
                tmp.m2 = tmp.m2 * (-1);
            }
            else if (tmp.direction == MomentDirection.My && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.m1 = tmp.m1 * (-1);
                tmp.m2 = tmp.m2 * (-1);
            }

            // Loads in self-weight cases are left out here, as in the other line-load readers.
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadLML.Add(tmp);
            }
        }
        /// <summary>
        /// Only the value, direction and system are set. Origin, coordinate definition and
        /// positions keep LineMomentLine's defaults.
        /// </summary>
        private void readLineMomentLineUni(EntiteParser _parser)
        {
            string name = "LF" + this.data.loadLML.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("MVAL") + 1]);
            val = UnitCoversion.toTortetraUnitForce(val, m_unitForceSystem);

            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1], _parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Beam connector = this.data.findBeamByName(connectorData.Name);


            // The one-value constructor is used, and the sign rule below changes only m1.
            LineMomentLine tmp = new LineMomentLine(name, connector, load,val);
            tmp.direction = converMomentDirection(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            tmp.coorSystem = converCoorSystem(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            if (tmp.direction == MomentDirection.Mz && tmp.coorSystem == CoordinateSystem.GCS)
            {
                tmp.m1 = tmp.m1 * (-1);
            }
            else if (tmp.direction == MomentDirection.My && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.m1 = tmp.m1 * (-1);
            }
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadLML.Add(tmp);
            }
        }
        /// <summary>
        /// FSTART and FEND pass false as the last argument of toTortetraUnitForce, the same as
        /// readLineForceLineUni. readSurfaceForceSurface passes true.
        /// </summary>
        private void readLineForceLineTrap(EntiteParser _parser)
        {
            string name = "LF" + this.data.loadLFL.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val1 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("FSTART") + 1]);
            // Line loads are force per length, so the conversion takes both units.
            val1 = UnitCoversion.toTortetraUnitForce(val1, m_unitForceSystem, m_unitLenSystem,false);
            double val2 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("FEND") + 1]);
            val2 = UnitCoversion.toTortetraUnitForce(val2,m_unitForceSystem, m_unitLenSystem, false);

            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1], _parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Beam connector = this.data.findBeamByName(connectorData.Name);


            LineForceLine tmp = new LineForceLine(name, connector, load,val1,val2);
            tmp.origin = Origin.FromStart; //our member
            tmp.coorDefinition = CoordinateDefinition.Relative;//from 0 to 1
            tmp.position1 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("RDSTART") + 1]);
            tmp.position2 = parseDoubleString(_parser.Data[_parser.findPropertyIndex("RDEND") + 1]);
            // The DIR value is read once and drives direction, coordinate system and location. DIR
            // "GRAVPROJ", for example, gives Z, GCS and Projection.
            int subIndex = _parser.findPropertyIndex("DIR") + 1;
            tmp.direction = converForceDirection(_parser.Data[subIndex]);
            tmp.coorSystem = converCoorSystem(_parser.Data[subIndex]);
            // The *PROJ directions mark projected loads and set Location.Projection. Any other direction
            // is global.
            tmp.location = converLocation(_parser.Data[subIndex]);
            if (tmp.direction == Direction.Z && tmp.coorSystem == CoordinateSystem.GCS)
            {
                tmp.p1 = tmp.p1 * (-1);
                tmp.p2 = tmp.p2 * (-1);
            }
            else if (tmp.direction == Direction.Y && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.p1 = tmp.p1 * (-1);
                tmp.p2 = tmp.p2 * (-1);
            }
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadLFL.Add(tmp);
            }
        }
        /// <summary>
        /// A uniform line force over the whole beam. Its positions keep LineForceLine's defaults.
        /// </summary>
        private void readLineForceLineUni(EntiteParser _parser)
        {
            string name = "LF" + this.data.loadLFL.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("FVAL") + 1]);
            val = UnitCoversion.toTortetraUnitForce(val,m_unitForceSystem, m_unitLenSystem,false);
            

            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1],_parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Beam connector = this.data.findBeamByName(connectorData.Name);

            
            // The one-value constructor is used, so only p1 is negated by the rule below.
            LineForceLine tmp = new LineForceLine(name, connector, load,val);
            int subIndex = _parser.findPropertyIndex("DIR") + 1;
            tmp.direction = converForceDirection(_parser.Data[subIndex]);
            tmp.coorSystem = converCoorSystem(_parser.Data[subIndex]);
            tmp.location = converLocation(_parser.Data[subIndex]);
            if (tmp.direction == Direction.Z && tmp.coorSystem == CoordinateSystem.GCS)
            {
                tmp.p1 = tmp.p1 * (-1);
            }else if( tmp.direction == Direction.Y && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.p1 = tmp.p1 * (-1);
            }
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadLFL.Add(tmp);
            }
        }

        /// <summary>
        /// Handles AREALOAD lines of type UNIFF and TEMP. Other types are ignored.
        /// </summary>
        private void readSurfaceLoads()
        { 
            PositionIdx curPos = m_containers.m_areaObjectLoads;
            bool exitLoop = false;
            string lineData = null;
            if (!curPos.isValid())
            {//supply boundaries are optimal data 
                return;
            }

            do
            {
                curPos = readEntityLine(curPos, out lineData);
                lineData = lineData.TrimStart();
                if (lineData.StartsWith("AREALOAD"))
                {
                    EntiteParser ptLoadParser = new EntiteParser(lineData);

                    // The TYPE value is looked up by keyword, just as for line loads.
                    string loadType = ptLoadParser.Data[ptLoadParser.findPropertyIndex("TYPE") +1];
                    if (loadType.CompareTo("UNIFF") == 0)
                    {
                        readSurfaceForceSurface(ptLoadParser);
                    }
                    else if (loadType.CompareTo("TEMP") == 0)
                    {
                        readSurfaceThermal(ptLoadParser);
                    }

                   
                }
                else if (lineData.Equals("") == true)
                {
                    exitLoop = true;
                }

            } while (!exitLoop);
        }

        /// <summary>
        /// A temperature load on a slab. T is not unit-converted.
        /// </summary>
        private void readSurfaceThermal(EntiteParser _parser)
        {
            string name = "ST" + this.data.loadSTS.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("T") + 1]);
            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-", _parser.Data[1], _parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            // The connector is looked up among slabs, through the name stored by readSlab.
            Slab connector = this.data.findSlabByName(connectorData.Name);


            SurfaceThermalSurface tmp = new SurfaceThermalSurface(name, connector, load, val);
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadSTS.Add(tmp);
            }
        }
        /// <summary>
        /// Reads a uniform area force. Unlike the line loads, every Z value is negated whatever the
        /// coordinate system, and Y is negated in the local system.
        /// </summary>
        private void readSurfaceForceSurface(EntiteParser _parser)
        {
            string name = "SF" + this.data.loadSFS.Count.ToString();
            LoadCase load = this.data.findLoadCaseByName(_parser.Data[_parser.findPropertyIndex("LC") + 1]);
            double val = parseDoubleString(_parser.Data[_parser.findPropertyIndex("FVAL") + 1]);
            // Passes true as the last argument, unlike the line readers, since the value is a
            // force per area.
            val = UnitCoversion.toTortetraUnitForce(val,m_unitForceSystem, m_unitLenSystem,true);
            
            //find connector
            int index = m_cachedData.IndexOf(new CachedBeamSlabData("-search-",_parser.Data[1],_parser.Data[2]));
            CachedBeamSlabData connectorData = m_cachedData[index] as CachedBeamSlabData;
            Slab connector = this.data.findSlabByName(connectorData.Name);

            
            SurfaceForceSurface tmp = new SurfaceForceSurface(name, connector, load,val);

            tmp.direction = converForceDirection(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            tmp.coorSystem = converCoorSystem(_parser.Data[_parser.findPropertyIndex("DIR") + 1]);
            // Every Z value is negated, local or global. Line loads negate only global Z.
            if(tmp.direction == Direction.Z)
            {
                tmp.force = tmp.force * (-1);
            }else if( tmp.direction == Direction.Y && tmp.coorSystem == CoordinateSystem.LCS)
            {
                tmp.force = tmp.force * (-1);
            }
            if (load.loadType != LoadType.SelfWeight)
            {//convert patermanet load to variable - not necessary to add to container
                data.loadSFS.Add(tmp);
            }
        }
        /// <summary>
        /// Maps ETABS direction tokens. 1, X and XPROJ give Mx; 3, Y and YPROJ give My; 2, GRAV and
        /// GRAVPROJ give Mz. Local 2 pairs with Z and 3 with Y, the same pairing
        /// converMomentDirectionToString uses, so a direction survives a round trip. Unknown tokens
        /// give Mx with a warning.
        /// </summary>
        private MomentDirection converMomentDirection(string _dir)
        {
            MomentDirection mDir = MomentDirection.Mx;
            if (_dir.CompareTo("1") == 0 || _dir.CompareTo("X") == 0 ||_dir.CompareTo("XPROJ") == 0)
            {
                mDir = MomentDirection.Mx;
            }else if(_dir.CompareTo("3") == 0 || _dir.CompareTo("Y") == 0 ||_dir.CompareTo("YPROJ") == 0)
            {
                mDir = MomentDirection.My;
            }else if(_dir.CompareTo("2") == 0 || _dir.CompareTo("GRAV") == 0 || _dir.CompareTo("GRAVPROJ")==0)
            {
                mDir = MomentDirection.Mz;
            }else
            {
                // Unknown directions do not stop the read. The load goes on with Mx.
                LogDefs.logger.Warn("Unknow dir '" + _dir + "'. Used default Mx");
                mDir = MomentDirection.Mx;
            }
            return mDir;
        }
        /// <summary>
        /// The same mapping as converMomentDirection, but an unknown token gives Direction.X
        /// without a log entry.
        /// </summary>
        private Direction converForceDirection(string _dir)
        {
            Direction dir = Direction.X;
            if (_dir.CompareTo("1") == 0 || _dir.CompareTo("X") == 0 || _dir.CompareTo("XPROJ") == 0)
            {
                dir = Direction.X;
            }
            else if (_dir.CompareTo("3") == 0 || _dir.CompareTo("Y") == 0 || _dir.CompareTo("YPROJ") == 0)
            {
                dir = Direction.Y;
            }
            else if (_dir.CompareTo("2") == 0 || _dir.CompareTo("GRAV") == 0 || _dir.CompareTo("GRAVPROJ") == 0)
            {
                dir = Direction.Z;
            }
            else
            {
                dir = Direction.X;
            }
            return dir;
        }
        /// <summary>
        /// Only the numeric tokens 1, 2 and 3 mean the member's local system. X, Y, GRAV and the
        /// PROJ forms mean global.
        /// </summary>
        private CoordinateSystem converCoorSystem(string _dir)
        {
            CoordinateSystem cSys = CoordinateSystem.GCS;
            if (_dir.CompareTo("1") == 0 || _dir.CompareTo("2") == 0 || _dir.CompareTo("3") == 0)
            {
                cSys = CoordinateSystem.LCS;
            }
            else
            {
                cSys = CoordinateSystem.GCS;
            }
            return cSys;
        }
        /// <summary>
        /// Projection for the three PROJ tokens and length for everything else.
        /// converForceDirectionToString writes projected loads back with those tokens.
        /// </summary>
        private Location converLocation(string _location)
        {
            Location loc = Location.Length;
            if (_location.CompareTo("XPROJ") == 0 || _location.CompareTo("YPROJ") == 0 || _location.CompareTo("GRAVPROJ")==0)
            {
                loc = Location.Projection;
            }
            else
            {
                loc = Location.Length;
            }
            return loc;
        }
        
        #endregion
        #endregion

        #region private write functions:

        /// <summary>
        /// The File line joins filePath and fileName with nothing in between. The program line
        /// matches what readVersion and readQuickInfo read back.
        /// </summary>
        private void createHeader(TextWriter _tw)
        {
            // parseContainer records this line as the file section, because it starts with "$
            // File".
            _tw.WriteLine("$ File  " + data.filePath + data.fileName);
            _tw.WriteLine();
            _tw.WriteLine("$ PROGRAM INFORMATION");
            // The tokens PROGRAM, ETABS, VERSION and 9.2.0 give readVersion its description and
            // readQuickInfo its version.
            _tw.WriteLine("  PROGRAM  ETABS  VERSION  \"9.2.0\"");
            _tw.WriteLine();
        }
        /// <summary>
        /// Units are always written as N and M. The TITLE1 and TITLE2 lines carry the author and
        /// the project, the mapping that readProject reads back.
        /// </summary>
        private void writeProject(TextWriter _tw)
        {
            _tw.WriteLine();
            _tw.WriteLine("$ CONTROLS");
            // This is the first line after the header, which is where initUnitsSystem and
            // readQuickInfo expect the units.
            _tw.WriteLine("  UNITS  \"N\"  \"M\"");
            _tw.WriteLine("  TITLE1  \"" + data.author + "\"");
            _tw.WriteLine("  TITLE2  \"" + data.project + "\"");
            // The literal 0,1 uses a comma. parseDoubleString would read it as 0.1.
            _tw.Write("   PREFERENCE  MERGETOL 0,1 \r\n" + "   RLLF  METHOD \"TRIBAREAUBC97\"  USEDEFAULTMIN \"YES\" ");
            _tw.WriteLine();
        }
        /// <summary>
        /// Computes the model extents first, since writeGrids and writePoints use them, and then
        /// writes the stories block.
        /// </summary>
        private void writeStoreys(TextWriter _tw)
        {
            _tw.WriteLine();
            //geometry
            foreach (Node item in data.nodes)
            {
                if (item.x > m_maxX)
                    m_maxX = item.x;
                if (item.x < m_minX)
                    m_minX = item.x;
                if (item.y > m_maxY)
                    m_maxY = item.y;
                if (item.y < m_minY)
                    m_minY = item.y;
                if (item.z > m_maxZ)
                    m_maxZ = item.z;
                if (item.z < m_minZ)
                    m_minZ = item.z;
            }

            // The header contains "$ STORIES - IN SEQUENCE FROM TO", the text parseContainer looks
            // for, so a written file indexes its stories again.
            _tw.Write("$ STORIES - IN SEQUENCE FROM TO - IN SEQUENCE FROM TOP \r\n");
            // Models with storeys write their own. Others get evenly spaced default storeys over
            // the z range.
            if (data.hasStoreys())
            {
                createStoreysByNordevan(_tw);
            }else
            {
                generateDefaultStorey(_tw);
            }
            
            // Both storey writers end their BASE line without a newline. This WriteLine ends it,
            // and the next WriteLine in writeGrids gives the blank line that closes the block.
            _tw.WriteLine();
        }
        /// <summary>
        /// this function can only handle for the iso and moderetly 3D structures. 
        /// For 3D structures is necessary to call others methods
        /// </summary>
        /// <param name="_tw"></param>
        private void createStoreysByNordevan(TextWriter _tw)
        {
            
            // inserted stays true unless artificial storeys are written first. While it is true,
            // the last listed storey is written as the master story.
            bool inserted = true;//we sure that first Storey is inserted as master
            double bStorey = 0;
            
            //find the z coordinates of any point on the base storey 
            Storey bStr = data.storey[data.storey.Count - 1];
            // bStorey is the top of the last listed storey, zBottom + hFl.
            bStorey = bStr.zBottom + bStr.hFl;

            //c rate the 10m height storeys
            string mstStr = "";
            // Artificial storeys are added only when some node lies above that top.
            if (m_maxZ > bStorey)
            {//can artificial storeys
                inserted = false;
                // Convert.ToInt32 rounds to the nearest integer, with ties going to even. With
                // m_maxZ 27 and bStorey 3, 24 / 10 = 2.4 rounds to 2, and adding 1 gives 3, so
                // name_d3 (the master), name_d2 and name_d1 are written, each with height 10.
                Int32 tsCnt = System.Convert.ToInt32((m_maxZ - bStorey) / 10) + 1;
                //the higher has not to 10meters
                mstStr = Lang.RemoveDiacritics(bStr.name) + "_d" + tsCnt;
                // The top artificial storey is the master. The others refer to it through
                // SIMILARTO.
                _tw.Write("   STORY \"" + mstStr + "\"  HEIGHT 10  MASTERSTORY \"Yes\" \r\n");
                --tsCnt;
                
                // Counts down so that the storeys appear top first, the order the stories block
                // uses.
                for (; tsCnt > 0; --tsCnt)
                {
                    _tw.Write("   STORY \"" + Lang.RemoveDiacritics(bStr.name) + "_d" + tsCnt + "\"  HEIGHT 10  SIMILARTO \"" + mstStr + "\" ");
                    _tw.Write("\r\n");
                }
            }

            // Storeys are written from the last list entry to the first. When no artificial storey
            // was written, the first one written is the master and takes the height of the entry
            // before it, data.storey[index - 1].
            for (int index = data.storey.Count - 1; index >= 0; --index)
            {//not so it work but we can visualise the model in Etabs

                Storey actStorey = data.storey[index];
                // The master test uses the list index, so only the first storey written can become
                // the master.
                if (inserted == true && index == (data.storey.Count - 1) )
                {
                    mstStr = Lang.RemoveDiacritics(actStorey.name);
                    _tw.Write("   STORY \"" + Lang.RemoveDiacritics(actStorey.name) + "\"  HEIGHT " + data.storey[index - 1].hFl + " MASTERSTORY \"Yes\" \r\n");
                }
                else
                {
                    // Every other storey takes its own hFl and refers to the master name kept in
                    // mstStr.
                    _tw.Write("   STORY \"" + Lang.RemoveDiacritics(actStorey.name) + "\"  HEIGHT " + actStorey.hFl + " SIMILARTO \"" + mstStr + "\" \r\n");
                }
            }
            // BASE gets the bottom of the first listed storey as its elevation.
            _tw.Write("   STORY \"BASE\"  ELEV " + data.storey[0].zBottom);
        }
        /// <summary>
        /// Covers the z range with storeys of height 10, counting round((m_maxZ - m_minZ) / 10) +
        /// 1. With m_minZ -25 and m_maxZ 0 that is round(2.5) = 2, plus 1, which gives STORY3 (the
        /// master), STORY2 and STORY1, with BASE at -25.
        /// </summary>
        private void generateDefaultStorey(TextWriter _tw)
        {//etabs needs at least one storey to work
            // Convert.ToInt32 rounds ties to even, which is why 2.5 becomes 2 here and not 3.
            Int32 numOfStorey = System.Convert.ToInt32((m_maxZ - m_minZ) / 10) + 1;
            Int32 tmp = numOfStorey;
            _tw.Write("   STORY \"STORY" + numOfStorey + "\"  HEIGHT 10  MASTERSTORY \"Yes\" \r\n");
            --numOfStorey;
            for (; numOfStorey > 0; --numOfStorey)
            {
                _tw.Write("   STORY \"STORY" + numOfStorey.ToString() + "\"  HEIGHT 10  SIMILARTO \"STORY" + tmp + "\" ");
                _tw.Write("\r\n");
            }
            // The base elevation is the lowest node z, and it is at most 0, because the extents
            // start at 0.
            _tw.Write("   STORY \"BASE\"  ELEV " + m_minZ);
        }

        /// <summary>
        /// Writes two grid lines per axis at the extents from writeStoreys: X1 and X2 at m_minX and
        /// m_maxX, Y1 and Y2 at m_minY and m_maxY.
        /// </summary>
        private void writeGrids(TextWriter _tw)
        {
            _tw.WriteLine();
            _tw.WriteLine("$ GRIDS");
            _tw.WriteLine("  COORDSYSTEM \"GLOBAL\"  TYPE \"CARTESIAN\"  BUBBLESIZE 1,25");

            // Coordinates are concatenated through double.ToString in the current culture.
            _tw.WriteLine("  GRID \"GLOBAL\"  LABEL \"X1\"  DIR \"X\"  COORD " + m_minX + "  GRIDTYPE  \"PRIMARY\"    BUBBLELOC \"DEFAULT\"  GRIDHIDE \"NO\" ");
            _tw.WriteLine("  GRID \"GLOBAL\"  LABEL \"X2\"  DIR \"X\"  COORD " + m_maxX + "  GRIDTYPE  \"PRIMARY\"    BUBBLELOC \"DEFAULT\"  GRIDHIDE \"NO\" ");
            _tw.WriteLine("  GRID \"GLOBAL\"  LABEL \"Y1\"  DIR \"Y\"  COORD " + m_minY + "  GRIDTYPE  \"PRIMARY\"    BUBBLELOC \"SWITCHED\"  GRIDHIDE \"NO\" ");
            _tw.WriteLine("  GRID \"GLOBAL\"  LABEL \"Y2\"  DIR \"Y\"  COORD " + m_maxY + "  GRIDTYPE  \"PRIMARY\"    BUBBLELOC \"SWITCHED\"  GRIDHIDE \"NO\" ");
            _tw.WriteLine();
        }
        #endregion

        #region write material
        /// <summary>
        /// Writes an isotropic definition line and a design line for every material, in the file's
        /// units N and M: E from eModulus, mass from unitMass and weight as mass times g.
        /// </summary>
        private void writeMaterials (TextWriter _tw)
        {
            
            // Used to convert each material's specificHeat from the default unit to the user unit
            // before it is written.
            ExUnit_J__kgK specHeat =new ExUnit_J__kgK();
            _tw.WriteLine("$ MATERIAL PROPERTIES");
            foreach (MaterialMapImpl item in data.mapMaterials)
            {
                // Each map entry is cast to Material with as. Its name has unsupported characters
                // and diacritics removed.
                Material mat = item as Material;
                // The same name treatment is applied in both material lines, so the two lines of a
                // pair carry the same name.
                string name = Lang.RemoveDiacritics( removeUnsupportChars (mat.name));
                
                double yieldStrenth = mat.yieldStrength;
                double ultStrenth = mat.ultimateStrength;
                // The converted value is written after FC on the concrete design line.
                double heatCap = specHeat.convDef2User(mat.specificHeat);

                // The first line holds the isotropic properties. readMaterials reads its token 1
                // as the name.
                _tw.WriteLine("  MATERIAL  \"" + name +
                                       "\" M " + mat.unitMass +
                                       " W " + mat.unitMass * new Unit_kgf().getCoefficient() +
                                       " TYPE ISOTROPIC " +
                                       " E " + mat.eModulus +
                                       " U " + mat.poissonCoeff +
                                       " A " + mat.thermaExpansion);
                // Non-concrete materials get FY, FU and PRICE 0 after their design type. Concrete
                // gets FY, FC and FYS. readMaterials reads token 3 of this second line, which is
                // the design type.
                if (mat.type != Material.MaterialType.Concrete)
                {
                    _tw.WriteLine("  MATERIAL  \"" + name +
                                       "\" DESIGNTYPE \"" + convertMtrlTypeToStr(mat.type) +
                                       "\" FY " + yieldStrenth +
                                       " FU " + ultStrenth +
                                       " PRICE 0");
                }
                else
                {
                    _tw.WriteLine("  MATERIAL  \"" + name +
                                       "\" DESIGNTYPE \"" + convertMtrlTypeToStr(mat.type) +
                                       "\" FY " + yieldStrenth +
                                       " FC " + heatCap +
                                       " FYS " + ultStrenth);
                }

            }
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes one FRAMESECTION per cross section, but only while a cross-section map is loaded.
        /// A section with a map entry is written with the map's ETABS name as SHAPE. The others get
        /// their shape and dimensions from writeCssData.
        /// </summary>
        private void writeFrameSection(TextWriter _tw)
        {
            _tw.WriteLine("$ FRAME SECTIONS");
            foreach (CrossSection item in data.crossSections)
            {
                // The predicate is built from the section itself, and esaMapCss finds the map
                // entry for it.
                CssMapPredicate mapPredicate = new CssMapPredicate(item);
                CrossSectionMapImpl tmpMapCss = null;
                // Without a loaded map, no FRAMESECTION line is written.
                if (m_loadedMapCss != null)
                {
                    tmpMapCss = m_loadedMapCss.Find(mapPredicate.esaMapCss);
                    if (tmpMapCss != null)
                    {
                        // A mapped section is written by name only, with no dimensions.
                        _tw.WriteLine("FRAMESECTION  \"" +
                            Lang.RemoveDiacritics(item.name) +
                            "\"  MATERIAL \"" +
                            Lang.RemoveDiacritics(removeUnsupportChars(item.material.esaMaterial)) +
                            "\"  SHAPE \"" +
                            (tmpMapCss as EtabsCrossSection).etabsName+"\"");
                    }
                    else
                    {
                        // The line layout FRAMESECTION name MATERIAL mat SHAPE shape ... puts the
                        // shape at token 5 and the dimensions from token 7 on, where readCssData
                        // reads them.
                        _tw.WriteLine("FRAMESECTION  \"" +
                                                    Lang.RemoveDiacritics (item.name) +
                                                    "\"  MATERIAL \"" +
                                                    Lang.RemoveDiacritics (removeUnsupportChars (item.material.esaMaterial)) + 
                                                    "\"  SHAPE " + 
                                                    writeCssData(item));
                    }
                }
            }
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes one SHELLPROP per slab, named after the slab with removeUnsupportChars and
        /// RemoveDiacritics applied. writeAreaAssign writes the same name after SECTION, which is
        /// how each area finds its property. Walls get PROPTYPE WALL and everything else SLAB, both
        /// with TM and TB equal to the thickness, which readSlab reads back from TM.
        /// </summary>
        private void writePlateProp(TextWriter _tw)
        {
            Material defaultMaterial = this.data.mapMaterials[0] as Material;
            string materialName = Lang.RemoveDiacritics( removeUnsupportChars(defaultMaterial.name));

            _tw.WriteLine("$ WALL/SLAB/DECK PROPERTIES");
            foreach (Slab item in data.slabs)
            {
                string shellName = Lang.RemoveDiacritics( removeUnsupportChars(item.name));
                // The material name comes from each slab's dbMaterial, cast to Material.
                materialName = Lang.RemoveDiacritics (removeUnsupportChars(((item.dbMaterial) as Material).name));
                // Only walls are written as WALL. Plates and shells are written as SLAB.
                if (item.type == SlabType.wall)
                {
                    _tw.WriteLine("SHELLPROP  \"" + shellName +
                                                        "\"  MATERIAL \"" + materialName +
                                                        "\"  PROPTYPE \"WALL\"  TYPE \"SHELL\"  PLATETYPE \"THIN\"" +
                                                        "  TM "+item.thickness+"  TB "+item.thickness);
                }
                else
                {
                    _tw.WriteLine("SHELLPROP  \"" + shellName +
                                                        "\"  MATERIAL \"" + materialName +
                                                        "\"  PROPTYPE \"SLAB\"  TYPE \"SHELL\"  PLATETYPE \"THIN\"" +
                                                        "  TM "+item.thickness+"  TB "+item.thickness);
                }
            }
            _tw.WriteLine();
        }
        #endregion
        
        #region write geomtery
        /// <summary>
        /// Writes each model node with z = -(z - m_minZ). Example: with m_minZ -2, a node at z 4 is
        /// written at -6 and one at -2 at 0. m_minZ never exceeds 0, so the written z values are 0
        /// or below. With storeys, the storey-relative points cached by prepareGeometryForStorey
        /// follow under their member_node IDs.
        /// </summary>
        private void writePoints(TextWriter _tw)
        {
            _tw.WriteLine("$ POINT COORDINATES");
            // The base storey found here is not used by the rest of the method.
            if (data.hasStoreys() == true)
            {
                int index = m_cachedData.IndexOf("BASE_STOREY");
                CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                Storey baseStorey = data.findStoreyByName(tmpStr.Value);
            }
            // Every model node is written under its own name, whether or not a cached copy exists.
            foreach (Node item in data.nodes)
            {
                #region by swing
                // cacheReadedData negates z when it reads, so a point written here comes back as z
                // - m_minZ: 4 with m_minZ -2 becomes -6 in the file and 6 on reading.
                double zCoordinate = -(item.z - m_minZ);
                #endregion
                // Written with three coordinates, which is the five-token form that
                // cacheReadedData reads with z.
                _tw.WriteLine("  POINT  \"" + Lang.RemoveDiacritics (item.name) + "\"  " + item.x + "  " + item.y + "  " + zCoordinate);
            }
            //write object belongs to a storey
            if (data.hasStoreys() == true)
            {
                //just write artificial points, other are writen in previos fror cykle
                foreach (CacheData item in m_cachedData)
                {
                    // Only point entries are written. Storey names and other cache entries are
                    // passed over.
                    if (item is CachedPointData)
                    {
                        CachedPointData singlePoint = item as CachedPointData;
                        // Whether a cached point carries a z decides between the three- and
                        // two-coordinate forms. cacheReadedData reads both forms and tells them
                        // apart by token count.
                        if (singlePoint.is3DPoint == true)
                        {
                            //writes points with zCoordinates
                            _tw.WriteLine("  POINT  \"" +
                                Lang.RemoveDiacritics (singlePoint.Name) +
                                "\"  " +
                                singlePoint.X + "  " +
                                singlePoint.Y + "  " +
                                singlePoint.Z);
                        }
                        else
                        {
                            //writes points without zCoordinates
                            _tw.WriteLine("  POINT  \"" +
                                Lang.RemoveDiacritics(singlePoint.Name) +
                                "\"  " +
                                singlePoint.X + "  " +
                                singlePoint.Y);
                        }
                    }
                }
            }
            _tw.WriteLine();
        }
        /// <summary>
        /// Skips beams whose geometry is a point or whose two end nodes have the same name. End
        /// points use the cached member_node IDs when both exist, which is the case for beams on a
        /// storey, and plain node names otherwise.
        /// </summary>
        private void writeLineConectivities(TextWriter _tw)
        {
            _tw.WriteLine("$ LINE CONNECTIVITIES");
            foreach (Beam item in data.beams)
            {
                // Point-shaped geometry has no two distinct ends, so it is not written as a line.
                // writeLineAssign skips the same beams.
                if (item.geometry.getGeneralShape() == Shape.POINT)
                {
                    continue;
                }
                // Compared by node name, so two distinct nodes that share a name are also skipped.
                if (((item.geometry.beginPoint as Node).name == (item.geometry.endPoint as Node).name))
                {
                    //ingore "zero length" Beams
                    continue;
                }

                Node p1 = item.geometry.beginPoint as Node;
                Node p2 = item.geometry.endPoint as Node;

                //find CachedPointData 
                int beginIndex = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.name) + "_" + Lang.RemoveDiacritics (p1.name));
                int endIndex = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.name) + "_" + Lang.RemoveDiacritics(p2.name));
                // Both cached IDs must be found. A beam with only one cached end uses the plain
                // node names for both ends.
                if (beginIndex != -1 && endIndex != -1)
                {
                    CachedPointData cp1 = m_cachedData[beginIndex] as CachedPointData;
                    CachedPointData cp2 = m_cachedData[endIndex] as CachedPointData;
                    _tw.WriteLine("  LINE  \"" +
                        Lang.RemoveDiacritics(item.name) +
                        "\"  " +
                        convBeamTypeToStr(item.type) +
                        "  \"" +
                        Lang.RemoveDiacritics(cp1.Name) +
                        "\" \"" +
                        Lang.RemoveDiacritics(cp2.Name) +
                        "\" 0");
                }
                else
                {
                    // The trailing 0 is the flag that readBeam reads at token 5, so a written beam
                    // has both ends on its assigned storey.
                    _tw.WriteLine("  LINE  \"" +
                        Lang.RemoveDiacritics(item.name) +
                        "\"  " +
                        convBeamTypeToStr(item.type) +
                        "  \"" +
                        Lang.RemoveDiacritics(p1.name) +
                        "\" \"" +
                        Lang.RemoveDiacritics(p2.name) +
                        "\" 0");
                }
            }
            _tw.WriteLine();
        }
        /// <summary>
        /// Each AREA line lists the type, the vertex count, one quoted point per curve and then one
        /// 0 per point, the layout readSlab expects: AREA "S1" FLOOR 3 "a" "b" "c" 0 0 0. Points
        /// use the cached member_node IDs where present. Openings are written with the type AREA,
        /// and subregions with the type of the member they refer to.
        /// </summary>
        private void writeAreaConectivities(TextWriter _tw)
        {
            _tw.WriteLine("$ AREA CONNECTIVITIES");
            #region mainSlabs
            foreach (Slab item in data.slabs)
            {
                // cStr starts as null, and concatenating null with a string gives that string, so
                // the first append yields " 0 ".
                string cStr = null;
                string aStr = "  AREA   \"" +
                    Lang.RemoveDiacritics (item.name) +
                    "\" " +
                    convSlabTypeToStr(item.type);
                // The vertex count is the curve count of the loop, one vertex per curve, and it
                // lands at token 3.
                aStr += " " + item.geometry.getCount() + " ";
                Loop actLoop = item.geometry;
                for (int nCur = 0; nCur < actLoop.getCount(); ++nCur)
                {
                    Node actNode = null;
                    actNode = actLoop.getCurve(nCur).points[0] as Node;

                    // The ID follows the member_node pattern set by prepareGeometryForStorey.
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.name) + "_" + Lang.RemoveDiacritics (actNode.name));
                    if (index != -1)
                    {
                        //there is a result node
                        CachedPointData pointData = m_cachedData[index] as CachedPointData;
                        aStr += " \"" + Lang.RemoveDiacritics (pointData.Name) + "\" ";
                        cStr += " 0 ";
                    }
                    else
                    {
                        aStr += " \"" + Lang.RemoveDiacritics (actNode.name) + "\" ";
                        cStr += " 0 ";
                    }
                }
                // The flags are appended after all the point names, so the flag for point i sits
                // count positions after it, as readSlab expects.
                aStr += cStr;
                _tw.WriteLine(aStr);
            }
            #endregion

            #region subRegions
            // Subregions follow the slab layout but take their type from the member they refer to.
            foreach (SubRegion item in data.subregion)
            {
                string cStr = null;
                string aStr = "  AREA   \"" +
                    Lang.RemoveDiacritics(item.name) +
                    "\" " +
                    convSlabTypeToStr(item.refMember.type);
                aStr += " " + item.geometry.getCount() + " ";
                Loop actLoop = item.geometry;
                for (int nCur = 0; nCur < actLoop.getCount (); ++nCur)
                {
                    Node actNode = null;
                    actNode = actLoop.getCurve(nCur).points[0] as Node;

                    int index = m_cachedData.IndexOf (Lang.RemoveDiacritics (item.name)+"_" + Lang.RemoveDiacritics(actNode.name));
                    if (index != -1)
                    {
                        //there is a result node
                        CachedPointData pointData = m_cachedData[index] as CachedPointData;
                        aStr += " \"" + Lang.RemoveDiacritics (pointData.Name) + "\" ";
                        cStr += " 0 ";
                    }
                    else
                    {
                        aStr += " \"" + Lang.RemoveDiacritics (actNode.name) + "\" ";
                        cStr += " 0 ";
                    }
                }
                aStr += cStr;
                _tw.WriteLine(aStr);
            }
            #endregion

            #region openings
            foreach (Opening item in data.opening)
            {
                string cStr = null;
                // Openings are written with AREA as their type, so on reading convStrToSlabType
                // turns them into plates.
                string aStr = "  AREA  \"" + Lang.RemoveDiacritics( item.name) + "\" AREA ";
                aStr += " " + item.geometry.getCount() + " ";
                Loop actLoop = item.geometry;
                for (int nCur = 0; nCur < actLoop.getCount (); ++nCur)
                {
                    Node actNode = null;
                    actNode = actLoop.getCurve(nCur).points[0] as Node;

                    int index = m_cachedData.IndexOf (Lang.RemoveDiacritics (item.name)+"_"+ Lang.RemoveDiacritics(actNode.name));
                    if (index != -1)
                    {
                        //there is a result node
                        CachedPointData pointData = m_cachedData[index] as CachedPointData;
                        aStr += " \"" + Lang.RemoveDiacritics (pointData.Name) + "\" ";
                        cStr += " 0 ";
                    }
                    else
                    {
                        aStr += " \"" + Lang.RemoveDiacritics (actNode.name) + "\" ";
                        cStr += " 0 ";
                    }
                }
                aStr += cStr;
                _tw.WriteLine(aStr);
            }
            #endregion
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes up to two lines per support: a RESTRAINT line for Rigid components and a line of
        /// SP* keywords with values for StaticMove ones. Free components appear in neither.
        /// Example: x and y Rigid with z StaticMove 0.01 give POINTASSIGN "N1"  BASE RESTRAINT " UX
        /// UY " and POINTASSIGN "N1"  BASE SPUZ 0.01.
        /// </summary>
        private void writePointAssign(TextWriter _tw)
        {
            _tw.WriteLine("$ POINT ASSIGNS");
            foreach (SupportPointInNode item in data.supportPointInNode)
            {
                string supports = "";
                // The support's node name is token 1 and BASE is token 2, so readNodeSupport adds
                // the cached elevation of the BASE storey.
                string pointStart = "  POINTASSIGN  \"" + Lang.RemoveDiacritics(item.refMember.name) + "\"  BASE";
                string restrain = " RESTRAINT \"";
                bool writeSupport = false;
                bool writePoints = false;
                // StaticMove and Rigid exclude each other per component because of the else-if, so
                // a component contributes to at most one of the two lines.
                if (item.xType == SupportForceType.StaticMove)
                {
                    supports = supports + " SPUX " + item.x;
                    writePoints = true;
                }
                else if (item.xType == SupportForceType.Rigid)
                {
                    restrain += " UX ";
                    writeSupport = true;
                }

                if (item.yType == SupportForceType.StaticMove)
                {
                    supports = supports + " SPUY " + item.y;
                    writePoints = true;
                }
                else if (item.yType == SupportForceType.Rigid)
                {
                    restrain += " UY ";
                    writeSupport = true;
                }

                if (item.zType == SupportForceType.StaticMove)
                {
                    supports = supports + " SPUZ " + item.z;
                    writePoints = true;
                }
                else if (item.zType == SupportForceType.Rigid)
                {
                    restrain += " UZ ";
                    writeSupport = true;
                }

                if (item.rxType == SupportForceType.StaticMove)
                {
                    supports = supports + " SPRX " + item.rx;
                    writePoints = true;
                }
                else if (item.rxType == SupportForceType.Rigid)
                {
                    restrain += " RX ";
                    writeSupport = true;
                }

                if (item.ryType == SupportForceType.StaticMove)
                {
                    supports = supports + " SPRY " + item.ry;
                    writePoints = true;
                }
                else if (item.ryType == SupportForceType.Rigid)
                {
                    restrain += " RY ";
                    writeSupport = true;
                }

                if (item.rzType == SupportForceType.StaticMove)
                {
                    supports = supports + " SPRZ " + item.rz;
                    writePoints = true;
                }
                else if (item.rzType == SupportForceType.Rigid)
                {
                    restrain += " RZ ";
                    writeSupport = true;
                }
                
                // The RESTRAINT line is written only when at least one component is Rigid.
                if (writeSupport == true)
                {
                    _tw.WriteLine(
                        pointStart +
                        restrain + "\"");
                }
                // readNodeSupport reads SP* values only from lines without RESTRAINT, so this
                // second line reads back as its own support.
                if (writePoints == true)
                {
                    _tw.WriteLine(
                        pointStart +
                        supports);
                }
            }
            _tw.WriteLine();
        }
        private void writeLineAssign(TextWriter _tw)
        {
            _tw.WriteLine("$ LINE ASSIGNS");
            foreach (Beam item in data.beams)
            {
                // The same skips as writeLineConectivities, so every assigned line has a LINE
                // entry.
                if (item.geometry.getGeneralShape() == Shape.POINT)
                {
                    continue;
                }
                if ((item.geometry.beginPoint as Node).name == (item.geometry.endPoint as Node).name)
                {//ingore zero length beams
                    continue;
                }

                //write releases
                string rpRow = " RELEASE \"";
                // PARFIX keywords are gathered separately from the RELEASE codes, because they go
                // on a different line when both occur.
                string rpParRow = "";
                bool wHinge = false;
                bool wPHinge = false;
                // lcsRotation is stored in radians, so 1.5708 is written as about 90.
                double angle = 180.0 * item.lcsRotation / System.Math.PI;

                // Every hinge in the model is checked for each beam, and matching is by member
                // name.
                foreach (Hinge pItem in data.hinges)
                {
                    // Hinges are matched through their member's name. Two beams with the same name
                    // would share releases.
                    if (pItem.refMember.name == item.name)
                    {
                        if (pItem.uXType == HingeForceType.Rigid)
                        {
                            if (pItem.position != HingePosition.End)
                                rpRow += " PI ";
                            if (pItem.position != HingePosition.Begin)
                                rpRow += " PJ ";
                            wHinge = true;
                        }
                        else if (pItem.uXType == HingeForceType.Flexible)
                        {
                            // A Flexible component writes its value after the PARFIX keyword, and
                            // readBeam reads that value as the token that follows the keyword.
                            if (pItem.position != HingePosition.End)
                                rpParRow = rpParRow + " PARFIXPI " + pItem.uX;
                            if (pItem.position != HingePosition.Begin)
                                rpParRow = rpParRow + " PARFIXPJ " + pItem.uX;
                            wPHinge = true;
                        }

                        if (pItem.uYType == HingeForceType.Rigid)
                        {
                            if (pItem.position != HingePosition.End)
                                rpRow += " V2I ";
                            if (pItem.position != HingePosition.Begin)
                                rpRow += " V2J ";
                            wHinge = true;
                        }
                        else if (pItem.uYType == HingeForceType.Flexible)
                        {
                            if (pItem.position != HingePosition.End)
                                rpParRow = rpParRow + " PARFIXV2I " + pItem.uY;
                            if (pItem.position != HingePosition.Begin)
                                rpParRow = rpParRow + " PARFIXV2J " + pItem.uY;
                            wPHinge = true;
                        }

                        if (pItem.uZType == HingeForceType.Rigid)
                        {
                            if (pItem.position != HingePosition.End)
                                rpRow += " V3I ";
                            if (pItem.position != HingePosition.Begin)
                                rpRow += " V3J ";
                            wHinge = true;
                        }
                        else if (pItem.uZType == HingeForceType.Flexible)
                        {
                            if (pItem.position != HingePosition.End)
                                rpParRow = rpParRow + " PARFIXV3I " + pItem.uZ;
                            if (pItem.position != HingePosition.Begin)
                                rpParRow = rpParRow + " PARFIXV3J " + pItem.uZ;
                            wPHinge = true;
                        }

                        if (pItem.fiXType == HingeForceType.Rigid)
                        {
                            if (pItem.position != HingePosition.End)
                                rpRow += " TI ";
                            if (pItem.position != HingePosition.Begin)
                                rpRow += " TJ ";
                            wHinge = true;
                        }
                        else if (pItem.fiXType == HingeForceType.Flexible)
                        {
                            if (pItem.position != HingePosition.End)
                                rpParRow = rpParRow + " PARFIXTI " + pItem.fiX;
                            if (pItem.position != HingePosition.Begin)
                                rpParRow = rpParRow + " PARFIXTJ " + pItem.fiX;
                            wPHinge = true;
                        }

                        if (pItem.fiYType == HingeForceType.Rigid)
                        {
                            if (pItem.position != HingePosition.End)
                                rpRow += " M2I ";
                            if (pItem.position != HingePosition.Begin)
                                rpRow += " M2J ";
                            wHinge = true;
                        }
                        else if (pItem.fiYType == HingeForceType.Flexible)
                        {
                            if (pItem.position != HingePosition.End)
                                rpParRow = rpParRow + " PARFIXM2I " + pItem.fiY;
                            if (pItem.position != HingePosition.Begin)
                                rpParRow = rpParRow + " PARFIXM2J " + pItem.fiY;
                            wPHinge = true;
                        }

                        if (pItem.fiZType == HingeForceType.Rigid)
                        {
                            if (pItem.position != HingePosition.End)
                                rpRow += " M3I ";
                            if (pItem.position != HingePosition.Begin)
                                rpRow += " M3J ";
                            wHinge = true;
                        }
                        else if (pItem.fiZType == HingeForceType.Flexible)
                        {
                            if (pItem.position != HingePosition.End)
                                rpParRow = rpParRow + " PARFIXM3I " + pItem.fiZ;
                            if (pItem.position != HingePosition.Begin)
                                rpParRow = rpParRow + " PARFIXM3J " + pItem.fiZ;
                            wPHinge = true;
                        }
                    }
                }
                //write lines
                string row = "  LINEASSIGN  \"" + Lang.RemoveDiacritics(item.name) + "\"";
                // The storey token comes from the member-to-storey entry that
                // prepareGeometryForStorey cached. Without storeys, or without an entry, it is
                // BASE.
                if (data.hasStoreys() == true)
                {
                    //find cache refenca to slab then look order of the Storey
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.name));
                    if (index != -1)
                    {
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        row = row + " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {
                        row += " \"BASE\" ";
                    }
                }
                else
                {
                    row += " \"BASE\" ";
                }

                // SECTION is the cross-section name with diacritics removed. readBeam compares it
                // with the section names after both have passed removeUnsupportChars.
                _tw.Write(row + "  SECTION \"" + Lang.RemoveDiacritics (item.crossSection.name) + "\"");
                // The angle follows the ANG keyword, where readBeam looks for it. MINNUMSTA and
                // MAXSTASPC are fixed values.
                _tw.Write(" ANG  " + angle + "  MINNUMSTA 3  MAXSTASPC 0,5 ");

                // When there are releases, the PARFIX values are not put on this line. wPHinge
                // stays true, and the values go on the extra line written below, whose token 3 is
                // not SECTION, which is where readBeam looks for them.
                if (wHinge == true)
                {
                    _tw.Write(rpRow + "\"");
                }
                else if (wPHinge == true)
                {
                    _tw.Write(rpParRow);
                    wPHinge = false;
                }

                // Each LINEASSIGN line ends with the cardinal point and the mesh option, followed
                // by an explicit CRLF.
                _tw.Write("CARDINALPT " + convMemberSysToCard(item.memberSystemLineAt) + " MESH \"POINTSANDLINES\" \r\n");
                // The extra line repeats the LINEASSIGN name and storey, so readBeam finds it by
                // line name when it collects PARFIX values.
                if (wHinge == true && wPHinge == true)
                {
                    _tw.WriteLine(row + rpParRow);
                }
            }
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes an AREAASSIGN for each slab and subregion, with SECTION set to the shell-property
        /// name that writePlateProp uses. Each opening gets a line with OPENING "YES", which makes
        /// token 3 OPENING for readOpening. The storey comes from the cache, and BASE is used
        /// otherwise.
        /// </summary>
        private void writeAreaAssign(TextWriter _tw)
        {
            _tw.WriteLine("$ AREA ASSIGNS");
            foreach (Slab item in data.slabs)
            {
                if ( m_cachedData.IndexOf( new CacheStringData ( Lang.RemoveDiacritics (item.name),Lang.RemoveDiacritics(item.name))) != -1)
                {//preserve from double writing
                    continue;
                }
                // The section name uses the same stripping as the SHELLPROP name in
                // writePlateProp, so the two match.
                string matName = Lang.RemoveDiacritics (removeUnsupportChars(item.name));
                string storeyName = "";
                
                // The storey lookup is by the slab name, the key that prepareGeometryForStorey
                // stored.
                if (data.hasStoreys() == true)
                {
                    //find cache refenca to slab then look order of the Storey
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics(item.name));
                    if (index != -1)
                    {//the slab has found
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = storeyName + " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {//not found than 1st storey
                        storeyName += " \"BASE\" ";
                    }
                }
                else
                {
                    storeyName += " \"BASE\" ";
                }

                // With a storey name present, SECTION lands at token 3 and the property name at
                // token 4, the positions readSlabs and readSlab read.
                _tw.WriteLine("  AREAASSIGN  \"" + Lang.RemoveDiacritics(item.name) +
                                       "\"" + 
                                       storeyName + " SECTION \"" + matName + "\"" +
                                       " OBJMESHTYPE \"DEFAULT\"");
            }
            // Subregions are written in the same form as slabs.
            foreach (SubRegion item in data.subregion)
            {
                if (m_cachedData.IndexOf(new CacheStringData(Lang.RemoveDiacritics(item.name), Lang.RemoveDiacritics(item.name))) != -1)
                {//preserve from double writing
                    continue;
                }
                string matName = Lang.RemoveDiacritics(removeUnsupportChars(item.name));
                string storeyName = "";

                if (data.hasStoreys() == true)
                {
                    //find cache refenca to slab then look order of the Storey
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics(item.name));
                    if (index != -1)
                    {//the slab has found
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = storeyName + " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {//not found than 1st storey
                        storeyName += " \"BASE\" ";
                    }
                }
                else
                {
                    storeyName += " \"BASE\" ";
                }

                _tw.WriteLine("  AREAASSIGN  \"" + Lang.RemoveDiacritics(item.name) + " \"" +
                                       storeyName + " SECTION \"" + matName + "\"" +
                                       " OBJMESHTYPE \"DEFAULT\"");
            }
            // Openings have no shell property. Their line ends with OPENING "YES".
            foreach (Opening item in data.opening)
            {
                string matName = Lang.RemoveDiacritics (removeUnsupportChars(item.name));
                string storeyName = "";

                if (data.hasStoreys() == true)
                {
                    //find cache refenca to slab then look order of the Storey
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.name));
                    if (index != -1)
                    {//the slab has found
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = storeyName + " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {//not found than 1st storey
                        storeyName += " \"BASE\" ";
                    }
                }
                else
                {
                    storeyName += " \"BASE\" ";
                }

                // The OPENING keyword sits at token 3, right after the storey name.
                _tw.WriteLine("  AREAASSIGN  \"" + Lang.RemoveDiacritics (item.name) +
                                        "\"" + storeyName +
                                        " OPENING \"YES\"");
            }
            _tw.WriteLine();
        }
        #endregion

        #region write load
        /// <summary>
        /// Each case is written with the type that the reader takes for it: a permanent case as DEAD
        /// (with self-weight) or SUPERDEAD, a variable one of medium duration as WIND, any other as LIVE.
        /// </summary>
        private void writeStaticLoad(TextWriter _tw)
        {
            _tw.WriteLine("$ STATIC LOADS");
            foreach (LoadCase item in this.data.loadCases)
            {
                string etabsType = item.type == ActionType.Permanent ? (item.loadType == LoadType.SelfWeight ? "DEAD" : "SUPERDEAD")
                    : item.duration == LoadDuration.Medium ? "WIND" : "LIVE";
                string att = " TYPE  \"" + etabsType + "\" ";
                // SELFWEIGHT is 1 only for self-weight cases. readLoads reads it as token 5 and
                // uses it only for DEAD and SUPERDEAD. Example: a permanent standard case is
                // written as TYPE "SUPERDEAD" SELFWEIGHT 0 and read back as a permanent standard
                // case.
                att +=" SELFWEIGHT " + ( (item.loadType == LoadType.SelfWeight)? "1" : "0");

                // The name comes after LOADCASE and the type at token 3, the positions readLoads
                // reads.
                _tw.WriteLine("  LOADCASE  \"" + Lang.RemoveDiacritics(item.name) + "\"" + att);
            }
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes combinations that have at least one load case, in the layout readLoadCombination
        /// reads: a TYPE line, then one LOAD/SF line per component in index order.
        /// </summary>
        private void writeLoadCombination(TextWriter _tw)
        {
            /*$ LOAD COMBINATIONS
            COMBO "1.35DEAD+1.5LIVE"  TYPE "ADD" 
            COMBO "1.35DEAD+1.5LIVE"  LOAD "DEAD" SF 1.35
            COMBO "1.35DEAD+1.5LIVE"  LOAD "LIVE" SF 1.5
            COMBO "1.35DEAD+1.5LIVE"  LOAD "WLUp" SF 0.9
            COMBO "1.35DEAD+1.5LIVE"  LOAD "WLDown" SF 0.9
             */
            _tw.WriteLine("$ LOAD COMBINATIONS");
            foreach (LoadCombination item in this.data.loadCombinations)
            {
                // Combinations without components are not written, so no TYPE line is left without
                // a LOAD line after it.
                if (item.count > 0)
                {
                    string cmbName = "COMBO \"" + Lang.RemoveDiacritics(item.name) + "\"";
                    // The type is written through convertLCombTypeToString, the inverse of the
                    // mapping used on reading.
                    string cmbTypeStr = cmbName + " TYPE \"" + convertLCombTypeToString (item.type) + "\"";
                    _tw.WriteLine(cmbTypeStr);

                    // Components are written in index order, with the load-case name and its
                    // coefficient after SF.
                    for (int index = 0; index < item.count; ++index)
                    {
                        LoadCombination.LoadCaseComb tmpLoad = item.getLoadCaseComb(index);
                        cmbTypeStr = cmbName + " LOAD \"" + Lang.RemoveDiacritics(tmpLoad.loadCase.name) + "\" SF " + (tmpLoad.coefficient);
                        _tw.WriteLine(cmbTypeStr);
                    }
                }
            }
            _tw.WriteLine();
        }

        /// <summary>
        /// Writes one POINTLOAD line per load, always on storey BASE and with TYPE "FORCE", moments
        /// included. The load case lands at token 6, where readPointLoads looks for it. X, Y and Z
        /// forces go under FX, FY and FZ, and any other direction value falls to FZ; moments fall
        /// to MZ in the same way.
        /// </summary>
        private void writePointLoad(TextWriter _tw)
        { 
            //$ POINT OBJECT LOADS
            //POINTLOAD  "H000"  "S005"  TYPE "FORCE"  LC "DEAD"  FX  0  FY  0  FZ  -621.4  MX  0 MY 0 MZ 0
            _tw.WriteLine("$ POINT OBJECT LOADS");

            #region force
            foreach (PointForcePoint item in this.data.loadPFP)
            {
                // The point name is token 1 and BASE token 2, so on reading the BASE elevation is
                // added to the cached point.
                string row = "POINTLOAD \"" + Lang.RemoveDiacritics(item.refMember.name) + "\" \"BASE\" TYPE \"FORCE\"";
                
                row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                // Each load carries a single component, so each line has exactly one of FX, FY or
                // FZ.
                switch (item.direction)
                { 
                    case Direction.X:
                        row += " FX " + item.value;
                        break;
                    case Direction.Y:
                        row += " FY " + item.value;
                        break;
                    case Direction.Z:
                    default:
                        row += " FZ " + item.value;
                        break;

                }
                _tw.WriteLine(row);
            }

            #endregion

            #region moment
            foreach (PointMomentPoint item in this.data.loadPMP)
            {
                // Moment lines also use TYPE "FORCE". readPointLoads does not read the TYPE value.
                string row = "POINTLOAD \"" + Lang.RemoveDiacritics(item.refMember.name) + "\" "+"\"BASE\" TYPE \"FORCE\" ";


                row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                switch (item.direction)
                {
                    case MomentDirection.Mx:
                        row += " MX " + item.moment;
                        break;
                    case MomentDirection.My:
                        row += " MY " + item.moment;
                        break;
                    case MomentDirection.Mz:
                    default:
                        row += " MZ " + item.moment;
                        break;

                }
                _tw.WriteLine(row);
            }

            #endregion
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes point forces, point moments, line forces, line moments and constant thermal
        /// loads, in that order. Each line names the beam and its cached storey, then TYPE, DIR, LC
        /// and the values, in the keyword form the read* methods parse.
        /// </summary>
        private void writeLineLoad(TextWriter _tw)
        {

            //$ LINE OBJECT LOADS
            //LINELOAD  "B033"  TYPE  "POINTF"  DIR  "GRAV"  LC  "PERM"  FVAL  -48.469  RDIST  0.5  REL  "NO"  ADDJOINT  "NO"  UNIFCREATE
            //END  1  AXIAL  0  UNIFORM  4.2  EC  150  ECPCT  0  REXTENT  0

            _tw.WriteLine("$ LINE OBJECT LOADS");

            #region point LOAD
            foreach (PointForceLine item in this.data.loadPFL)
            {
                // mode is the step direction for repeated loads: +1 from the start and -1 from the
                // end.
                sbyte mode = 1;
                double actRDIST = item.position1;
                if (item.coorDefinition == CoordinateDefinition.Absolute)
                {
                    actRDIST = 100.0 * actRDIST / item.refMember.geometry.getLenght();
                }
                // Positions measured from the end are mirrored to 1 - position, and repeated loads
                // then step toward the start, because mode -1 subtracts delta each time.
                if (item.origin == Origin.FromEnd)
                {
                    mode = -1;
                    actRDIST = 1.0 - actRDIST;
                }

                // Without storeys the token stays "\"BASE\"".
                string storeyName = "\"BASE\"";
                if (data.hasStoreys() == true)
                {
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.refMember.name));
                    if (index != -1)
                    {
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {
                        storeyName = " \"BASE\" ";
                    }
                }
                // Writes item.repeat loads at actRDIST + i * delta * mode. Example: position 0.2,
                // delta 0.3 and repeat 3, measured from the start, give RDIST 0.2, 0.5 and 0.8.
                for (uint uCur = 0; uCur < item.repeat; ++uCur)
                {
                    double lValue = item.force;
                    // Negates the same cases that readPointForceLine negates, which restores the
                    // sign that was in the file.
                    if (item.direction == Direction.Z && item.coorSystem == CoordinateSystem.GCS)
                    {
                        lValue = lValue * (-1);
                    }
                    else if (item.direction == Direction.Y && item.coorSystem == CoordinateSystem.LCS)
                    {
                        lValue = lValue * (-1);
                    }
                    string row = "LINELOAD \"" + Lang.RemoveDiacritics(item.refMember.name) + "\"" + storeyName +
                                        " TYPE \"POINTF\"";
                    // Point forces always pass Location.Length, so a point force is never written
                    // with a PROJ direction.
                    row +=" DIR " + converForceDirectionToString(item.direction, Location.Length ,item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    // The position is computed per repetition and not stored back, so the load
                    // object itself is not changed.
                    row += " FVAL " + lValue + " RDIST " + (actRDIST + (uCur * item.delta * mode));
                    _tw.WriteLine(row);
                }
            }
            #endregion
            #region moment line
            // Point moments follow the point-force pattern, with MVAL and POINTM in place of FVAL
            // and POINTF.
            foreach ( PointMomentLine item in this.data.loadPML)
            {
                sbyte mode = 1;
                double actRDIST = item.position;
                if (item.coorDefinition == CoordinateDefinition.Absolute)
                {
                    actRDIST = 100.0 * actRDIST / item.refMember.geometry.getLenght();
                }
                if (item.origin == Origin.FromEnd)
                {
                    mode = -1;
                    actRDIST = 1.0 - actRDIST;
                }

                string storeyName = "\"BASE\"";
                if (data.hasStoreys() == true)
                {
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics (item.refMember.name));
                    if (index != -1)
                    {
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {//not have to remember beam order is not importont, fint base one
                        // Point moments on a beam without a storey entry use the base storey
                        // cached by prepareGeometryForStorey, not BASE.
                        int basIndex = m_cachedData.IndexOf("BASE_STOREY");
                        CacheStringData tmpStr = m_cachedData[basIndex] as CacheStringData; 
                        storeyName = " \"" + tmpStr.Value + "\" ";
                    }
                }
                // Repeated moments step by delta in the direction set by mode, just like point
                // forces.
                for (uint uCur = 0; uCur < item.repeat; ++uCur)
                {
                    double lValue = item.force;
                    if (item.direction == MomentDirection.Mz && item.coorSystem == CoordinateSystem.GCS)
                    {
                        lValue = lValue * (-1);
                    }
                    else if (item.direction == MomentDirection.My && item.coorSystem == CoordinateSystem.LCS)
                    {
                        lValue = lValue * (-1);
                    }
                    string row = "LINELOAD \"" + Lang.RemoveDiacritics(item.refMember.name) + "\" "+storeyName+" TYPE \"POINTM\"";
                    row += " DIR " + converMomentDirectionToString (item.direction, Location.Length ,item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " MVAL " + lValue + " RDIST " + (actRDIST + (uCur * item.delta * mode));
                    _tw.WriteLine(row);
                }
            }
            #endregion
            #region line forces
            // Line forces are written as TRAPF or UNIFF according to their distribution and
            // extent.
            foreach (LineForceLine item in this.data.loadLFL)
            {
                string storeyName = "\"BASE\"";
                if (data.hasStoreys() == true)
                {
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics(item.refMember.name));
                    if (index != -1)
                    {
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {
                        storeyName = " \"BASE\" ";
                    }
                }
                // TYPE is left open here, because the branches below choose TRAPF or UNIFF.
                string row = "LINELOAD \"" + Lang.RemoveDiacritics( item.refMember.name) + "\" "+storeyName+" TYPE ";
                double lValue1 = item.p1;
                double lValue2 = item.p2;
                // Works on copies of p1 and p2, so the stored values keep the sign that reading
                // gave them.
                if (item.direction == Direction.Z && item.coorSystem == CoordinateSystem.GCS)
                {
                    lValue1 = lValue1 * (-1);
                    lValue2 = lValue2 * (-1);
                }
                else if (item.direction == Direction.Y && item.coorSystem == CoordinateSystem.LCS)
                {
                    lValue1 = lValue1 * (-1);
                    lValue2 = lValue2 * (-1);
                }
                
                double actR1 = item.position1;
                double actR2 = item.position2;
                if (item.coorDefinition == CoordinateDefinition.Absolute)
                {
                    double lenOfBeam = item.refMember.geometry.getLenght();
                    actR1 = (100.0 * actR1) / lenOfBeam;
                    actR2 = (100.0 * actR2) / lenOfBeam;
                    
                }
                // For loads measured from the beam end, both positions are mirrored and swapped so
                // that RDSTART stays the smaller one, and for a trapezoid the two values are
                // swapped with them. Example: values 2 at 0.2 and 5 at 0.6 from the end become
                // FSTART 5 at RDSTART 0.4 and FEND 2 at RDEND 0.8.
                if (item.origin == Origin.FromEnd)
                {
                    //our member is reversed
                    actR1 = 1.0 - actR1;
                    actR2 = 1.0 - actR2;
                    
                    double swin;
                    swin = actR1;
                    actR1 = actR2;
                    actR2 = swin;
                    
                    if (item.distribution == Distribution.Trapez)
                    {//force1 force2 need to be swing
                        swin = lValue1;
                        lValue1 = lValue2;
                        lValue2 = swin;
                    }
                }

                // Trapezoids are written as TRAPF. A uniform load is written as UNIFF only when it
                // spans exactly 0 to 1, in either order. Any other uniform load becomes a TRAPF
                // with the same value at both ends.
                if (item.distribution == Distribution.Trapez)
                {
                    // Line forces pass their own location, so a projected load keeps its PROJ
                    // direction. Line moments always pass Location.Length.
                    row += "\"TRAPF\" DIR " + converForceDirectionToString(item.direction, item.location, item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " FSTART " + lValue1 + " FEND " + lValue2;
                    row += " RDSTART " + actR1 + " RDEND " + actR2;
                }
                else if (item.distribution == Distribution.Uniform && ((actR1 == 0 && actR2 == 1) || (actR1 == 1 && actR2 == 0)))
                {//uniform on full legth
                    row += "\"UNIFF\" DIR " + converForceDirectionToString(item.direction, item.location, item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " FVAL " + lValue1;
                }
                else
                {//partial
                    // A partial uniform load repeats lValue1 at both ends, because a uniform load
                    // keeps only one value.
                    row += "\"TRAPF\" DIR " + converForceDirectionToString(item.direction, item.location, item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " FSTART " + lValue1 + " FEND " + lValue1;
                    row += " RDSTART " + actR1 + " RDEND " + actR2;
                }
                _tw.WriteLine(row);
            }
            #endregion
            #region line moments
            // Line moments use the same position and sign handling as line forces, with TRAPM,
            // UNIFM, MSTART and MEND.
            foreach (LineMomentLine item in this.data.loadLML)
            {
                string storeyName = "\"BASE\"";
                if (data.hasStoreys() == true)
                {
                    int index = m_cachedData.IndexOf(Lang.RemoveDiacritics(item.refMember.name));
                    if (index != -1)
                    {
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {
                        storeyName = " \"BASE\" ";
                    }
                }
                string row = "LINELOAD \"" + Lang.RemoveDiacritics( item.refMember.name) + "\" " + storeyName + " TYPE ";
                double lValue1 = item.m1;
                double lValue2 = item.m2;

                // Negates the same cases that readLineMomentLineTrap and readLineMomentLineUni
                // negate.
                if (item.direction == MomentDirection.Mz && item.coorSystem == CoordinateSystem.GCS)
                {
                    lValue1 = lValue1 * (-1);
                    lValue2 = lValue2 * (-1);
                }
                else if (item.direction == MomentDirection.My && item.coorSystem == CoordinateSystem.LCS)
                {
                    lValue1 = lValue1 * (-1);
                    lValue2 = lValue2 * (-1);
                }

                double actR1 = item.position1;
                double actR2 = item.position2;
                if (item.coorDefinition == CoordinateDefinition.Absolute)
                {
                    double lenOfBeam = item.refMember.geometry.getLenght();
                    actR1 = (100.0 * actR1) / lenOfBeam;
                    actR2 = (100.0 * actR2) / lenOfBeam;

                }
                // The mirror-and-swap for end-based positions is the same as for line forces.
                if (item.origin == Origin.FromEnd)
                {
                    //our member is reversed
                    actR1 = 1.0 - actR1;
                    actR2 = 1.0 - actR2;

                    double swin;
                    swin = actR1;
                    actR1 = actR2;
                    actR2 = swin;
                    
                    if (item.distribution == Distribution.Trapez)
                    {//force1 force2 need to be swing
                        swin = lValue1;
                        lValue1 = lValue2;
                        lValue2 = swin;
                    }
                }


                // Trapezoidal moments keep both end values, and the full-length test below is the
                // same as for forces.
                if (item.distribution == Distribution.Trapez)
                {
                    // Moments are never written with PROJ directions.
                    row += "\"TRAPM\" DIR " + converMomentDirectionToString(item.direction, Location.Length, item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " MSTART " + lValue1 + " MEND " + lValue2;
                    row += " RDSTART " + actR1 + " RDEND " + actR2;
                }
                else if (item.distribution == Distribution.Uniform && ((actR1 == 0 && actR2 == 1) || (actR1 == 1 && actR2 == 0)))
                {//uniform on full legth
                    row += "\"UNIFM\" DIR " + converMomentDirectionToString(item.direction, Location.Length, item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " MVAL " + lValue1;
                }
                else
                {//partial
                    row += "\"TRAPM\" DIR " + converMomentDirectionToString(item.direction, Location.Length, item.coorSystem);
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    row += " MSTART " + lValue1 + " MEND " + lValue1;
                    row += " RDSTART " + actR1 + " RDEND " + actR2;
                }
                _tw.WriteLine(row);
            }
            #endregion
            #region thermal
            // Thermal line loads carry no direction or position, only the beam, the case and a
            // temperature.
            foreach (LineThermalLine item in this.data.loadLTL)
            {
                // Only constant thermal loads are written, with T set to the load's delta.
                if (item.distribution == ThermalDistribution.Constant)
                {
                    string storeyName = "\"BASE\"";
                    if (data.hasStoreys() == true)
                    {
                        int index = m_cachedData.IndexOf(Lang.RemoveDiacritics(item.refMember.name));
                        if (index != -1)
                        {
                            CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                            storeyName = " \"" + tmpStr.Value + "\" ";
                        }
                        else
                        {
                            storeyName = " \"BASE\" ";
                        }
                    }
                    string row = "LINELOAD \"" + Lang.RemoveDiacritics( item.refMember.name) + "\" " + storeyName + " TYPE \"TEMP\"";
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\"";
                    // ADDJOINT "YES" is a fixed value. readLineThermalLine reads only the value
                    // after T.
                    row += " T " + item.delta + " ADDJOINT \"YES\"";
                    _tw.WriteLine(row);
                }
            }
            #endregion
            _tw.WriteLine();
        }
        /// <summary>
        /// Writes UNIFF area loads and constant thermal area loads for slabs and subregions. The
        /// member name also serves as the key for the cached storey.
        /// </summary>
        private void writeAreaObjectLoads(TextWriter _tw)
        { 
            _tw.WriteLine("$ AREA OBJECT LOADS");
            #region uniformForces
            // Each surface force becomes one AREALOAD line with a single value.
            foreach (SurfaceForceSurface item in this.data.loadSFS)
            {
                string slabName = "";
                string storeyName = "\"BASE\"";
                // A load on a subregion is written under the subregion's name, otherwise under the
                // slab's.
                if (item.isOnSubRegion)
                {
                    slabName = Lang.RemoveDiacritics(item.refMemberSubRegion.name);
                }else
                {
                    slabName = Lang.RemoveDiacritics (item.refMemberSlab.name);
                }

                // The storey lookup uses the name after RemoveDiacritics, the same form
                // prepareGeometryForStorey stored.
                if (data.hasStoreys() == true)
                {
                    int index = m_cachedData.IndexOf(slabName);
                    if (index != -1)
                    {
                        CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                        storeyName = " \"" + tmpStr.Value + "\" ";
                    }
                    else
                    {
                        storeyName = " \"BASE\" ";
                    }
                }

                double lValue = item.force;
                // Negated as readSurfaceForceSurface negates: every Z and local Y.
                if (item.direction == Direction.Z || (item.direction == Direction.Y && item.coorSystem == CoordinateSystem.LCS))
                {
                    lValue = lValue * (-1);
                }

                // The area name is token 1 and the storey token 2, which is what
                // readSurfaceForceSurface's cache probe uses.
                string row = "AREALOAD \"" + slabName + "\" " + storeyName + " TYPE \"UNIFF\" ";
                row += " DIR " + converForceDirectionToString(item.direction, Location.Length, item.coorSystem);
                row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\" FVAL " + lValue;

                _tw.WriteLine(row);
            }
            #endregion

            #region thermal
            // Thermal area loads follow the same naming and storey rules as the forces above.
            foreach (SurfaceThermalSurface item in this.data.loadSTS)
            {
                string storeyName = "\"BASE\"";
                // Non-constant thermal distributions are not written.
                if (item.distribution == ThermalDistributionSurface.Constant)
                {
                    string slabName = "";
                    if (item.isOnSubRegion)
                    {
                        slabName = Lang.RemoveDiacritics(item.refMemberSubRegion.name);
                    }
                    else
                    {
                        slabName = Lang.RemoveDiacritics( item.refMemberSlab.name);
                    }
                    if (data.hasStoreys() == true)
                    {
                        int index = m_cachedData.IndexOf(slabName);
                        if (index != -1)
                        {
                            CacheStringData tmpStr = m_cachedData[index] as CacheStringData;
                            storeyName = " \"" + tmpStr.Value + "\" ";
                        }
                        else
                        {
                            storeyName = " \"BASE\" ";
                        }
                    }
                    string row = "AREALOAD \"" + slabName + "\" "+ storeyName +" TYPE \"TEMP\" ";
                    row += " LC \"" + Lang.RemoveDiacritics(item.loadCase.name) + "\" T " + item.delta;

                    _tw.WriteLine(row);
                }
            }
            #endregion
            _tw.WriteLine();
        }


        #endregion

        string writeCssData(CrossSection _css)
        {
            string row;
            switch (_css.cssType)
            {
                case CrossSection.CssGeometryType.I_ng:
                    // D, B, TF and TW follow the shape, so with SHAPE at token 4 the values fall
                    // on tokens 7, 9, 11 and 13.
                    row ="\"I/Wide Flange\"" +" D " + _css.H + " B " + _css.Bh + " TF " + _css.ts + " TW " + _css.s ;
                    break;
                case CrossSection.CssGeometryType.U_g:
                    row = "\"Channel\"" + " D " + _css.H + " B " + _css.B + " TF " + _css.th + " TW " + _css.sh;    
                    break;
                case CrossSection.CssGeometryType.T_g:
                    row = "\"Tee\"" + " D " + _css.H + " B " + _css.B + " TF " + _css.th + " TW " + _css.sh;    
                    break;
                case CrossSection.CssGeometryType.L_g:
                    row = "\"Angle\"" + " D " + _css.H + " B " + _css.B + " TF " + _css.th + " TW " + _css.sh;    
                    break;
                case CrossSection.CssGeometryType.O:
                    // The box writes A under D, the field that readCssData fills from D.
                    row = "\"Box/Tube\"" + " D " + _css.A + " B " + _css.B + " TF " + _css.tha + " TW " + _css.thb;    
                    break;
                case CrossSection.CssGeometryType.Tube:
                    row = "\"Pipe\"" + " D " + _css.D + " T "+_css.t;
                    break;
                case CrossSection.CssGeometryType.Rectangle:
                    row = "\"Rectangular\"" + " D " + _css.H + " B " + _css.B;
                    break;
                case CrossSection.CssGeometryType.Circle:
                    row = "\"Circle\"" + " D " + _css.D;
                    break;
                case CrossSection.CssGeometryType.Library:
                case CrossSection.CssGeometryType.CrossSectionGeometry:
                case CrossSection.CssGeometryType.TrapezGeometry:
                case CrossSection.CssGeometryType.GeometryWithRoundEdges:
                case CrossSection.CssGeometryType.SymetricalIGeometry:
                case CrossSection.CssGeometryType.AUConstGeometry:
                case CrossSection.CssGeometryType.RoundPerimeterEdge:
                case CrossSection.CssGeometryType.PolygonOfB1OrE3:
                case CrossSection.CssGeometryType.Storey:
                case CrossSection.CssGeometryType.SquaredPipeOfBeaxPlus:
                case CrossSection.CssGeometryType.SquaredPipeOfBeaxMinus:
                case CrossSection.CssGeometryType.C30:
                case CrossSection.CssGeometryType.Wood:
                // Types without their own case share the fallback rectangle. The literal 0,1 uses
                // a comma, which parseDoubleString reads as 0.1.
                default:
                    row = "\"Rectangular\"" + " D 0,1" + "  B 0,1";
                    break;
            }
            return row;
        }

        #region others
        /// <summary>
        /// Find all Storeys in file
        /// Can't do that from function readStorey,
        /// stories are after points, the order cannot distort
        /// this fnction will cache the storeys.
        /// </summary>
        private void cacheStories()
        {
            // Caches each storey's top elevation under its name. For a STORY line the value is its
            // own token 3 plus calcElevation of the lines after it, which sums token 3 of every
            // later line, the BASE line's ELEV included. Example: S2 HEIGHT 3, S1 HEIGHT 4 and
            // BASE ELEV 0 give S2 = 3 + 4 + 0 = 7, S1 = 4 and BASE = 0. The sum is converted to
            // the model length unit.
            PositionIdx curPos = this.m_containers.m_stories;
            string rowStr = null;
            bool end = false;
            if (curPos.isValid() == true)
            {
                do
                {
                    curPos = readEntityLine(curPos, out rowStr);
                    // The stories block ends at a line that is exactly "\r", the blank line of a
                    // CRLF file.
                    if (rowStr != "\r")
                    {//it is not the end of block
                        EntiteParser parser = new EntiteParser(rowStr);
                        // Every line up to the blank must be a STORY line.
                        DBCCond.Invariant(parser.Data[0] == "STORY", "Incorrect entites");

                        // calcElevation is passed the position after the current line, so it sums
                        // only the storeys below this one. Rereading the rest of the block for
                        // each storey costs about n*n/2 line reads for n storeys.
                        double z = calcElevation(curPos) + parseDoubleString(parser.Data[3]);//plus hight of storey
                        // The conversion applies to the whole sum, which equals converting each
                        // term, because the conversion is a unit factor.
                        z = UnitCoversion.toTortetraUnitLen(z, m_unitLenSystem);
                        // One entry per storey, added in file order from the top down. readBeam
                        // and readSlab take the entry after a storey as the one below it.
                        CacheDoubleData cacheData = new CacheDoubleData (parser.Data[1], z);
                        m_cachedData.Add(cacheData);
                    }
                    else
                    {
                        end = true;
                    }
                } while (end == false);
            }
            else
            {
                // A file without a stories section is rejected. readData calls this outside its
                // try, so the exception reaches readData's caller.
                throw new ParserException("Wrong e2k file");
            }
        }
        /// <summary>
        /// Sums token 3 of each line from _startPos up to the "\r" line. Each of those lines must
        /// be a STORY line, which DBCCond.Invariant checks.
        /// </summary>
        private double calcElevation(PositionIdx _startPos)
        {
            double lastZ = 0.0;
            PositionIdx curPos = _startPos;
            bool end = false;
            string rowStr = null;
            do
            {
                curPos = readEntityLine(curPos, out rowStr);
                if (rowStr != "\r")
                {//it is not the end of block
                    EntiteParser parser = new EntiteParser(rowStr);
                    DBCCond.Invariant(parser.Data[0] == "STORY", "Incorrect entites");
                    // Token 3 is HEIGHT's value for storey lines and ELEV's value for the BASE
                    // line, so the sum ends with the base elevation.
                    lastZ += parseDoubleString(parser.Data[3]);
                }
                else
                {
                    end = true;
                }
            } while (end == false);

            // The sum is in file units. cacheStories converts it after adding the storey's own
            // height.
            return lastZ;
        }
        /// <summary>
        /// Caches each POINT line of the point-coordinate section. A line with five tokens, POINT
        /// "1" x y z, gives a point with z, converted and negated. Other lines give a point from x
        /// and y only. The section ends at a line that is exactly "\r", after which curPos is made
        /// invalid to stop the loop. The cross-section map is also loaded here, the same way
        /// writeData loads it, so readCssData can use it.
        /// </summary>
        private void cacheReadedData()
        {
            PositionIdx curPos = this.m_containers.m_pointCoordinates;
            string tmpStr = null;
            CachedPointData tmpCache = null;
            if (curPos.isValid() == true)
            {
                do
                {
                    try
                    {
                        curPos = readEntityLine(curPos, out tmpStr);

                        // Only a line of exactly "\r" ends the block. The other readers also
                        // accept a line that trims to empty.
                        if (tmpStr != "\r")
                        {//it is not the end of coordinates block
                            EntiteParser pcsParser = new EntiteParser(tmpStr);
                            // Five tokens mean POINT, name, x, y and z. The writer's
                            // two-coordinate form, POINT "name" x y, has four.
                            if (pcsParser.Data.GetLength(0) == 5)
                            {
                                double xValue = parseDoubleString(pcsParser.Data.GetValue(2).ToString());
                                double yValue = parseDoubleString(pcsParser.Data.GetValue(3).ToString());
                                double zValue = parseDoubleString(pcsParser.Data.GetValue(4).ToString());
                                xValue = UnitCoversion.toTortetraUnitLen(xValue, m_unitLenSystem);
                                yValue = UnitCoversion.toTortetraUnitLen(yValue, m_unitLenSystem);
                                // z is negated on reading. Together with writePoints, a node at 4
                                // with m_minZ -2 goes out as -6 and comes back as 6.
                                zValue = -UnitCoversion.toTortetraUnitLen(zValue, m_unitLenSystem);
                                tmpCache = new CachedPointData(pcsParser.Data.GetValue(1).ToString(),
                                                                xValue,yValue,zValue);
                            }
                            else
                            {
                                double xValue = parseDoubleString(pcsParser.Data.GetValue(2).ToString());
                                double yValue = parseDoubleString(pcsParser.Data.GetValue(3).ToString());
                                xValue = UnitCoversion.toTortetraUnitLen(xValue, m_unitLenSystem);
                                yValue = UnitCoversion.toTortetraUnitLen(yValue, m_unitLenSystem);
                                // A point without z is built from x and y only.
                                tmpCache = new CachedPointData(pcsParser.Data.GetValue(1).ToString(), xValue, yValue);
                            }


                        }
                        else
                        {
                            // Setting an invalid position ends the do-while after this pass.
                            curPos = new PositionIdx();
                        }

                        m_cachedData.Add(tmpCache);
                    }
                    catch (ParserException ex)
                    {
                        LogDefs.logger.Error(ex);
                    }
                    tmpCache = null;
                } while (curPos.isValid() == true);
            }

            // Loaded after the points, so readCrossSection finds the map once readData reaches it.
            if (Program.m_mgr.config.configData.cssMapFile.Length > 0)
            {
                try
                {
                    EtabsMapParser mapParser = new EtabsMapParser(Program.m_mgr.config.configData.cssMapFile);
                    m_loadedMapCss = mapParser.readCssContainer();
                }
                catch (Exception ex)
                {
                    LogDefs.logger.Error("Map database can't loaded.", ex);
                }
            }
        }

        /// <summary>
        /// Reads the whole stream once from offset 0 and hands each line, together with the
        /// position after it, to parseContainer. The loop stops when readEntityLine returns an
        /// invalid position at the end of the stream. The last line is still passed to
        /// parseContainer first, with that invalid position.
        /// </summary>
        private void createIndexes()
        {
            DBCCond.Require(m_isValid, "Must be valid stream.");
            // The scan runs only while m_createdIdx is false.
            if (!m_createdIdx)
            {
                PositionIdx newLinePos = new PositionIdx();
                // The first line starts at offset 0, and its line counter is 0.
                PositionIdx actPos = new PositionIdx(0,0);
                string actLine = null;
                do
                {
                    newLinePos = readEntityLine(actPos,out actLine);
                    // Receiving the position after the header is what makes each section field
                    // point at the section's first data line.
                    parseContainer(actLine, newLinePos);
                    actPos = newLinePos;
                }while (newLinePos.isValid());
            }
        }
        /// <summary>
        /// Marks the parser invalid. readData and createIndexes then fail their DBCCond.Require
        /// checks.
        /// </summary>
        private bool validate()
        {
            m_isValid = false;
            return m_isValid;
        }

        /// <summary>
        /// Reads the first line after the CONTROLS header, UNITS "force" "length". For example,
        /// UNITS "KIP" "IN" gives kip and inch. Unknown force names give Newton and unknown lengths
        /// give meter, the same as the field defaults.
        /// </summary>
        void initUnitsSystem ()
        {
            string unitLine = null;
            PositionIdx curPos = m_containers.m_controls;
            curPos = readEntityLine(curPos, out unitLine);
            EntiteParser contLine = new EntiteParser(unitLine);
            // Token 1 holds the force unit. The comparison is case-sensitive and uses the
            // upper-case names.
            if (contLine.Data[1] == "LB")
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.libra;
            }
            else if (contLine.Data[1] == "KIP")
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.kip;
            }
            else if (contLine.Data[1] == "KN")
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.KiloNewton;
            }
            else if (contLine.Data[1] == "N")
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.Newton;
            }
            else if (contLine.Data[1] == "TON")
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.Ton;
            }
            else if (contLine.Data[1] == "KGF")
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.kilogramme_force;
            }
            else
            {
                m_unitForceSystem = UnitCoversion.UnitForceType.Newton;
            }

            
            // Token 2 holds the length unit. It is handled the same way as the force unit.
            if (contLine.Data[2] == "IN")
            {
                m_unitLenSystem = UnitCoversion.UnitLenTypes.inch;
            }
            else if (contLine.Data[2] == "FT")
            {
                m_unitLenSystem = UnitCoversion.UnitLenTypes.feet;
            }
            else if (contLine.Data[2] == "MM")
            {
                m_unitLenSystem = UnitCoversion.UnitLenTypes.millimeter;
            }
            else if (contLine.Data[2] == "CM")
            {
                m_unitLenSystem = UnitCoversion.UnitLenTypes.centimeter;
            }
            else if (contLine.Data[2] == "M")
            {
                m_unitLenSystem = UnitCoversion.UnitLenTypes.meter;
            }
            else
            {
                m_unitLenSystem = UnitCoversion.UnitLenTypes.meter;
            }
        }

        /// <summary>
        /// Only WALL gives a wall. FLOOR, RAMP, AREA and any other value give a plate.
        /// </summary>
        private SlabType convStrToSlabType(string _type)
        {
            if (_type == "WALL")
            {
                return SlabType.wall;
            }
            else if (_type == "FLOOR")
            {
                return SlabType.plate;
            }
            else if (_type == "RAMP")
            {
                return SlabType.plate;
            }
            else if (_type == "AREA")
            {
                return SlabType.plate;
            }
            else
                return SlabType.plate;
        }
        /// <summary>
        /// Walls are written as PANEL and everything else as FLOOR. The reading side,
        /// convStrToSlabType, turns both PANEL and FLOOR into plates.
        /// </summary>
        private string convSlabTypeToStr(SlabType _type)
        {
            string rStr = "";
            switch (_type)
            {
                case SlabType.wall:
                    rStr = "PANEL";
                    break;
                case SlabType.plate:
                case SlabType.shell:
                default:
                    rStr = "FLOOR";
                    break;
            }
            return rStr;
        }
        private Beam.BeamType convStrToBeamType(string _type)
        {
            if (_type == "BEAM")
            {
                return Beam.BeamType.beam;
            }
            else if (_type == "COLUMN")
            {
                return Beam.BeamType.column;
            }
            else if (_type == "BRACE")
            {
                return Beam.BeamType.truss_diagonal;
            }
            else
            {
                return Beam.BeamType.general;
            }
        }
        private string convBeamTypeToStr(Beam.BeamType _type)
        {
            switch (_type)
            {
                case Beam.BeamType.beam:
                    return "BEAM";
                case Beam.BeamType.column:
                    return "COLUMN";
                default:
                    return "BRACE";
            }
        }

        string getAutoSectionFirstCssName (string _autosectionName)
        {
            PositionIdx autoSecIdx = this.m_containers.m_autoSection;
            bool cyklEnd = false;
            string stLine = null;
            if (!autoSecIdx.isValid())
            {//autosec optional data 
                return "";
            }
            do
            {
                autoSecIdx = readEntityLine(autoSecIdx, out stLine);
                stLine = stLine.TrimStart();

                if (stLine.StartsWith("AUTOSECTION"))
                {
                    try
                    {
                        EntiteParser entiteParser = new EntiteParser(stLine);
                        if ( entiteParser.Data[1] == _autosectionName)
                        {
                            return entiteParser.Data [ 2 ];
                        }
                    }
                    catch (ParserException ex)
                    {
                        LogDefs.logger.Error(ex);
                    }
                }
                else if (stLine.Equals("") == true)
                {
                    cyklEnd = true;
                }

            } while (!cyklEnd);

            LogDefs.logger.Warn("Autosection " + _autosectionName + "is not found");
            return "";
        }

        #region data representation
        string converMomentDirectionToString(MomentDirection _dir, Location _location, CoordinateSystem _coorSys)
        {
            string dir;
            if (_location == Location.Projection)
            {
                switch (_dir)
                {
                    case MomentDirection.Mx:
                        dir = "\"XPROJ\"";
                        break;
                    case MomentDirection.My:
                        dir = "\"YPROJ\"";
                        break;
                    case MomentDirection.Mz:
                    default:
                        dir = "\"GRAVPROJ\"";
                        break;

                }
            }
            else
            {
                switch (_dir)
                {
                    case MomentDirection.Mx:
                        if (_coorSys == CoordinateSystem.LCS)
                            dir = "\"1\"";
                        else
                            dir = "\"X\"";
                        break;
                    case MomentDirection.My:
                        if (_coorSys == CoordinateSystem.LCS)
                            dir = "\"3\"";
                        else
                            dir = "\"Y\"";
                        break;
                    case MomentDirection.Mz:
                    default:
                        if (_coorSys == CoordinateSystem.LCS)
                            dir = "\"2\"";
                        else
                            dir = "\"GRAV\"";
                        break;

                }
            }
            return dir;
            
        }
        string converForceDirectionToString(Direction _dir, Location _location, CoordinateSystem _coorSys)
        {
            string dir;
            if (_location == Location.Projection)
            {
                switch (_dir)
                {
                    case Direction.X:
                        dir = "\"XPROJ\"";
                        break;
                    case Direction.Y:
                        dir = "\"YPROJ\"";
                        break;
                    case Direction.Z:
                    default:
                        dir = "\"GRAVPROJ\"";
                        break;

                }
            }
            else
            {
                switch (_dir)
                {
                    case Direction.X:
                        if (_coorSys == CoordinateSystem.LCS)
                            dir = "\"1\"";
                        else
                            dir = "\"X\"";
                        break;
                    case Direction.Y:
                        if (_coorSys == CoordinateSystem.LCS)
                            dir = "\"3\"";
                        else
                            dir = "\"Y\"";
                        break;
                    case Direction.Z:
                    default:
                        if (_coorSys == CoordinateSystem.LCS)
                            dir = "\"2\"";
                        else
                            dir = "\"GRAV\"";
                        break;

                }
            }
            return dir;

        }
        #endregion
        #endregion

        #region helper functions:
        #region removeUnsupportChars
        string removeUnsupportChars(string _name)
        {
            string badChars = " /\\;''\"<,.>?!@#$%^&*()_+=-[]}{|`~";
            string retString = _name;
            foreach(char itemC in badChars.ToCharArray())
            {
                retString = retString.Replace(itemC.ToString(), "");
            }
            return retString;
        }
        #endregion

        #region parseDoubleString
        private double parseDoubleString(string _value)
        {
            return System.Convert.ToDouble(_value.Replace(",", "."),m_numFormat);
        }
        #endregion

        #region convertMtrlTypeToStr
        private string convertMtrlTypeToStr(Material.MaterialType _type)
        {
            string retStr = "OTHER";
            switch (_type)
            {
                case Material.MaterialType.Steel:
                    retStr = "STEEL";
                    break;
                case Material.MaterialType.Concrete:
                    retStr = "CONCRETE";
                    break;
                case Material.MaterialType.Timber:
                case Material.MaterialType.Other:
                default:
                    retStr = "OTHER";
                    break;
            }
            return retStr;
        }

        #endregion

        #region readEntityLine
        private PositionIdx readEntityLine(PositionIdx _startLine, out string _lineData)
        {
            bool eol = false;
            bool eof = false;
            List<byte> tmpL = new List<byte>();
            
            m_stream.Seek(_startLine.filePos , SeekOrigin.Begin);
            do
            {
                Int32 actByte = m_stream.ReadByte();

                if (actByte == 10 || actByte == -1)
                {
                    eol = true;
                    if (actByte == -1)
                        eof = true;
                }
                else
                {
                    tmpL.Add(Convert.ToByte(actByte));
                }
            } while (eol == false);
            UTF8Encoding utf = new UTF8Encoding(true);
            _lineData =  utf.GetString(tmpL.ToArray());
            PositionIdx retIdx = null;
            if (eof)
            {
                retIdx = new PositionIdx();
            }
            else
            {
                retIdx = new PositionIdx(_startLine.line + 1, m_stream.Position);
            }
            return retIdx;
        } 
        #endregion
        #region convCardToMemberSystem
        private ElementCoordSys convCardToMemberSystem(string _value)
        {
            ElementCoordSys cStr = ElementCoordSys.center;
            switch (Convert.ToInt32(_value))
            {
                case 1: 
                    cStr = ElementCoordSys.upper_left;
                    break;
                case 2: 
                    cStr = ElementCoordSys.upper;
                    break;
                case 3: 
                    cStr = ElementCoordSys.upper_right;
                    break;
                case 4: 
                    cStr = ElementCoordSys.left;
                    break;
                case 5: 
                    cStr = ElementCoordSys.center;
                    break;
                case 6: 
                    cStr = ElementCoordSys.right;
                    break;
                case 7: 
                    cStr = ElementCoordSys.bottom_left;
                    break;
                case 8: 
                    cStr = ElementCoordSys.bottom;
                    break;
                case 9: 
                    cStr = ElementCoordSys.bottom_right;
                    break;
                case 11:
                default:
                    cStr = ElementCoordSys.center;
                    break;
            }
            
            return cStr;
        }

        private string convMemberSysToCard(ElementCoordSys _value)
        {
            string cStr = "1";
            switch (_value)
            {
                case ElementCoordSys.upper_left:
                    cStr = "1";
                    break;
                case ElementCoordSys.upper:
                    cStr = "2";
                    break;
                case ElementCoordSys.upper_right: 
                    cStr = "3";
                    break;
                case ElementCoordSys.left: 
                    cStr = "4";
                    break;
                case ElementCoordSys.center: 
                    cStr = "5";
                    break;
                case ElementCoordSys.right: 
                    cStr = "6";
                    break;
                case ElementCoordSys.bottom_left: 
                    cStr = "7";
                    break;
                case ElementCoordSys.bottom: 
                    cStr = "8";
                    break;
                case ElementCoordSys.bottom_right: 
                    cStr = "9";
                    break;
                default:
                    cStr = "1";
                    break;
            }
            return cStr;
        }
        #endregion
        #region LoadCombination
        private CombinationType convertLCombTypeFromString(string _value)
        {
            CombinationType retVal = CombinationType.Linear_ultimate;
            if (_value.CompareTo("ADD") == 0)
            {
                retVal = CombinationType.Linear_ultimate;
            }
            else if (_value.CompareTo("ENVE") == 0)
            {
                retVal = CombinationType.Envelope_ultimate;
            }
            else if (_value.CompareTo("ABS") == 0)
            {
                retVal = CombinationType.ABSOLUTE;
            }
            else if (_value.CompareTo("SRSS") == 0)
            {
                retVal = CombinationType.SRSS;
            }
            else
            {
                retVal = CombinationType.Linear_ultimate;
            }
            
            return retVal;
        }

        private string convertLCombTypeToString(CombinationType _value)
        {
            string retVal = "ADD";
            switch (_value)
            {
                case CombinationType.Linear_ultimate:
                    retVal = "ADD";
                    break;
                case CombinationType.Envelope_ultimate:
                    retVal = "ENVE";
                    break;
                case CombinationType.ABSOLUTE:
                    retVal = "ABS";
                    break;
                case CombinationType.SRSS:
                    retVal = "SRSS";
                    break;
                default:
                    retVal = "ADD";
                    break;
            }
            return retVal;
        }
        #endregion
        #region parseContainer
        private void parseContainer(string _line, PositionIdx _lineIdx)
        {
            if (_line.StartsWith("$ "))
            {
                if (_line.Contains("$ File"))
                {
                    this.m_containers.m_file = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ PROGRAM INFORMATION"))
                {
                    this.m_containers.m_program = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ CONTROLS"))
                {
                    this.m_containers.m_controls = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ STORIES - IN SEQUENCE FROM TO"))
                {
                    this.m_containers.m_stories = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ DIAPHRAGM NAMES"))
                {
                    this.m_containers.m_diaphragm = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ GRIDS"))
                {
                    this.m_containers.m_grids = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ MATERIAL PROPERTIES"))
                {
                    this.m_containers.m_material = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ FRAME SECTIONS"))
                {
                    this.m_containers.m_frameSections = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ AUTO SELECT SECTION LISTS"))
                {
                    this.m_containers.m_autoSection = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ NONPRISMATIC SECTIONS"))
                {
                    this.m_containers.m_nonPrismaticSection = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ REBAR DEFINITIONS"))
                {
                    this.m_containers.m_rebardefinition = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ CONCRETE SECTIONS"))
                {
                    this.m_containers.m_concreteSection = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ WALL/SLAB/DECK PROPERTIES"))
                {
                    this.m_containers.m_shellprop = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ LINK PROPERTIES"))
                {
                    this.m_containers.m_linkprop = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ PIER/SPANDREL NAMES"))
                {
                    this.m_containers.m_pierSpandrel = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ POINT COORDINATES"))
                {
                    this.m_containers.m_pointCoordinates = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ LINE CONNECTIVITIES"))
                {
                    this.m_containers.m_lineConnectivities = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ AREA CONNECTIVITIES"))
                {
                    this.m_containers.m_areaConnectivities = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ POINT ASSIGNS"))
                {
                    this.m_containers.m_pointAssigns = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ LINE ASSIGNS"))
                {
                    this.m_containers.m_lineAssigns = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ AREA ASSIGNS"))
                {
                    this.m_containers.m_areaAssigns = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ STATIC LOADS"))
                {
                    this.m_containers.m_staticLoads = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ LOAD COMBINATIONS"))
                {
                    this.m_containers.m_loadCombinations = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ POINT OBJECT LOADS"))
                {
                    this.m_containers.m_pointsObjectLoads = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ LINE OBJECT LOADS"))
                {
                    this.m_containers.m_lineObjectLoads = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ AREA OBJECT LOADS"))
                {
                    this.m_containers.m_areaObjectLoads = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ ANALYSIS OPTIONS"))
                {
                    this.m_containers.m_analysisOptions = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ STEEL DESIGN PREFERENCES"))
                {
                    this.m_containers.m_steelDesignPreferences = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ CONCRETE DESIGN PREFERENCES"))
                {
                    this.m_containers.m_concreteDesignPreferences = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ COMPOSITE DESIGN PREFERENCES"))
                {
                    this.m_containers.m_compositeDesignPreferences = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ WALL DESIGN PREFERENCES"))
                {
                    this.m_containers.m_wallDesignPreferences = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ DIMENSION LINES"))
                {
                    this.m_containers.m_dimensionLines = new PositionIdx( _lineIdx);
                }
                else if (_line.Contains("$ END OF MODEL FILE"))
                {
                    this.m_containers.m_endOfModelFile = new PositionIdx(_lineIdx);
                }

                
            }
        }
        #endregion
        #endregion

        #region Class::EntiteParser
        private class EntiteParser
        {
            #region Constants:
            private const string SEPARATOR = " ";
            #endregion
            
            #region Properties:
            public string[] Data
            {
                get { return m_data; }
            }
            public string[][] AdditionData
            {
                get { return m_additionData; }
            }
            #endregion

            #region Data Members:
            private readonly string[] m_data;
            private readonly string[][] m_additionData;
            #endregion

            #region Constructors:

            public EntiteParser(string _data)
            {
                m_data = new string[getPropCount (_data)];
                readData(_data, ref m_data);
            }
            public EntiteParser(string _data, byte _headerSize)
            {
                DBCCond.Require(_headerSize > 1, "Must have one value");
                m_data = new string[_headerSize];
                readData(_data, ref m_data);
            }

            public EntiteParser(string[] _data, byte _eqCount)
            {
                m_data = new string[getPropCount(_data[0])];
                
                readData(_data[0], ref m_data);

                m_additionData = new string[_data.Rank][];
                for (int i = 1; i < _data.Rank; ++i)
                {
                    m_additionData[i - 1] = new string[getPropCount(_data[i])];
                    readData(_data[i], ref m_additionData[i - 1]);
                }
            }
            #endregion

            #region Member functions

            public int findPropertyIndex(string _propertyName)
            {
                for (int index = 0; index < m_data.GetLength(0); ++index)
                {
                    if (m_data[index] == _propertyName)
                    { return index; }
                }
                return -1;
            }
            private void readData(string _data, ref string[] _dstData)
            {
                List<byte> actBytes = new List<byte>();
                int dstIdx = 0;
                bool beginString = false;
                bool beginBrek = false;

                string tmpS = _data.TrimStart();
                tmpS = tmpS.TrimEnd();

                UTF8Encoding utf = new UTF8Encoding(true);

                for (int index = 0; (dstIdx < _dstData.Length) && (index < tmpS.Length); ++index)
                {
                    switch (tmpS[index])
                    {
                        case ' ':
                            {
                                if (beginString == true)
                                {
                                    // A space inside quotes belongs to the value, as in "I/Wide Flange".
                                    actBytes.Add(Convert.ToByte(' '));
                                    break;
                                }
                                if (beginBrek == true)
                                {
                                    break;
                                }
                                _dstData[dstIdx] = utf.GetString(actBytes.ToArray());
                                actBytes.Clear();
                                beginBrek = true;
                                ++dstIdx;
                                break;
                            }
                        case '"':
                            {
                                beginString = !beginString;
                                if (beginString == true)
                                {
                                    if (!beginBrek)
                                    {
                                        _dstData[dstIdx] = utf.GetString(actBytes.ToArray());
                                        actBytes.Clear();
                                        ++dstIdx;
                                    }
                                    beginBrek = false;
                                }
                                break;
                            }
                        default:
                            {
                                actBytes.Add (Convert.ToByte(tmpS[index]));
                                beginBrek = false;
                                break;
                            }
                    }//switch
                }//for
                _dstData[_dstData.Length - 1] = utf.GetString(actBytes.ToArray());
                actBytes.Clear();
            }

            private int getPropCount(string _data)
            {
                int retVal = 0;
                
                string tmpS = _data.TrimStart ();
                tmpS = tmpS.TrimEnd();
                bool beginString = false;
                bool beginBrek = false;
                

                for (int index = 0; index < tmpS.Length; ++ index )
                {
                    switch (tmpS[index])
                    {
                        case ' ':
                            {
                                if ((beginString == true))
                                {
                                    break;
                                }
                                beginBrek = true;
                                break;
                            }
                        case  '"':
                            {
                                beginString = !beginString;
                                
                                if (beginString == true)
                                {
                                    beginBrek = false;
                                    ++retVal;
                                }
                                break;
                            }
                        default:
                            {
                                if ((index == 0) || (beginBrek == true))
                                {
                                    ++retVal;
                                }
                                beginBrek = false;
                                break;
                            }
                    }//switch
                }//for
                
                return retVal;
            }
            #endregion
        }
        #endregion
    }
}
