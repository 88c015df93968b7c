/*
 * Describes an opening cut into a slab: a closed Loop geometry plus flags for cutting 1D members,
 * converting into a 1D member and panel use. Each element of the loop gets an edge weight, all
 * starting at 1, and weights can be read or changed only while the panel flag is true. The index
 * property starts at -1 until assigned.
 */
using System;
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Structure.AddData
{
    [Serializable]
    public class Opening : DsEntity, IXmlIndex
    {
        public const string DEFAULT_NAME_PREFIX = "O";
        readonly string m_name;

        Slab m_refMember;

        bool m_cut1DMember;

        bool m_convertInTo1DMember;

        bool m_panel;

        /// <summary>
        /// One weight per loop edge, indexed in the loop's own order. The array is sized at
        /// construction and never resized.
        /// </summary>
        readonly double[] m_weightsOfEdges;

        Loop m_geometry;

        int m_xmlIndex = -1;

        //-------------------------------------------------------------

        public Opening(string _name, Slab _member, Loop _loop)
        {
            m_name = _name;

            m_refMember = _member;

            m_cut1DMember = false;

            m_convertInTo1DMember = false;

            m_panel = false;

            m_geometry = _loop;

            // For a loop whose getCount is 4, this creates slots 0 to 3, and the loop below sets
            // each to 1. A null loop fails at this call.
            m_weightsOfEdges = new double[_loop.getCount()];

            for (int i = 0 ; i < m_weightsOfEdges.GetLength(0) ; ++i)
            {
                m_weightsOfEdges[i] = 1;
            }
        }

        public Opening(string _name, Slab _member,
                    bool _cut1DMember, 
                    bool _convertInTo1DMember,
                    bool _isPanel, Loop _loop)
        {
            m_name = _name;

            m_refMember = _member;

            m_cut1DMember = _cut1DMember;

            m_convertInTo1DMember = _convertInTo1DMember;

            // Weights are created whatever _isPanel is, so turning panel on later finds them
            // already at 1.
            m_panel = _isPanel;

            m_geometry = _loop;

            m_weightsOfEdges = new double[_loop.getCount()];

            for (int i = 0; i < m_weightsOfEdges.GetLength(0); ++i)
            {
                m_weightsOfEdges[i] = 1;
            }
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

        public bool cut1DMember
        {
            get { return m_cut1DMember; }
            set { m_cut1DMember = value; }
        }

        public bool convertInTo1DMember
        {
            get { return m_convertInTo1DMember; }
            set { m_convertInTo1DMember = value; }
        }

        public bool panel
        {
            get { return m_panel; }
            set { m_panel = value; }
        }

        public Loop geometry
        {
            get { return m_geometry; }
        }
        
        public double getWeightForEdge(int _index)
        {
            // Reading a weight requires panel to be set and 0 <= _index < the number of loop
            // edges.
            DBCCond.Require(m_panel, "Must be panel");
            DBCCond.Require(_index >= 0, "Index out of range");
            DBCCond.Require(_index < m_weightsOfEdges.GetLength(0),
                    "Index out of range");

            return m_weightsOfEdges[_index];
        }

        public void setWeightForEdge(int _index, double _value)
        {
            // Same checks as the getter. The value itself is not range-checked.
            DBCCond.Require(m_panel, "Must be panel");
            DBCCond.Require(_index >= 0, "Index out of range");
            DBCCond.Require(_index < m_weightsOfEdges.GetLength(0),
                    "Index out of range");

            m_weightsOfEdges[_index] = _value;
        }

        public int index
        {
            get { return m_xmlIndex; }
            set { m_xmlIndex = value; }
        }
    }
}
