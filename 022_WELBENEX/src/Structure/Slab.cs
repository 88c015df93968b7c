/*
 * Holds a slab whose name, kind, thickness and outline loop are fixed by the constructor.
 * Material, FEM model, system line, eccentricity, thickness kind, direction, nodes, second
 * thickness, layer and export index can be set afterwards through properties. Nothing here checks
 * these values against each other. The material is kept as MaterialMapImpl and offered in two
 * ways: as is through dbMaterial, and cast to Material through material.
 */
#region Using Directives
using System;
using WELBENEX.Geometry;
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
using WELBENEX.Mapping;
#endregion
namespace WELBENEX.Structure
{
    [Serializable]
    public class Slab : DsEntity, IXmlIndex
    {
        #region Fields
        public const string DEFAULT_NAME_PREFIX = "S";
        private readonly string m_name;
        private readonly SlabType m_type;
        /// <summary>
        /// Starts at centre, while the other fields start at their type defaults.
        /// </summary>
        private MemberSysPlat m_systemLine = MemberSysPlat.centre;

        private MaterialMapImpl m_dbMaterial;
       
        private FemModel m_femModel;

        private double m_eccentricityZ;

        private ThicknessType m_thicknessType;
        private double m_thickness;

        private Direction m_direction;

        private Node m_node1;

        private double m_thickness2;
        private Node m_node2;

        /// <summary>
        /// The loop is kept by reference and the slab never replaces it, since geometry has no
        /// setter.
        /// </summary>
        private Loop m_geometry;

        private Layer m_layer;
        /// <summary>
        /// Starts at -1 and changes only through the index setter.
        /// </summary>
        private int m_xmlIndex = -1;
        #endregion
        #region Constructors
        public Slab(string _name, SlabType _type, MaterialMapImpl _material, double _thickness, Loop _loop)
        {
            m_name = _name;
            m_type = _type;
            m_dbMaterial = _material;
            m_thickness = _thickness;
            m_geometry = _loop;
        }
        #endregion
        
        #region Properties
        public string name
        {
            get
            {
                return m_name;
            }
        }
        public SlabType type
        {
            get
            {
                return m_type;
            }
        }
        /// <summary>
        /// Casts the stored material. A null material gives null, and a MaterialMapImpl that is not
        /// a Material makes the cast throw InvalidCastException. Use dbMaterial when the concrete
        /// type is not known.
        /// </summary>
        public Material material
        {
            get
            {
                return ((Material)m_dbMaterial);
            }
        }
        public MaterialMapImpl dbMaterial
        {
            get
            {
                return m_dbMaterial;
            }
            set
            {
                m_dbMaterial = value;
            }
        }
        public FemModel femModel
        {
            get
            {
                return m_femModel;
            }
            set
            {
                m_femModel = value;
            }
        }
        public MemberSysPlat memberSystemLineAt
        {
            get
            {
                return m_systemLine;
            }
            set
            {
                m_systemLine = value;
            }
        }
        public double eccentricityZ
        {
            get
            {
                return m_eccentricityZ;
            }
            set
            {
                m_eccentricityZ = value;
            }
        }
        public ThicknessType thicknessType
        {
            get
            {
                return m_thicknessType;
            }
            set
            {
                m_thicknessType = value;
            }
        }
        /// <summary>
        /// Read-only: the thickness given to the constructor cannot change afterwards, unlike
        /// thickness2.
        /// </summary>
        public double thickness
        {
            get
            {
                return m_thickness;
            }
        }
        public Node node1
        {
            get
            {
                return m_node1;
            }
            set
            {
                m_node1 = value;
            }
        }
        public double thickness2
        {
            get
            {
                return m_thickness2;
            }
            set
            {
                m_thickness2 = value;
            }
        }
        public Node node2
        {
            get
            {
                return m_node2;
            }
            set
            {
                m_node2 = value;
            }
        }
        public Loop geometry
        {
            get
            {
                return m_geometry;
            }
        }
        public int index
        {
            get
            {
                return m_xmlIndex;
            }
            set
            {
                m_xmlIndex = value;
            }
        }
        public Direction direction
        {
            get
            {
                return m_direction;
            }
            set
            {
                m_direction = value;
            }
        }
        public Layer layer
        {
            get
            {
                return m_layer;
            }
            set
            {
                m_layer = value;
            }
        }
        #endregion
    }
}
