using System;

using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {
	
	// Struct of LineTranslationLine
	[Serializable]
	public class LineTranslationLine {
		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "LTR";
		#endregion

		#region Private Fields
		private readonly string m_name;
		private readonly Beam m_refMember;
		private readonly LoadCase m_loadCase;
		private Distribution m_distribution;
		private double m_u1;
		private double m_u2;
		#endregion

		#region Constructor1
		/// <summary>
		/// Uniform form: u2 stays 0 and only u1 carries the translation.
		/// </summary>
		public LineTranslationLine(String _name, Beam _member, LoadCase _loadCase, double _u1) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_u1 = _u1;
			m_distribution = Distribution.Uniform;
		}
		#endregion

		#region Constructor2
		/// <summary>
		/// Trapezoidal form: u1 and u2 are the values at the start and end of the beam.
		/// </summary>
		public LineTranslationLine(String _name, Beam _member, LoadCase _loadCase, double _u1, double _u2) {
			m_name = _name;
			m_refMember = _member;
			m_loadCase = _loadCase;
			m_u1 = _u1;
			m_u2 = _u2;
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

		// Get or set load type - uniform or trapezoidal
		public Distribution distribution {
			get {
				return m_distribution;
			}
			set {
				m_distribution = value;
			}
		}

		// Get or set value of translation u1 
		public double u1 {
			get {
				return m_u1;
			}
			set {
				m_u1 = value;
			}
		}

		// Get or set value of translation u2
		public double u2 {
			get {
				return m_u2;
			}
			set {
				m_u2 = value;
			}
		}
		#endregion
	}
}
