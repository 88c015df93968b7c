/*
 * Wraps a reference Beam or a beam name so list searches can take Predicate<Beam> delegates. Each
 * property returns a fresh delegate bound to this instance, so later changes to beam or beamName
 * still affect it.
 */
using System;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Helpers
{
    public class BeamPredicate
    {
        public BeamPredicate()
        { }

        public BeamPredicate(Beam _beam)
        {
            m_beam = _beam;
        }

        #region Funct

        public bool isEquals(Beam _compBeam)
        {
            DBCCond.Require(m_beam != null, "Internal Beam object is not set");
            return m_beam.Equals(_compBeam);
        }

        /// <summary>
        /// Requires beamName to be set; the match is an exact, case-sensitive string comparison
        /// against the candidate's name.
        /// </summary>
        public bool isEqualName(Beam _compBeam)
        {
            DBCCond.Require(m_beamName != null, "Internal Beam name is not set");
            return m_beamName == _compBeam.name;
        }

        #endregion

        #region Properties

        public Predicate<Beam> equal { get { return new Predicate<Beam>(isEquals); } }
        public Predicate<Beam> equalName { get { return new Predicate<Beam>(isEqualName); } }

        public Beam beam { get { return m_beam; } set { m_beam = value; } }
        public String beamName { get { return m_beamName; } set { m_beamName = value; } }
        #endregion

        private Beam m_beam;
        private String m_beamName;
    }
}
