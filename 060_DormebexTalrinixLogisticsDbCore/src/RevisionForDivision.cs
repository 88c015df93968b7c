/*
 * Holds, for one division and model type, the actual revision and a revision to compare against,
 * each as ID, number and schema name. Both schema names start as "dbo", the name
 * RevisionMediator.GetRevsionSchema returns for revision number 0 or below, and
 * CleanRevisionForCompare puts the compare side back into that state with an empty ID and number
 * 0.
 */
using System;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class RevisionForDivision
    {
        private Guid m_divisionID = Guid.Empty;
        private Guid m_modelTypeID;
        private Guid m_revisionActualID = Guid.Empty;
        private int m_revisionActualNr;
        /// <summary>
        /// The schema defaults matter only until the constructor runs, because it overwrites every
        /// field.
        /// </summary>
        private string m_revisionActual = "dbo";
        private Guid m_revisionForCompareID = Guid.Empty;
        private int m_revisionForCompareNr;
        private string m_revisionForCompare = "dbo";

        #region public

        /// <summary>
        /// Argument order differs from field order: reva and revc are the schema names, revaid and
        /// revcid the IDs, arnr and acnr the revision numbers of the actual and compare sides, and
        /// mtid the model type.
        /// </summary>
        public RevisionForDivision(Guid div, string reva, string revc, Guid revaid, Guid revcid, int arnr, int acnr, Guid mtid)
        {
            m_divisionID = div;
            m_revisionActual = reva;
            m_revisionForCompare = revc;
            m_revisionActualID = revaid;
            m_revisionForCompareID = revcid;
            m_revisionActualNr = arnr;
            m_revisionForCompareNr = acnr;
            m_modelTypeID = mtid;
        }

        /// <summary>
        /// The actual side is left alone; only the compare triple goes back to an empty Guid,
        /// number 0 and "dbo".
        /// </summary>
        public void CleanRevisionForCompare()
        {
            m_revisionForCompareID = Guid.Empty;
            m_revisionForCompareNr = 0;
            m_revisionForCompare = "dbo";
        }
        #endregion
        #region Property
        public Guid DivisionID
        {
            get { return m_divisionID; }
            set { m_divisionID = value; }
        }

        public Guid ModelTypeID
        {
            get { return m_modelTypeID; }
            set { m_modelTypeID = value; }
        }

        public Guid RevisionActualID
        {
            get { return m_revisionActualID; }
            set { m_revisionActualID = value; }
        }
        public int RevisionActualNr
        {
            get { return m_revisionActualNr; }
            set { m_revisionActualNr = value; }
        }
        public string RevisionActual
        {
            get { return m_revisionActual; }
            set { m_revisionActual = value; }
        }
        public Guid RevisionForCompareID
        {
            get { return m_revisionForCompareID; }
            set { m_revisionForCompareID = value; }
        }
        public int RevisionForCompareNr
        {
            get { return m_revisionForCompareNr; }
            set { m_revisionForCompareNr = value; }
        }
        public string RevisionForCompare
        {
            get { return m_revisionForCompare; }
            set { m_revisionForCompare = value; }
        }
        #endregion
    }
}
