/*
 * Holds a distributed moment along a beam within a load case. It follows the beam line force but
 * uses moment values m1 and m2 and a MomentDirection that starts at Mz. The overload decides the
 * starting distribution: Uniform with only m1, or Trapez with m1 and m2. Beam, name and load case
 * are fixed after construction, while direction, distribution, values, coordinate settings and
 * positions stay settable.
 */
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class LineMomentLine
    {
        public const string DEFAULT_NAME_PREFIX = "LM";

        #region Data Members
        private readonly string m_name;
        private readonly Beam m_refMember;
        /// <summary>
        /// Starts at Mz because no constructor takes a moment axis.
        /// </summary>
        private MomentDirection m_direction = MomentDirection.Mz;
        private readonly LoadCase m_loadCase;
        private Distribution m_distribution;
        private double m_m1;
        /// <summary>
        /// The uniform constructor leaves this at 0; only the trapez overload or the m2 setter
        /// changes it.
        /// </summary>
        private double m_m2;
        private CoordinateSystem m_system = CoordinateSystem.LCS;
        private Origin m_origin;
        private double m_position1;
        /// <summary>
        /// position2 starts at 1 and position1 at 0, paired with the Relative default of
        /// m_coorDefinition below.
        /// </summary>
        private double m_position2 = 1;
        private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
        #endregion Data Members


        #region Constructors

        /// <summary>
        /// For example, ("LM1", beam, lc, 10.0) gives Uniform, m1 10.0, m2 0, direction Mz and LCS.
        /// </summary>
        public LineMomentLine(string _name, Beam _member, LoadCase _loadCase, double _m1)
        {
            m_name = _name;
            m_refMember = _member;
            m_loadCase = _loadCase;
            m_m1 = _m1;
            m_distribution = Distribution.Uniform;
        }

        public LineMomentLine(string _name, Beam _member, LoadCase  _loadCase, double _m1, double _m2)
        {
            m_name = _name;
            m_refMember = _member;
            m_loadCase = _loadCase;
            m_m1 = _m1;
            m_m2 = _m2;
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
            get { return m_refMember; }
        }

        public LoadCase loadCase
        {
            get { return m_loadCase; }
        }

        public MomentDirection direction
        {
            set { m_direction = value; }
            get { return m_direction; }
        }

        public Distribution distribution
        {
            set { m_distribution = value; }
            get { return m_distribution; }
        }

        public double m1
        {
            set { m_m1 = value; }
            get { return m_m1; }
        }

        public double m2
        {
            set { m_m2 = value; }
            get { return m_m2; }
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
            set { m_origin = value; }
            get { return m_origin; }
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
        #endregion       Properties
    }
}
