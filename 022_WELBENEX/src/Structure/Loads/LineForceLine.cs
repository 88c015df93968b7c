/*
 * Holds a line force applied along a beam within a load case, with its intensity values,
 * distribution, direction, angles, eccentricities, coordinate settings and the two positions that
 * bound it. The two constructors differ only in distribution: Uniform with p1, or Trapez with p1
 * and p2. Everything else starts at field defaults and is changed through setters. Name, beam and
 * load case are fixed once constructed, and refMember returns the beam directly, without the
 * DBCCond guard the edge loads use.
 */
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class LineForceLine
    {
        public const string DEFAULT_NAME_PREFIX = "LF";

        private readonly string m_name;
        private readonly LoadCase m_loadCase;
        /// <summary>
        /// Starts at Z because no constructor takes a direction.
        /// </summary>
        private Direction m_direction = Direction.Z;
        private Distribution m_distribution;
        private double m_p1;
        private double m_p2;
        /// <summary>
        /// These explicit defaults (false, zero angles, LCS, Relative, positions 0 and 1) set the
        /// state every new instance has before any setter runs.
        /// </summary>
        private bool m_loadAboveJoint = false;
        /// <summary>
        /// The three angles are stored exactly as assigned, with no range check.
        /// </summary>
        private double m_angleX = 0;
        private double m_angleY = 0;
        private double m_angleZ = 0;
        private CoordinateSystem m_system = CoordinateSystem.LCS;
        private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
        /// <summary>
        /// Origin and location have no initializer, so they start at their types' default values.
        /// </summary>
        private Origin m_origin;
        private double m_position1;
        private double m_position2 = 1;
        private Location m_location;
        /// <summary>
        /// Both eccentricities start at 0 and are stored as assigned.
        /// </summary>
        private double m_eccentricityY = 0;
        private double m_eccentricityZ = 0;
        /// <summary>
        /// This is the beam the load refers to; the constructors store it without a null check.
        /// </summary>
        private readonly Beam m_beam;

        #region Constructors
        /// <summary>
        /// Uniform form; for example ("LF1", beam, lc, 2.5) gives Uniform, p1 2.5, p2 0, direction
        /// Z and LCS.
        /// </summary>
        public LineForceLine(string _name, Beam _beam, LoadCase _loadCase, double _p1)
        {
            m_name = _name;
            m_beam = _beam;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_distribution = Distribution.Uniform;
        }

        /// <summary>
        /// Trapez form that stores p1 and p2; a later change of distribution leaves both values in
        /// place.
        /// </summary>
        public LineForceLine(string _name, Beam _beam, LoadCase _loadCase, double _p1, double _p2)
        {
            m_name = _name;
            m_beam = _beam;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_p2 = _p2;
            m_distribution = Distribution.Trapez;
        }
        #endregion Constructors

        #region Properties
        public string name
        {
            get { return m_name; }
        }

        public Beam refMember
        {
            get { return m_beam; }
        }

        public LoadCase loadCase
        {
            get { return m_loadCase; }
        }

        public Direction direction
        {
            set { m_direction = value; }
            get { return m_direction; }
        }

        public Distribution distribution
        {
            set { m_distribution = value; }
            get { return m_distribution; }
        }

        public double p1
        {
            set { m_p1 = value; }
            get { return m_p1; }
        }

        public double p2
        {
            set { m_p2 = value; }
            get { return m_p2; }
        }

        public bool loadAboveJoint
        {
            set { m_loadAboveJoint = value; }
            get { return m_loadAboveJoint; }
        }

        public double angleX
        {
            set { m_angleX = value; }
            get { return m_angleX; }
        }

        public double angleY
        {
            set { m_angleY = value; }
            get { return m_angleY; }
        }

        public double angleZ
        {
            set { m_angleZ = value; }
            get { return m_angleZ; }
        }

        public CoordinateSystem coorSystem
        {
            set { m_system = value; }
            get { return m_system; }
        }

        public CoordinateDefinition coorDefinition
        {
            set { m_coorDefinition = value; }
            get { return m_coorDefinition; }
        }

        public Origin origin
        {
            get { return m_origin; }
            set { m_origin = value; }
        }

        public double eccentricityY
        {
            get { return m_eccentricityY; }
            set { m_eccentricityY = value; }
        }

        public double eccentricityZ
        {
            get { return m_eccentricityZ; }
            set { m_eccentricityZ = value; }
        }

        public double position1
        {
            set { m_position1 = value; }
            get { return m_position1; }
        }

        public double position2
        {
            set { m_position2 = value; }
            get { return m_position2; }
        }

        public Location location
        {
            set { m_location = value; }
            get { return m_location; }
        }
        #endregion Properties
    }
}
