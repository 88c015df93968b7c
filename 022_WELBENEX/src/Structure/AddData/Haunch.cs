/*
 * Describes a haunch on a Beam: a cross-section placed at the beam's begin, end or both, with an
 * alignment, a coordinate mode and a length, plus a list of named numeric parameters. The short
 * constructor accepts only Begin, Both or End and fixes absolute coordinates with zero length. The
 * long constructor takes the coordinate mode and length as given and does not check the position.
 * setParam and getParam keep at most one Param per name, and both treat zero as meaning no value.
 * The copy constructor gives the new haunch its own parameter list.
 */
using System;
using System.Collections.Generic;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;
using WELBENEX.Geometry;

namespace WELBENEX.Structure.AddData
{
    [Serializable]
    public class Haunch
    {
        public const string DEFAULT_NAME_PREFIX = "H";
        //=================================================================
        private string m_name;

        private Alignment m_aligment;

        private Beam m_member;

        private CrossSection m_css;

        private double m_length;

        private HaunchPosition m_position = HaunchPosition.Begin;

        private List<Param> m_params = new List<Param>();

        /// <summary>
        /// Every constructor overwrites this Rela default; the short one sets Abso.
        /// </summary>
        private CoordDef m_coordinate = CoordDef.Rela;

        //-------------------------------------------------------------


        public Haunch(string _name, Beam _beam, CrossSection _css,
            HaunchPosition _position, Alignment _aligment)
        {
            DBCCond.Require(
                _name != null && _name.Length > 0, "Name must be valid");

            DBCCond.Require(_beam != null, "Beam must be valid");
            DBCCond.Require(_css != null,
                "CrossSection must be valid");

            // The short constructor accepts only these three positions, matching the positions for
            // which the coordinate and length getters allow reading.
            DBCCond.Require(
                _position == HaunchPosition.Begin ||
                _position == HaunchPosition.Both ||
                _position == HaunchPosition.End,
                "Invalid Haunch position for this constructor");
            
            m_name = _name;
            m_member = _beam;

            m_css = _css;

            m_position = _position;
            m_aligment = _aligment;
            // The short form always yields absolute coordinates and a length of 0.
            m_coordinate = CoordDef.Abso;
            m_length = 0;
        }

        public Haunch(string _name, Beam _beam, CrossSection _css,
            HaunchPosition _position, Alignment _aligment, 
            CoordDef _coordinate, double _length)
        {
            DBCCond.Require(
                _name != null && _name.Length > 0, "Name must be valid");

            DBCCond.Require(_beam != null, "Beam must be valid");
            DBCCond.Require(_css != null,
                "CrossSection must be valid");
            
            // No position check is made here, so any HaunchPosition value is accepted. The
            // coordinate and length getters later enforce Begin, Both or End when those values are
            // read.
            m_name = _name;
            m_member = _beam;

            m_css = _css;

            m_position = _position;
            m_aligment = _aligment;
            m_coordinate = _coordinate;
            m_length = _length;
        }

        public Haunch(Haunch _srcHaunch)
        {
            DBCCond.Require(_srcHaunch != null, "Haunch must be valid");

            m_name = _srcHaunch.m_name;
            m_position = _srcHaunch.m_position;
            m_aligment = _srcHaunch.m_aligment;
            m_member = _srcHaunch.m_member;
            m_css = _srcHaunch.m_css;

            // A new list holding the same Param objects, so setParam on one haunch does not change
            // the other's list. Param has only read-only fields, so the shared items cannot be
            // altered through either haunch.
            m_params = new List<Param>(_srcHaunch.m_params);

            m_coordinate = _srcHaunch.m_coordinate;
            m_length = _srcHaunch.m_length;

        }

        //-------------------------------------------------------------

        public void setParam(string _name, double _value)
        {
            DBCCond.Require(
                _name != null && _name.Length > 0, "Param name must be valid");

            // Zero is rejected because getParam uses 0 to mean that the name was not found.
            DBCCond.Require(_value != 0, "Invalid value");

            // Removes any existing entry with the same name first, so names stay unique. The
            // replacement is appended at the end: setting width, then depth, then width again
            // leaves the order depth, width.
            for (int i = 0; i < m_params.Count; ++i)
            {
                if (m_params[i].name == _name)
                {
                    m_params.RemoveAt(i);
                    break;
                }
            }

            m_params.Add(new Param(_name, _value));
        }

        //-------------------------------------------------------------

        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public HaunchPosition position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public Alignment aligment
        {
            get { return m_aligment; }
            set { m_aligment = value; }
        }

        public Beam beam
        {
            get { return m_member; }
        }

        public CrossSection crossSection
        {
            get { return m_css; }
        }

        public CoordDef coordinate
        {
            get {
            // Reading coordinate, and length below, is allowed only when position is Begin, Both
            // or End. A haunch whose position was set to another value through the position setter
            // fails this check.
            DBCCond.Ensure(m_position == HaunchPosition.Begin ||
            m_position == HaunchPosition.Both ||
            m_position == HaunchPosition.End,
            "Invalid Haunch position for this information");
            return m_coordinate; }
            set { m_coordinate = value; }
        }

        public double length
        {
            get {
                DBCCond.Ensure(m_position == HaunchPosition.Begin ||
            m_position == HaunchPosition.Both ||
            m_position == HaunchPosition.End,
            "Invalid Haunch position for this information");
                return m_length; }
            set { m_length = value; }
        }


        /// <summary>
        /// Returns the live list. Adding to it directly bypasses setParam's uniqueness and nonzero
        /// checks.
        /// </summary>
        public List<Param> parameters
        {
            get { return m_params; }
        }

        public double getParam(string _name)
        {
            double retVal = 0;

            // Linear search by exact name. The first match wins, and it is the only match as long
            // as entries came through setParam.
            foreach(Param param in m_params)
            {
                if (param.name == _name)
                {
                    retVal = param.value;
                    break;
                }
            }

            // A missing name leaves retVal at 0, so this check fails rather than returning 0.
            // Callers unsure whether a name exists can scan parameters first.
            DBCCond.Ensure(retVal != 0, "Invalid value");
            return retVal;
        }

        #region Inner Types
        //=================================================================
        [Serializable]
        public class Param
        {
            private readonly string m_name;
            private readonly double m_value;

            //-------------------------------------------------------------

            public Param(string _name, double _value)
            {
                // Param checks the name but not the value. The nonzero rule lives only in
                // setParam.
                DBCCond.Require(_name != null, "Name must be valid");
                DBCCond.Require(_name.Length>0, "Name must be valid");

                m_name = _name;
                m_value = _value;
            }

            public string name
            {
                get { return m_name; }
            }

            public double value
            {
                get { return m_value; }
            }
        }
        #endregion
    }
}
