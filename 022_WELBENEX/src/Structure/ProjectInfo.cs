/*
 * Holds one structural project in memory: header texts plus one list per kind of model object,
 * covering geometry, supports, hinges, members, loads, scaffold attributes, coordinate systems,
 * storeys and steel connection parts. Most lists are exposed as the live list objects through
 * getter-only properties, so callers fill and read them directly, and the has* methods report
 * which lists hold entries. Beams and slabs added through addBeam and addSlab first have their
 * geometry rebuilt, and every vertex goes through addNode, so vertices at the same point end up as
 * one shared Node in the node list. The find* methods scan a single list and return the first
 * entry whose name or index matches, or null when none does.
 */
using System;
using System.Collections.Generic;

using WELBENEX.Geometry;
using WELBENEX.Export;
using WELBENEX.Helpers;

using WELBENEX.Structure.Loads;
using WELBENEX.Structure.AddData;
using WELBENEX.Structure.Steel;

using WELBENEX.Mapping;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
namespace WELBENEX.Structure
{
	[Serializable]
	public class ProjectInfo
	{
		#region Private FIELD definition

        /// <summary>
        /// Header texts start as null and stay so until a caller assigns them; nothing here
        /// validates or trims them.
        /// </summary>
        private string m_project                                        = null;
        private string m_description                                    = null;
        private string m_part                                           = null;
        private string m_author                                         = null;

        /// <summary>
        /// File path and file name are kept as two separate strings and are never combined by this
        /// class.
        /// </summary>
        private string m_filePath                                       = null;
        private string m_fileName                                       = null;

        /// <summary>
        /// The date is kept as a plain string, so no parsing or format check happens here.
        /// </summary>
        private string m_date                                           = null;
        private string m_nationalCode                                   = null;

		//===================================================
		// Structure DATA
		//===================================================

        private List<Layer>                 m_layers                    = new List<Layer>();
        /// <summary>
        /// This is the only list with a public setter, so it can be replaced as a whole;
        /// findMaterialByName and hasMaterials always read whichever list is current.
        /// </summary>
        private List<MaterialMapImpl>       m_mapMaterials              = new List<MaterialMapImpl>();
        private List<CrossSection>          m_crosSections              = new List<CrossSection>();

        /// <summary>
        /// This is the shared node store filled by addNode; nodes it creates from plain points are
        /// named "N" followed by the list count at the time they are added.
        /// </summary>
        private List<Node>                  m_nodes                     = new List<Node>();

        private List<SupportPointInNode>    m_supportPointInNode        = new List<SupportPointInNode>();
        private List<SupportPointOnBeam>    m_supportPointOnBeam        = new List<SupportPointOnBeam>();

        private List<SupportLineOnBeam>     m_supportLineOnBeam         = new List<SupportLineOnBeam>();
        private List<SupportLineOnEdge>     m_supportLineOnEdge         = new List<SupportLineOnEdge>();

        private List<Hinge>                 m_hinges                    = new List<Hinge>();
        private List<HingeOn2dMember>       m_hingesOn2dMember          = new List<HingeOn2dMember>();

        /// <summary>
        /// Beams appended through addBeam get a suffix when their name is already used; beams added
        /// straight through the beams property do not.
        /// </summary>
        private List<Beam>                  m_beams                     = new List<Beam>();
        private List<Slab>                  m_slabs                     = new List<Slab>();

        private List<ArbitraryProfile>      m_arbitraryProfils          = new List<ArbitraryProfile>();
        private List<InternalEdge>          m_internalEdge              = new List<InternalEdge>();
        private List<InternalNode>          m_internalNode              = new List<InternalNode>();
        private List<Opening>               m_opening                   = new List<Opening>();
        private List<SubRegion>             m_subregion                 = new List<SubRegion>();

        private List<Haunch>                m_haunch                    = new List<Haunch>();

		//=======================================================
		// Loads definition
		//=======================================================
        private List<LoadGroup>             m_loadgroups                = new List<LoadGroup>();
        /// <summary>
        /// Load combinations and load cases are separate lists, and hasLoads looks at neither of
        /// them.
        /// </summary>
        private List<LoadCombination>       m_loadCombination           = new List<LoadCombination>();
        private List<LoadCase>              m_loadCases                 = new List<LoadCase>();

        /// <summary>
        /// Each load list below holds exactly one load type, given by its element type; it is
        /// exposed by the property with the same suffix and tested by the matching has* method.
        /// </summary>
        private List<LineForceEdge>         m_loadLFE                   = new List<LineForceEdge>();
        private List<LineForceFree>         m_loadLFF                   = new List<LineForceFree>();
        private List<LineForceLine>         m_loadLFL                   = new List<LineForceLine>();

        private List<LineMomentEdge>        m_loadLME                   = new List<LineMomentEdge>();
        private List<LineMomentLine>        m_loadLML                   = new List<LineMomentLine>();

        private List<LineRotationLine>      m_loadLRL                   = new List<LineRotationLine>();
        private List<LineThermalLine>       m_loadLTL                   = new List<LineThermalLine>();
        private List<LineTranslationLine>   m_loadLTrL                  = new List<LineTranslationLine>();

        private List<PointForceFree>        m_loadPFF                   = new List<PointForceFree>();
        private List<PointForceLine>        m_loadPFL                   = new List<PointForceLine>();
        private List<PointForcePoint>       m_loadPFP                   = new List<PointForcePoint>();

        private List<PointMomentFree>       m_loadPMF                   = new List<PointMomentFree>();

        private List<PointMomentLine>       m_loadPML                   = new List<PointMomentLine>();
        private List<PointMomentPoint>      m_loadPMP                   = new List<PointMomentPoint>();

        private List<PointRotationLine>     m_loadPRL                   = new List<PointRotationLine>();
        private List<PointTranslationLine>  m_loadPTL                   = new List<PointTranslationLine>();

        private List<SurfaceForceFree>      m_loadSFF                   = new List<SurfaceForceFree>();
        private List<SurfaceForceSurface>   m_loadSFS                   = new List<SurfaceForceSurface>();
        private List<SurfaceThermalSurface> m_loadSTS                   = new List<SurfaceThermalSurface>();

		//=======================================================
		// SCAFFOLD  definition
		//=======================================================
        private List<ScaffoldTempAttribute> m_scaffoldAttrs             = new List<ScaffoldTempAttribute>();
        private List<UCS>                   m_ucs                       = new List<UCS>();

		//===================================================
        private List<Storey>                 m_storey                    = new List<Storey>();

		#endregion

        #region Steel Connections additional Loader

        /// <summary>
        /// Of the steel connection lists, only nuts, washers and bolts have a property in this
        /// class; the others are read here only by their has* checks.
        /// </summary>
        private List<BackingPlate> m_backingPlates = new List<BackingPlate>();
        private List<Bolt> m_bolts = new List<Bolt>();
        private List<BoltAssembly> m_boltAssemblies = new List<BoltAssembly>();
        private List<BoltsArray> m_boltsArrays = new List<BoltsArray>();
        private List<CadHaunch> m_cadHaunchs = new List<CadHaunch>();
        private List<Cleat> m_cleats = new List<Cleat>();
        private List<EndPlate> m_endPlates = new List<EndPlate>();
        private List<FlangeWideners> m_flangeWideners = new List<FlangeWideners>();
        private List<Nut> m_nuts = new List<Nut>();
        private List<PinBolts> m_pinBolts = new List<PinBolts>();
        private List<PinPlate> m_pinPlates = new List<PinPlate>();
        private List<ShearIron> m_shearIrons = new List<ShearIron>();
        private List<SteelConnection> m_steelConnections = new List<SteelConnection>();
        private List<SteelHaunch> m_steelHaunch = new List<SteelHaunch>();
        private List<Stiffener> m_stiffeners = new List<Stiffener>();
        private List<Washer> m_washers = new List<Washer>();
        private List<Webdoubler> m_webdoubler = new List<Webdoubler>();


        #endregion

        #region CONSTRUCTORS / DESTRUCTORS

        /// <summary>
        /// Every list starts empty through its field initializer, and each new instance writes one
        /// info line through the shared logger.
        /// </summary>
        public ProjectInfo()
        {
            Tools.Logger.LogDefs.logger.Info("Created new ProjectInfo");
        }

		#endregion
		
		#region Public Methods

        /// <summary>
        /// Compares names with ordinal, case-sensitive string equality and stops at the first hit,
        /// so if two groups share a name the earlier one in the list wins. An empty list or no
        /// match gives null, and a null _name matches a group whose name is null.
        /// </summary>
        public LoadGroup findLoadGroupByName(string _name)
        {
            LoadGroup foundLoadGroup = null;
            foreach(LoadGroup tmpLoad in m_loadgroups)
            {
                if (tmpLoad.name == _name)
                {
                    foundLoadGroup = tmpLoad;
                    break;
                }
            }
            return foundLoadGroup;
        }

        /// <summary>
        /// Same first-match scan as findLoadGroupByName, run over the load cases.
        /// </summary>
        public LoadCase findLoadCaseByName(string _name)
        {
            LoadCase foundLoadCase = null;
            foreach (LoadCase tmpLoad in m_loadCases)
            {
                if (tmpLoad.name == _name)
                {
                    foundLoadCase = tmpLoad;
                    break;
                }
            }
            return foundLoadCase;
        }

        /// <summary>
        /// Returns the first beam with that exact name; after addBeam renames a duplicate, the new
        /// beam is found only under its suffixed name.
        /// </summary>
        public Beam findBeamByName(string _name)
        {
            Beam foundBeam = null;
            foreach (Beam tmpMember in this.m_beams)
            {
                if (tmpMember.name == _name)
                {
                    foundBeam = tmpMember;
                    break;
                }
            }
            return foundBeam;
        }

        /// <summary>
        /// Matches on the beam's index rather than its name; the first beam with that index is
        /// returned, or null.
        /// </summary>
        public Beam findBeamById(int memberId)
        {
            Beam foundBeam = null;
            foreach (Beam tmpMember in this.m_beams)
            {
                if (tmpMember.index == memberId)
                {
                    foundBeam = tmpMember;
                    break;
                }
            }
            return foundBeam;
        }

        /// <summary>
        /// Slabs are not renamed when added, so with duplicate names this returns the earliest slab
        /// added.
        /// </summary>
        public Slab findSlabByName(string _name)
        {
            Slab foundSlab = null;
            foreach (Slab tmpMember in this.m_slabs)
            {
                if (tmpMember.name == _name)
                {
                    foundSlab = tmpMember;
                    break;
                }
            }
            return foundSlab;
        }

        /// <summary>
        /// First-match scan by name over the openings, returning null when none matches.
        /// </summary>
        public Opening findOpeningByName(string _name)
        {
            Opening foundOpening = null;
            foreach(Opening tmpOpening in this.m_opening)
            {
                if (tmpOpening.name == _name)
                {
                    foundOpening = tmpOpening;
                    break;
                }
            }
            return foundOpening;
        }

        /// <summary>
        /// First-match scan by name over the sub-regions, returning null when none matches.
        /// </summary>
        public SubRegion findSubRegionByName(string _name)
        {
            SubRegion foundSubReg = null;
            foreach (SubRegion tmpSubReg in this.m_subregion)
            {
                if (tmpSubReg.name == _name)
                {
                    foundSubReg = tmpSubReg;
                    break;
                }
            }
            return foundSubReg;
        }


        /// <summary>
        /// The foreach loop casts each MaterialMapImpl entry to Material, and the name is read
        /// through that Material view.
        /// </summary>
        public Material findMaterialByName(string _name)
        {
            Material foundMat = null;
            foreach (Material tmpMaterial in this.m_mapMaterials) {
               if (tmpMaterial.name == _name) 
               {
                   foundMat = tmpMaterial;
                   break;
               }
            }
            return foundMat;
        }

        /// <summary>
        /// First-match scan by name over the cross sections, returning null when none matches.
        /// </summary>
        public CrossSection findCssByName(string _name)
        {
            CrossSection foundCss = null;
            foreach (CrossSection tmpValue in this.m_crosSections)
            {
                if (tmpValue.name == _name) 
                {
                    foundCss = tmpValue;
                    break;
                }
            }
            return foundCss;
        }

        /// <summary>
        /// Only the query is trimmed at both ends; stored layer names are compared as they are. For
        /// example, " Walls " finds a layer named "Walls" but not one stored as "Walls ". Unlike
        /// the other finders, a null _name throws at the trim before any layer is checked.
        /// </summary>
        public Layer findLayerByName(string _name)
        {
            Layer foundLayer = null;
            string cleanName = _name.TrimStart().TrimEnd();

            foreach (Layer tmpLayer in this.m_layers) 
            {
                if (tmpLayer.name == cleanName)
                {
                    foundLayer = tmpLayer;
                    break;
                }
            }
            return foundLayer;
        }
      

        /// <summary>
        /// Looks nodes up by name only; addNode instead matches by coordinates or by the
        /// predicate's equality test.
        /// </summary>
        public Node findNodeByName(string _name)
        {
            Node foundNode = null;
            foreach (Node tmpNode in this.m_nodes) 
            {
                if (tmpNode.name == _name)
                {
                    foundNode = tmpNode;
                    break;
                }
            }
            return foundNode;
        }

        /// <summary>
        /// First-match scan by name over the internal edges, returning null when none matches.
        /// </summary>
        public InternalEdge findIternalEdgeByName(string _name)
        {
            InternalEdge foundEdge = null;
            foreach (InternalEdge edge in this.m_internalEdge)
            {
                if (edge.name == _name)
                {
                    foundEdge = edge;
                    break;
                }
            }
            return foundEdge;
        }

        /// <summary>
        /// First-match scan by name over the storeys, returning null when none matches.
        /// </summary>
        public Storey findStoreyByName(string _name)
        {
            Storey foundStorey = null;
            foreach (Storey store in this.m_storey)
            {
                if (store.name == _name) {
                    foundStorey = store;
                    break;
                }
            }
            return foundStorey;
        }
        #endregion

        #region Public Methods (ADD)
        /// <summary>
        /// Returns the Node that stands for the given point and adds at most one entry to the node
        /// list. Callers must use the returned node rather than their argument, because an existing
        /// match is returned in its place.
        /// </summary>
        public Node addNode(Point _newNode)
        {
            DBCCond.Require(_newNode != null, "Can't be null");

            Node node = null;

            // A Node argument is matched with the predicate's equal test and, if unmatched, stored
            // as the same object. Any other Point is matched with sameCoordinate and, if
            // unmatched, wrapped in a new Node.
            if (_newNode is Node)
            {
                NodePredicate predicate = new NodePredicate((_newNode as Node));
                Node tmp                = this.m_nodes.Find(predicate.equal);

                if (tmp == null)
                {
                    node = (_newNode as Node);
                    this.m_nodes.Add(node);
                }
                else
                {
                    node = tmp;
                }
            }
            else
            {
                NodePredicate predicate = new NodePredicate(_newNode);
                Node tmp                = this.m_nodes.Find(predicate.sameCoordinate);

                if (tmp == null)
                {
                    // The name uses the count taken before the add: with 3 nodes stored, the new
                    // node is named "N3" and the count becomes 4.
                    node = new Node("N" + m_nodes.Count.ToString(), _newNode);
                    this.m_nodes.Add(node);
                }
                else
                {
                    node = tmp;
                }
            }
        
            // At this point node is either the stored match or the entry just added, so the
            // postcondition is met on both branches.
            DBCCond.Ensure(node != null, "New node can' be null");
            return node;
        }

        /// <summary>
        /// The steps run in a fixed order: first the geometry is rebuilt so its vertices are shared
        /// nodes and its begin and end points are set, then the name is made distinct, then the
        /// beam is appended. The same object that was passed in is returned.
        /// </summary>
        public Beam addBeam(Beam _newBeam)
        {
            DBCCond.Require(_newBeam != null, "Can't be null");

            //it set beginPoint and endPoint to member
            Polyline beamGeo = _newBeam.geometry;
            // rebuildGeometry changes the contents of the Polyline object read from the beam,
            // replacing its vertices and setting beginPoint and endPoint on it.
            this.rebuildGeometry(ref beamGeo);

            // Every existing beam with an equal name appends "_" plus the new beam's index, and
            // later comparisons use the updated name. For example, with "B1" stored before "B1_7",
            // a new "B1" with index 7 becomes "B1_7" and then "B1_7_7".
            foreach (Beam tmpMember in this.m_beams) { 
                if(tmpMember.name == _newBeam.name){ 
                   _newBeam.name = _newBeam.name+"_"+_newBeam.index.ToString(); 
                }
            }
            this.m_beams.Add(_newBeam);
            DBCCond.Ensure(_newBeam != null, "added beam can't be null");

            return _newBeam;
        }

        /// <summary>
        /// The loop's vertices are merged into the shared nodes, but no begin or end point is set
        /// and no renaming happens, so duplicate slab names are kept.
        /// </summary>
        public Slab addSlab(Slab _newSlab)
        {
            DBCCond.Require(_newSlab != null, "Can't be null");
            this.rebuildLoopGeometry(_newSlab.geometry);

            this.m_slabs.Add(_newSlab);
            return _newSlab;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Header properties are plain get/set pairs with no checks, so null and empty values are
        /// accepted.
        /// </summary>
        public string project
        {
            get { return m_project; }
            set { m_project = value; }
        }


        public string description
        {
            get { return m_description; }
            set { m_description = value; }
        }


        public string part
        {
            get { return m_part; }
            set { m_part = value; }
        }


        public string author
        {
            get { return m_author; }
            set { m_author = value; }
        }


        public string filePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }
        public string fileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public string date
        {
            get { return m_date; }
            set { m_date = value; }
        }


        public string nationalCode
        {
            get { return m_nationalCode; }
            set { m_nationalCode = value; }
        }

        /// <summary>
        /// List getters hand out the stored list itself. Adding entries through them changes the
        /// project directly and skips the node sharing and renaming done by addNode and addBeam.
        /// </summary>
        public List<Layer> layers
        {
            get { return m_layers; }
        }

        /// <summary>
        /// Assigning null here makes hasMaterials and findMaterialByName throw when they read the
        /// list.
        /// </summary>
        public List<MaterialMapImpl> mapMaterials
        {
            set { m_mapMaterials = value; }
            get { return m_mapMaterials; }
        }

        public List<CrossSection> crossSections
        {
            get { return m_crosSections; }
        }

        public List<Node> nodes
        {
            get { return m_nodes; }
        }

        //Support Definition
        public List<SupportPointInNode> supportPointInNode
        {
            get { return m_supportPointInNode;  }
        }

        public List<SupportPointOnBeam> supportPointOnBeam
        {
            get { return m_supportPointOnBeam; }
        }

        public List<SupportLineOnBeam> supportLineOnBeam
        {
            get { return m_supportLineOnBeam; }
        }

         public List<SupportLineOnEdge> supportLineOnEdge
        {
            get { return m_supportLineOnEdge; }
        }

        public List<Hinge> hinges
        {
            get { return m_hinges; }
        }

        public List<HingeOn2dMember> hingesOn2dMember
        {
            get { return m_hingesOn2dMember; }
        }

        public List<Beam> beams
        {
            get { return m_beams; }
        }

        public List<Slab> slabs
        {
            get { return m_slabs; }
        }

        public List<ArbitraryProfile> arbitraryProfils
        {
            get { return m_arbitraryProfils; }
        }

        public List<InternalEdge> internalEdge
        {
            get { return m_internalEdge; }
        }

        public List<InternalNode> internalNode
        {
            get { return m_internalNode; }
        }

        public List<Opening> opening
        {
            get { return m_opening; }
        }

        public List<SubRegion> subregion
        {
            get { return m_subregion; }
        }

        public List<Haunch> haunch
        {
            get { return m_haunch; }
        }

        public List<LoadGroup> loadgroups
        {
            get { return m_loadgroups; }
        }

        public List<LoadCombination> loadCombinations
        {
            get { return m_loadCombination; }
        }

        public List<LoadCase> loadCases
        {
            get { return m_loadCases; }
        }

        public List<LineForceEdge> loadLFE
        {
            get { return m_loadLFE; }
        }

        public List<LineForceFree> loadLFF
        {
            get { return m_loadLFF; }
        }

        public List<LineForceLine> loadLFL
        {
            get { return m_loadLFL; }
        }

        public List<LineMomentEdge> loadLME
        {
            get { return m_loadLME; }
        }

        public List<LineMomentLine> loadLML
        {
            get { return m_loadLML; }
        }

        public List<LineRotationLine> loadLRL
        {
            get { return m_loadLRL; }
        }

        public List<LineThermalLine> loadLTL
        {
            get { return m_loadLTL; }
        }

        public List<LineTranslationLine> loadLTrL
        {
            get { return m_loadLTrL; }
        }

        public List<PointForceFree> loadPFF
        {
            get { return m_loadPFF; }
        }

        public List<PointForceLine> loadPFL
        {
            get { return m_loadPFL; }
        }

        public List<PointForcePoint> loadPFP
        {
            get { return m_loadPFP; }
        }

        public List<PointMomentFree> loadPMF
        {
            get { return m_loadPMF; }
        }

        public List<PointMomentPoint> loadPMP
        {
            get { return m_loadPMP; }
        }

        public List<PointMomentLine> loadPML
        {
            get { return m_loadPML; }
        }

        public List<PointRotationLine> loadPRL
        {
            get { return m_loadPRL; }
        }

        public List<PointTranslationLine> loadPTL
        {
            get { return m_loadPTL; }
        }

        public List<SurfaceForceFree> loadSFF
        {
            get { return m_loadSFF; }
        }

        public List<SurfaceForceSurface> loadSFS
        {
            get { return m_loadSFS; }
        }

        public List<SurfaceThermalSurface> loadSTS
        {
            get { return m_loadSTS; }
        }

        public List<ScaffoldTempAttribute> scaffoldAttr
        {
            get { return m_scaffoldAttrs; }
        }

        public List<UCS> ucs
        {
            get { return m_ucs; }
        }

        /// <summary>
        /// nuts and nut return the same list object, so a change through either one shows in both.
        /// </summary>
        public List<Nut> nuts
        {
            get { return m_nuts; }
        }

        public List<Nut> nut
        {
            get { return m_nuts; }
        }


        public List<Washer> washers
        {
            get { return m_washers; }
        }


        /// <summary>
        /// Exposes the bolt list that hasBolts tests.
        /// </summary>
        public List<Bolt> bolt
        {
            get { return m_bolts; }
        }


        /// <summary>
        /// Exposes the storeys searched by findStoreyByName.
        /// </summary>
        public List<Storey> storey
        {
            get { return m_storey; }
        }


        #endregion

        #region Public Methods (IS)
        
        /// <summary>
        /// Each has* method returns true when its list holds at least one entry, whatever the
        /// content of those entries.
        /// </summary>
        public bool hasLayers()
        {
            return (m_layers.Count > 0);
        }

        public bool hasMaterials() 
        {
            return (m_mapMaterials.Count > 0);
        }

        public bool hasCrossSections() 
        {
           return (m_crosSections.Count > 0);
        }


        public bool hasNodes()
        {
            return (m_nodes.Count > 0);
        }

        public bool hasBeams()
        {
            return (m_beams.Count > 0);
        }

        /// <summary>
        /// Always returns false and reads no list at all.
        /// </summary>
        public bool hasNonlinearityInitStress()
        {
            return false;
        }

        public bool hasArbitrBeams()
        {
            return (m_arbitraryProfils.Count > 0);
        }

        public bool hasPlateElements()
        {
            return (m_slabs.Count > 0);
        }



        public bool hasHaunches()
        {
            return (m_haunch.Count > 0);
        }

        /// <summary>
        /// Always returns false and reads no list at all.
        /// </summary>
        public bool hasRigidArms()
        {
            return false;
        }

        /// <summary>
        /// Tests only the load groups, so a project with load cases or combinations but no groups
        /// reports false.
        /// </summary>
        public bool hasLoads() 
        {
            return (m_loadgroups.Count > 0); 
        }

        public bool hasLoadCombination()
        {
            return (m_loadCombination.Count > 0);
        }

        /// <summary>
        /// Tests only the LineForceEdge list; every other load list has its own check.
        /// </summary>
        public bool hasLoadLineForceEdge()
        {
            return (m_loadLFE.Count > 0);
        }

        public bool hasLoadLineForceFree()
        {
            return (m_loadLFF.Count > 0);
        }

        public bool hasLoadLineForceLine()
        {
            return (m_loadLFL.Count > 0);
        }

        public bool hasLoadLineMomentEdge()
        {
            return (m_loadLME.Count > 0);
        }

        public bool hasLoadLineMomentLine()
        {
            return (m_loadLML.Count > 0);
        }

        public bool hasLoadLineRotationLine()
        {
            return (m_loadLRL.Count > 0);
        }

        public bool hasLoadThermalLine()
        {
            return (m_loadLTL.Count > 0);
        }

        public bool hasLoadTranslationLine()
        {
            return (m_loadLTrL.Count > 0);
        }

        public bool hasLoadPointForceFree()
        {
            return (m_loadPFF.Count > 0);
        }

        public bool hasPointForceLine()
        {
            return (m_loadPFL.Count > 0);
        }

        public bool hasLoadPointForcePoint()
        {
            return (m_loadPFP.Count > 0);
        }

        public bool hasLoadPointMomentFree()
        {
            return (m_loadPMF.Count > 0);
        }

        public bool hasLoadPointMomentLine()
        {
            return (m_loadPML.Count > 0);
        }

        public bool hasLoadPointMomentPoint()
        {
            return (m_loadPMP.Count > 0);
        }

        public bool hasLoadPointRotationLine()
        {
            return (m_loadPRL.Count > 0);
        }

        public bool hasLoadPointTranslationLine()
        {
            return (m_loadPTL.Count > 0);
        }

        public bool hasLoadSurfaceForceFree()
        {
            return (m_loadSFF.Count > 0);
        }

        public bool hasLoadSurfaceForceSurface()
        {
            return (m_loadSFS.Count > 0);
        }

        public bool hasSurfaceThermalSurface()
        {
            return (m_loadSTS.Count > 0);
        }

        public bool hasScaffoldAttributes()
        {
            return (m_scaffoldAttrs.Count > 0);
        }

        public bool hasUcs()
        {
            return (m_ucs.Count > 0);
        }

        public bool hasStoreys()
        {
            return (m_storey.Count > 0);
        }

        /// <summary>
        /// These counts read the steel lists that have no property in this class, so they stay
        /// false unless entries reach the lists some other way.
        /// </summary>
        public bool hasBackingPlates()
        {
            return (m_backingPlates.Count > 0);
        }

        public bool hasBolts()
        {
            return (m_bolts.Count > 0);
        }

        public bool hasBoltAssemblies()
        {
            return (m_boltAssemblies.Count > 0);
        }

        public bool hasBoltsArrays()
        {
            return (m_boltsArrays.Count > 0);
        }

        public bool hasCadHaunchs()
        {
            return (m_cadHaunchs.Count > 0);
        }

        public bool hasCleat()
        {
            return (m_cleats.Count > 0);
        }

        public bool hasEndPlates()
        {
            return (m_endPlates.Count > 0);
        }

        public bool hasFlangeWideners()
        {
            return (m_flangeWideners.Count > 0);
        }

        public bool hasNuts()
        {
            return (m_nuts.Count > 0);
        }

        public bool hasPinBolts()
        {
            return (m_pinBolts.Count > 0);
        }

        public bool hasPinPlates()
        {
            return (m_pinPlates.Count > 0);
        }

        public bool hasShearIrons()
        {
            return (m_shearIrons.Count > 0);
        }

        public bool hasSteelConnections()
        {
            return (m_steelConnections.Count > 0);
        }

        public bool hasSteelHaunchs()
        {
            return (m_steelHaunch.Count > 0);
        }

        public bool hasStiffeners()
        {
            return (m_stiffeners.Count > 0);
        }

        public bool hasWashers()
        {
            return (m_washers.Count > 0);
        }

        public bool hasWebdoubles()
        {
            return (m_webdoubler.Count > 0);
        }

        #endregion

        #region Private method

        /// <summary>
        /// Swaps every vertex of every curve, in curve order, for the node addNode returns, so
        /// vertices at the same point shared with earlier members become the same Node object. The
        /// body only changes the object's contents and never assigns _geometry itself.
        /// </summary>
        private void rebuildGeometry(ref Polyline _geometry)
        {
            DBCCond.Require(_geometry != null, "Geometry can't be null");

            // Limits beginPoint to the first vertex of the first curve.
            bool firstCurve = true;
            foreach (Curve curav in _geometry.curves) 
            {
                for (int i = 0; i < curav.wPoints.Count; i++)
                {
                    // addNode may hand back an already stored node, so the curve's entry is
                    // replaced with that node.
                    curav.wPoints[i] = this.addNode(curav.wPoints[i]);
                    // Begin comes from index 0 of a curve and end from the last index. With
                    // several curves, begin comes from the first curve and end is overwritten by
                    // later curves, so the result is the first vertex of the first curve and the
                    // last vertex of the last curve. A curve with a single vertex sets at most beginPoint.
                    if (i == 0)
                    {
                        if (firstCurve)
                        {
                            _geometry.beginPoint = curav.wPoints[i];
                        }
                    }
                    else if (i == (curav.wPoints.Count - 1))
                    {
                        _geometry.endPoint = curav.wPoints[i];
                    }
                }
                // The flag clears even when the curve has no vertices. If the first curve is
                // empty, beginPoint is therefore never set from a later curve.
                firstCurve = false;
            }
        }

        /// <summary>
        /// Does the same vertex-to-node merging as rebuildGeometry for every curve of the loop, but
        /// sets no begin or end point.
        /// </summary>
        private void rebuildLoopGeometry(Loop _geometry)
        {
            DBCCond.Require(_geometry != null, "Geometry can't be null");

            foreach (Curve curav in _geometry.curves) 
            {
                for (int i = 0; i < curav.wPoints.Count; i++)
                {
                    curav.wPoints[i] = this.addNode(curav.wPoints[i]);
                }
            }
        }

        #endregion
    }
} // WELBENEX
