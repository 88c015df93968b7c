/*
 * Describes a point support at a Node, with a readonly name and node set by the constructor. Its
 * coordinate system, coordinate definition and three rotation angles are adjustable settings.
 */
using System;
using WELBENEX.Export;
using WELBENEX.Geometry;

namespace WELBENEX.Structure {
	[Serializable]
	public class SupportPointInNode : SupportImpl {
		// ********************************************************** 
		// Format constants
		// ********************************************************** 
		public const string DEFAULT_NAME_PREFIX  = "Sn";

		// ********************************************************** 
		// Private members
		// ********************************************************** 
		private readonly string m_name;
		private readonly Node    m_refMember;

		private CoordinateSystem m_coorSys;
		/// <summary>
		/// The three angles start at zero until set through angleX, angleY and angleZ.
		/// </summary>
		private double           m_andleX;
		private double           m_andleY;
		private double           m_andleZ;
		/// <summary>
		/// Starts as Relative, like SupportLineOnBeam, while the coordinate system stays at its
		/// enum default.
		/// </summary>
		private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;

		// ********************************************************** 
		// Constructors
		// ********************************************************** 
		public SupportPointInNode(string _name, Node _member) {
			// The node is kept by reference, not copied, so later changes to that Node's name or
			// coordinates show through refMember.
			this.m_name = _name;
			this.m_refMember = _member;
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

		public Node refMember {
			get {
				return this.m_refMember;
			}
		}

		/// <summary>
		/// The type is not stored: every instance reports Standard, and it cannot be changed.
		/// </summary>
		public SupportNodeType type {
			get {
				return SupportNodeType.Standard;
			}
		}

		public CoordinateSystem coorSystem {
			get { return this.m_coorSys; }
			set { this.m_coorSys = value; }
		}

		public CoordinateDefinition coorDefinition {
			get { return this.m_coorDefinition; }
			set { this.m_coorDefinition = value; }
		}

		/// <summary>
		/// Absolute rotation angle
		/// </summary>
		public double angleX {
			get { return m_andleX; }
			set { m_andleX = value; }
		}

		/// <summary>
		/// Absolute rotation angle
		/// </summary>
		public double angleY {
			get { return m_andleY; }
			set { m_andleY = value; }
		}

		/// <summary>
		/// Absolute rotation angle
		/// </summary>
		public double angleZ {
			get { return m_andleZ; }
			set { m_andleZ = value; }
		}
		#endregion
	}
}
