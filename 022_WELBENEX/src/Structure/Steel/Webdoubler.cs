/*
 * Describes a web doubler on a beam by material, size, type, width and height, plus an export
 * index that starts at -1. The constructor checks that name, beam and material are present and
 * stores the chosen size and type. Width and height are not constructor arguments and stay 0 until
 * set. After construction every field, including the checked ones, can be replaced through setters
 * with no further check.
 */
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Steel
{

    [Serializable]
    public class Webdoubler : DsEntity , IXmlIndex
    {
        /// <summary>
        /// Small is 0, as is Simple in the type enum, but the constructor always sets both size and
        /// type from its arguments.
        /// </summary>
        public enum WebdoublerSize : byte
        {
            Small = 0,
            Large
        }

        public enum WebdoublerType : byte
        {
            Simple = 0,
            Double
        }

        private string m_name;
        private int m_xmlIndex = -1;
        private Beam m_refMember;
        private Material m_material;
        private WebdoublerSize m_size;
        private WebdoublerType m_type;
        /// <summary>
        /// Width and height start at 0 and accept any value through their setters.
        /// </summary>
        private double m_width;
        private double m_height;

        public Webdoubler(string _name,Beam _beam, Material _material , WebdoublerSize _size , WebdoublerType _type)
        {
            DBCCond.Require(_name != null , "name must be valid");
            DBCCond.Require(_name.Length > 0 , "name must be valid");
            DBCCond.Require(_beam != null , "beam must be valid");
            DBCCond.Require(_material != null , "material must be valid");
            m_name = _name;
            m_refMember = _beam;
            m_material = _material;
            m_size = _size;
            m_type = _type;
        }

        public string name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        public Beam beam
        {
            get { return m_refMember; }
            set { m_refMember = value; }
        }

        public Material material
        {
            get { return m_material; }
            set { m_material = value; }
        }

        public WebdoublerSize size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        public WebdoublerType type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public double width
        {
            set { m_width = value; }
            get { return m_width; }
        }

        public double height
        {
            set { m_height = value; }
            get { return m_height; }
        }

        public int index
        {
            set { m_xmlIndex = value; }
            get { return m_xmlIndex; }
        }
    }
}
