using System;

using WELBENEX.Geometry;

namespace WELBENEX.Structure.Loads {

	// Struct of PointMomentPoint
	[Serializable]
	public class PointMomentPoint {
		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "M";
		#endregion

		private readonly string m_name;
		private readonly Node m_refMember;
		private readonly LoadCase m_loadCase;
		/// <summary>
		/// Moment acts about Mz unless the second constructor or the setter changes it.
		/// </summary>
		private MomentDirection m_direction = MomentDirection.Mz;
		private double m_moment;
		/// <summary>
		/// Not set by either constructor, so it starts as the enum's default value.
		/// </summary>
		private CoordinateSystem m_sytem;

		#region Constructor1
		public PointMomentPoint(String _name, Node _member, LoadCase _loadCase, double _moment) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_moment = _moment;
		}
		#endregion

		#region Constructor2
		public PointMomentPoint(String _name, Node _member, LoadCase _loadCase, MomentDirection _direction, double _moment) {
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
		public MomentDirection direction {
			get {
				return m_direction;
			}
			set {
				m_direction = value;
			}
		}

		// Get or set load value
		public double moment {
			get {
				return m_moment;
			}
			set {
				m_moment = value;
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
