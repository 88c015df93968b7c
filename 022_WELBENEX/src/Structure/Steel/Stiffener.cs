/*
 * Describes a stiffener on a beam by name, beam, material, a DbThickness value, position,
 * location, geometry, two heights and a triangular length, plus an export index that starts at -1.
 * The constructor checks that name, beam and material are present, and later changes go through
 * setters with no check. The nested enums are byte-sized and start at 0, so a new stiffener is
 * Standard, Lower_Upper and Rectangular until changed. SteelConnection refers to stiffeners
 * through its top and bottom slots.
 */
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Steel
{
    [Serializable]
    public class Stiffener : DsEntity , IXmlIndex
    {
        public enum StiffenerGeometry : byte
        {
            Rectangular = 0,
            Triangular
        }

        public enum StiffenerLocation : byte
        {
            Lower_Upper = 0,
            Upper_Lower
        }

        public enum StiffenerPosition : byte
        {
            Standard = 0,
            AccordingToBeam
        }

        private Beam m_refMember;
        private string m_name;
        private Material m_material;
        private double m_decrease;
        private StiffenerPosition m_stiffenesPosition;
        /// <summary>
        /// The class has only one constructor and it assigns _thickness, so this th10 initializer
        /// is always replaced.
        /// </summary>
        private DbThickness m_thickeness = DbThickness.th10;
        private StiffenerLocation m_location;
        private StiffenerGeometry m_stiffenesGeometry;
        /// <summary>
        /// The heights and the triangular length start at 0 and are stored as assigned, independent
        /// of the geometry setting.
        /// </summary>
        private double m_heightBehind;
        private double m_heightFront;
        private double m_lengthTriangular;
        private int m_xmlIndex = -1;

        /// <summary>
        /// The name is checked for null before its Length is read, so that read cannot throw;
        /// thickness gets no check.
        /// </summary>
        public Stiffener(string _name , Beam _beam , Material _material , DbThickness _thickness)
        {
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");
            DBCCond.Require(_material != null, "material must be valid");

            m_name = _name;
            m_refMember = _beam;
            m_material = _material;
            m_thickeness = _thickness;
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

        public double decrease
        {
            set { m_decrease = value; }
            get { return m_decrease; }
        }

        public StiffenerPosition position
        {
            set { m_stiffenesPosition = value; }
            get { return m_stiffenesPosition; }
        }

        public DbThickness thickness
        {
            set { m_thickeness = value; }
            get { return m_thickeness; }
        }

        public StiffenerGeometry geometry
        {
            set { m_stiffenesGeometry = value; }
            get { return m_stiffenesGeometry; }
        }

        public double heightBehind
        {
            set { m_heightBehind = value; }
            get { return m_heightBehind; }
        }

        public double heightFront
        {
            set { m_heightFront = value; }
            get { return m_heightFront; }
        }

        public double lengthTriangular
        {
            set { m_lengthTriangular = value; }
            get { return m_lengthTriangular; }
        }

        public StiffenerLocation location
        {
            set { m_location = value; }
            get { return m_location; }
        }

        public int index
        {
            set { m_xmlIndex = value; }
            get { return m_xmlIndex; }
        }
    }
}
