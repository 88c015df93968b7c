using System;

using WELBENEX.Geometry;

namespace WELBENEX.Structure.Loads {

	// Struct of PointForceLine
	[Serializable]
	public class PointForceLine {
		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "F";
		#endregion

		private readonly string m_name;
		private readonly Beam m_refMember;
		private readonly LoadCase m_loadCase;
		/// <summary>
		/// Direction defaults to Z; only the second constructor or the setter changes it.
		/// </summary>
		private Direction m_direction = Direction.Z;
		private double m_force;
		private double m_angleX;
		private double m_angleY;
		private double m_angleZ;
		private CoordinateSystem m_system;
		/// <summary>
		/// Default 0 with a relative definition places the force at the start of the beam.
		/// </summary>
		private double m_position;
		private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
		private Origin m_origin;
		/// <summary>
		/// Repeat 1 means a single force; delta is the spacing used for further repetitions.
		/// </summary>
		private uint m_repeat = 1;
		private double m_delta;

		// optional for load modelling through imperfection
		private double m_eccentricityY = 0;
		private double m_eccentricityZ = 0;

		#region Constructor1
		public PointForceLine(String _name, Beam _member, LoadCase _loadCase, double _force) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_force = _force;
		}
		#endregion

		#region Constructor2
		public PointForceLine(String _name, Beam _member, LoadCase _loadCase, Direction _direction, double _force) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_direction = _direction;
			m_force = _force;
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

		// Get or set the direction of the load
		public Direction direction {
			get {
				return m_direction;
			}
			set {
				m_direction = value;
			}
		}

		// Get or set load value
		public double force {
			get {
				return m_force;
			}
			set {
				m_force = value;
			}
		}

		// Get or set the coordinate definition - absolute or relative
		public CoordinateDefinition coorDefinition {
			get {
				return m_coorDefinition;
			}
			set {
				m_coorDefinition = value;
			}
		}

		// Get or set the coordinate system
		public CoordinateSystem coorSystem {
			get {
				return m_system;
			}
			set {
				m_system = value;
			}
		}

		// Get or set the value of the position
		public double position1 {
			get {
				return m_position;
			}
			set {
				m_position = value;
			}
		}

		// Get or set the angle of rotation around X
		public double angleX {
			get {
				return m_angleX;
			}
			set {
				m_angleX = value;
			}
		}

		// Get or set the angle of rotation around Y
		public double angleY {
			get {
				return m_angleY;
			}
			set {
				m_angleY = value;
			}
		}

		// Get or set the angle of rotation around Z
		public double angleZ {
			get {
				return m_angleZ;
			}
			set {
				m_angleZ = value;
			}
		}

		// Get or set the origin of the load position
		public Origin origin {
			get {
				return m_origin;
			}
			set {
				m_origin = value;
			}
		}

		// Get or set total of repetition
		public uint repeat {
			get {
				return m_repeat;
			}
			set {
				m_repeat = value;
			}
		}

		// Gets or sets the delta value
		public double delta {
			get {
				return m_delta;
			}
			set {
				m_delta = value;
			}
		}

		// Gets or sets the eccentricity in Y
		public double eccentricityY {
			get {
				return m_eccentricityY;
			}
			set {
				m_eccentricityY = value;
			}
		}

		// Gets or sets the eccentricity in Z
		public double eccentricityZ {
			get {
				return m_eccentricityZ;
			}
			set {
				m_eccentricityZ = value;
			}
		}
		#endregion
	}
}
