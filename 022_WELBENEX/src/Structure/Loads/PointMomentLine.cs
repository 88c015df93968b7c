using System;

using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {
	
	// Struct of PointMomentLine
	[Serializable]
	public class PointMomentLine {
		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "M";
		#endregion
		
		private readonly string m_name;
		private readonly Beam m_refMember;
		private readonly LoadCase m_loadCase;
		/// <summary>
		/// Moment acts about Mz unless the second constructor or the setter changes it.
		/// </summary>
		private MomentDirection m_direction = MomentDirection.Mz;
		private double m_moment;
		private CoordinateSystem m_system;
		/// <summary>
		/// Default 0 with a relative definition places the moment at the start of the beam.
		/// </summary>
		private double m_position;
		private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
		private Origin m_origin;
		/// <summary>
		/// Repeat 1 means a single moment; delta is the spacing used for further repetitions.
		/// </summary>
		private uint m_repeat = 1;
		private double m_delta;

		#region Constructor1
		public PointMomentLine(String _name, Beam _member, LoadCase _loadCase, double _moment) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_moment = _moment;
		}
		#endregion

		#region Constructor2
		public PointMomentLine(String _name, Beam _member, LoadCase _loadCase, MomentDirection _direction, double _moment) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_direction = _direction;
			m_moment = _moment;
		}
		#endregion

		#region Public Fields
		// Get name of the item
		public string name {
			get {
				return m_name;
			}
		}

		// Get reference of the beam
		public Beam refMember {
			get {
				return m_refMember;
			}
		}

		// Get the reference the load case
		public LoadCase loadCase {
			get {
				return m_loadCase;
			}
		}

		// Get or set the direction of the load - moment about Mx, My, Mz
		public MomentDirection direction {
			get {
				return m_direction;
			}
			set {
				m_direction = value;
			}
		}

		// Get or set the moment value
		public double force {
			get {
				return m_moment;
			}
			set {
				m_moment = value;
			}
		}

		// Get or set coordinate definition - absolute or relative
		public CoordinateDefinition coorDefinition {
			get {
				return m_coorDefinition;
			}
			set {
				m_coorDefinition = value;
			}
		}

		// Get or set coordinate system
		public CoordinateSystem coorSystem {
			get {
				return m_system;
			}
			set {
				m_system = value;
			}
		}

		// Get or set the value of the position
		public double position {
			get {
				return m_position;
			}
			set {
				m_position = value;
			}
		}

		// Get or set the origin of the position
		public Origin origin {
			get {
				return m_origin;
			}
			set {
				m_origin = value;
			}
		}

		// Get or set the total of repetition
		public uint repeat {
			get {
				return m_repeat;
			}
			set {
				m_repeat = value;
			}
		}

		// Get or set the delta value
		public double delta {
			get {
				return m_delta;
			}
			set {
				m_delta = value;
			}
		}
		#endregion
	}
}
