/*
 * Describes a region inside a slab that has its own loop geometry, material and thickness. The
 * first constructor gives a constant thickness with an explicit material. The second gives a
 * thickness that varies between two nodes, each with its own value, along a direction, and takes
 * the material from the slab. Name, slab and geometry are fixed at construction; everything else,
 * including the system line and Z eccentricity, can be changed later through setters.
 */
using System;
using WELBENEX.Export;
using WELBENEX.Geometry;

namespace WELBENEX.Structure.AddData
{
    [Serializable]
    public class SubRegion : DsEntity, IXmlIndex
    {
        public const string DEFAULT_NAME_PREFIX = "R";
        readonly string m_name;

        readonly Slab m_refMember;

        Material m_material;

        readonly Loop m_geometry;

        ThicknessType m_thicknessType;

        double m_thickness;

        Direction m_direction;

        Node m_node1;

        double m_thickness2;

        Node m_node2;

        /// <summary>
        /// Left at 0 by both constructors; only the setter changes it.
        /// </summary>
        double m_eccentricityZ;

        /// <summary>
        /// Both constructors keep this centre default.
        /// </summary>
        MemberSysPlat m_systemLine = MemberSysPlat.centre;

        int m_xmlIndex = -1;

        //-------------------------------------------------------------

        public SubRegion(string _name, Slab _member, Material _material,
                double _thickness, Loop _loop)
        {

            m_name = _name;

            m_refMember = _member;

            m_material = _material;

            // Constant-thickness form: node1, thickness2, node2 and direction stay unset.
            m_thicknessType = ThicknessType.constant;

            m_thickness = _thickness;
            
            m_geometry = _loop;
        }

        public SubRegion(string _name, Slab _member, 
                double _thickness1, Node _node1,
                double _thickness2, Node _node2,
                Direction _direction, Loop _loop)
        {

            m_name = _name;

            m_refMember = _member;

            // The material is the slab's dbMaterial cast to Material. A null slab fails here, as
            // does a dbMaterial that cannot be cast to Material.
            m_material = (Material)_member.dbMaterial;

            m_thicknessType = ThicknessType.variable;

            m_geometry = _loop;

            // thickness holds the first value, paired with node1; thickness2 pairs with node2.
            m_thickness = _thickness1;
            m_node1 = _node1;

            m_thickness2 = _thickness2;
            m_node2 = _node2;

            m_direction = _direction;
        }

        //-------------------------------------------------------------

        public string name
        {
            get { return m_name; }
        }

        public Slab refMember
        {
            get { return m_refMember; }
        }

        public Material material
        {
            get { return m_material; }
            set { m_material = value; }
        }

        public MemberSysPlat memberSystemLineAt
        {
            get { return m_systemLine; }
            set { m_systemLine = value; }
        }

        public double eccentricityZ
        {
            get { return m_eccentricityZ; }
            set { m_eccentricityZ = value; }
        }

        public Loop geometry
        {
            get { return m_geometry; }
        }

        public Direction direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        public ThicknessType thicknessType
        {
            get { return m_thicknessType; }
            // Changing the type here does not touch the other fields. Switching to variable leaves
            // node1, node2 and thickness2 as they were.
            set { m_thicknessType = value; }
        }

        public double thickness
        {
            get { return m_thickness; }
            set { m_thickness = value; }
        }

        public Node node1
        {
            get { return m_node1; }
            set { m_node1 = value; }
        }

        public double thickness2
        {
            get { return m_thickness2; }
            set { m_thickness2 = value; }
        }

        public Node node2
        {
            get { return m_node2; }
            set { m_node2 = value; }
        }

        public int index
        {
            get { return m_xmlIndex; }
            set { m_xmlIndex = value; }
        }
    }
}
