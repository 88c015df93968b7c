/*
 * Represents a structural node as a Point that also carries a name and an XML serialization index.
 * Node-to-Node equality needs both the same name and equal coordinates under the Point equality
 * operator, and the hash code mixes the name's hash into the Point hash.
 */
using System;
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;

namespace WELBENEX.Structure {
	/// <summary>
	/// Node representation within structural object world.
	/// </summary>
	[Serializable]
	public sealed class Node : Point, IXmlIndex {
		// ***************************************************************************
		// Format constants
		// ***************************************************************************
		public const string DEFAULT_NAME_PREFIX = "N";

		// ***************************************************************************
		// Constructors
		// ***************************************************************************
		public Node(string _name) {
			m_name     = _name;
		}

		public Node(string _name, double _x, double _y, double _z)
			: base(_x, _y, _z) {
			m_name      = _name;
		}

		public Node(string _name, Point _point)
			: base(_point) {
			m_name      = _name;
		}

		// ***************************************************************************
		// Implementation
		// ***************************************************************************
		public override int GetHashCode() {
			// Multiplies the Point hash by the constant, XORs in the name hash, and multiplies
			// again. unchecked lets the products wrap on overflow instead of throwing.
			int hash1 = unchecked(1097917 * base.GetHashCode());
			return unchecked(1097917 * (hash1 ^ m_name.GetHashCode()));
		}

		public override bool Equals(object _obj) {
			// Dispatch is on the exact runtime type, so a subclass of Point other than Node, or
			// any unlisted type, falls through to false.
			Type objType = _obj.GetType();

			// handle more data types
			if (objType == typeof(string)) {
				// A string matches on the name alone: a node named N1 equals the string N1
				// wherever it lies.
				return ((_obj as string) == this.m_name);
			}
			if (objType == typeof(Point)) {
				Point _point = _obj as Point;
				// Against a bare Point only the coordinates count and the name is ignored.
				return ((Point)this == _point);
			}
			if (objType == typeof(Node)) {
				Node _pNode = _obj as Node;
				return (this == _pNode);
			}
			// default
			return false;
		}

		public override string ToString() {
			return this.m_name;
		}

		public static bool operator ==(Node _n1, Node _n2) {
			// In case of any param is true
			bool b_1 = ((object)_n1 == null);
			// Casting to object makes these reference checks, so they do not re-enter this
			// overloaded operator.
			bool b_2 = ((object)_n2 == null);

			if (b_1 && b_2) {
				return true;
			} else if (b_1 || b_2) {
				return false;
			}
			return (_n1.m_name == _n2.m_name)
				&& ((Point)_n1 == (Point)_n2);
		}
		
		public static bool operator !=(Node _n1, Node _n2) {
			return !(_n1 == _n2);
		}

		// ***************************************************************************
		// Public interface
		// ***************************************************************************
		#region Properties
		public string name {
			get {
				return m_name;
			}
			set {
				m_name = value;
			}
		}

		/// <summary>
		/// Auxiliary xml serialization index 
		/// </summary>
		public int index {
			get { return m_xmlIndex;}
			set { m_xmlIndex = value; }
		}
		#endregion

		// ***************************************************************************
		// Private data
		// ***************************************************************************
		private string m_name;

		// ***************************************************************************
		// Hash constant
		// ***************************************************************************
		private const int HASH_CONST = 1097917;
		/// <summary>
		/// Stays -1 until an index is assigned through the index property.
		/// </summary>
		private int m_xmlIndex = -1;
	}
}
