using System;

using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {

	// Struct of LineThermalLine
	[Serializable]
	public class LineThermalLine {

		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "LT";
		#endregion

		#region Private Fields
		private readonly string m_name;
		private readonly Beam m_refMember;
		private readonly LoadCase m_loadCase;

		// Specify the type of LoadLineThermLine
		private ThermalDistribution m_distribution;

		// For uniform load
		private double m_delta;

		// For trapezoidal load
		private double m_plusY;
		private double m_minusY;
		private double m_plusZ;
		private double m_minusZ;
		private double m_position1;
		/// <summary>
		/// Relative position default from 0 to 1 covers the whole beam length.
		/// </summary>
		private double m_position2 = 1;
		private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
		private Origin m_origin;
		#endregion

		#region Constructor1
		/// <summary>
		/// Constant form: one uniform temperature change; the four face values stay 0.
		/// </summary>
		public LineThermalLine(String _name, Beam _member, LoadCase _loadCase, double _delta) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_delta = _delta;

			// Specify type of temperature distribution
			m_distribution = ThermalDistribution.Constant;
		}
		#endregion

		#region Constructor2
		/// <summary>
		/// Linear form: temperature changes on the +Y, -Y, +Z and -Z faces, for example +Y = 10 and
		/// -Y = -10 bend the beam about Z; delta stays 0.
		/// </summary>
		public LineThermalLine(
			String _name,
			Beam _member,
			LoadCase _loadCase,
			double _plusY,
			double _minusY,
			double _plusZ,
			double _minusZ) {

			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;

			// Specify the trapezoidal load
			m_plusY = _plusY;
			m_minusY = _minusY;
			m_plusZ = _plusZ;
			m_minusZ = _minusZ;

			// Specify type of temperature distribution
			m_distribution = ThermalDistribution.Linear;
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

		// Get or set load type - uniform or trapezoidal
		public ThermalDistribution distribution {
			get {
				return m_distribution;
			}
			set {
				// Switching the distribution does not clear or fill the other group of values, so
				// they must be set to match.
				m_distribution = value;
			}
		}

		// For uniform load
		public double delta {
			get {
				return m_delta;
			}
			set {
				m_delta = value;
			}
		}

		// For trapezoidal load temperature change at +Y
		public double plusY {
			get {
				return m_plusY;
			}
			set {
				m_plusY = value;
			}
		}

		// For trapezoidal load temperature change at -Y
		public double minusY {
			get {
				return m_minusY;
			}
			set {
				m_minusY = value;
			}
		}

		// For trapezoidal load temperature change at +Z
		public double plusZ {
			get {
				return m_plusZ;
			}
			set {
				m_plusZ = value;
			}
		}

		// For trapezoidal load temperature change at -Z
		public double minusZ {
			get {
				return m_minusZ;
			}
			set {
				m_minusZ = value;
			}
		}

		// For trapezoidal load - Gets or set the coordinate definition - absolute or relative
		public CoordinateDefinition coorDefinition {
			get {
				return m_coorDefinition;
			}
			set {
				m_coorDefinition = value;
			}
		}

		// For trapezoidal load - Gets or set the origin of the load
		public Origin origin {
			get {
				return m_origin;
			}
			set {
				m_origin = value;
			}
		}

		// For trapezoidal load - Get or set the value of the start position of the load
		public double position1 {
			get {
				return m_position1;
			}
			set {
				m_position1 = value;
			}
		}

		// For tranpezoidal lod - Gets or sets the value of the end position of the load
		public double position2 {
			get {
				return m_position2;
			}
			set {
				m_position2 = value;
			}
		}
		#endregion
	}
}
