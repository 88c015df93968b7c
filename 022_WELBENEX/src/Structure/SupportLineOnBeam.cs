/*
 * Describes a line support placed along a Beam. It adds a name and a beam, both fixed at
 * construction, and the placement settings on that beam to the inherited support types and values.
 */
using System;
using WELBENEX.Geometry;

namespace WELBENEX.Structure {
	[Serializable]
	public class SupportLineOnBeam : SupportImpl {
		// ********************************************************** 
		// Format constants
		// ********************************************************** 
		public const string DEFAULT_NAME_PREFIX = "Slb";

		// ********************************************************** 
		// Private members
		// ********************************************************** 
		private readonly string m_name;
		private readonly Beam m_refMember;

		/// <summary>
		/// Starts at LCS with a Relative definition, whereas SupportLineOnEdge leaves both at their
		/// enum defaults.
		/// </summary>
		private CoordinateSystem m_coorSystem = CoordinateSystem.LCS;
		private double m_position1;
		/// <summary>
		/// With position1 at 0 and position2 at 1, a new support spans from 0 to 1 under the
		/// coordinate definition, which starts as Relative.
		/// </summary>
		private double m_position2 = 1;
		private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;

		private Origin m_origin;
	
		// ********************************************************** 
		// Constructors
		// ********************************************************** 
		public SupportLineOnBeam(string _name, Beam _member) {
			// The name and beam are stored as given and, being readonly, stay fixed for the
			// support's life; only the placement settings have setters.
			this.m_name = _name;
			this.m_refMember = _member;
		}

		// ********************************************************** 
		// Public implementation
		// ********************************************************** 
		#region Properties
		public string name {
			get { return this.m_name; }
		}

		public Beam refMember {
			get { return this.m_refMember; }
		}

		public CoordinateSystem coorSystem {
			get { return this.m_coorSystem; }
			set { this.m_coorSystem = value; }
		}

		public CoordinateDefinition coorDefinition {
			get { return this.m_coorDefinition; }
			set { this.m_coorDefinition = value; }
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
		/// <summary>
		/// Coordinate in origin
		/// </summary>
		public Origin origin {
			get { return m_origin; }
			set { m_origin = value; }
		}

		#endregion
	}
}
