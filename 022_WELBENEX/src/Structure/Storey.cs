using System;
using WELBENEX.Tools.DBC;
using WELBENEX.Geometry;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace WELBENEX.Structure {
	/// <summary>
	/// Storey groups entities by reference only; members are added through addDsEntity and nothing
	/// here checks them against the storey's levels.
	/// </summary>
	[Serializable]
	public sealed class Storey : DsEntity {
		// ************************************************************ 
		// Enumerations
		// ************************************************************ 
		public enum StAllocationType {
			AllInside,
			PartInside,
			MajorPartInside
		};

		// ************************************************************ 
		// Format constants
		// ************************************************************ 
		public readonly string DEFAULT_NAME_PREFIX = "FL";

		// ************************************************************ 
		// Private members
		// ************************************************************ 
		private string m_name;
		private string m_description = "";
		private double m_zBottom;
		private double m_hFl;
		/// <summary>
		/// New storeys default to AllInside until allocationType is set.
		/// </summary>
		private StAllocationType m_alocationType = Storey.StAllocationType.AllInside;
		private bool m_includeMembersTop = false;
		private bool m_includeMembersBottom = false;
		private bool m_currentUsedActivity = false;

		// ************************************************************ 
		// Auxiliary references list
		// ************************************************************ 
		private List<DsEntity> m_references = new List<DsEntity>();

		// ************************************************************ 
		// Constructors/Destructor
		// ************************************************************ 
		public Storey(string _name) {
			// Preconditions
			DBCCond.Require(_name != null, "Invalid Storey name");
			// Length is never negative, so this check passes for any non-null name, including an
			// empty one.
			DBCCond.Require(_name.Length >= 0, "Invalid Storey name");

			m_name = _name;
		}

		// ************************************************************ 
		// Public implementation
		// ************************************************************ 
		public string name {
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Storey description
		/// </summary>
		public string description {
			get { return m_description; }
			set { m_description = value; }
		}

		/// <summary>
		/// Storey bottom level.
		/// </summary>
		public double zBottom {
			get { return m_zBottom; }
			set { m_zBottom = value; }
		}

		/// <summary>
		/// Height of storey.
		/// </summary>
		public double hFl {
			get { return m_hFl; }
			set { m_hFl = value; }
		}

		/// <summary>
		/// Allocation type for elements of storey (allInside, majorPartInside, partInside).
		/// </summary>
		public StAllocationType allocationType {
			get { return m_alocationType; }
			set { m_alocationType = value; }
		}

		/// <summary>
		/// Is to include line elements, whose major part (of length) fits into interval?
		/// </summary>
		public bool includeMembersTop {
			get { return m_includeMembersTop; }
			set { m_includeMembersTop = value; }
		}

		/// <summary>
		/// Is to include line members that fits of touch bottom area boundary?
		/// </summary>
		public bool includeMembersBottom {
			get { return m_includeMembersBottom; }
			set { m_includeMembersBottom = value; }
		}

		/// <summary>
		/// Flag represents if actual activity is applicable for storey in Tortetra calculation (FemApplication).
		/// </summary>
		public bool currentUsedActivity {
			get { return m_currentUsedActivity; }
			set { m_currentUsedActivity = value; }
		}

		// ************************************************************ 
		// Implementation
		// ************************************************************ 
		#region Reference
		public void addDsEntity(DsEntity _newEntity) {
			// Preconditions
			DBCCond.Require(_newEntity != null, "Invalid ds entity object.");

			m_references.Add(_newEntity);
		}

		/// <summary>
		/// The wrapper is a live view over the same list, so later adds show up in it, but
		/// reassigning references leaves an earlier wrapper on the old list.
		/// </summary>
		public ReadOnlyCollection<DsEntity> getReferences() {
			return new ReadOnlyCollection<DsEntity>(m_references);
		}

		/// <summary>
		/// The setter swaps the whole list and accepts null, after which addDsEntity and
		/// getReferences would throw.
		/// </summary>
		public List<DsEntity> references {
			get { return m_references;}
			set { m_references = value;}
		}
		#endregion
	}
}
