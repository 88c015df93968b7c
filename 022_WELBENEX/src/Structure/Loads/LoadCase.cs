using System;
using WELBENEX.Export;

namespace WELBENEX.Structure.Loads {

	// Class LoadCase
	[Serializable]
	public class LoadCase : IXmlIndex {
		#region public Members
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "LC";
		#endregion
		
		private readonly string m_name;
		/// <summary>
		/// Starts as an empty string rather than null, so readers of description need no null check
		/// until a setter stores null.
		/// </summary>
		private string m_description = "";

		private readonly ActionType m_type;
		private readonly LoadGroup m_loadGroup;
		private readonly LoadType m_loadType;

		private LoadCaseDirection m_direction;

		/// <summary>
		/// Optional link to another load case, stored as passed; it may be null.
		/// </summary>
		private readonly LoadCase m_refLoadCase;
		private LoadSpecification m_specification;
		private LoadDuration m_duration = LoadDuration.Short;
		/// <summary>
		/// -1 marks a load case not yet given an export position; the exporter assigns the index
		/// through IXmlIndex.
		/// </summary>
		private int m_xmlIndex = -1;

		// Container list to store references of items
		// Can be LineMomentEdges, LineMomentLines, LinePointPoints, LinePointLines, PointForceFrees, PointForceLines, PointForcePoints, PointFroceAreas, PointMomentFrees, PointMomentLines, PointMomentPoints
		// Line, PointForce and PointMoment use this container
		private System.Collections.ArrayList m_loads = new System.Collections.ArrayList();

		#region Constructor
		/// <summary>
		/// Name, group, action and load types and the referenced case are fixed here; only
		/// description, direction, specification and duration can change later.
		/// </summary>
		public LoadCase(
			String _name,
			LoadGroup _loadGroup,
			ActionType _type,
			LoadType _loadType,
			LoadCase _loadCase) {

			m_name = _name;
			m_loadGroup = _loadGroup;
			m_type = _type;
			m_loadType = _loadType;
			m_refLoadCase = _loadCase;
		}
		#endregion

		#region Public Fields
		// Get name of the item
		public string name {
			get {
				return m_name;
			}
		}

		// Get or set description of the load of the item
		public string description {
			get {
				return m_description;
			}
			set {
				m_description = value;
			}
		}

		// Gets the type of the load = action type
		public ActionType type {
			get {
				return m_type;
			}
		}

		// Get the reference the load group
		public LoadGroup loadGroup {
			get {
				return m_loadGroup;
			}
		}

		// Get load type
		public LoadType loadType {
			get {
				return m_loadType;
			}
		}

		// Gets or sets the direction of the load
		public LoadCaseDirection direction {
			get {
				return m_direction;
			}
			set {
				m_direction = value;
			}
		}

		// Get the reference of the load case
		public LoadCase refLoadCase {
			get {
				return m_refLoadCase;
			}
		}

		// Gets or set the specification for live load Cat A, B, C, D
		public LoadSpecification specification {
			get {
				return m_specification;
			}
			set {
				m_specification = value;
			}
		}

		// Gets or sets the duration
		public LoadDuration duration {
			get {
				return m_duration;
			}
			set {
				m_duration = value;
			}
		}
		#endregion

		#region IXmlIndex Members
		public int index {
			get { return m_xmlIndex; }
			set { m_xmlIndex = value; }
		}
		#endregion
	}
}
