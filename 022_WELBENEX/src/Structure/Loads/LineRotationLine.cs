using System;

using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {

	// Struct of LineRotationLine
	[Serializable]
	public class LineRotationLine {
		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "LR";
		#endregion

		#region Private Fields
		private readonly string m_name;
		private readonly Beam m_refMember;
		private readonly LoadCase m_loadCase;
		/// <summary>
		/// Rotation defaults to Rz; neither constructor takes a direction, so it is changed only
		/// through the setter.
		/// </summary>
		private RotationDirection m_direction = RotationDirection.Rz;
		private Distribution m_distribution;
		private double m_r1;
		private double m_r2;
		#endregion

		#region Constructor1
		/// <summary>
		/// Uniform form: r2 stays 0 and only r1 carries the rotation.
		/// </summary>
		public LineRotationLine(String _name, Beam _member, LoadCase _loadCase, double _r1) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_r1 = _r1;
			m_distribution = Distribution.Uniform;
		}
		#endregion

		#region Constructor2
		/// <summary>
		/// Trapezoidal form: r1 and r2 are the values at the two ends of the beam load.
		/// </summary>
		public LineRotationLine(String _name, Beam _member, LoadCase _loadCase, double _r1, double _r2) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_r1 = _r1;
			m_r2 = _r2;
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

		// Get or set the direction of the rotation - Rx, Ry, Rz
		public RotationDirection direction {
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
			// Changing the distribution leaves r1 and r2 as they are, so a later trapezoidal load
			// needs r2 set too.
			set {
				m_distribution = value;
			}
		}

		// Get or set value of rotation at r1 
		public double r1 {
			get {
				return m_r1;
			}
			set {
				m_r1 = value;
			}
		}

		// Get or set value of rotation at r2
		public double r2 {
			get {
				return m_r2;
			}
			set {
				m_r2 = value;
			}
		}
		#endregion
	}
}
