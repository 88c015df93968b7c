using System;

using WELBENEX.Geometry;

namespace WELBENEX.Structure.Loads {

	// Struct of PointForcePoint
	[Serializable]
	public class PointForcePoint {

		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "F";
		#endregion
		
		private readonly string m_name;
		private readonly Node m_refMember;
		private readonly LoadCase m_loadCase;
		/// <summary>
		/// Direction defaults to Z unless given in the second constructor or set later.
		/// </summary>
		private Direction m_direction = Direction.Z;
		private double m_value;
		/// <summary>
		/// Angles default to 0, so the force keeps the chosen axis without rotation.
		/// </summary>
		private double m_angleX;
		private double m_angleY;
		private double m_angleZ;
		/// <summary>
		/// Explicit default is the same as the field's implicit value; the coordinate system starts
		/// as the enum's first value.
		/// </summary>
		private CoordinateSystem m_sytem = default(CoordinateSystem);

		#region Constructor1
		public PointForcePoint(String _name, Node _member, LoadCase _loadCase, double _value) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_value = _value;
		}
		#endregion

		#region Constructor2
		public PointForcePoint(String _name, Node _member, LoadCase _loadCase, Direction _direction, double _value) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_direction = _direction;
			m_value = _value;
		}
		#endregion
		
		#region Public Fields
		// Get name of the item
		public string name {
			get {
				return m_name;
			}
		}

		// Get the reference of the node
		public Node refMember {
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
		public double value {
			get {
				return m_value;
			}
			set {
				m_value = value;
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

		// Get or set the coordinate system of the load definition
		public CoordinateSystem coorSystem {
			get {
				return m_sytem;
			}
			set {
				m_sytem = value;
			}
		}
		#endregion
	}
}
