using System;
using WELBENEX.Geometry;
using WELBENEX.Export;

namespace WELBENEX.Structure {
	/// <summary>
	/// Implementation of structural node or line supports
	/// </summary>
	[Serializable]
	public abstract class SupportImpl : DsEntity {
		/// <summary>
		/// Tests if node support optionaly is valid such that can be parsed to XML and passed to Dsi.
		/// </summary>
		/// <returns>Returns false is value of each degree of freedom is set to none (SupportForceType.Free), otherwise true.</returns>
		public bool isValid() {
			// A support counts as valid when at least one direction is not Free; since all six
			// start Rigid, a new support is valid until every type is set to Free.
			return (this.m_rxType != SupportForceType.Free)
				|| (this.m_ryType != SupportForceType.Free)
				|| (this.m_rzType != SupportForceType.Free)
				|| (this.m_xType != SupportForceType.Free)
				|| (this.m_yType != SupportForceType.Free)
				|| (this.m_zType != SupportForceType.Free);
		}
		// **************************************************************
		// Private data
		// **************************************************************
		private SupportForceType m_xType = SupportForceType.Rigid;
		private SupportForceType m_yType = SupportForceType.Rigid;
		private SupportForceType m_zType = SupportForceType.Rigid;
		private SupportForceType m_rxType = SupportForceType.Rigid;
		private SupportForceType m_ryType = SupportForceType.Rigid;
		private SupportForceType m_rzType = SupportForceType.Rigid;

		/// <summary>
		/// Values for each direction; whether they apply depends on the matching type.
		/// </summary>
		private double m_x;
		private double m_y;
		private double m_z;
		private double m_rx;
		private double m_ry;
		private double m_rz;

		// **************************************************************
		// Constructors/Destructors
		// **************************************************************
		protected SupportImpl() {
		}

		// **************************************************************
		// Public interface
		// **************************************************************
		#region Desition
		/// <summary>
		/// Support force type for force component - X, Y, Z
		/// </summary>
		public SupportForceType xType {
			get {
				return m_xType;
			}
			set {
				m_xType = value;
			}
		}

		/// <summary>
		/// Force component X
		/// </summary>
		public double x {
			get {
				return m_x;
			}
			set {
				m_x = value;
			}
		}

		/// <summary>
		/// Support force type for force component - X, Y, Z
		/// </summary>
		public SupportForceType yType {
			get {
				return m_yType;
			}
			set {
				m_yType = value;
			}
		}

		/// <summary>
		/// Force component Y
		/// </summary>
		public double y {
			get {
				return m_y;
			}
			set {
				m_y = value;
			}
		}

		/// <summary>
		/// Support force type for force component - X, Y, Z
		/// </summary>
		public SupportForceType zType {
			get {
				return m_zType;
			}
			set {
				m_zType = value;
			}
		}

		/// <summary>
		/// Force component Z
		/// </summary>
		public double z {
			get {
				return m_z;
			}
			set {
				m_z = value;
			}
		}

		/// <summary>
		/// Suport force type for force component - RX, RY, RZ
		/// </summary>
		public SupportForceType rxType {
			get {
				return m_rxType;
			}
			set {
				m_rxType = value;
			}
		}

		/// <summary>
		/// Moment component RX
		/// </summary>
		public double rx {
			get {
				return m_rx;
			}
			set {
				m_rx = value;
			}
		}

		/// <summary>
		/// Suport force type for force component - RX, RY, RZ
		/// </summary>
		public SupportForceType ryType {
			get {
				return m_ryType;
			}
			set {
				m_ryType = value;
			}
		}

		/// <summary>
		/// Moment component RY
		/// </summary>
		public double ry {
			get {
				return m_ry;
			}
			set {
				m_ry = value;
			}
		}

		/// <summary>
		/// Support force type for force component - RX, RY, RZ
		/// </summary>
		public SupportForceType rzType {
			get {
				return m_rzType;
			}
			set {
				m_rzType = value;
			}
		}

		/// <summary>
		/// Moment component RZ
		/// </summary>
		public double rz {
			get {
				return m_rz;
			}
			set {
				m_rz = value;
			}
		}

		#endregion
	}
}
