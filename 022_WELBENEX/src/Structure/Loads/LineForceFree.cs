/*
 * Represents a line force that follows a free polyline within a load case instead of a member
 * edge, with its intensities, direction, validity range and a list of slabs. The constructor
 * overload sets the starting distribution: Uniform with p1 alone, or Trapez with p1 and p2. Slabs
 * are listed according to a select mode. addSlab accepts slabs only while selectType is Select,
 * and setting selectType to Auto clears any slabs already added, so callers set the mode before
 * adding slabs.
 */
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using System;
using System.Collections.Generic;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class LineForceFree
    {
        public const string DEFAULT_NAME_PREFIX = "FL";

        private readonly string m_name;
        private readonly LoadCase m_loadCase;
        /// <summary>
        /// There is no initializer, so direction starts at the Direction enum's zero value, unlike
        /// the beam and edge line forces, which start at Z.
        /// </summary>
        private Direction m_direction;
        private Distribution m_distribution;
        private double m_p1;
        private double m_p2;
        private Validity m_validity;
        /// <summary>
        /// validityFrom and validityTo are stored as given, and their setters do not compare them
        /// with each other or with validity.
        /// </summary>
        private double m_validityFrom;
        private double m_validityTo;

        private SelectType m_select;
        /// <summary>
        /// The list is filled only through addSlab; readonly fixes the list instance but not its
        /// contents, so the Clear call in the selectType setter still works.
        /// </summary>
        private readonly List<Slab> m_selectedItems = new List<Slab>();

        private LoadCoordinateSystem m_system;
        private Location m_location;
        private readonly Polyline m_geometry;

        #region Constructors

        /// <summary>
        /// Uniform form; for example p1 4.0 gives Uniform, p2 left at 0 and an empty slab list.
        /// </summary>
        public LineForceFree(string _name, LoadCase _loadcase, double _p1, Polyline _polyline)
        {
            m_name = _name;
            m_loadCase = _loadcase;
            m_p1 = _p1;
            m_geometry = _polyline;
            m_distribution = Distribution.Uniform;
        }

        public LineForceFree(string _name, LoadCase _loadcase, double _p1, double _p2, Polyline _polyline)
        {
            m_name = _name;
            m_loadCase = _loadcase;
            m_p1 = _p1;
            m_p2 = _p2;
            m_geometry = _polyline;
            m_distribution = Distribution.Trapez;
        }
        #endregion Constructors

        #region Properties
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

        public Validity validity
        {
            set { m_validity = value; }
            get { return m_validity; }
        }

        public double validityFrom
        {
            set { m_validityFrom = value; }
            get { return m_validityFrom; }
        }

        public double validityTo
        {
            set { m_validityTo = value; }
            get { return m_validityTo; }
        }

        public SelectType selectType
        {
            // Setting Auto empties the slab list, while setting Select again leaves the current
            // slabs in place.
            set
            {
                m_select = value;
                if (m_select == SelectType.Auto) m_selectedItems.Clear();
            }
            get { return m_select; }
        }

        public LoadCoordinateSystem coordinateSystem
        {
            set { m_system = value; }
            get { return m_system; }
        }

        public Location location
        {
            set { m_location = value; }
            get { return m_location; }
        }

        public Polyline geometry
        {
            get { return m_geometry; }
        }

        /// <summary>
        /// Requires Select mode and performs no duplicate check, so a slab added twice is counted
        /// twice by getSlabCount.
        /// </summary>
        public void addSlab(Slab _member)
        {
            DBCCond.Require(m_select == SelectType.Select, "Can't add slab reference when select type is automatic");
            m_selectedItems.Add(_member);
        }

        public int getSlabCount()
        {
            return m_selectedItems.Count;
        }

        /// <summary>
        /// Both bounds are checked before indexing; with two slabs, indices 0 and 1 pass, 2 fails
        /// the second Require, and on an empty list every index fails.
        /// </summary>
        public Slab getSlabAt(int _idx)
        {
            DBCCond.Require(_idx >= 0, "Index out of range");
            DBCCond.Require(_idx < m_selectedItems.Count, "Index out of range");
            return m_selectedItems[_idx];
        }
        #endregion Properties
    }
}
