/*
 * Holds a point translation load on a Beam within a load case: a translation value along one
 * direction, placed at a position along the member. Name, member and load case are fixed at
 * construction. Direction, coordinate mode, coordinate system, position, origin, repeat count and
 * delta can be set afterwards. Without a direction argument the translation is along Z.
 */
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class PointTranslationLine
    {
        public const string DEFAULT_NAME_PREFIX = "TR";
        private readonly string m_name;
        private readonly Beam m_refMember;
        private readonly LoadCase m_loadCase;
        /// <summary>
        /// Defaults kept by the shorter constructor are Z, relative coordinates, the local system
        /// and one repeat. position and delta start at 0.
        /// </summary>
        private Direction m_direction = Direction.Z;
        private double m_translation;
        private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
        private CoordinateSystem m_system = CoordinateSystem.LCS;
        private double m_position;
        private Origin m_origin;
        private uint m_repeat = 1;
        private double m_delta;

        //-------------------------------------------------------------
        public PointTranslationLine(string _name, Beam _member, LoadCase _loadCase,
            double _translation)
        {
            m_name = _name;
            m_refMember = _member;
            m_loadCase = _loadCase;
            m_translation = _translation;
        }

        public PointTranslationLine(string _name, Beam _member, LoadCase _loadCase,
            Direction _direction, double _translation)
        {
            m_name = _name;
            m_refMember = _member;
            m_loadCase = _loadCase;

            // The only difference from the shorter constructor is that the direction is given
            // instead of Z.
            this.m_direction = _direction;
            m_translation = _translation;
        }

        //-------------------------------------------------------------
        public string name
        {
            get { return m_name; }
        }

        public Beam refMember
        {
            get
            {
                return m_refMember;
            }
        }

        public LoadCase loadCase
        {
            get { return m_loadCase; }
        }

        public Direction direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        /// <summary>
        /// Holds the value passed to the constructor. The setter replaces it without any check.
        /// </summary>
        public double translation
        {
            get { return m_translation; }
            set { m_translation = value; }
        }

        public CoordinateDefinition coorDefinition
        {
            get { return m_coorDefinition; }
            set { m_coorDefinition = value; }
        }

        public CoordinateSystem coorSystem
        {
            get { return m_system; }
            set { m_system = value; }
        }

        public double position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public Origin origin
        {
            get { return m_origin; }
            set { m_origin = value; }
        }

        /// <summary>
        /// A uint, so the count cannot be negative. It starts at 1.
        /// </summary>
        public uint repeat
        {
            get { return m_repeat; }
            set { m_repeat = value; }
        }

        public double delta
        {
            get { return m_delta; }
            set { m_delta = value; }
        }
    }
}
