/*
 * Holds a named profile along a Beam as an ordered list of spans, each joining two cross-sections
 * over a length with an alignment and a variation type. A profile is built from one span or a
 * ready list, and addSpan appends more. count and getSpan read the spans back by position, and the
 * internal spans property hands the live list to code in the same assembly. Span objects cannot be
 * changed once built.
 */
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELBENEX.Structure.AddData
{
    [Serializable]
    public class ArbitraryProfile
    {
        public const string DEFAULT_NAME_PREFIX = "AP";

        //=================================================================

        readonly string m_name;

        readonly Beam m_member;

        CoordinateDefinition m_coorDefinition;

        /// <summary>
        /// Starts empty so that the single-span constructor can append to it. The list order is the
        /// order in which spans were added, and getSpan indexes by that order.
        /// </summary>
        List<Span> m_spans = new List<Span>();

        public ArbitraryProfile(string _name, Beam _beam,
                CoordinateDefinition _coorDef, Span _span)
        {
            m_name = _name;

            m_member = _beam;
            m_coorDefinition = _coorDef;

            m_spans.Add(_span);
        }

        public ArbitraryProfile(string _name, Beam _beam,
                CoordinateDefinition _coorDef, List<Span> _spans)
        {
            m_name = _name;

            m_member = _beam;
            m_coorDefinition = _coorDef;

            // Keeps the caller's list itself rather than a copy. Spans added later through addSpan
            // also appear in the caller's list, and changes the caller makes to that list show up
            // in this profile.
            m_spans = _spans;
        }

        public void addSpan(Span _span)
        {
            m_spans.Add(_span);
        }

        public string name
        {
            get { return m_name; }
        }

        public Beam refMember
        {
            get { return m_member; }
        }

        public CoordinateDefinition coorDefinition
        {
            get { return m_coorDefinition; }
        }

        /// <summary>
        /// Number of spans. It is at least 1 after the single-span constructor, but can be 0 if the
        /// list constructor was given an empty list.
        /// </summary>
        public int count
        {
            get { return m_spans.Count; }
        }

        public Span getSpan(int _index)
        {
            // Valid indices run from 0 to count - 1. For a profile with 3 spans, getSpan(3) passes
            // the first check and fails the second.
            DBCCond.Require((_index >= 0), "Incorect index");
            DBCCond.Require((_index < m_spans.Count), "Incorect index");

            return m_spans[_index];
        }

        internal List<Span> spans
        {
            // Returns the live list, not a copy, so in-assembly callers that modify it change this
            // profile's spans directly.
            get { return m_spans; }
        }

        //=================================================================
        [Serializable]
        public class Span
        {
            private readonly CrossSection m_cssFirst;

            private readonly CrossSection m_cssSecond;

            private readonly CssTypeExp m_type;

            private readonly Alignment m_aligment;

            private readonly double m_length;

            //-------------------------------------------------------------

            public Span(CssTypeExp _type, CrossSection _css1, CrossSection _css2,
                Alignment _aligment, double _length)
            {
                // Only this constructor checks the type. The prismatic constructor below sets the
                // type itself and needs no check.
                DBCCond.Require(_type != CssTypeExp.param_haunch,
                    "Param haunch type of span is not supported.");

                m_type = _type;
                m_cssFirst = _css1;
                m_cssSecond = _css2;
                m_aligment = _aligment;
                m_length = _length;
            }

            public Span(CrossSection _css, Alignment _aligment, double _length)
            {
                // Prismatic span: the one cross-section is stored as both ends, so
                // firstCrossSection and secondCrossSection return the same object.
                m_type = CssTypeExp.prismatic;
                m_cssFirst = _css;
                m_cssSecond = _css;
                m_aligment = _aligment;
                m_length = _length;
            }

            //-------------------------------------------------------------

            public CrossSection firstCrossSection
            {
                get { return m_cssFirst; }
            }

            public CrossSection secondCrossSection
            {
                get { return m_cssSecond; }
            }

            public CssTypeExp type
            {
                get { return m_type; }
            }

            public Alignment aligment
            {
                get { return m_aligment; }
            }

            public double length
            {
                get { return m_length; }
            }
        }
    }
}
