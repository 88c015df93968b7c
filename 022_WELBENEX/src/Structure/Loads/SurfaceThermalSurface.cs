/*
 * Holds a thermal surface load in a load case on either a Slab or a SubRegion, with a temperature
 * delta set at construction. Each constructor fills one reference and leaves the other null.
 * isOnSlab and isOnSubRegion report which one is set, and the getter for the other fails its
 * check. plusZ, minusZ and the distribution start at their defaults and are set afterwards.
 */
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class SurfaceThermalSurface
    {
        public const string DEFAULT_NAME_PREFIX = "ST";
        private readonly string m_name;
        private readonly LoadCase m_loadCase;
        private readonly Slab m_refMemberSlab;
        private readonly SubRegion m_refMemberSubRegion;
        private double m_delta;
        /// <summary>
        /// plusZ and minusZ are set by neither constructor and stay 0 until assigned.
        /// </summary>
        private double m_plusZ;
        private double m_minusZ;
        /// <summary>
        /// Not set by either constructor, so it holds the enum's default until assigned.
        /// </summary>
        private ThermalDistributionSurface m_distribution;

        //-------------------------------------------------------------
        public SurfaceThermalSurface(string _name, Slab _member, LoadCase _loadCase,
            double _delta)
        {
            m_name = _name;
            m_refMemberSlab = _member;
            m_loadCase = _loadCase;
            m_delta = _delta;
        }

        public SurfaceThermalSurface(string _name, SubRegion _member, LoadCase _loadCase,
            double _delta)
        {
            m_name = _name;
            m_refMemberSubRegion = _member;
            m_loadCase = _loadCase;
            m_delta = _delta;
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
            get { return m_refMemberSlab != null; }
        }

        /// <summary>
        /// True only when the SubRegion constructor was given a non-null member; a null member
        /// leaves both flags false.
        /// </summary>
        public bool isOnSubRegion
        {
            get { return m_refMemberSubRegion != null; }
        }

        public Slab refMemberSlab
        {
            get
            {
                // Fails for subregion loads, so test isOnSlab first.
                DBCCond.Ensure(m_refMemberSlab != null, "Check ref type first");
                return m_refMemberSlab;
            }
        }

        public SubRegion refMemberSubRegion
        {
            get
            {
                // Fails for slab loads, so test isOnSubRegion first.
                DBCCond.Ensure(m_refMemberSubRegion != null, "Check ref type first");
                return m_refMemberSubRegion;
            }
        }

        public double delta
        {
            get { return m_delta; }
            set { m_delta = value; }
        }

        public double plusZ
        {
            get { return m_plusZ; }
            set { m_plusZ = value; }
        }

        public double minusZ
        {
            get { return m_minusZ; }
            set { m_minusZ = value; }
        }

        public ThermalDistributionSurface distribution
        {
            get { return m_distribution; }
            set { m_distribution = value; }
        }
    }
}
