using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;
using System;

namespace WELBENEX.Structure {
	/// <summary>
	/// Rod structural member complete representation. Parameters of a beam that has no physical significance, must be set to the corresponding values. (Eccentricity, crossSection, layer, etc... )
	/// </summary>
	[Serializable]
	public sealed class Beam : DsEntity, IXmlIndex {
		// ***************************************************************************
		// Enumerations
		// ***************************************************************************
		public enum BeamType {
			/// <summary>
			/// Values are lower case and may be written out by name, so renaming them changes the
			/// export.
			/// </summary>
			general,        // default
			beam,           // beam
			column,         // column
			gable_column,   // gable column
			secondary_column,// seconadry column
			rafter,         // rafter
			purlin,         // purlin
			roof_bracing,   // roof brace
			wall_bracing,   // wall brace
			girt,           // girt
			truss_chord,    // truss chord (Majka)
			truss_diagonal, // truss diagonal (Patka)
			plate_rib,		// plate rib
			beam_slab // CWA ConcreteWall only
		}

		// ***************************************************************************
		// Format constants
		// ***************************************************************************
		public const string DEFAULT_NAME_PREFIX = "B";

		// ***************************************************************************
		// Private data
		// ***************************************************************************
		private string       m_name;
		private BeamType     m_type;
		private CrossSection m_beginCss;
		private double       m_alpha;
		/// <summary>
		/// Nothing in this class reads or sets this field; memberSystemLineAt maps to m_coorSystem.
		/// </summary>
		private MemberSysBeam	m_systemLine = MemberSysBeam.centre;
		private ElementCoordSys	m_coorSystem = ElementCoordSys.center;
		private double       m_eccentricityY;
		private double       m_eccentricityZ;
		private Lcs				m_memberLcs; 
		private double			m_lcsRotation;
		private double			m_lcsVectorX;
		private double			m_lcsVectorY;
		private double			m_lcsVectorZ;
		private double			m_lcsPointX;
		private double			m_lcsPointY;
		private double			m_lcsPointZ;

		private Fem	      m_fem;

		private Polyline     m_geometry;
		private Layer        m_layer;
		/// <summary>
		/// Minus one means no serialization index has been assigned yet.
		/// </summary>
		private int				m_xmlIndex = -1;

		// ***************************************************************************
		// Constructors
		// ***************************************************************************
		public Beam(string _name, Point _begin, Point _end) {
			this.m_name     = _name;
			this.m_geometry = new Polyline(_begin, _end);
			this.m_type     = BeamType.general;
		}

		/// <summary>
		/// Point constructors do not check the length, so a zero-length beam is allowed here but
		/// rejected by the Polyline constructor with a type.
		/// </summary>
		public Beam(string _name, Point _begin, Point _end, BeamType _type) {
			this.m_name     = _name;
			this.m_geometry = new Polyline(_begin, _end);
			this.m_type     = _type;
		}

		/// <summary>
		/// Unlike the overload below, this one does not check for zero length.
		/// </summary>
		public Beam(string _name, Polyline _line) {
			DBCCond.Require(_line != null, "Geometry must be valid - null object");

			this.m_name     = _name;
			this.m_geometry = _line;
			this.m_type     = BeamType.general;
		}

		public Beam(string _name, Polyline _line, BeamType _type) {
			DBCCond.Require(_line != null, "Geometry must be valid");
			DBCCond.Require(_line.getLenght() > 0, "Geometry must be valid");

			this.m_name     = _name;
			this.m_geometry = _line;
			this.m_type     = _type;
		}

		/// <summary>
		/// The copy shares crossSection, memberLcs, fem, geometry and layer with the source by
		/// reference. The lcs vector and point components, systemLine and index are not copied, so
		/// index returns to minus one.
		/// </summary>
		public Beam(Beam _srcBeam) {
			// Copy constructor
			this.m_name     = _srcBeam.m_name;
			this.m_type     = _srcBeam.m_type;
			this.m_beginCss = _srcBeam.m_beginCss;
			this.m_alpha    = _srcBeam.m_alpha;
			this.m_systemLine = _srcBeam.m_systemLine;
			this.m_coorSystem = _srcBeam.m_coorSystem;
			this.m_eccentricityY = _srcBeam.m_eccentricityY;
			this.m_eccentricityZ = _srcBeam.m_eccentricityZ;
			this.m_memberLcs = _srcBeam.m_memberLcs;
			this.m_lcsRotation = _srcBeam.m_lcsRotation;
			this.m_fem      = _srcBeam.m_fem;
			this.m_geometry = _srcBeam.m_geometry;
			this.m_layer    = _srcBeam.m_layer;
			this.m_rafterPurilingOffsetY = _srcBeam.m_rafterPurilingOffsetY;
			this.m_rafterPurilingOffsetZ = _srcBeam.m_rafterPurilingOffsetZ;
		}

		// ***************************************************************************
		// Public interface
		// ***************************************************************************
		#region Fields

		/// <summary>
		/// Name of the beam. Mandatory attribute, must be unique in scope of the project.
		/// </summary>
		public string name {
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Type of the beam based on a material
		/// </summary>
		public BeamType type {
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Reference to crossSection
		/// </summary>
		public CrossSection crossSection {
			get { return m_beginCss; }
			set { m_beginCss = value; }
		}

		/// <summary>
		/// Rotation of the beam about its axis fram start towards end rotation. Not necessarly positive. Units [rad].
		/// </summary>
		public double alpha {
			get { return m_alpha; }
			set { m_alpha = value; }
		}

		/// <summary>
		/// Reference to memberSystemLineAt. Coordinate system determine where  the element is defined. In Tortetra Engineer is supported only center, top and bottom.
		/// </summary>
		public ElementCoordSys memberSystemLineAt{
			get { return m_coorSystem; }
			set { m_coorSystem = value; }
		}

		/// <summary>
		/// Eccentricity from the origin of section to position where the result value is desired
		/// </summary>
		public double eccentricityY {
			get { return m_eccentricityY; }
			set { m_eccentricityY = value; }
		}

		public double eccentricityZ {
			get { return m_eccentricityZ; }
			set { m_eccentricityZ = value; }
		}

		/// <summary>
		/// Reference to memberLcs. Option to define Local coordinate system different to section origin. 
		/// </summary>
		public Lcs memberLcs{
			get { return m_memberLcs; }
			set { m_memberLcs = value; }
		}

		/// <summary>
		///  Angle of rotation for member with free local coordinate system
		/// </summary>
		public double lcsRotation {
			get { return m_lcsRotation; }
			set { m_lcsRotation = value; }
		}

		/// <summary>
		/// Vector x of local coordinate system
		/// </summary>
		public double lcsVectorX {
			get { return m_lcsVectorX; }
			set { m_lcsVectorX = value; }
		}

		/// <summary>
		/// Vector y of local coordinate system
		/// </summary>
		public double lcsVectorY {
			get { return m_lcsVectorY; }
			set { m_lcsVectorY = value; }
		}

		/// <summary>
		/// Vector z of local coordinate system
		/// </summary>
		public double lcsVectorZ {
			get { return m_lcsVectorZ; }
			set { m_lcsVectorZ = value; }
		}

		/// <summary>
		/// Point in local coordinate system
		/// </summary>
		public double lcsPointX {
			get { return m_lcsPointX; }
			set { m_lcsPointX = value; }
		}

		/// <summary>
		/// Point in local coordinate system
		/// </summary>
		public double lcsPointY {
			get { return m_lcsPointY; }
			set { m_lcsPointY = value; }
		}

		/// <summary>
		/// Point in local coordinate system
		/// </summary>
		public double lcsPointZ {
			get { return m_lcsPointZ; }
			set { m_lcsPointZ = value; }
		}

		/// <summary>
		/// Finit element mesh control
		/// </summary>
		public Fem fem {
			get { return m_fem; }
			set { m_fem = value; }
		}

		/// <summary>
		/// Geometry definition used with Tortetra Engineer
		/// </summary>
		public Polyline geometry {
			get { return m_geometry; }
			// Only this setter rejects null; positive length is checked only in one constructor.
			set {
				DBCCond.Require(value != null, "Geometry must be valid");
				m_geometry = value;
			}
		}

		/// <summary>
		/// Auxiliary xml serialization index 
		/// </summary>
		public int index {
			get { return m_xmlIndex;}
			set { m_xmlIndex = value; }
		}

		/// <summary>
		/// Layer applied to refMember entity - any use of this property leads to wrong entity geometry in TORTETRA program.
		/// </summary>
		public Layer layer {
			get { return m_layer; }
			set { this.m_layer = value; }
		}

		#region Special settings for beams that are of type columns
		/// <summary>
		/// These offsets are copied by the copy constructor, but nothing here reads them.
		/// </summary>
		private double		m_rafterPurilingOffsetY;
		private double		m_rafterPurilingOffsetZ;

		public double cadRafterPurilingOffsetY {
			get { return m_rafterPurilingOffsetY; }
			set { m_rafterPurilingOffsetY = value; }
		}

		public double cadRafterPurilingOffsetZ {
			get { return m_rafterPurilingOffsetZ; }
			set { m_rafterPurilingOffsetZ = value; }
		}
		#endregion

		#endregion
	}
}
