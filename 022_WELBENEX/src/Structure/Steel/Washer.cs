/*
 * Describes a washer by name, internal diameter, external diameter and thickness, plus an export
 * index that starts at -1. Unlike the other steel parts, the three dimensions are checked both in
 * the constructor and in every setter, so a negative value fails the Require check whenever it is
 * assigned. The name is fixed after construction.
 */
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Steel
{

    [Serializable]
    public class Washer : DsEntity , IXmlIndex
    {
        private readonly string m_name;
        private int m_xmlIndex = -1;
        private double m_internalDiameter;
        private double m_externalDiameter;
        private double m_thickness;

        public Washer(string _name , double _internalDiameter , double _externalDiameter , double _thickess)
        {
            DBCCond.Require(_name != null, "name must be valid");
            DBCCond.Require(_name.Length > 0, "name must be valid");
            // Because the check is written as !(x < 0), zero passes, and so does NaN, since any
            // comparison with NaN is false.
            DBCCond.Require(!(_internalDiameter < 0), "internalDiameter must be valid");
            DBCCond.Require(!(_externalDiameter < 0), "externalDiameter must be valid");
            DBCCond.Require(!(_thickess < 0), "thickess must be valid");

            m_name = _name;
            m_internalDiameter = _internalDiameter;
            m_externalDiameter = _externalDiameter;
            m_thickness = _thickess;
        }

        public string name
        {
            get { return m_name; }
        }

        public double internalDiameter
        {
            set
            {
                // The setter repeats the constructor's check, so a negative value assigned later
                // fails as well.
                DBCCond.Require(!(value < 0), "internalDiameter must be valid");
                m_internalDiameter = value;
            }
            get { return m_internalDiameter; }
        }

        public double externalDiameter
        {
            set
            {
                DBCCond.Require(!(value < 0), "externalDiameter must be valid");
                m_externalDiameter = value;
            }
            get { return m_externalDiameter; }
        }

        public double thickness
        {
            set
            {
                DBCCond.Require(!(value < 0), "thickess must be valid");
                m_thickness = value;
            }
            get { return m_thickness; }
        }

        public int index
        {
            set { m_xmlIndex = value; }
            get { return m_xmlIndex; }
        }
    }
}
