using System;
using System.Collections.Generic;

using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.Loads {

	// Struct of PointMomentFree
	[Serializable]
	public class PointMomentFree {

		#region public fields
		// default prefix name for analytical model items when using automatically generated names
		public const string DEFAULT_NAME_PREFIX = "FM";
		#endregion

		#region Private Fields
		private readonly string m_name;
		private readonly Point m_geometry;
		private readonly LoadCase m_loadCase;
		/// <summary>
		/// Moment acts about Mz unless the second constructor or the setter changes it.
		/// </summary>
		private MomentDirection m_direction = MomentDirection.Mz;
		private double m_moment;
		private Validity m_validity;
		private double m_validityFrom;
		private double m_validityTo;
		private LoadCoordinateSystem m_system;

		// Option for Select types, Automatic or Select 
		private SelectType m_select;

		// Container to save reference of the selected slabs
		private readonly List<Slab> m_selectedItems = new List<Slab>();
		#endregion

		#region Constructor1
		public PointMomentFree(String _name, Point _point, LoadCase _loadCase, double _moment) {
			m_name = _name;
			m_geometry = _point;
			m_loadCase = _loadCase;
			m_moment = _moment;
		}
		#endregion

		#region Constructor2
		public PointMomentFree(String _name, Point _point, LoadCase _loadCase, MomentDirection _direction, double _moment) {
			m_name = _name;
			m_geometry = _point;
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

		// Get geometry (point) where the point force free applied
		public Point geometry {
			get {
				return m_geometry;
			}
		}

		// Get the referene of the load case
		public LoadCase loadCase {
			get {
				return m_loadCase;
			}
		}

		// Get or set the direction of the moment
		public MomentDirection direction {
			get {
				return m_direction;
			}
			set {
				m_direction = value;
			}
		}

		// Get or set the moment value
		public double moment {
			get {
				return m_moment;
			}
			set {
				m_moment = value;
			}
		}

		// Get or set the validity of the load
		public Validity validity {
			get {
				return m_validity;
			}
			set {
				m_validity = value;
			}
		}

		// Get or set the validity start value
		public double validityFrom {
			get {
				return m_validityFrom;
			}
			set {
				m_validityFrom = value;
			}
		}

		// Get or set the validity end value
		public double validityTo {
			get {
				return m_validityTo;
			}
			set {
				m_validityTo = value;
			}
		}

		// Get or set coordinate system
		public LoadCoordinateSystem coorSystem {
			get {
				return m_system;
			}
			set {
				m_system = value;
			}
		}

		// Get or set the selection type - Auto or Select
		public SelectType selectType {
			get {
				return m_select;
			}
			set {
				m_select = value;
				// Returning to Auto clears the selected slabs, so earlier selections are lost.
				if (m_select == SelectType.Auto) {
					m_selectedItems.Clear();
				}
			}
		}
		#endregion

		#region Public Methods
		// Add selected slab when _geometry is parallel to a slab
		public void addSlab(Slab _member) {
			// DBC
			DBCCond.Require(m_select == SelectType.Select, "Can't add slab reference when select type is automatic");
			m_selectedItems.Add(_member);
		}

		// Get total number of selected slabs
		public int getSlabCount() {
			return m_selectedItems.Count;
		}

		// Get slab reference at a particular index
		public Slab getSlabAt(int _idx) {
			// DBC
			DBCCond.Require(_idx >= 0, "Index out of range");
			DBCCond.Require(_idx < m_selectedItems.Count, "Index out of range");

			return m_selectedItems[_idx];
		}
		#endregion
	}
}
