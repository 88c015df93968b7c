/*
 * Describes a line support on one numbered edge of a Slab, SubRegion, Opening or InternalEdge, on
 * top of the inherited support types and values. Each constructor stores the host in just one of
 * four readonly reference fields and leaves the other three null, so the isOn flags tell which
 * host kind was given. Callers must test that flag before reading the matching refMember property,
 * since each of those getters asserts its field is non-null.
 */
using System;
using WELBENEX.Geometry;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure {
	[Serializable]
	public class SupportLineOnEdge : SupportImpl {
		// ********************************************************** 
		// Format constants
		// ********************************************************** 
		public const string DEFAULT_NAME_PREFIX = "Sle";

		// ********************************************************** 
		// Private members
		// ********************************************************** 
		private readonly string m_name;
		private readonly Slab   m_refMemberSlab;
		private readonly SubRegion m_refMemberSubRegion;
		private readonly Opening   m_refMemberOpening;
		private readonly InternalEdge   m_refMemberInternalEdge;
		/// <summary>
		/// Every constructor overwrites this, so the initial 1 never survives construction, and the
		/// index cannot change afterwards.
		/// </summary>
		private readonly uint   m_edgeIdx         = 1;

		/// <summary>
		/// Unlike SupportLineOnBeam, the coordinate system and definition start at their enum
		/// default values.
		/// </summary>
		private CoordinateSystem m_coorSystem;
		private double m_position1;
		private double m_position2 = 1;
		private CoordinateDefinition m_coorDefinition;

		private Origin m_origin;

		// ********************************************************** 
		// Constructors
		// ********************************************************** 
		public SupportLineOnEdge(string _name, Slab _member, uint _edgeIdx) {
			// Passing a null host leaves all four references null, so every isOn flag reads false
			// and every refMember getter fails its check.
			this.m_name          = _name;
			this.m_refMemberSlab = _member;
			this.m_edgeIdx = _edgeIdx;
		}

		public SupportLineOnEdge(string _name, SubRegion _member, uint _edgeIdx) {
			this.m_name             = _name;
			this.m_refMemberSubRegion=_member;
			this.m_edgeIdx          = _edgeIdx;
		}

		public SupportLineOnEdge(string _name, Opening _member, uint _edgeIdx) {
			this.m_name         = _name;
			this.m_refMemberOpening  = _member;
			this.m_edgeIdx      = _edgeIdx;
		}

		public SupportLineOnEdge(string _name, InternalEdge _member, uint _edgeIdx) {
			this.m_name             = _name;
			this.m_refMemberInternalEdge = _member;
			this.m_edgeIdx          = _edgeIdx;
		}

		// ********************************************************** 
		// Public implementation
		// ********************************************************** 
		#region Properties
		public string name {
			get {
				return this.m_name;
			}
		}

		/// <summary>
		/// At most one of these four flags is true, because each constructor sets a single
		/// reference.
		/// </summary>
		public bool isOnSlab {
			get { return m_refMemberSlab != null; }
		}

		public bool isOnSubRegion {
			get { return m_refMemberSubRegion != null; }
		}

		public bool isOnOpening {
			get { return m_refMemberOpening != null; }
		}

		public bool isOnInternalEdge {
			get { return m_refMemberInternalEdge != null; }
		}
		
		public Slab refMemberSlab { 
			get {
				// Ensure fails for a support built on another host kind; a support made with an
				// Opening fails here and must be read through refMemberOpening.
				DBCCond.Ensure(m_refMemberSlab != null , "Check ref type first"); 
				return m_refMemberSlab; 
			} 
		}
		
		public SubRegion refMemberSubRegion { 
			get {
				DBCCond.Ensure(m_refMemberSubRegion != null , "Check ref type first"); 
				return m_refMemberSubRegion; 
			} 
		}

		public Opening refMemberOpening { 
			get {
				DBCCond.Ensure(m_refMemberOpening != null , "Check ref type first"); 
				return m_refMemberOpening; 
			} 
		}

		public InternalEdge refMemberInternalEdge { 
			get {
				DBCCond.Ensure(m_refMemberInternalEdge != null , "Check ref type first"); 
				return m_refMemberInternalEdge; 
			} 
		}
		
		public uint edgeIdx {
			get {
				return m_edgeIdx;
			}
		}

		public CoordinateSystem coorSystem {
			get { return this.m_coorSystem; }
			set { this.m_coorSystem = value; }
		}

		/// <summary>
		/// Coordinate at point begin
		/// </summary>
		public double position1 {
			get { return m_position1; }
			set { m_position1 = value; }
		}

		/// <summary>
		/// Coordinate at point end
		/// </summary>
		public double position2 {
			get { return m_position2; }
			set { m_position2 = value; }
		}

		public CoordinateDefinition coorDefinition {
			get { return this.m_coorDefinition; }
			set { this.m_coorDefinition = value; }
		}

		public Origin origin {
			get { return m_origin; }
			set { m_origin = value; }
		}
		#endregion
	}
}
