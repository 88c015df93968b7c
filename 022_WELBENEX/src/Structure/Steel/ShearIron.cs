/*
 * Describes a shear iron on a beam by name, beam, cross-section and length, plus an index for XML
 * export that stays -1 until assigned. The constructor checks that name, beam and cross-section
 * are present. After that, every property, including those three, can be reassigned through
 * setters with no check.
 */
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Steel
{

    [Serializable]
    public class ShearIron : DsEntity , IXmlIndex
    {

        private string m_name;
        private int m_xmlIndex = -1;
        private Beam m_refMember;
        private CrossSection m_css;
        private double m_length;

        public ShearIron(string _name , Beam _beam, CrossSection _crossSection , double _length)
        {
            // Null is tested before Length because reading _name.Length on a null name would throw
            // a NullReferenceException.
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            DBCCond.Require(_beam != null, "beam must be valid");
            DBCCond.Require(_crossSection != null, "crossSection must be valid");
            m_name = _name;
            m_refMember = _beam;
            m_css = _crossSection;
            // The length is stored without any range check.
            m_length = _length;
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

        public CrossSection crossSecton
        {
            get { return m_css; }
            set { m_css = value; }
        }

        public double length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        public int index
        {
            set { m_xmlIndex = value; }
            get { return m_xmlIndex; }
        }
    }
}
