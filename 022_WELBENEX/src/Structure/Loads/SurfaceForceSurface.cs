/*
 * Holds a surface force in a load case, applied to either a whole Slab or a SubRegion. Each
 * constructor sets one of the two references and leaves the other null. isOnSlab and isOnSubRegion
 * tell which one is set, and only the matching getter may be used, because the other fails its
 * check. Direction defaults to Z and the coordinate system to LCS unless given.
 */
using WELBENEX.Geometry;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class SurfaceForceSurface
    {
        public const string DEFAULT_NAME_PREFIX = "SF";
        private readonly string m_name;
        private readonly LoadCase m_loadCase;
        private Direction m_direction = Direction.Z;
        private double m_force;
        private CoordinateSystem m_system = CoordinateSystem.LCS;
        private readonly Slab m_refMemberSlab;
        /// <summary>
        /// Referenced with global:: and the full namespace. It stays null whenever the load was
        /// made for a slab.
        /// </summary>
        private readonly global::WELBENEX.Structure.AddData.SubRegion m_refMemberSubRegion;

        //-------------------------------------------------------------
        public SurfaceForceSurface(string _name, Slab _member, LoadCase _loadCase,
            double _force)
        {
            m_name = _name;
            // Slab constructors leave the subregion reference null.
            m_refMemberSlab = _member;
            m_loadCase = _loadCase;
            m_force = _force;
        }

        public SurfaceForceSurface(string _name, Slab _member, LoadCase _loadCase,
            Direction _direction, double _force)
        {
            m_name = _name;
            m_refMemberSlab = _member;
            m_loadCase = _loadCase;

            m_direction = _direction;
            m_force = _force;
        }

        public SurfaceForceSurface(string _name, global::WELBENEX.Structure.AddData.SubRegion _member, LoadCase _loadCase,
            double _force)
        {
            m_name = _name;
            m_refMemberSubRegion = _member;
            m_loadCase = _loadCase;
            m_force = _force;
        }

        public SurfaceForceSurface(string _name, global::WELBENEX.Structure.AddData.SubRegion _member, LoadCase _loadCase,
            Direction _direction, double _force)
        {
            m_name = _name;
            m_refMemberSubRegion = _member;
            m_loadCase = _loadCase;

            m_direction = _direction;
            m_force = _force;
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

        public bool isOnSlab
        {
            // True only for the slab constructors, and only when a non-null slab was passed. A
            // null member leaves both flags false.
            get { return m_refMemberSlab != null; }
        }

        public bool isOnSubRegion
        {
            get { return m_refMemberSubRegion != null; }
        }

        public Slab refMemberSlab
        {
            get
            {
                // Reading the slab of a subregion load fails here, so test isOnSlab first.
                DBCCond.Ensure(m_refMemberSlab != null, "Check ref type first");
                return m_refMemberSlab;
            }
        }

        public global::WELBENEX.Structure.AddData.SubRegion refMemberSubRegion
        {
            get
            {
                // Fails for slab loads, so test isOnSubRegion first.
                DBCCond.Ensure(m_refMemberSubRegion != null, "Check ref type first");
                return m_refMemberSubRegion;
            }
        }

        public double force
        {
            get { return m_force; }
            set { m_force = value; }
        }

        public Direction direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        public CoordinateSystem coorSystem
        {
            get { return m_system; }
            set { m_system = value; }
        }
    }
}
