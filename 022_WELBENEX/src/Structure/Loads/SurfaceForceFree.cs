/*
 * Holds a free surface force in a load case, applied over a Loop outline rather than to a fixed
 * member. Both constructors set q1 with a uniform distribution; q2, q3 and the three points stay
 * unset until assigned. The slabs the load acts on are either chosen automatically or listed by
 * hand. addSlab works only while selectType is Select, and switching selectType to Auto empties
 * the list. The validity range, coordinate system and location are plain settable values.
 */
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class SurfaceForceFree
    {
        public const string DEFAULT_NAME_PREFIX = "FF";
        private readonly string m_name;
        private readonly LoadCase m_loadCase;
        private Direction m_direction = Direction.Z;
        private SurfaceDistribution m_distribution;
        /// <summary>
        /// q1 is the only intensity that the constructors set; q2 and q3 start at 0.
        /// </summary>
        private double m_q1;
        private Point m_point1;
        private double m_q2;
        private Point m_point2;
        private double m_q3;
        private Point m_point3;
        private Validity m_validity;
        private double m_validityFrom;
        private double m_validityTo;
        private SelectType m_select;
        /// <summary>
        /// Starts empty and is filled only through addSlab. Setting selectType to Auto clears it.
        /// </summary>
        private List<Slab> m_selectedItems = new List<Slab>();
        private LoadCoordinateSystem m_system;
        private Location m_location;
        private readonly Loop m_geometry;

        //-------------------------------------------------------------
        public SurfaceForceFree(string _name, LoadCase _loadCase, double _q, Loop _polyline)
        {
            m_name = _name;
            m_loadCase = _loadCase;
            m_q1 = _q;
            // Both constructors start uniform. Changing distribution later does not fill q2, q3 or
            // the points.
            m_distribution = SurfaceDistribution.Uniform;
            m_geometry = _polyline;
        }

        public SurfaceForceFree(string _name, LoadCase _loadCase, Direction _direction, double _q,
            Loop _polyline)
        {
            m_name = _name;
            m_loadCase = _loadCase;

            m_direction = _direction;
            m_q1 = _q;
            m_distribution = SurfaceDistribution.Uniform;
            m_geometry = _polyline;
        }

        //-------------------------------------------------------------
        public string name
        {
            get { return m_name; }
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

        public SurfaceDistribution distribution
        {
            get { return m_distribution; }
            set { m_distribution = value; }
        }

        public double q1
        {
            get { return m_q1; }
            set { m_q1 = value; }
        }

        public Point point1
        {
            get { return m_point1; }
            set { m_point1 = value; }
        }

        public double q2
        {
            get { return m_q2; }
            set { m_q2 = value; }
        }

        public Point point2
        {
            get { return m_point2; }
            set { m_point2 = value; }
        }

        public double q3
        {
            get { return m_q3; }
            set { m_q3 = value; }
        }

        public Point point3
        {
            get { return m_point3; }
            set { m_point3 = value; }
        }

        public Validity validity
        {
            get { return m_validity; }
            set { m_validity = value; }
        }

        public double validityFrom
        {
            get { return m_validityFrom; }
            set { m_validityFrom = value; }
        }

        public double validityTo
        {
            get { return m_validityTo; }
            set { m_validityTo = value; }
        }

        public SelectType selectType
        {
            get { return m_select; }
            set
            {
                m_select = value;
                // Auto clears the hand-picked slabs. Setting Select, adding two slabs, then
                // switching to Auto and back to Select leaves getSlabCount at 0.
                if (m_select == SelectType.Auto)
                {
                    m_selectedItems.Clear();
                }
            }
        }

        public LoadCoordinateSystem coordinateSystem
        {
            get { return m_system; }
            set { m_system = value; }
        }

        public Location location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        public Loop geometry
        {
            get { return m_geometry; }
        }

        //-------------------------------------------------------------
        public void addSlab(Slab _member)
        {
            // Adding a slab requires selectType to be Select. The slab itself is not checked for
            // null or for being a duplicate.
            DBCCond.Require(m_select == SelectType.Select,
                    "Can't add slab reference when select type is automatic");

            m_selectedItems.Add(_member);
        }

        public int getSlabCount()
        {
            return m_selectedItems.Count;
        }

        public Slab getSlabAt(int _idx)
        {
            // Valid indices run from 0 to getSlabCount() - 1.
            DBCCond.Require(_idx >= 0, "Index out of range");
            DBCCond.Require(_idx < m_selectedItems.Count, "Index out of range");

            return m_selectedItems[_idx];
        }
    }
}
