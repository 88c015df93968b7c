/*
 * Serializable abstract base that gives each entity a settable Guid; the Guid starts as
 * Guid.Empty, so isValidGuid stays false until a non-empty value is assigned.
 */
using System;

namespace WELBENEX.Structure
{
    [Serializable()]
    public abstract class DsEntity
    {
        public DsEntity()
        {
        }

        public Guid guid
        {
            get
            {
                return m_guid;
            }
            set
            {
                m_guid = value;
            }
        }

        public bool isValidGuid { get { return m_guid != Guid.Empty; } }

        private Guid m_guid = Guid.Empty;
    }
}
