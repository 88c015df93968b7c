using System;
using WELBENEX.Geometry;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {

	// Specify struct of LineMomentEdge
	[Serializable]
	public class LineMomentEdge {

		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "LMS";
		#endregion

		#region Private Fields
		private readonly string m_name;
		private readonly Slab m_refMemberSlab;
		private readonly SubRegion m_refMemberSubRegion;
		private readonly Opening m_refMemberOpening;
		private readonly InternalEdge m_refMemberInternalEdge;
		private readonly LoadCase m_loadCase;

		/// <summary>
		/// Defaults to 1 but every constructor overwrites it, so the shown default is never what
		/// callers see.
		/// </summary>
		private readonly uint m_edgeIdx = 1;
		private Distribution m_distribution;
		private double m_m1;
		private double m_m2;
		/// <summary>
		/// Moments point about Z unless the direction setter changes it; no constructor takes a
		/// direction.
		/// </summary>
		private Direction m_direction = Direction.Z;
		private LoadCoordinateSystem m_system;
		private double m_position1;
		/// <summary>
		/// With the relative definition below, positions 0 and 1 span the whole edge, so the
		/// default load covers it end to end.
		/// </summary>
		private double m_position2 = 1;
		private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
		private Origin m_origin;
		#endregion

		#region Constructor1
		/// <summary>
		/// Uniform form: only m1 is given and m2 stays 0, so m2 has no meaning until the
		/// distribution becomes trapezoidal.
		/// </summary>
		public LineMomentEdge(String _name, Slab _member, uint _edgeIdx, LoadCase _loadCase, double _m1) {
			m_name = _name;
			// Each constructor fills exactly one of the four member references; the isOn
			// properties rely on only one being non-null.
			m_refMemberSlab = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_distribution = Distribution.Uniform;
		}
		#endregion

		#region Constructor2
		/// <summary>
		/// Trapezoidal form: m1 and m2 are the moments at the start and end positions, for example
		/// m1 = 2 and m2 = 6.
		/// </summary>
		public LineMomentEdge(String _name, Slab _member, uint _edgeIdx, LoadCase _loadCase, double _m1, double _m2) {
			m_name = _name;
			m_refMemberSlab = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_m2 = _m2;
			m_distribution = Distribution.Trapez;
		}
		#endregion

		#region Constructor1
		public LineMomentEdge(String _name, SubRegion _member, uint _edgeIdx, LoadCase _loadCase, double _m1) {
			m_name = _name;
			m_refMemberSubRegion = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_distribution = Distribution.Uniform;
		}
		#endregion

		#region Constructor2
		public LineMomentEdge(String _name, SubRegion _member, uint _edgeIdx, LoadCase _loadCase, double _m1, double _m2) {
			m_name = _name;
			m_refMemberSubRegion = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_m2 = _m2;
			m_distribution = Distribution.Trapez;
		}
		#endregion

		#region Constructor1
		public LineMomentEdge(String _name, Opening _member, uint _edgeIdx, LoadCase _loadCase, double _m1) {
			m_name = _name;
			m_refMemberOpening = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_distribution = Distribution.Uniform;
		}
		#endregion

		#region Constructor2
		public LineMomentEdge(String _name, Opening _member, uint _edgeIdx, LoadCase _loadCase, double _m1, double _m2) {
			m_name = _name;
			m_refMemberOpening = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_m2 = _m2;
			m_distribution = Distribution.Trapez;
		}
		#endregion

		#region Constructor1
		public LineMomentEdge(String _name, InternalEdge _member, uint _edgeIdx, LoadCase _loadCase, double _m1) {
			m_name = _name;
			m_refMemberInternalEdge = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_distribution = Distribution.Uniform;
		}
		#endregion

		#region Constructor2
		public LineMomentEdge(String _name, InternalEdge _member, uint _edgeIdx, LoadCase _loadCase, double _m1, double _m2) {
			m_name = _name;
			m_refMemberInternalEdge = _member;
			m_edgeIdx = _edgeIdx;
			m_loadCase = _loadCase;
			m_m1 = _m1;
			m_m2 = _m2;
			m_distribution = Distribution.Trapez;
		}
		#endregion

		#region Public Fields
		// Get name of the item
		public string name {
			get {
				return m_name;
			}
		}

		// Check if referencing a slab
		public bool isOnSlab {
			get {
				return m_refMemberSlab != null;
			}
		}

		// Check if referencing a sub region
		public bool isOnSubRegion {
			get {
				return m_refMemberSubRegion != null;
			}
		}

		// Check if referencing an opening
		public bool isOnOpening {
			get {
				return m_refMemberOpening != null;
			}
		}

		// Check if referencing an internal line
		public bool isOnInternalEdge {
			get {
				return m_refMemberInternalEdge != null;
			}
		}

		// Get reference to the slab
		public Slab refMemberSlab {
			// The ref getters assert non-null, so callers must test the matching isOn property
			// first or the DBC check fails.
			get {
				// DBC
				DBCCond.Ensure(m_refMemberSlab != null, "Check ref type first");

				return m_refMemberSlab;
			}
		}

		// Get reference to the sub region
		public SubRegion refMemberSubRegion {
			get {
				// DBC
				DBCCond.Ensure(m_refMemberSubRegion != null, "Check ref type first");

				return m_refMemberSubRegion;
			}
		}

		// Get reference to the opening
		public Opening refMemberOpening {
			get {
				// DBC
				DBCCond.Ensure(m_refMemberOpening != null, "Check ref type first");

				return m_refMemberOpening;
			}
		}

		// Get reference the internal edge
		public InternalEdge refMemberInternalEdge {
			get {
				// DBC
				DBCCond.Ensure(m_refMemberInternalEdge != null, "Check ref type first");

				return m_refMemberInternalEdge;
			}
		}

		// Get index of the edge where the load is defined
		public uint edgeIdx {
			get {
				return m_edgeIdx;
			}
		}

		// Get the reference the load case
		public LoadCase loadCase {
			get {
				return m_loadCase;
			}
		}

		// Get or set the direction of the moment
		public Direction direction {
			get {
				return m_direction;
			}
			set {
				m_direction = value;
			}
		}

		// Get or set load type - uniform or trapezoidal
		public Distribution distribution {
			get {
				return m_distribution;
			}
			// The setter does not touch m1 or m2, so switching from uniform to trapezoidal keeps
			// m2 at 0 unless it is set too.
			set {
				m_distribution = value;
			}
		}

		// Get or set value of moment at m1 
		public double m1 {
			get {
				return m_m1;
			}
			set {
				m_m1 = value;
			}
		}

		// Get or set value of moment at m2
		public double m2 {
			get {
				return m_m2;
			}
			set {
				m_m2 = value;
			}
		}

		// Gets or sets the coordinate system
		public LoadCoordinateSystem coordinateSystem {
			get {
				return m_system;
			}
			set {
				m_system = value;
			}
		}

		// Get or set the value of the start position of the load
		public double position1 {
			get {
				return m_position1;
			}
			set {
				m_position1 = value;
			}
		}

		// Gets or sets the value of the end position of the load
		public double position2 {
			get {
				return m_position2;
			}
			set {
				m_position2 = value;
			}
		}

		// Gets or set the coordinate definition - absolute or relative
		public CoordinateDefinition coorDefinition {
			get {
				return m_coorDefinition;
			}
			set {
				m_coorDefinition = value;
			}
		}

		// Get or set the origin of the load
		public Origin origin {
			get {
				return m_origin;
			}
			set {
				m_origin = value;
			}
		}
		#endregion
	}
}
