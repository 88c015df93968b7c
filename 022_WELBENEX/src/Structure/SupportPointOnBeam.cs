using System;
using WELBENEX.Geometry;
using WELBENEX.Export;

namespace WELBENEX.Structure {
	/// <summary>
	/// Point support on a beam, optionally repeated at regular steps along it.
	/// </summary>
	[Serializable]
	public class SupportPointOnBeam : SupportImpl {
		// ****************************************************************************
		// Format constants
		// ****************************************************************************
		public const string DEFAULT_NAME_PREFIX  = "Sb";

		// ****************************************************************************
		// Related members
		// ****************************************************************************
		private readonly string  m_name;
		private readonly Beam    m_refMember;

		private CoordinateSystem m_coorSystem;
		/// <summary>
		/// Whether this is metres or a fraction follows coorDefinition.
		/// </summary>
		private double           m_position; /* [m] or [%] (depends on the sense) */
		private CoordinateDefinition m_coorDefinition;

		private Origin m_origin;

		/// <summary>
		/// Spacing between repeated copies; it has no effect when repeat is 1.
		/// </summary>
		private double m_deltaX;
		/// <summary>
		/// A default of 1 places the support once; for example repeat 3 with deltaX 2 gives
		/// positions p, p+2 and p+4.
		/// </summary>
		private uint             m_repeat = 1;

		// ****************************************************************************
		// Constructors
		// ****************************************************************************
		public SupportPointOnBeam(string _name, Beam _member) {
			this.m_name      = _name;
			this.m_refMember = _member;
		}

		// ****************************************************************************
		// Public interface
		// ****************************************************************************
		#region Properties
		public string name {
			get {
				return this.m_name;
			}
		}

		public Beam refMember {
			get {
				return this.m_refMember;
			}
		}

		/// <summary>
		/// Distance from the original position of the support.
		/// </summary>
		public double position {
			get { return m_position; }
			set { m_position = value; }
		}

		public CoordinateSystem coorSystem {
			get { return this.m_coorSystem; }
			set { this.m_coorSystem = value; }
		}

		public SupportNodeType type {
			get {
				return SupportNodeType.Standard;
			}
		}

		public CoordinateDefinition coorDefinition {
			get { return this.m_coorDefinition; }
			set { this.m_coorDefinition = value; }
		}

		public Origin origin {
			get { return m_origin; }
			set { m_origin = value; }
		}

		/// <summary>
		/// Number of repetitions. In case the support will be applied multiple times.	
		/// </summary>
		public uint repeat {
			get { return m_repeat; }
			set { m_repeat = value; }
		}

		/// <summary>
		/// Distance between the original position of the support and its next position. The distance is considered on the X axes.
		/// </summary>
		public double deltaX {
			get { return m_deltaX; }
			set { m_deltaX = value; }
		}
		#endregion
	}
}
